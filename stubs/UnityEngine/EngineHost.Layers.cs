// Stand-in for the editor's Tags and Layers settings: the host names the project's user layers.

namespace UnityEngine
{
	public partial struct LayerMask
	{
		internal static void Define(int layer, string layerName)
		{
			s_Names[layer] = layerName;
			if (layer >= s_NextUserLayer)
				s_NextUserLayer = layer + 1;
		}
	}

	public static partial class EngineHost
	{
		/// <summary>Names a user layer (8 to 31) as the project's settings would; later unknown names get layers above it.</summary>
		public static void DefineLayer(int layer, string layerName)
		{
			LayerMask.Define(layer, layerName);
		}
	}
}
