// Stand-in for UnityEngine.LayerMask (plain engine stand-in; user layer names get layers from 8 up on first use).

namespace UnityEngine
{
	public partial struct LayerMask
	{
		static readonly string[] s_Names = new string[32];
		static int s_NextUserLayer = 8;

		static LayerMask()
		{
			s_Names[0] = "Default";
			s_Names[1] = "TransparentFX";
			s_Names[2] = "Ignore Raycast";
			s_Names[4] = "Water";
			s_Names[5] = "UI";
		}

		int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		public static string LayerToName(int layer)
		{
			if (layer < 0 || layer >= 32)
				return "";
			return s_Names[layer] ?? "";
		}

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return -1;
			for (int i = 0; i < 32; i++)
				if (s_Names[i] == layerName)
					return i;
			// Unity returns -1 for any name that is not defined, while this stub hands out the
			// next user layer.
			if (s_NextUserLayer >= 32)
				return -1;
			s_Names[s_NextUserLayer] = layerName;
			return s_NextUserLayer++;
		}
	}
}
