// Stand-in for UnityEngine.PlayerPrefs (plain engine stand-in: in memory, kept in EngineHost.PrefsFile when set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed partial class PlayerPrefs
	{
		internal static string s_File;
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		internal static void Reset()
		{
			s_Values.Clear();
			s_File = null;
		}

		internal static void SetFile(string path)
		{
			s_File = path;
			if (path == null)
				return;
			s_Values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				switch (parts[0])
				{
					case "int":
						s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "float":
						s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
						break;
					default:
						s_Values[key] = value;
						break;
				}
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// While a file is set, every SetInt, SetFloat and DeleteAll rewrites the whole file at
		/// once, whereas Unity writes preferences to disk on Save or when the application quits.
		/// </summary>
		static void Write()
		{
			if (s_File == null)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> e in s_Values)
			{
				string type = e.Value is int ? "int" : e.Value is float ? "float" : "string";
				string value = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_File));
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
		}

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
			Write();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			s_Values[key] = value;
			Write();
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void DeleteAll()
		{
			s_Values.Clear();
			Write();
		}

	}
}
