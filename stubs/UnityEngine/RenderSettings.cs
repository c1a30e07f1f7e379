// Stand-in for UnityEngine.RenderSettings (plain engine stand-in; holds the values set).
namespace UnityEngine
{
	public static partial class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}
}
