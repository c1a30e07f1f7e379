// Stand-in for UnityEngine.Texture and UnityEngine.Texture2D (plain engine stand-in; size only, no pixels).
namespace UnityEngine
{
	public partial class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public partial class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
