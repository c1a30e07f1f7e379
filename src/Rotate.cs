using UnityEngine;

/// <summary>
/// Spins around the back axis at 800 degrees per second.
/// </summary>
public class Rotate : MonoBehaviour {
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		thisTransform.Rotate(Vector3.back * 800*Time.deltaTime);
	}
}
