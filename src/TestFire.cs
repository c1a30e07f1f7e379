/*
 * A debug panel that works only during GameRun: it shows the current ship's fire level and fire
 * type, and maps buttons 1 to 6 to PCManager's fire level, fire type and wingman calls.
 */
using UnityEngine;

public class TestFire : MonoBehaviour {
	
	public UILabel[] la;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
			// Adds 1 so that the stored level 0 reads as "fire 1".
			la[0].text = "fire " + (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel + 1);
			la[1].text = "type " + (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType + 1);
		}
	}
	
	
	void ButtonMessage(string name) {
		
		if(UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun) {
			return;
		}
		switch(name) {
			
		case "1":
			PCManager.PCManagerScript.FireUp();
			break;
		case "2":
			PCManager.PCManagerScript.FireDown();
			break;
		
		case "3":
			PCManager.PCManagerScript.TypeUp();
			break;
		case "4":
			PCManager.PCManagerScript.TypeDown();
			break;
		case "5":
			PCManager.PCManagerScript.Wingman01(0);
			break;
		case "6":
			PCManager.PCManagerScript.Wingman01(1);
			break;
		}
		
	}
	
	
	
	
}
