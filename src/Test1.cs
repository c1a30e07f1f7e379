using UnityEngine;

public class Test1 : MonoBehaviour {
	public GameObject aa;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(aa) {
		
		// Orbits aa around the world Y axis at 0.1 degrees per frame, so the speed depends on
		// frame rate.
		transform.RotateAround(aa.transform.position, Vector3.up, 0.1f);
		}
	}
	/// <summary>
	/// Input callback that logs which object was pressed.
	/// </summary>
	void OnPress(bool isPressed)
	{
		print ("YW : press = " + name);
	}
}
