using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
	
	Transform thisTransform;
	// Use this for initialization
	void Start ()
	{
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Does nothing without a camera transform. Otherwise the forward axis tracks the camera
		// every frame.
		if(UIManager.UIManagerScript.gameCameraTrans) {
			thisTransform.LookAt(UIManager.UIManagerScript.gameCameraTrans.position);
		}
	}
}
