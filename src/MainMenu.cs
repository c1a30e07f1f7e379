/*
 * Main menu that starts the menu music and the UI animation, plays its tweens in, and keeps
 * buttons locked until a tween reports in AnimaFinish. A numbered button plays the tweens back
 * and, when they finish, opens the matching screen. Button 2 toggles all but the last tween and
 * keeps the menu alive. ChangeAnima toggles that same set back.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public UITweener[] anima;
	public UISprite musicSprite;
	
	private string curButton;
	private bool chackAnima;
	private Animation uiAnima;
	public GameObject beauty;
	public GameObject moreGameObj;
	
	void Start(){
		if(UIManager.openAllLevels == 1){
			NGUITools.SetActive(beauty,false);		
		} 
		NGUITools.SetActive(moreGameObj,false);
		RenderSettings.ambientLight = new Color(0.64f, 0.64f, 0.64f, 1.0f);
		UIManager.UIManagerScript.PlayMusic(0);
		ChangeMusic();
		// The UI animation object is looked up by tag once and cached on UIManager.
		if(UIManager.uiAnimaObj == null){
			UIManager.uiAnimaObj=GameObject.FindGameObjectWithTag("UIAnimaTag");
		}
			
		uiAnima = UIManager.uiAnimaObj.GetComponent<Animation>();
		for(int i = 0;i<anima.Length;++i){
			anima[i].enabled = true;
		}
		
		uiAnima.CrossFade("MainMenuLoop");
		UIManager.isClickButton = true;
		
	}
	
	void Update(){
		// Checked every frame so the object hides as soon as openAllLevels becomes 1.
		if(UIManager.openAllLevels == 1){
			NGUITools.SetActive(beauty,false);		
		} 
	}
	
	public void ChangeAnima(){
		
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.MainMenu;
		for(int i = 0;i<anima.Length -1;++i){
			anima[i].Toggle();
		}
		ChangeMusic();
	}
	
	void ChangeMusic(){
		if(UIManager.playMusic){
			musicSprite.spriteName="MusicOn";
		}else{
			musicSprite.spriteName="MusicOff";
		}
		UIManager.UIManagerScript.PlayMusic(-1);
	}
	
	/// <summary>
	/// Finish events from the tween named "6" are skipped unless button 2 was pressed. With
	/// curButton empty or null, as after Start, the call only unlocks buttons.
	/// </summary>
	void AnimaFinish(UITweener tween){
		string name = tween.name;
		if(curButton != "2" && name == "6" ){
			return;
		}
		switch(curButton){
		case "1":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
			Destroy(this.gameObject);
			break;
		case "2":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameSetting);
			break;
		case "3":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameAchievement);
			Destroy(this.gameObject);
			break;
		case "4":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.About);
			Destroy(this.gameObject);
			break;
		case "5":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Help);
			Destroy(this.gameObject);
			break;
		}
		curButton=string.Empty;
		UIManager.isClickButton = false;
	}
	
	
	void ButtonMessage(string name){
		if(UIManager.isClickButton){
			return;
		}
		
		curButton = name;
		// The settings button leaves the last tween alone, matching the loop in ChangeAnima.
		if(curButton == "2"){
			UIManager.isClickButton = true;
			for(int i=0;i<anima.Length-1;++i){
				anima[i].Toggle();
			}
		}else if(curButton == "1"){
			UIManager.isClickButton = true;
			for(int i=0;i<anima.Length;++i){
				anima[i].Toggle();
			}
		}else if(curButton == "3"){
			UIManager.isClickButton = true;
			for(int i=0;i<anima.Length;++i){
				anima[i].Toggle();
			}
		}else if(curButton == "4"){
			UIManager.isClickButton = true;
			for(int i=0;i<anima.Length;++i){
				anima[i].Toggle();
			}
		}else if(curButton == "5"){
			UIManager.isClickButton = true;
			for(int i=0;i<anima.Length;++i){
				anima[i].Toggle();
			}
		}else if(curButton == "6"){
			UIManager.UIManagerScript.QuitGame();
		}else if(curButton=="challenge"){
			UIManager.UIManagerScript.InsUnlockLevels();
		}
	}	
}
