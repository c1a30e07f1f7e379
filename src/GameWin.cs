/*
 * Runs the level-complete screen. On start it records the win, advances and unlocks the next
 * level, saves, freezes game time and plays its intro tweens. With timeScale at 0, the counters
 * animate on real time taken from IgnoreTimeScale. Nothing animates until the tweens report back
 * through AnimaFinish, which releases the shared UIManager.isClickButton lock. A Return or Next
 * press locks input again and reverses the tweens. Their finish then loads the "Null" scene and
 * rebuilds the menus.
 */
using UnityEngine;
using System.Collections;

public class GameWin : IgnoreTimeScale {
	
	
	public UILabel curLevelGetGolds;  
	public UITweener[] tween;
	public UILabel scoreLabel;
	public UILabel goldLabel;
	public UISprite[] enemySprite;
	public UISprite[] xSprite;
	public UILabel[] enemeLabel;
	private string curButton;
	private int[] curEnemyNum = new int[6];
	private int dynamicScore;
	private float t;
	private AsyncOperation async;
	
	
	void Start(){
		if(UIManager.curLevelID == 0){
			UIManager.ChangeAchievement(0);
		}
		UIManager.GameWinGolds = UIManager.golds;
		// Gold earned this level is the current total minus the total recorded at level start; for
		// example 350 − 200 shows 150.
		curLevelGetGolds.text = (UIManager.GameWinGolds-UIManager.GameStartGolds).ToString();
		 
		PCManager.isplaneStop = true;
		GameRun.gamerun.SendMessage("CancleShow",SendMessageOptions.DontRequireReceiver);
		Time.timeScale=UIManager.UIManagerScript.scaleTime;
		if(UIManager.curLevelID>=7){
			UIManager.FacilityValue++;	
		}
		scoreLabel.text = UIManager.score.ToString();
		goldLabel.text = "c" + UIManager.golds;
		curButton = "init";
		// Setting 0 here replaces the scaleTime value assigned above, and OnDestroy later sets
		// timeScale to 1.5.
		Time.timeScale = 0;
		UIManager.isClickButton = true;
		for(int i = 0;i<tween.Length;++i){
			tween[i].Toggle();
		}
		// The level index moves on before the unlock, so winning level 3 unlocks index 4.
		// levelUnlock therefore needs an entry at the last level's ID + 1.
		UIManager.curLevelID ++;
		UIManager.levelUnlock[UIManager.curLevelID] = 1;
		UIManager.UIManagerScript.SaveData();
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(UIManager.isGuideFinished == 1){
				ButtonMessage("Return");
			}
		}
		// The score counts up by adding 91 per frame until it reaches or passes the final score,
		// then snaps to it. For a score of 182 it shows 0, 91, 182.
		if(dynamicScore < UIManager.score){
			dynamicScore += 91;
		}else{
			dynamicScore = UIManager.score;
		}
		scoreLabel.text = dynamicScore.ToString();
		goldLabel.text = "c" + UIManager.golds;
		ChangeEnemy();
		
	}
	
	private void ChangeEnemy(){
		// Counting waits for the intro tweens, whose AnimaFinish clears this lock.
		if(UIManager.isClickButton){
			return;
		}
		
		// The real-time delta times 8 passes 0.05 after about 0.00625 s, so in practice every
		// counter advances by one each frame.
		t += this.UpdateRealTimeDelta() *8;
		if(t > 0.05){
			t = 0;
			
			for(int i = 0 ;i<6;++i){
				if(curEnemyNum[i] < UIManager.enemyNum[i]){
					curEnemyNum[i]++;
				}
			}
		}
		
		// Labels read curEnemyNum by position, so there must be no more than six of them.
		for(int i = 0;i<enemeLabel.Length;++i){
			enemeLabel[i].text = "[4cca00]"+curEnemyNum[i].ToString();
		}
		for(int i = 0;i<6;++i){
			if(curEnemyNum[i] < UIManager.enemyNum[i]){
				return;	
			}
		}
		// The counting sound stops only once all six counters match their totals.
		audio.Stop();
	}

	
	/// <summary>
	/// Called when the tweens finish; curButton tells which transition just played.
	/// </summary>
	void AnimaFinish(){
		switch(curButton){
		case "init":
			if(UIManager.playMusic){
				audio.Play();
			}
			UIManager.isClickButton = false;
			break;
		case "Return":
			StartCoroutine(Return());
			break;
		case "Next":
			StartCoroutine(Load ());
			break;
		}
		curButton=string.Empty;
	}
	
	/// <summary>
	/// This returns the game to its running state by clearing the input lock and the plane stop
	/// flag.
	/// </summary>
	void OnDestroy(){
		Time.timeScale=1.5f;
		UIManager.isClickButton = false;
		PCManager.isplaneStop = false;
	}
	
	/// <summary>
	/// Load and Return differ only in the menus opened afterwards. Destroy takes effect at the end
	/// of the frame, so the UpdateMenu calls after it still run.
	/// </summary>
	IEnumerator Load(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		Destroy(this.gameObject);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
	}
	
	IEnumerator Return(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		Destroy(this.gameObject);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
	}
	
	void ButtonMessage(string name){
		// The lock blocks a second press while a transition is playing.
		if(UIManager.isClickButton){
			return;	
		}
		curButton = name;
		UIManager.isClickButton = true;
		switch(name){
		case "Return":
			audio.Stop();
			for(int i = 0;i<tween.Length;++i){
				tween[i].Toggle();
			}
			break;
		case "Next":
			audio.Stop();
			for(int i = 0;i<tween.Length;++i){
				tween[i].Toggle();
			}
			break;
		}
	}
	
}
