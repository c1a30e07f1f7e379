// Stand-in for Unity's render step as scripts see it: OnWillRenderObject on the scripts of each enabled renderer, once per enabled camera, with Camera.current set (nothing is drawn).
using System.Reflection;

namespace UnityEngine
{
	public partial class Camera
	{
		internal static Camera s_Current;
	}

	public static partial class EngineHost
	{
		static void Render()
		{
			foreach (Camera cam in Camera.allCameras)
			{
				Camera.s_Current = cam;
				foreach (GameObject go in AllObjects())
				{
					if (!go.activeInHierarchy)
						continue;
					Renderer r = go.GetComponent<Renderer>();
					if (r == null || !r.enabled)
						continue;
					foreach (Component c in go.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (ReferenceEquals(mb, null) || !mb.IsEffectivelyEnabled() || !mb.m_Started)
							continue;
						MethodInfo m = Messages.FindCallback(mb.GetType(), "OnWillRenderObject");
						if (m != null)
							Messages.Invoke(mb, m, null);
					}
				}
			}
			Camera.s_Current = null;
		}
	}
}
