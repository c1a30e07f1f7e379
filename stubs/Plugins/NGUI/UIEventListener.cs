// Replacement for NGUI's UIEventListener: called members only (the drag event).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public VectorDelegate onDrag;

	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	/// <summary>
	/// The listener of that object, added if missing.
	/// </summary>

	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
