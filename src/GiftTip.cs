using UnityEngine;

public class GiftTip : MonoBehaviour {
	
	/// <summary>
	/// Closing declines the offer on the game object before this pop-up is removed; buying only
	/// removes it.
	/// </summary>
	private void ButtonMessage(string name){
		if(UIManager.isClickButton){
			return;	
		}
		GameObject tar = GameObject.FindGameObjectWithTag("GameRunTag");
		switch(name){
		
			case "close":
				tar.SendMessage("SkillMessage1","Negative");
				Destroy(this.gameObject);
				break;
			case "buy":
				
				Destroy(this.gameObject);
				break;
		}
	}
	
}
