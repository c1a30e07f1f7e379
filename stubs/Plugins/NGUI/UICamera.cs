// Replacement for NGUI's UICamera: called members only; the host delivers the events through Notify.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// Camera of the UI that sent the last event (the UI camera).
	/// </summary>

	static public Camera currentCamera = null;

	/// <summary>
	/// The last collider hit by an event's ray.
	/// </summary>

	static public RaycastHit lastHit;

	void Awake () { if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

	void Update () { if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

	/// <summary>
	/// Sends an event (OnPress, OnClick, OnDrag...) to the object, if it is active.
	/// </summary>

	static public void Notify (GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}
}
