// Stand-in for UnityEngine.Renderer, MeshRenderer and ParticleSystemRenderer (plain engine stand-in; no rendering).
namespace UnityEngine
{
	public partial class Renderer : Component
	{
		private bool isEnabled = true;
		private Material shared;
		private int instancedFor;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public Material sharedMaterial
		{
			get { return shared; }
			set { shared = value; instancedFor = 0; }
		}

		// As in Unity, reading material makes this renderer's own copy of the shared material once
		// (a clone of the renderer makes its own again).
		public Material material
		{
			get
			{
				if (instancedFor != GetInstanceID() && shared != null)
				{
					shared = new Material(shared);
					shared.name = shared.name + " (Instance)";
					instancedFor = GetInstanceID();
				}
				return shared;
			}
			set { shared = value; instancedFor = GetInstanceID(); }
		}
	}

	public partial class MeshRenderer : Renderer
	{
	}

	public partial class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}
}
