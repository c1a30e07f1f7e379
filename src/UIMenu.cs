/*
 * Inspector entry pairing a Transform with a depth, plus a hidden menu Transform.
 */
using UnityEngine;

[System.Serializable]
public class UIMenu {
	public Transform obj;
	public float depth;
	[HideInInspector]
	public Transform menu;
}
