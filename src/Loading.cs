/*
 * Loading screen that spins an icon, shows a random tip every second and loads the next level's
 * scene asynchronously. When the load completes, Load calls ButtonMessage("Start"). After the last
 * level this opens the main menu with the UI animation camera repositioned. Otherwise it
 * re-initialises UIManager and enters the game. Either way it restores the time scale.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	public Transform load;
	private bool loadSucceeded;
	public GameObject startObj;
	public UISprite sprite_start;
	public UITexture texture_load;
	public TweenTransform[] move;
	public UITexture black;
	public UILabel textLabel;
	private AsyncOperation async;
	public TweenAlpha LoadOver;

	public string curButton = "init";
	public string[] textString = new string[10];
	
	void Awake(){
		black.color = Color.white;
		black.alpha = 0.25f;
	}
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("ChangeText",0,1f);
		UIManager.isClickButton = false;
		StartCoroutine(Load());
		
	}
	
	private void ChangeText(){
		
		// Random.Range with int arguments excludes 10, so indices 0 to 9 all need entries.
		textLabel.text = "[0cff00]"+textString[Random.Range(0,10)];
	}
	
	
	void AnimaFinish(){
		if(curButton == "init"){
			return;	
		}
		// This is the same transition as ButtonMessage, but it also requires no UI focus.
		if(curButton == "Start"&&UIManager.UIFocus==string.Empty && loadSucceeded ){
			// loadSucceeded is cleared first so the transition runs once.
			loadSucceeded = false;
			// A curLevelID of 9 or more means there is no next level, since 9 + 1 = 10 > 9.
			if(UIManager.curLevelID+1 > 9){
				
				Destroy(this.gameObject);
				UIManager.uiAnimaObj.SetActiveRecursively(true);
				Transform pos1 = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
				pos1.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
				pos1.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			}
			else{
				UIManager.UIManagerScript.Init();
				Destroy(this.gameObject);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
			}
			Time.timeScale=UIManager.UIManagerScript.scaleTime;
			UIManager.stopMove = false;
		}
	}
	
	private void aaa(){
		print("aaa");	
	}
	
	private void ButtonMessage(string name){
		curButton = name;
		if(name == "Start" && loadSucceeded){
			CancelInvoke("ChangeText");
			loadSucceeded = false;
			if(UIManager.curLevelID+1 > 9){
				
				Destroy(this.gameObject);
				UIManager.uiAnimaObj.SetActiveRecursively(true);
				Transform pos1 = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
				pos1.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
				pos1.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			}
			else{
				UIManager.UIManagerScript.Init();
				Destroy(this.gameObject);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
			}
			Time.timeScale=UIManager.UIManagerScript.scaleTime;
			UIManager.stopMove = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		load.Rotate(-Vector3.forward * Time.deltaTime*500f);
	}
	
	
	
	IEnumerator Load(){
		// The scene name is built from the next level; curLevelID 2 loads GameScene03.
		async = Application.LoadLevelAsync("GameScene0"+(UIManager.curLevelID+1));
		yield return async;
		loadSucceeded = true;
		ButtonMessage("Start");
		UIManager.isClickButton = false;
	}
	IEnumerator Return(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		loadSucceeded = true;
		Time.timeScale = 0;
		NGUITools.SetActive(startObj,true);
		
	}
}
