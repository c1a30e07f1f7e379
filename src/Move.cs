/*
 * Moves the object along its own forward axis at moveSpeed units per second, but only during
 * GameRun.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	
	public float moveSpeed;
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform = transform ;
	}
	void LateUpdate () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun){
        	thisTransform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
		}
	}
}
