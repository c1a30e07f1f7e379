/*
 * Help screen that locks buttons while its tweens play in and unlocks in AnimaFinish. Return plays
 * the tweens back out; once they finish, it opens the main menu and destroys itself.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	
	public UITweener[] tween;
	
	private string curButton = "init";
	
	
	void Start () {
		UIManager.isClickButton = true;
		for(int i = 0;i<tween.Length;++i){
			tween[i].Toggle();
		}
	}
	
	void AnimaFinish(){
		
		switch(curButton){
		case "init":
			UIManager.isClickButton = false;
			break;
		case "Return":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			Destroy(this.gameObject);
			break;
		}
		// Clearing curButton makes later finish events do nothing.
		curButton=string.Empty;
	}
	
	
	void ButtonMessage(string name){
		
		if(UIManager.isClickButton){
			return;	
		}
		curButton = name;
		UIManager.isClickButton = true;
		switch(name){
		case "Return":
			for(int i = 0;i<tween.Length;++i){
				tween[i].Toggle();
			}
			break;
		}
	}
	
}
