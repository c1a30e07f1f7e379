using UnityEngine;

/// <summary>
/// Static handle set in Start, so it is not available to other scripts' Awake.
/// </summary>
public class ObjectValue : MonoBehaviour {
	public static ObjectValue objValue;
	public int[] bossBlood;
	// Use this for initialization
	void Start () {
		objValue = this;
	}
}
