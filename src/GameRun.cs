/*
 * Runs the in-game HUD for one play session. Each frame, Update copies static game values
 * (diamonds, lives, gold, score, health) into their labels only when they differ from cached
 * copies, animates the health bar and the tip popup, and drains prop cooldown sprites. Button
 * presses arrive as ButtonMessage(name), which first filters them by the tutorial step held in
 * UIManager and by whether a Guide(Clone) object exists. It then spends skill stock or diamonds
 * through PCManager, or opens the pause and billing menus. showButtonUp and showButtonDown open
 * and close a slowed weapon and skill overlay by fading textures, playing tweens, toggling
 * colliders and setting Time.timeScale, while level-0 tutorial steps fire once each from the
 * Control object's z position and one-shot flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameRun : MonoBehaviour 
{
	public UILabel Diamond;

	public UILabel lifeLabel;
	
	/// <summary>
	/// Health bar sprite. Start sets its fillAmount to 1 or 0, BloodUpdate tweens it, and Blood
	/// sets it to blood/100.
	/// </summary>
	public UISprite bloodObj;
	
	public UILabel goldLabel;
	
	public UILabel scoreLabel;
		
	public TweenTransform skillTipTT;
	
	public UISprite skillTipSprite;
	
	public UISprite skillTipBG;
	
	public UISprite skillTipName;
	
	public UILabel[] skillLabel;
	
	public UISprite fireSprite;
	
	/// <summary>
	/// Indexed by the current plane's fireType in ChangeFireType, so fireType must be 0, 1 or 2.
	/// </summary>
	private string[] fireName = new string[] {"M", "L", "A"};
	
	/// <summary>
	/// -1 matches no valid fireType, so the first ChangeFireType call from Start always sets the
	/// sprite.
	/// </summary>
	private int preFireType = -1;
	
	/// <summary>
	/// curLife, curBlood, curGold and curScore cache the last values shown, so Update rewrites a
	/// label only when the static value changes.
	/// </summary>
	private int curLife;
	
	private int curBlood;
	
	private int curGold;
	
	private int curScore;
	
	/// <summary>
	/// Paired by index with propWaitSprite. ChangePropState disables a box while its sprite still
	/// has fill.
	/// </summary>
	public BoxCollider[] propBox;
		
	public UISprite[] propWaitSprite;
	
	[System.NonSerialized]
	public static GameRun gamerun;

	public GameObject rengzhadan;
	
	private Transform Control;
	
	/// <summary>
	/// Copied from UIManager.isGuideFinished in Awake. The Pause case refuses while this is 0, so
	/// pausing stays blocked for the whole scene if the guide was unfinished at load, even after
	/// the guide flag later becomes 1.
	/// </summary>
	public static int isGuideStart;
	
	public GameObject sikllStealth;
	
	/// <summary>
	/// Set in OnEnable. After the guide is done, ButtonMessage drops presses made within 3 seconds
	/// of this time.
	/// </summary>
	private float timeStart;

	/// <summary>
	/// Awake runs before Start, so isGuideStart holds the guide flag as it was at scene load, and
	/// gamerun is set before any Start reads it.
	/// </summary>
	void Awake()
	{
		
		isGuideStart = UIManager.isGuideFinished;
		
		gamerun = this;
		
		PCManager.life = 1;
		
		sikllStealth.SetActiveRecursively(false);
		skilltip.SetActiveRecursively(false);
		
		// The overlay colliders stay off until showButtonUp turns them on.
		for(int i = 0; i < someCollider.Length; i++)
		{
			someCollider[i].enabled = false;
		}
		
		
	}
	
	void changeDiamond()
	{
		Diamond.text = UIManager.diamond.ToString();
	}

	/// <summary>
	/// Start resets the session: it records the starting gold, sets up the tutorial or normal mode,
	/// picks the fire level, and seeds the label caches so Update does not flash or rewrite on the
	/// first frame.
	/// </summary>
	void Start () 
	{
		UIManager.GameStartGolds = UIManager.golds;
		
		// The first tutorial level starts with a full bar. Otherwise the bar starts empty, and
		// StartBloodAdd fills it from 0 to 1 over one second.
		if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
		{
			bloodObj.fillAmount = 1;
			
		}
		else
		{
			bloodObj.fillAmount = 0;
			
		}

			
		Diamond.text = UIManager.diamond.ToString();
		
		Control = GameObject.Find("Control").transform;
		
		// Slow mode is kept only for the unfinished guide on level 0. The else branch is reached
		// only when curLevelID is 0 and the guide flag is not 1.
		if(UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0)
		{
			UIManager.isRequireSlow = false;
		}
		else if(UIManager.isGuideFinished == 0)
		{
			UIManager.isRequireSlow = true;
			
			PCManager.PCManagerScript.pcState = PCManager.PCSTATE.invincible;
			Debug.Log(PCManager.PCManagerScript.pcState + "  ********   UIGuiType  : " + UIManager.UIManagerScript.currentGuiType);
			UIManager.UIManagerScript.currentGuiType = GuideType.start;
		}
		
		StartTime = 0;
		
		CancleShow();
		
		// Maps GetFireAtt to a fire level: 5 gives 1, 6 gives 2 and 7 or more gives 3, while
		// anything else keeps 0. For example, GetFireAtt 6 leads to SetFire(2). The tutorial check
		// comes last, so level 0 before the guide is finished always ends at 3.
		PCManager.PCManagerScript.SetFire(0);
		
		if(PCManager.PCManagerScript.GetFireAtt() == 5)
		{
			PCManager.PCManagerScript.SetFire(1);
		}
		if(PCManager.PCManagerScript.GetFireAtt() == 6)
		{
			PCManager.PCManagerScript.SetFire(2);
		}
		if(PCManager.PCManagerScript.GetFireAtt() >= 7)
		{
			PCManager.PCManagerScript.SetFire(3);
		}
		if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
		{
			PCManager.PCManagerScript.SetFire(3);
		}
		
		// Random.Range with int arguments excludes the upper bound, so this plays track 1, 2 or 3.
		UIManager.UIManagerScript.PlayMusic(Random.Range(1, 4));
		
		UIManager.UIManagerScript.Init();
		
		UIManager.isClickButton = false;
		
		// Seeding curBlood with the current blood keeps Blood from starting a flash or needle move
		// on the first frame.
		curBlood = PCManager.blood;
		
		curGold = UIManager.golds;
		
		curScore = UIManager.score;
		
		goldLabel.text = curGold.ToString();
		
		scoreLabel.text = "[4F2F4F]得分 ：" + curScore.ToString();
		
		curLife = PCManager.life;
		
		lifeLabel.text = curLife.ToString();
			
		ChangeSkillNum();
		
		ChangeFireType();
	}
	
	/// <summary>
	/// Runs on every enable, including the first one before Start, so the 3-second input delay
	/// restarts each time the HUD is re-enabled.
	/// </summary>
	void OnEnable() 
	{
		timeStart = Time.time;
	}
	
	/// <summary>
	/// Index 0 is the overlay backdrop, which is played separately. Indices from 1 up are overlay
	/// buttons. CancleShow needs at least 11 entries here, 8 in stopTexture and 2 in uilabel.
	/// </summary>
	public TweenAlpha[] alpha;
	
	public TweenPosition[] stopPosition;
	
	public Transform planeMenuPosition;
	
	
	/// <summary>
	/// Results of planeMenuTransform. On platforms other than the editor and Android they are not
	/// recomputed, so the previous values (initially 0) are reused.
	/// </summary>
	private float ClampX;
	private float ClampY;
	
	public GameObject superGiftObj;
		
	private float StartTime ;
	
	/// <summary>
	/// Starts at 0, so the first Update rewrites the diamond label whenever the diamond count is
	/// nonzero.
	/// </summary>
	private int curDiamond;

	/// <summary>
	/// Set to true whenever the bomb or wingman press falls through to opening the billing menu.
	/// </summary>
	private bool billingOpened;
	
	/// <summary>
	/// bFlash and flash drive BloodFlash. flash is raised by Blood whenever health changes.
	/// </summary>
	private float bFlash;
	
	private bool flash;
	
	/// <summary>
	/// Makes the overlay textures and count labels fully transparent and disables its colliders, so
	/// the overlay begins hidden.
	/// </summary>
	void CancleShow()
	{
		for(int i = 0; i < 11; i++)
		{
			alpha[i].gameObject.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
			
		}
		
		for(int i = 0; i < 8; i++)
		{
			stopTexture[i].color = new Color(1, 1, 1, 0);	
		}
		
		uilabel[0].color = new Color(1,1,1,0);
		uilabel[1].color = new Color(1,1,1,0);
		
		CloseCollider();
	}
	
	
	/// <summary>
	/// Drains each cooldown sprite at 0.5 per second of scaled time, so a fill of 1 takes 2 seconds
	/// at timeScale 1 but 20 seconds at the overlay's 0.1. The box re-enables once the fill reaches
	/// 0. The bomb and wingman reuse timers in ButtonMessage run separately from this fill.
	/// </summary>
	void ChangePropState()
	{
		for(int i = 0; i < propWaitSprite.Length; i++)
		{
			if(propWaitSprite[i].fillAmount > 0)
			{
				propBox[i].enabled = false;
				
				propWaitSprite[i].fillAmount -= Time.deltaTime * 0.5f;
			}
			else propBox[i].enabled = true;
		}
	}
	
	/// <summary>
	/// Updates the fire sprite only when the current plane's fireType differs from the last one
	/// shown.
	/// </summary>
	void ChangeFireType()
	{
		if(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType != preFireType)
		{
			preFireType = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType;
			
			fireSprite.spriteName = fireName[preFireType];
		}
	}
	
	/// <summary>
	/// Raises at most one tip at a time: nothing happens while skillTip is true. Six or more
	/// on-screen NPCs show the bomb tip (type 0) at once. Otherwise, health at 40 or below counts
	/// up bloodTipTime and shows the heal tip (type 1) each time it reaches 10 seconds.
	/// bloodTipTime is not reset when health recovers.
	/// </summary>
	void GetEnemyAtt()
	{
		if(skillTip)
		{
			 return;
		}
		if(UIManager.ScreenNpcNum >= 6)
		{
			skillTipType = 0;
			
			skillTipSprite.spriteName = "B_01";
			
			skillTipName.ChangeSprite("Ll", new Vector3(127, 39, 1f));
			
			// Toggle shows the tip here, and SkillTip or the SkillTip button toggles it back, so
			// shows and hides must stay paired.
			skillTipTT.Toggle();
			
			skillTip = true;
			
			skillTime = 0f;
		}
		else if(PCManager.blood <= 40)
		{
			 bloodTipTime += Time.deltaTime;
			
			if(bloodTipTime >= 10f)
			{
				bloodTipTime = 0;
				
				skillTipType = 1;
			
				skillTipSprite.spriteName = "Blood_01";
			
				skillTipName.ChangeSprite("h", new Vector3(127, 39, 1));
			
				skillTipTT.Toggle();
			
				skillTip = true;
			
				skillTime = 0f;
			}
			
		}
	}
	
	/// <summary>
	/// Starting at 10 means the first low-health tip appears on the first frame that health is at
	/// 40 or below.
	/// </summary>
	private float bloodTipTime = 10f;
	
	private bool skillTip;
	
	private int skillTipType;
	
	private int skillIndex;
	
	private float skillTime;
	
	private float skillUV;
	
	/// <summary>
	/// Hides the tip after 3 seconds of scaled time, and steps the background through
	/// donghuatiao_01 to _04 every 0.1 second (skillUV gains 10 per second). At 60 frames per
	/// second that is about 6 frames per step.
	/// </summary>
	void SkillTip()
	{
		if(skillTip)
		{
			skillTime += Time.deltaTime;
			
			if(skillTime > 3f)
			{
				skillTipTT.Toggle();
				
				skillTip = false;
			}
			
			skillUV += Time.deltaTime * 10;
			
			if(skillUV > 1)
			{
				skillUV = 0;
				
				skillIndex ++;
				
				if(skillIndex >= 4)
				{
					skillIndex = 0;
				}
				
				skillTipBG.spriteName = "donghuatiao_0" + (skillIndex + 1);
			}
		}
	}
	
	
	/// <summary>
	/// UIManager.skillNum must have at least as many entries as skillLabel.
	/// </summary>
	void ChangeSkillNum()
	{
		for(int i = 0; i < skillLabel.Length; i++)
		{
			skillLabel[i].text = UIManager.skillNum[i].ToString();
		}
	}
	
	
	void updateScale(float p)
	{
	}
	
	/// <summary>
	/// Snaps the tween's object to the tween's end position.
	/// </summary>
	void ResetEnd(TweenPosition tp)
	{
		tp.gameObject.transform.localPosition = tp.to;
	}
	
	/// <summary>
	/// Converts UIManager.planeXY from screen pixels to coordinates centred on the screen by
	/// subtracting half the screen size, which uses integer division. It then scales and clamps per
	/// platform. In the editor at 480x800, x is bounded by ±(240-100)=±140 and y by -320..360. On
	/// Android at width 960, the x bound is (480-200)*480/960*0.8 = ±112.
	/// </summary>
	void planeMenuTransform()
	{
		planeMenuPosition.localPosition = new Vector2(UIManager.planeXY.x - Screen.width / 2, UIManager.planeXY.y - Screen.height / 2);
		
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			ClampX = Mathf.Clamp(planeMenuPosition.localPosition.x * 1.09f, (-Screen.width / 2 + Screen.width / 4.8f) * 480 / Screen.width, (Screen.width / 2 - Screen.width / 4.8f) * 480 / Screen.width);
		
			ClampY = Mathf.Clamp(planeMenuPosition.localPosition.y * 1.09f, (-Screen.height / 2 + Screen.height / 10f) * 800 / Screen.height, (Screen.height / 2 - Screen.height / 20f) * 800 / Screen.height);
		}
		
		if(Application.platform == RuntimePlatform.Android)
		{
			ClampX = Mathf.Clamp(planeMenuPosition.localPosition.x * 1.0909f * 480 / Screen.width, (-Screen.width / 2 + Screen.width / 4.8f) * 480 / Screen.width * 0.8f, (Screen.width / 2 - Screen.width / 4.8f) * 480 / Screen.width * 0.8f);
		
			ClampY = Mathf.Clamp(planeMenuPosition.localPosition.y * 800 / Screen.height, (-Screen.height / 2 + Screen.height / 10f) * 800 / Screen.height * 0.8f, (Screen.height / 2 - Screen.height / 20f) * 800 / Screen.height * 0.8f);
		}
			
		planeMenuPosition.localPosition = new Vector2(ClampX, ClampY);
	}
	
	/// <summary>
	/// A Guide(Clone) object must exist here. This method sends it the clamped menu position as
	/// fingerBombComplete.
	/// </summary>
	void _fingerBomb()
	{
		planeMenuTransform();
		
		GameObject guide = GameObject.Find("Guide(Clone)");
		
		Debug.Log(guide);
		
		// DontRequireReceiver only covers a missing handler. GameObject.Find returns null when no
		// Guide(Clone) exists.
		guide.SendMessage("fingerBombComplete", planeMenuPosition.localPosition, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same as _fingerBomb, but reports fingerUpComplete. It also requires Guide(Clone) to exist.
	/// </summary>
	void fingerUpPos()
	{
		planeMenuTransform();
		
		GameObject guide = GameObject.Find("Guide(Clone)");
		
		Debug.Log(guide);
	
		guide.SendMessage("fingerUpComplete", planeMenuPosition.localPosition, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// bombGuidePending, isRengZha, bloodFillPending and fingerGuidePending are one-shot flags.
	/// Each guards a tutorial or fill step so it runs once per scene.
	/// </summary>
	private bool bombGuidePending = true;
	
	bool isRengZha = true;
	
	bool bloodFillPending = true;
	
	bool fingerGuidePending = true;
	
	/// <summary>
	/// Holds "down" or "up". showButtonUp sets "up" when the overlay opens, and showButtonDown sets
	/// "down".
	/// </summary>
	private string touchState = "down";
	
	/// <summary>
	/// Opens the slowed overlay. Once the guide is finished it returns unless touchState is "down"
	/// and the game is not paused. During the guide there is no such gate.
	/// </summary>
	void showButtonUp()
	{
		if(UIManager.UIManagerScript.currentGuiType == GuideType.fingerUp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation)
		{
			Debug.Log("YW : UP");
		}
		
		if(touchState != "down" || Time.timeScale == 0)
		{
			if(UIManager.isGuideFinished == 1)
			{
				return;
			}
			
		}

		// The count refresh and the collider enabling run before the timeScale check below, so
		// they also happen when the overlay does not open.
		uilabel[0].text = "x" + UIManager.skillNum[0].ToString();

		for(int i = 0; i < someCollider.Length; i++)
		{
			someCollider[i].enabled = true;
		}
		
		// The overlay opens only at a timeScale of exactly 1.2f or in the fingerUpAnimation or
		// useBombSkill guide steps.
		if(Time.timeScale == 1.2f || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation || UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
		{
			touchState = "up";
			
			planeMenuTransform();
			
			// For the active weapon type, its button indices are skipped (continue) after showing
			// its highlight texture and playing its tween. Type 0 skips 1, 2, 4 and 6, shows
			// stopTexture[1] and plays alpha[2]. Type 1 skips 2, 3, 4 and 6, shows [3] and plays
			// alpha[4]. Type 2 skips 2, 4, 5 and 6, shows [5] and plays alpha[6].
			for(int i = 1; i < alpha.Length; i ++)
			{
				if(PCManager.PCManagerScript.GetType1() == 1)
				{
					if(i == 3 || i == 4 || i == 2 || i == 6)
					{
						stopTexture[2].color = new Color(1, 1, 1, 0);
						
						stopTexture[3].color = new Color(1, 1, 1, 1);
						
						alpha[4].Play(true);
						
						stopTexture[1].color = new Color(1, 1, 1, 0);
						
						stopTexture[5].color = new Color(1, 1, 1, 0);
						
						continue;
			
					}
				}
				
				if(PCManager.PCManagerScript.GetType1() == 0)
				{
					if(i == 1 || i == 2 || i == 4 || i == 6)
					{
						stopTexture[0].color = new Color(1, 1, 1, 0);
						
						stopTexture[1].color = new Color(1, 1, 1, 1);
						
						alpha[2].Play(true);
						
						stopTexture[3].color = new Color(1, 1, 1, 0);
						
						stopTexture[5].color = new Color(1, 1, 1, 0);
						
						continue;
					}		
				}
				if(PCManager.PCManagerScript.GetType1() == 2)
				{
					if(i == 5 || i == 6 || i == 2 || i == 4)
					{
						stopTexture[4].color = new Color(1, 1, 1, 0);
						
						stopTexture[5].color = new Color(1, 1, 1, 1);
						
						alpha[6].Play(true);
						
						stopTexture[3].color = new Color(1, 1, 1, 0);
						
						stopTexture[1].color = new Color(1, 1, 1, 0);
						
						continue;
			
					}
				}
				// Index 9 is the bomb button. With zero stock, stopTexture[6] turns opaque and
				// alpha[9] still fades in. With stock, the block hides and alpha[9] is skipped.
				// Index 10 does the same for skillNum[3] and stopTexture[7].
				if(i == 9)
				{
					if(UIManager.skillNum[0] == 0)
					{
						stopTexture[6].color = new Color(1, 1, 1, 1);
					}
					else if(UIManager.skillNum[0] > 0)
					{
						stopTexture[6].color = new Color(1, 1, 1, 0);
						stopTexture[6].GetComponent<TweenAlpha>().Play(false);
						continue;
					}
				}
				if(i == 10)
				{
					if(UIManager.skillNum[3] == 0)
					{
						stopTexture[7].color = new Color(1, 1, 1, 1);
					}
					else if(UIManager.skillNum[3] > 0)
					{
						stopTexture[7].color = new Color(1, 1, 1, 0);
						
						continue;
					}
				}
				// Indices 11 and 12 show the bomb and wingman count labels only when their stock
				// is above 0. These branches run only if alpha has that many entries.
				if(i == 11)
				{
					if(UIManager.skillNum[0] == 0)
					{
						uilabel[0].color = new Color(1,1,1, 0);
						
						continue;
					}
					else if(UIManager.skillNum[0] > 0)
					{
						uilabel[0].color = new Color(1,1,1, 1);
						
						uilabel[0].GetComponent<TweenAlpha>().Play(true);
						
						uilabel[0].text = "x" + UIManager.skillNum[0].ToString();
					}
				}
				if(i == 12)
				{
					if(UIManager.skillNum[3] == 0)
					{
						uilabel[1].color = new Color(1,1,1, 0);
						
						continue;
					}
					else if(UIManager.skillNum[3] > 0)
					{
						uilabel[1].color = new Color(1,1,1, 1);
						
						uilabel[1].text = "x" + UIManager.skillNum[3].ToString();
					}
				}
				
					alpha[i].duration = 0.3f;
					
					alpha[i].Play(true);
				
				
			}
			
			for(int i = 0; i < stopPosition.Length; i++)
			{
				stopPosition[i].Play(false);
			}
		
			alpha[0].Play(true);
			
			// Slows the game to a tenth. Scaled timers, including cooldown fills, Invoke and
			// WaitForSeconds, stretch tenfold until showButtonDown restores scaleTime.
			Time.timeScale = 0.1f;
		}
	}
	
	/// <summary>
	/// Closes the overlay. It resets touchState, disables the colliders, reverses every button fade
	/// with a quicker 0.12 s duration (against 0.3 s when opening), moves stopPosition forward and
	/// restores timeScale to scaleTime.
	/// </summary>
	void showButtonDown()
	{
		touchState = "down";
		
		for(int i = 0; i < someCollider.Length; i++)
		{
			someCollider[i].enabled = false;
		}
		
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
		
		for(int i = 1; i < alpha.Length; i ++)
		{
			alpha[i].duration = 0.12f;
			
			alpha[i].Play(false);
		}
		
		for(int i = 0; i < stopPosition.Length; i++)
		{
			stopPosition[i].Play(true);
		}
	
		alpha[0].Play(false);
		
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}
	
	/// <summary>
	/// Reopens the overlay once every touch is lifted while the plane is shooting and slow mode is
	/// required, except during the fingerUpAnimation step.
	/// </summary>
	void UpFinger()
	{
		if(PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot)
		{
			if(Input.touchCount == 0 && UIManager.isRequireSlow && UIManager.UIManagerScript.currentGuiType != GuideType.fingerUpAnimation)
			{
				showButtonUp();
				YWTest.str += " 11 ;";
			}
		}
	}

	void LateUpdate()
	{
	}
	
	void CloseCollider()
	{
		for(int i = 0; i < someCollider.Length; i++)
		{
			someCollider[i].enabled = false;
		}
	}
	
	/// <summary>
	/// Enters the useBombSkill guide step once. uiState is assigned GameRun after
	/// UpdateMenu(Guide), so the final state is GameRun, which Update's tutorial checks and Escape
	/// handling require.
	/// </summary>
	void useBomb()
	{
		if(bombGuidePending)
		{
			UIManager.UIManagerScript.currentGuiType = GuideType.useBombSkill;
			
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);		
			
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;	
			
			bombGuidePending = false;
		}
	}
	
	/// <summary>
	/// Last bomb and wingman use times in Time.time. Starting at 0 means the first use is refused
	/// until Time.time reaches 6 or 12 seconds.
	/// </summary>
	private float bombTime= 0;
	private float wingmanTime = 0;
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape goes through ButtonMessage, so its 3-second and isClickButton gates also
			// apply to pausing.
			if(UIManager.isGuideFinished == 1 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun && GameObject.Find("Pause(Clone)") == null)
			{
				ButtonMessage("Pause");
			}
		}
			
		if(curDiamond != UIManager.diamond)
		{
			curDiamond = UIManager.diamond;
			
			Diamond.text = curDiamond.ToString();			
		}
		
		if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			// Spawns one rengzhadan under the UI parent when Control passes z 140 on level 0
			// during the guide. isRengZha keeps it to one spawn.
			if(Control.position.z >= 140f && UIManager.curLevelID == 0 && isRengZha)
			{
				GameObject rengzha = (GameObject)Instantiate(rengzhadan);
				
				rengzha.transform.parent = UIManager.UIManagerScript.uiParent;
				
				rengzha.transform.localScale = Vector3.one;
				
				rengzha.transform.localPosition = new Vector3(0,0, -500);
				
				isRengZha = false;
			}
		}
		
		if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			// The bomb tutorial step starts at z 270, only after the previous guide object is
			// gone. useBomb fires it once through bombGuidePending.
			if(Control.position.z >= 270f && UIManager.curLevelID == 0 && UIManager.planeXY.y < Screen.height && UIManager.UIManagerScript.currentGuiType == GuideType.nextText && GameObject.Find("Guide(Clone)") == null)
			{
				useBomb();				
			}
			
		}
		
		// Counts up while 10 or below, so it stops just past 10 seconds of scaled time.
		if(StartTime <= 10)
		{
			StartTime += Time.deltaTime;
		}
		
		// Keyboard keys call game actions directly: A forces GameWin, B adds 10000 score, Space
		// sets fire 0, 1/2/3 set types 1, 2 and 0, C calls FireUp, Z opens the overlay and X
		// closes it.
		if(Input.GetKeyDown(KeyCode.A))
		{
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameWin);
		}
		
		if(Input.GetKeyDown(KeyCode.B))
		{
			UIManager.score += 10000;
		}
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			PCManager.PCManagerScript.SetFire(0);
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			PCManager.PCManagerScript.SetType(1);
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			PCManager.PCManagerScript.SetType(2);
		}
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			PCManager.PCManagerScript.SetType(0);
		}
		
		if(Input.GetKeyDown(KeyCode.C))
		{
			PCManager.PCManagerScript.FireUp();
		}
		
		if(Input.GetKeyDown(KeyCode.Z))
		{
			showButtonUp();
		}
		
		
		if(Input.GetKeyDown(KeyCode.X))
		{
			showButtonDown();
		}
		
		// Per-frame HUD order: flash ramp, tip trigger, tip animation, cooldown fills, health bar,
		// fire sprite, then the label refreshes.
		BloodFlash();
		
		GetEnemyAtt();

		SkillTip();

		ChangePropState();

		Blood();

		ChangeFireType();

		if(curLife != PCManager.life)
		{
			curLife = PCManager.life;

			lifeLabel.text = curLife.ToString();
		}
		
		if(curGold != UIManager.golds)
		{
			curGold = UIManager.golds;

			goldLabel.text = curGold.ToString();
		}
		
		if(curScore != UIManager.score)
		{
			curScore = UIManager.score;
			
			scoreLabel.text = "[4F2F4F]得分 ：" + curScore.ToString();
		}

	}
	
	/// <summary>
	/// After a health change, bFlash climbs at 2 per second to 0.6, which takes 0.3 s. It then
	/// falls back to 0 at the same rate and is clamped there.
	/// </summary>
	void BloodFlash()
	{
		if(flash)
		{
			bFlash += Time.deltaTime * 2;
			
			if(bFlash >= 0.6f)
			{
				flash = false;	
			}
		}
		else
		{
			bFlash -= Time.deltaTime * 2;
			
			if(bFlash <= 0)
			{
				bFlash = 0;
			}
		}	
	}
	
	/// <summary>
	/// Runs the fill only once per scene (bloodFillPending), and never on the first tutorial level.
	/// </summary>
	void StartBloodAdd()
	{
		// On level 0 the fill still runs once the guide is finished.
		if(UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0)
		{
			if(bloodFillPending)
			{
				bloodFillPending = false;
				
				// iTween calls BloodUpdate with values from 0 to 1 over one second, linear.
				iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "BloodUpdate"));
			}
		}
	}
	
	void BloodUpdate(float v)
	{
		bloodObj.fillAmount = v;
	}
	
	float angle;
	float targetAngle;
	float angleSpeed;
	int angleDirection;
	
	/// <summary>
	/// Health bar logic. fillAmount follows PCManager.blood directly on the 0..100 scale.
	/// targetAngle is 0 at full health and 270 at zero. For example, blood 40 gives targetAngle =
	/// (60/100)*270 = 162. angle moves toward targetAngle in the direction stored in
	/// angleDirection (1 up, 2 down, 0 idle).
	/// </summary>
	void Blood()
	{
		if(curBlood != PCManager.blood)
		{
			flash = true;
			
			curBlood = PCManager.blood;
			
			bloodObj.fillAmount = (float)curBlood / 100;
			
			targetAngle = ((100 - curBlood)/ 100f) * 270;
			
			// A negative angle becomes 360 minus it, so -10 becomes 370. Only the upper bound of
			// targetAngle is clamped: blood below 0 gives more than 270 and is cut to 270, while
			// blood above 100 gives a negative target.
			if(angle < 0)
			{
				angle = 360 - angle;
			}
			
			if(targetAngle > 270)
			{
				targetAngle = 270;
			}
			
			if(angle <= targetAngle)
			{
				angleDirection = 1;
				
				// angleSpeed is the full gap between angle and targetAngle, so angle covers the gap
				// in about one second whatever its size. For example, from 0 to 162 takes 1 s at
				// 162 degrees per second.
				angleSpeed = targetAngle - angle;
			}
			else
			{
				// Moving down works the same way. Going from 162 to blood 80's target of 54 sets
				// the speed to 108 degrees per second, again about one second.
				angleDirection = 2;
				
				angleSpeed = angle - targetAngle;
			}
			
		}
		// Direction 0 leaves angle unchanged. Each move snaps to targetAngle on overshoot and then
		// goes idle.
		switch(angleDirection)
		{
		case 1:
			angle += Time.deltaTime * angleSpeed;
			
			if(angle >= targetAngle)
			{
				angle = targetAngle;
				
				angleDirection = 0;
			}
			break;
			
		case 2:
			angle -= Time.deltaTime * angleSpeed;
			
			if(angle <= targetAngle)
			{
				angle = targetAngle;
				
				angleDirection = 0;
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Result handler. It always restores GameRun and scaleTime. For "Positive" with skillTipType
	/// 4, it adds 5 to all four skills without saving. Otherwise it adds 5 to the tipped skill and
	/// at once presses it through ButtonMessage. For example, type 1 calls "Skill02", which spends
	/// one and heals 70, leaving 4 more, unless a ButtonMessage gate drops the press. It then
	/// saves.
	/// </summary>
	void SkillMessage(string result)
	{
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
		
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
		
		if(result == "Positive")
		{
			if(skillTipType == 4)
			{
				UIManager.skillNum[0] += 5;
				
				UIManager.skillNum[1] += 5;
				
				UIManager.skillNum[2] += 5;
				
				UIManager.skillNum[3] += 5;
				
				ChangeSkillNum();
			}
			else
			{
					UIManager.skillNum[skillTipType] += 5;
					
					ChangeSkillNum();
					
					ButtonMessage("Skill0" + (skillTipType + 1));
					
					UIManager.UIManagerScript.SaveData();
					
			}
		}
	}
	
	/// <summary>
	/// Play resumes here. A positive result then opens Pause and the Billing offer, as the bomb
	/// does when its stock and the diamonds are out.
	/// </summary>
	void SkillMessage1(string result)
	{
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
		
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
		
		if(result == "Positive")
		{
			// Uses the same BillingState and the same GamePause-then-Billing order as the bomb and
			// wingman fallbacks.
			UIManager.BillingState = 2;
			
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
			
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
		}
	}
	
	/// <summary>
	/// Invoke runs on scaled time, so the 5 s delay stretches under the overlay's 0.1 timeScale and
	/// does not elapse while timeScale is 0.
	/// </summary>
	void WaitTimeChamgeType()
	{
		Invoke("WaitTimeChamgeType1", 5f);
		
	}
	
	void WaitTimeChamgeType1()
	{
		Debug.Log("YW :  WaitTimeChamgeType");
		UIManager.UIManagerScript.currentGuiType = GuideType.fingerUp;

		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
	}
		
	/// <summary>
	/// A PlaneCtrl must exist in the scene. This sends it Ctrl1, then opens the overlay. In the
	/// useBombSkill step it then forces the bomb block transparent and its count label opaque, so
	/// the bomb button shows even with no stock.
	/// </summary>
	void GuideUpFinger()
	{
		PlaneCtrl playerCtrl = FindObjectOfType(typeof(PlaneCtrl)) as PlaneCtrl;
		
		playerCtrl.SendMessage("Ctrl1", SendMessageOptions.DontRequireReceiver);
		
		showButtonUp();
		Debug.Log("YW :\u30003 >" + UIManager.skillNum[0]);
		
		YWTest.str += " 22 ;";
		
		if(UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
		{
			stopTexture[6].alpha = 0;
			uilabel[0].color = new Color(1, 1, 1, 1);
		}
	}
	
	/// <summary>
	/// fingerGuidePending makes this run only once. It removes the current guide and queues the getProp step.
	/// </summary>
	void CloseFinger()
	{
		print("YW : CloseFinger");
		
		if(UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation)
		{
			if(fingerGuidePending)
			{
				UIManager.isGuidePlaneMove = true;
				
				fingerGuidePending = false;
				
				// isGuidePlaneMove stays true through getProp's 7-second wait, and getProp clears
				// it before showing the getProp step.
				Destroy(GameObject.Find("Guide(Clone)"));
				
				StartCoroutine(getProp());
			}
		}
	}
	
	/// <summary>
	/// Only acts in the useBombSkill step. It removes the guide, restores timeScale and closes the
	/// overlay. The _bomb press calls it right after marking the guide finished.
	/// </summary>
	void CloseFingerBomb()
	{
		if(UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
		{
			UIManager.isGuidePlaneMove = true;
		
			Destroy(GameObject.Find("Guide(Clone)"));
			
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			
			showButtonDown ();
			
		}
	}
	
	IEnumerator getProp()
	{
		// WaitForSeconds uses scaled time: at timeScale 0.1 these 7 seconds last 70 real seconds.
		yield return new WaitForSeconds(7);
		
		UIManager.isGuidePlaneMove = false;
		
		Debug.Log("YW :　getProp");
		
		UIManager.UIManagerScript.currentGuiType = GuideType.getProp;

		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);		
		
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;		
		
		
	}
	
	/// <summary>
	/// Dispatches HUD button names. The gates below run in order, and any of them drops the press:
	/// a Guide2(Clone) exists; isClickButton is set; fewer than 3 seconds have passed since
	/// OnEnable after the guide; or the current guide step forbids this name while a Guide(Clone)
	/// is present.
	/// </summary>
	void ButtonMessage(string name)
	{
		if(GameObject.Find("Guide2(Clone)") != null)
		{
			return;
		}

		// For example, with the HUD enabled at Time.time 20, presses before 23 are ignored once
		// the guide is finished. During the guide there is no delay.
		if(UIManager.isClickButton || (Time.time - timeStart < 3f && UIManager.isGuideFinished == 1))
		{
			return;
		} 
		if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation)
		{
			if(GameObject.Find("Guide(Clone)") != null)
			{
				if(name == "_bomb" || name == "_wingman" || name == "down" || name == "up")
				{
					return;
				}
			}
		}
		// Any Guide(Clone) blocks the overlay's up and down, whatever the guide flag.
		if(GameObject.Find("Guide(Clone)") != null)
		{
			if(name == "up" || name == "down")
			{
				return;
			}
			
		}
		
		if(GameObject.Find("Guide(Clone)") != null && UIManager.UIManagerScript.currentGuiType == GuideType.fingerUp)
		{
			return;
		}
		
		// The wingman cannot be used at all until the guide is finished.
		if(UIManager.isGuideFinished == 0 && name == "_wingman")
		{
			return;
		}
	
		if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
		{
			if(name == "A_1" || name == "L_1" ||name == "M_1" || name == "down" || name == "_wingman")
			{
				return;
			}
		}
		
		if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation)
		{
			if(name == "A_1" || name == "L_1" || name == "M_1" || name == "_bomb" || name == "_wingman")
			{
				return;
			}
		}
		
		if(UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation || UIManager.UIManagerScript.currentGuiType == GuideType.nextText)
		{
			if(GameObject.Find("Guide(Clone)") != null)
			{
				return;
			}
		}
		switch(name)
		{
			case "down" : 
				// A down press sets isRequireSlow, so UpFinger can reopen the overlay on the next
				// release.
				UIManager.isRequireSlow = true;
				
				showButtonDown();
				break; 
			
			case "up" : 
				if(PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot)
				{
					showButtonUp();
					YWTest.str += " 33 ;";
				}
				break; 
			
			case "_bomb" : 
				if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					// The chained condition reduces to "not useBombSkill", so during the level-0
					// guide the bomb works only in that step. Pressing it there finishes the
					// guide.
					if(UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation || UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill)
					{
						return;
					}
					
					Debug.Log("finishedGuide");
					
					UIManager.isGuideFinished = 1;
					
					CloseFingerBomb();
				}
				
				// Tries stock first, then UIManager.LessDiamond(4). Because && short-circuits,
				// LessDiamond is called only once the 6-second gap has passed and stock is 0.
				// Otherwise billing opens. Within the gap nothing fires: with bombTime 10, a press
				// at 14 fails 16 <= 14. The diamond path leaves stock alone and refreshes the
				// diamond label.
				if((bombTime + 6f <= Time.time) && UIManager.skillNum[0] > 0)
				{
					bombTime = Time.time;

					propWaitSprite[0].fillAmount = 1;

					UIManager.skillNum[0] -= 1;
			
					PCManager.PCManagerScript.Skill();

					ChangeSkillNum();		
				}
				else if((bombTime + 6f <= Time.time) && UIManager.LessDiamond(4))
				{
					bombTime = Time.time;

					propWaitSprite[0].fillAmount = 1;

					PCManager.PCManagerScript.Skill();

					ChangeSkillNum();		
					
					changeDiamond();				

				}	
				else if((bombTime + 6f <= Time.time))
				{
					
					billingOpened = true;
					
					UIManager.BillingState = 2;
					
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
					
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				uilabel[0].text = "x" + UIManager.skillNum[0].ToString();

				break;
			
			case "_wingman" :
				
				if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					if(UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation)
					{
						return;
					}
				}
					// Same three-way choice as the bomb, with a 12-second gap, skillNum[3] and
					// propWaitSprite[3]. Using it calls both Wingman01(1) and BuyFire.
					if((wingmanTime + 12f <= Time.time) && UIManager.skillNum[3] > 0)
					{
						wingmanTime = Time.time;
						
						propWaitSprite[3].fillAmount = 1;

						UIManager.skillNum[3] -= 1;
				
						PCManager.PCManagerScript.Wingman01(1);
				
						PCManager.PCManagerScript.BuyFire();

						ChangeSkillNum();
					}
					else if((wingmanTime + 12f <= Time.time) && UIManager.LessDiamond(4))
					{
						wingmanTime = Time.time;
						
						propWaitSprite[3].fillAmount = 1;
						
						PCManager.PCManagerScript.Wingman01(1);
				
						PCManager.PCManagerScript.BuyFire();

						ChangeSkillNum();
						
							changeDiamond();						
	
					}	
					else if((wingmanTime + 12f <= Time.time))
					{
						
						billingOpened = true;
						
						UIManager.BillingState = 2;
					
						UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
					
						UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
						
					}
				
				break;
			
			// The weapon buttons map A_1 to type 1, M_1 to 0 and L_1 to 2. In the level-0 guide,
			// the first press while a guide is showing closes the finger guide. Each press closes
			// the overlay.
			case "A_1":
				if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					
					if(fingerGuidePending && GameObject.Find("Guide(Clone)") != null)
					{
						CloseFinger();
					}
				}
			
				PCManager.PCManagerScript.SetType(1);
				
				showButtonDown();
				
				break;
			
			case "M_1":
				if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					
					if(fingerGuidePending && GameObject.Find("Guide(Clone)") != null)
					{
						CloseFinger();
					}
				}
				
				PCManager.PCManagerScript.SetType(0);
				
				showButtonDown();
				
				break;
			
			case "L_1":
				
				if(UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					if(fingerGuidePending && GameObject.Find("Guide(Clone)") != null)
					{
						CloseFinger();
					}
				}
				
				PCManager.PCManagerScript.SetType(2);
				
				showButtonDown();
				
				break;
			case "Pause" : 
				if(isGuideStart == 0)
				{
					return;
				}
				
				// isClickButton blocks every later ButtonMessage call until it is reset. Start
				// sets it to false.
				UIManager.isClickButton = true;
				
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
				break;
			// Skill01 to Skill04 have no reuse timer or diamond fallback. When stock is empty and
			// activateTip is 0, billing opens, and skillTipType is set afterwards so a later
			// SkillMessage credits this skill.
			case "Skill01" : 
				if(UIManager.skillNum[0] > 0)
				{
					propWaitSprite[0].fillAmount = 1;

					UIManager.skillNum[0] -= 1;
			
					PCManager.PCManagerScript.Skill();

					ChangeSkillNum();
				}
				else if(UIManager.activateTip == 0)
				{
					SkillMessage1("Positive");

					skillTipType = 0;
				}
				break;
			
			case "Skill02" : 
				if(UIManager.skillNum[1] > 0)
				{
					propWaitSprite[1].fillAmount = 1;

					UIManager.skillNum[1] -= 1;

					PCManager.AddBlood(70);

					ChangeSkillNum();
				}
				else if(UIManager.activateTip == 0)
				{
					SkillMessage1("Positive");
					
					skillTipType = 1;
				}
				break;
			
			case "Skill03" : 
				if(UIManager.skillNum[2] > 0)
				{
					propWaitSprite[2].fillAmount = 1;

					UIManager.skillNum[2]-=1;

					PCManager.PCManagerScript.ChangeType();

					ChangeSkillNum();
				}
				else if(UIManager.activateTip == 0)
				{
					SkillMessage1("Positive");

					skillTipType = 2;
				}
				break;
			
			case "Skill04" : 
				if(UIManager.skillNum[3] > 0)
				{
					propWaitSprite[3].fillAmount = 1;

					UIManager.skillNum[3] -= 1;

					PCManager.PCManagerScript.Wingman01(1);

					PCManager.PCManagerScript.BuyFire();
					
					ChangeSkillNum();
				}
				else if(UIManager.activateTip == 0)
				{
					SkillMessage1("Positive");

					skillTipType = 3;
				}
				break;
			
			// Freezes time (timeScale 0) and spawns the gift panel. skillTipType 4 makes a
			// positive SkillMessage grant 5 of every skill.
			case "Skill05" : 
				if(UIManager.activateTip == 0)
				{
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
					
					Time.timeScale = 0;

					skillTipType = 4;
					
					GameObject superGift = Instantiate(superGiftObj) as GameObject;
			
					superGift.transform.parent = UIManager.UIManagerScript.uiParent;
			
					superGift.transform.localPosition = new Vector3(0, 0, -10);
							
					superGift.transform.localScale = Vector3.one;
				}
				break;
			
			// Uses the skill matching the current tip: type 0 fires the bomb skill and type 1
			// heals 70, without starting a cooldown fill. It then hides the tip and clears
			// skillTip, so GetEnemyAtt can raise another.
			case "SkillTip" : 
				if(skillTipType == 0)
				{	
					if(UIManager.skillNum[0] > 0)
					{
						UIManager.skillNum[0] -= 1;

						PCManager.PCManagerScript.Skill();
						
						ChangeSkillNum();
					}
					else if(UIManager.activateTip == 0)
					{
						SkillMessage1("Positive");

						skillTipType = 0;
					}
				}
				else if(skillTipType == 1)
				{
					
					if(UIManager.skillNum[1] > 0)
					{
						UIManager.skillNum[1] -= 1;
						
						PCManager.AddBlood(70);
						
						ChangeSkillNum();
					}
					else if(UIManager.activateTip == 0)
					{
						SkillMessage1("Positive");

						skillTipType = 1;
					}
				}
				
				skillTipTT.Toggle();
			
				skillTip = false;
				
				break;
		}
	}
	
	/// <summary>
	/// Pairs type 0 with stopTexture 2 and 3, type 1 with 0 and 1, and type 2 with 4 and 5, hiding
	/// the first of each pair and showing the second. stopTexture[6] is opaque only with zero bomb
	/// stock, and stopTexture[7] is always set opaque.
	/// </summary>
	void SetStopAlpha()
	{
		if(PCManager.PCManagerScript.GetType1() == 0)
		{
			stopTexture[2].color = new Color(1, 1, 1, 0);
					
			stopTexture[3].color = new Color(1, 1, 1, 1);
		}
		else if(PCManager.PCManagerScript.GetType1() == 1)
		{
			stopTexture[0].color = new Color(1, 1, 1, 0);
					
			stopTexture[1].color = new Color(1, 1, 1, 1);
		}
		else if(PCManager.PCManagerScript.GetType1() == 2)
		{
			stopTexture[4].color = new Color(1, 1, 1, 0);
					
			stopTexture[5].color = new Color(1, 1, 1, 1);
		}
		
		if(UIManager.skillNum[0] > 0)
		{
			stopTexture[6].color = new Color(1, 1, 1, 0);
		}
		else
		{
			stopTexture[6].color = new Color(1, 1, 1, 1);
		}
		
		stopTexture[7].color = Color.white;
	}

	/// <summary>
	/// Indices 0 to 5 are weapon textures in pairs. Index 6 is opaque when bomb stock is zero, and
	/// index 7 plays the same role for skillNum[3] in showButtonUp.
	/// </summary>
	public UITexture[] stopTexture;
	
	/// <summary>
	/// Index 0 shows the bomb count and index 1 the skillNum[3] count, both as "x" followed by the
	/// number.
	/// </summary>
	public UILabel[] uilabel;
	
	public GameObject skilltip;
	
	/// <summary>
	/// Enabled only by showButtonUp. Awake, CloseCollider and showButtonDown disable them.
	/// </summary>
	public BoxCollider[] someCollider;
}
