/*
 * Pushes this object forward every late frame while levels are being selected or the game runs.
 * While the player shoots, it also drifts sideways toward the half of the screen the player is on,
 * and it drifts faster the farther the player is from the centre.
 */
using UnityEngine;

public class Control : MonoBehaviour {
	
	/// <summary>
	/// Net sideways drift. Each side only steps while this is inside -10..10, so it can end up one
	/// frame's step past a bound.
	/// </summary>
	private float ShakeDistance;
	private Transform thisTransform;
	public float moveSpeed = 3;
    private float timeTemp = 15;
	// Use this for initialization
	void Start () {
		thisTransform = transform ;
	}
	void LateUpdate () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.SelectLevels){
            thisTransform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
		}else if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun){
        	thisTransform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
			if(PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot){
                Vector3 screenPos = Camera.mainCamera.WorldToScreenPoint(PCManager.PCManagerScript.pcObj.position);
                // This works out to 22.5 times the player's offset from centre over the screen
                // width. For example, on an 800 px screen with the player at x 600, 15*200/800/2*3
                // gives 5.625.
                timeTemp = 15 * Mathf.Abs(screenPos.x - Screen.width / 2f) / Screen.width / 2f * 3;
                if (screenPos.x < Screen.width * 0.5f && ShakeDistance > -10) {
                    ShakeDistance -= Time.deltaTime * timeTemp;
					thisTransform.Translate(-thisTransform.right.normalized * timeTemp * Time.deltaTime / 2);
				}
				
				// With the player exactly at the centre, neither branch runs and there is no
				// drift.
				if(screenPos.x > Screen.width * 0.5f &&ShakeDistance < 10){
					ShakeDistance += Time.deltaTime*timeTemp ;
					thisTransform.Translate(thisTransform.right.normalized * timeTemp*Time.deltaTime / 2);
				}
			}
		}
	}
}
