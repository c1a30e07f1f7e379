/*
 * Pause menu that freezes the game while it exists and animates its buttons in and out with
 * position tweens. Start saves the current time scale, sets it to zero, enables the tweens and
 * blocks input through the static UIManager.isClickButton flag. ButtonMessage records the pressed
 * button name and toggles every tween. AnimaFinish acts on the recorded name, resuming,
 * restarting, leaving or opening settings. Restart and Return wait for a scene load before
 * rebuilding the UI.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏运行时暂停菜单
/// @ 使用坐标位置效果动画
/// </summary>
public class Pause : MonoBehaviour
{
	public TweenPosition[] anima;
	public UISprite musicSprite;
	
	/// <summary>
	/// Button name written by ButtonMessage and read by AnimaFinish; "init" marks the opening
	/// animation, and it is emptied after each AnimaFinish.
	/// </summary>
	private string curButton;
	/// <summary>
	/// Time scale in effect before pausing, restored on Continue.
	/// </summary>
	private float timeTemp;
	private AsyncOperation async;
	
	void Start()
	{		
		timeTemp=Time.timeScale;
		UIManager.isRequireSlow = false;
		PCManager.isplaneStop = true;
		Time.timeScale = 0;
		
		for(int i=0;i<anima.Length;i++)
		{
			anima[i].enabled=true;
		}
		// Keeps ButtonMessage ignoring presses until AnimaFinish handles the "init" case.
		UIManager.isClickButton = true;
		
		curButton = "init";
	}


	/// <summary>
	/// Releases the plane-stop and slow-motion flags however the menu was removed.
	/// </summary>
	void OnDestroy()
	{
		PCManager.isplaneStop=false;
		UIManager.isRequireSlow = false;
	}
	
	void ChangeMusic()
	{
		if(UIManager.playMusic)
		{
			musicSprite.spriteName = "MusicOn";
		}
		else
		{
			musicSprite.spriteName = "MusicOff";
		}
		UIManager.UIManagerScript.PlayMusic(-1);
	}

	void AnimaFinish()
	{
		switch (curButton)
		{
			case "Continue":
				// Unity defers Destroy to the end of the frame, so the lines below still run.
				Destroy(this.gameObject);
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
				Time.timeScale = timeTemp;
				// A saved scale of zero would leave the game frozen after resuming, so 0.1 is used
				// instead.
				if (Time.timeScale==0)
				{
					Time.timeScale =0.1f;
				}
				UIManager.isClickButton=false;
				break;
			case "Restart":
			
			// When the guide is unfinished, its spawned clone is removed before the scene changes.
			if (UIManager.isGuideFinished == 0 )
			{
					Destroy(GameObject.Find("Guide(Clone)"));
			}
				UIManager.score=0;
				StartCoroutine(Restart());
				break;
			case "Return":
				if (UIManager.isGuideFinished == 0 )
				{
					Destroy(GameObject.Find("Guide(Clone)"));
				}
				UIManager.score=0;
				StartCoroutine(Return());
				break;
			case "init":
				UIManager.isClickButton = false;
				break;
			case "Setting":
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameSetting);
				Destroy(this.gameObject);
				break;
			default:
				break;
		}
		
		// An AnimaFinish call with no new press then falls into default and does nothing.
		curButton = string.Empty;
	}
	private void ButtonMessage(string name)
	{
		// Ignores presses while an earlier animation or action is still pending.
		if (UIManager.isClickButton) return;
		curButton = name;

		if (curButton == "Setting")
		{
			UIManager.isClickButton = true;
			for (int i = 0; i < anima.Length; i++)
			{
				// Toggle reverses each tween's direction, so the buttons play back out before
				// AnimaFinish acts.
				anima[i].Toggle();
			}
		}
		else
		{
			UIManager.isClickButton = true;
			for (int i=0; i<anima.Length; i++)
			{
				anima[i].Toggle();
			}
		}
	}
	
	private IEnumerator Restart()
	{
		// Scene names come from the zero-based level ID, e.g. curLevelID 2 loads "GameScene03".
		async = Application.LoadLevelAsync("GameScene0"+(UIManager.curLevelID+1)); 
		// Everything below runs only after the new scene has finished loading.
		yield return async;
		
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		
		Destroy(this.gameObject);
		
		PCManager.PCManagerScript.pcState = PCManager.PCSTATE.invincible;
	
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);

		// Resumes at the UI manager's configured scale, not at timeTemp.
		Time.timeScale=UIManager.UIManagerScript.scaleTime;
		UIManager.isClickButton=false;
		UIManager.isRequireSlow = false;
	}
	
	private IEnumerator Return()
	{
		async = Application.LoadLevelAsync("Null"); 
		yield return async;
		
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		
		Destroy(this.gameObject);
		
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		Time.timeScale=UIManager.UIManagerScript.scaleTime;
		UIManager.isClickButton=false;
	}
}
