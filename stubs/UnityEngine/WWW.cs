// Stand-in for UnityEngine.WWW (plain engine stand-in: reads file:// URLs and plain paths at once; PNG size from the header).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed partial class WWW : IDisposable
	{
		readonly string m_Url;
		byte[] m_Bytes;
		string m_Error;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Url = url;
			try
			{
				// Reads the whole file here in the constructor, unlike Unity, whose WWW loads
				// asynchronously with isDone false until it finishes.
				m_Bytes = File.ReadAllBytes(PathOf(url));
			}
			catch (Exception e)
			{
				m_Error = "Couldn't open file " + PathOf(url) + ": " + e.Message;
				m_Bytes = new byte[0];
			}
		}

		static string PathOf(string url)
		{
			string path = url ?? "";
			if (path.StartsWith("jar:", StringComparison.OrdinalIgnoreCase))
				path = path.Substring(4);
			if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				path = path.Substring(7);
				if (path.Length > 2 && path[0] == '/' && path[2] == ':')
					path = path.Substring(1);
			}
			return Uri.UnescapeDataString(path);
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return true; }
		}

		public float progress
		{
			get { return 1f; }
		}

		public string error
		{
			get { return m_Error; }
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					int w = 8, h = 8;
					byte[] b = m_Bytes;
					if (b.Length >= 24 && b[0] == 0x89 && b[1] == 0x50 && b[2] == 0x4E && b[3] == 0x47)
					{
						// Only the size is taken from the PNG header and no pixels are decoded,
						// unlike Unity, which loads the image.
						w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
						h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
					}
					m_Texture = new Texture2D(w, h);
					m_Texture.name = Path.GetFileNameWithoutExtension(PathOf(m_Url));
				}
				return m_Texture;
			}
		}

		public void Dispose()
		{
		}
	}
}
