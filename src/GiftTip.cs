using UnityEngine;

public class GiftTip : MonoBehaviour {
	
	/// <summary>
	/// Closing declines and buying accepts the offer on the game object before this pop-up is
	/// removed.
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
				tar.SendMessage("SkillMessage1","Positive");
				Destroy(this.gameObject);
				break;
		}
	}
	
}
