/*
 * Level-selection screen that marks levels 0 to 7 as locked or open, highlights the chosen one,
 * types its title and briefing, and handles scrolling, difficulty, shop, billing, start and return
 * buttons. ButtonMessage dispatches on each button name, mostly by setting static UIManager fields
 * such as curLevelID and gameFacilityValue, then calls ChangeFlag to redraw the markers, which
 * calls ChangeText. Start picks the highest unlocked level and draws the first state. Update maps
 * Escape to Return and steps the diamond counter toward UIManager.diamond. The Go button runs a
 * ring tween whose completion calls StartGame, which removes this screen and switches the UI to
 * Loading.
 */
using UnityEngine;
using System.Collections;



public class SelectLevels : MonoBehaviour
{
	string[] facilityName = {"easy","common","hard"};
	/// <summary>
	/// Last name passed to ButtonMessage; AnimaFinish branches on it and then empties it.
	/// </summary>
	private string curButton;
	/// <summary>
	/// Plane-selection screen hidden while this one shows and reactivated on Return; null when none
	/// was found.
	/// </summary>
	private GameObject selectPlane;
	private int preLevel;
	private AsyncOperation async;
	public GameObject FunctionEnable;
	
	/// <summary>
	/// Cleared once Drill or Go starts its animation, so those cannot restart it and Pay is
	/// refused; OnEnable sets it again.
	/// </summary>
	private bool isclickbutton2=true;
	/// <summary>
	/// False while a briefing is being typed; level, arrow and hard-mode buttons are ignored until
	/// writeOver sets it back.
	/// </summary>
	private bool writeOverIsCanClickButton = true;
	/// <summary>
	/// ButtonMessage ignores all input until Start or AnimaFinish sets this.
	/// </summary>
	private bool newIsClickButton;
	public	GameObject pressSlide;
	public	Transform MoveXParent;
	public	GameObject DrillAnimation;
	float[] optionPos = { 50f, 0f, -50f };
	public GameObject[] lockTex;
	public GameObject[] openTex;
	public GameObject[] selectTex;
	public GameObject[] selectAnima;
	public GameObject[] difficulty;
	public UILabel[] goldsAndDiamond;

//难度动画
	public	TweenScale RingScale;
	/// <summary>
	/// Material of the ring's UITexture; itweenUpdate writes its _Value property.
	/// </summary>
	private Material RingMat;


//介绍文字
	public	UILabel[] LevelLabelText;
	string[] title;
	string[] text;


#region 钻石动画

	/// <summary>
	/// Displayed diamond count, which ChangeDiamond moves toward UIManager.diamond over several
	/// frames.
	/// </summary>
	private int curDiamonds;
	private int diamondStep;
	/// <summary>
	/// Time weighted by the remaining gap; a step fires once it exceeds 1.
	/// </summary>
	private float DiamondsTime;
	
#endregion
	
	void Awake()
	{
	}
	
	void OnEnable()
	{
		isclickbutton2=true;
		transform.localPosition = new Vector3(0, 0, -400);
		
		// FindChild returns null when the child is absent, so the check avoids dereferencing null.
		Transform selectPlaneTransform = UIManager.UIManagerScript.uiParent.FindChild("SelectPlane_new(Clone)");
		selectPlane = selectPlaneTransform != null ? selectPlaneTransform.gameObject : null;
		if (selectPlane!=null)
		{
			selectPlane.SetActiveRecursively(false);
		}
	}

	void ChangeFacility1()
	{
	}

	
	void AnimaFinish()
	{
		switch (curButton)
		{
			case "":
				// With no button pending, the plane screen is looked up by tag, hidden, and input
				// is opened.
				selectPlane = GameObject.FindGameObjectWithTag("SelectPlaneTag");
				selectPlane.SetActiveRecursively(false);
				UIManager.isClickButton = false;
				
				newIsClickButton = true;
				
				break;
			case "Return":
				// Shows the plane screen again and replays its StartAnima before removing the
				// Control and Levels objects by tag.
				selectPlane.SetActiveRecursively(true);
				selectPlane.SendMessage("StartAnima");
				Destroy(GameObject.FindGameObjectWithTag("Control"));
				Destroy(GameObject.FindGameObjectWithTag("Levels"));
				Destroy(gameObject);
				UIManager.isClickButton = true;
				break;
			case "Confirm":

				Destroy(gameObject);
				UIManager.isClickButton = true;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Loading);
				break;
			default:
				break;
		}
		curButton = string.Empty;
	}
	
	public void StartGame()
	{
		// Called by name when the ring tween from startItween completes.
		Destroy(selectPlane);
		if (UIManager.UIManagerScript.curGiftObj)
		{
			Destroy(UIManager.UIManagerScript.curGiftObj.gameObject);
		}
		
		Destroy(this.gameObject);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Loading);
		UIManager.isClickButton = true;
	}
	void updateGolds()
	{
		goldsAndDiamond[0].text = "c" + UIManager.golds;
		goldsAndDiamond[1].text = "d" + UIManager.diamond;
	}
	
	public void ButtonMessage(string name)
	{
		if (!newIsClickButton) return;
		curButton = name;

		

		switch (curButton)
		{

			
		case "package":

			// Package opens Billing in state 3 when ActiveLevel2 is 1; otherwise it shows the
			// FunctionEnable prompt.
			if (UIManager.ActiveLevel2 == 1)
			{
				UIManager.BillingState = 3;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
			}
			else
			{
				if (FunctionEnable)
				{
					// Places the prompt under the UI root at unit scale and z -560, beyond this
					// screen's -400.
					GameObject newLevelLock = (GameObject)Object.Instantiate(FunctionEnable);
					newLevelLock.transform.parent = UIManager.UIManagerScript.uiParent;
					newLevelLock.transform.localScale = Vector3.one;
					newLevelLock.transform.localPosition = new Vector3(0, 0, -560f);
				}
				return;
			}

			break;
				

		case "Drill":

			if (UIManager.isGuideFinished == 1&&isclickbutton2&&UIManager.ActiveLevel2 == 1)
			{
				isclickbutton2=false;
				DrillAnimation.SetActive(true);
				// Drill uses level ID 8, one past the 0 to 7 range of the level list; Start and
				// ChangeFlag reset such IDs to 0.
				UIManager.curLevelID = 8;
	
			}
			else if (UIManager.ActiveLevel2 == 0&& FunctionEnable)
			{
				GameObject newLevelLock = (GameObject)Object.Instantiate(FunctionEnable);
				newLevelLock.transform.parent = UIManager.UIManagerScript.uiParent;
				newLevelLock.transform.localScale = Vector3.one;
				newLevelLock.transform.localPosition = new Vector3(0, 0, -560f);

			}
			break;
				
		case "Go":

		// Levels other than the first need ActiveLevel2; without it Billing opens in state 1,
		// while level 0 always goes on.
		if( UIManager.ActiveLevel2 == 0  &&UIManager.curLevelID!=0)
				{
					UIManager.BillingState = 1;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				else{
						// Stops repeated Go presses from restarting the ring tween.
						if(isclickbutton2){
							isclickbutton2=false;
							
							//Ring动画
							RingScale.Reset();
				
							RingScale.Play(true);
							
							
							startItween();
						}
				}
			break;
			
		case "Pay":  //商店
		
			if (UIManager.isGuideFinished == 1&&isclickbutton2&&UIManager.ActiveLevel2 == 1)
			{
				UIManager.isClickButton = true;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
				GameObject shop = GameObject.Find("Shop(Clone)");
				// Moves the shop to z -800, beyond this screen's -400.
				shop.transform.localPosition=new Vector3(0,0,-800);
			}
			else if (FunctionEnable)
			{
				GameObject newLevelLock = (GameObject)Object.Instantiate(FunctionEnable);
				newLevelLock.transform.parent = UIManager.UIManagerScript.uiParent;
				newLevelLock.transform.localScale = Vector3.one;
				newLevelLock.transform.localPosition = new Vector3(0, 0, -560f);

			}
			break;
			
			
		case "easybg":

			difficulty[0].SetActive(true);
			difficulty[1].SetActive(false);
					// gameFacilityValue 2 is set by the easy choice and 3 by hardbg.
					UIManager.gameFacilityValue = 2;

			break;
		case "hardbg":

			// Hard needs FacilityValue of at least 2; otherwise a message is typed into the
			// briefing label and the level buttons lock as during a briefing.
			if (UIManager.FacilityValue >= 2)
			{
				difficulty[0].SetActive(false);
				difficulty[1].SetActive(true);

					UIManager.gameFacilityValue = 3;

			}
			else if (UIManager.FacilityValue < 2 && writeOverIsCanClickButton)
			{
					LevelLabelText[1].text = "通关简单模式开启炼狱模式";
				LevelLabelText[1].gameObject.AddComponent<TypewriterEffect>().charsPerSecond = 20;
				writeOverIsCanClickButton = false;
			}
			break;

		// Each LevelN button sets zero-based curLevelID N-1 and redraws, ignored while a briefing
		// is typing.
		case "Level1":

			if (writeOverIsCanClickButton)
			{
				UIManager.curLevelID=0;
				ChangeFlag();
			}
			break;
			
		case "Level2":

			if (writeOverIsCanClickButton)
			{
				UIManager.curLevelID=1;
				ChangeFlag();
			}
			break;
			
		case "Level3":

			if (writeOverIsCanClickButton)
			{
				 UIManager.curLevelID=2;
				ChangeFlag();
			}
			break;
			
		case "Level4":
			
			if (writeOverIsCanClickButton)
			{
				UIManager.curLevelID=3;
				ChangeFlag();
			}
			break;
			
		case "Level5":

			if (writeOverIsCanClickButton)
			{
				Debug.Log("5");
				UIManager.curLevelID=4;
				ChangeFlag();
			}
			break;
			
		case "Level6":

			if (writeOverIsCanClickButton)
			{
				Debug.Log("6");
				UIManager.curLevelID=5;
				ChangeFlag();
			}
			break;
			
		case "Level7":

			if (writeOverIsCanClickButton)
			{
				UIManager.curLevelID=6;
				ChangeFlag();
			}
			break;
			
		case "Level8":

			if (writeOverIsCanClickButton)
			{
				UIManager.curLevelID=7;
				ChangeFlag();
			}
			break;

		case "_arrows_left":

			// The arrows keep curLevelID within 0 to 7; at 7 the right arrow does nothing.
			if (UIManager.curLevelID != 0 && writeOverIsCanClickButton)
			{

				UIManager.curLevelID --;
				ChangeFlag();
	
			}
			break;

		case "_arrows_right":

			if (UIManager.curLevelID != 7 && writeOverIsCanClickButton)
			{

				UIManager.curLevelID++;
				ChangeFlag();

			}

			break;


		case "Return":
			// With no plane screen found, the UI manager is asked for SelectPlane; otherwise the
			// hidden screen is shown again and only the state changes.
			if (selectPlane == null)
			{
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
			}
			else
			{
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectPlane;
				selectPlane.SetActiveRecursively(true);
			}
			// Return removes this screen right away instead of waiting for AnimaFinish.
			Destroy(gameObject);
			break;
		case "Confirm":
				// Same billing rule as Go; on success the plane screen and gift are removed, but
				// this object stays.
				if(UIManager.ActiveLevel2 == 0 &&UIManager.curLevelID!=0)
				{
					UIManager.BillingState = 1;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				else{
				Destroy(selectPlane);
				if (UIManager.UIManagerScript.curGiftObj)
				{
					Destroy(UIManager.UIManagerScript.curGiftObj.gameObject);
				}

				UIManager.isClickButton = true;
				}
				break;
			
		case "Easy":
			UIManager.gameFacilityValue = 2;
			break;
			
		case "Easy1":
			UIManager.gameFacilityValue = 2;
			ChangeFacility1();
			break;
			
		case "Normal":
			// Normal variants set value 2 only when FacilityValue is at least 2; Hard variants set
			// 3 only when it is at least 3.
			if (UIManager.FacilityValue >= 2)
			{
				UIManager.gameFacilityValue = 2;
			}
			break;
			
		case "Normal1":
			if (UIManager.FacilityValue >= 2)
			{
				UIManager.gameFacilityValue = 2;
				ChangeFacility1();
			}
			break;
			
		case "Hard":
			if (UIManager.FacilityValue >= 3)
			{
				UIManager.gameFacilityValue = 3;
			}
			break;
			
		case "Hard1":
			if (UIManager.FacilityValue >= 3)
			{
				UIManager.gameFacilityValue = 3;
				ChangeFacility1();
			}
			break;
			
		default:
			break;
		}
	}

	void InitText()
	{
		// Titles and briefings are indexed by curLevelID; the bracketed prefix and \n line breaks
		// are part of the label text.
		title[0]="[0dff22]一探究竟";
		title[1]="[0dff22]出其不意";
		title[2]="[0dff22]  夜袭  ";
		title[3] = "[0dff22]基地转移";
		title[4] = "[0dff22]穷追不舍";
		title[5] = "[0dff22]逃之夭夭";
		title[6] = "[0dff22]真相大白";
		title[7] = "[0dff22]一举歼灭";
	
		text[0]="情报人员掌握了敌人的基地位置，现在就\n去查看基地的工厂。";
		text[1]="趁敌人还没有做好准备，我们立刻前往消\n灭他们的工厂。";
		text[2]="敌人已经做好拦截准备，我们等夜晚的时\n候再采取攻击。";
		text[3] = "敌人的工厂已经逐个攻破，现在他们转移\n了基地，我们悄悄跟踪着他们……";
		text[4] = "基地转移到富士山脚下，这里寒冷，隐蔽\n，我们速速前去消灭他们。";
		text[5] = "他们带着武器发射装置逃亡到埃及，这次\n我们一定要取回发射装置。";
		text[6] = "他们转移的基地是假的，真的就藏在东京\n的海底，我们从港口快速返回。";
		text[7] = "岛屿下面藏的基地位已锁定，一定要在发\n射武器前摧毁整个岛屿，进攻！";
	}

	void ChangeText()
	{
		writeOverIsCanClickButton = false;

		
		// StartCoroutine runs TypeLevelText up to its yield at once, so title is filled before the
		// next line reads it.
		StartCoroutine(TypeLevelText());
		LevelLabelText[0].text = title[UIManager.curLevelID];

	}

	void writeOver()
	{
		writeOverIsCanClickButton = true;
	}

	
	private IEnumerator TypeLevelText()
	{
		
		// Rebuilt on every call, since title and text start out null.
		title=new string[8];
		text=new string[8];
		InitText();
		
		// A fresh TypewriterEffect typing 20 characters per second is added before the text is
		// set.
		LevelLabelText[1].gameObject.AddComponent<TypewriterEffect>().charsPerSecond = 20;
		LevelLabelText[1].text = text[UIManager.curLevelID];
		yield return 0;

	}


	void startItween()
	{
		// Tweens a value from 2 to 0 linearly over one second, passing each value to itweenUpdate
		// and calling StartGame by name at the end.
		iTween.ValueTo(gameObject,iTween.Hash("from",2f,"to",0f,"time",1,"easetype",iTween.EaseType.linear,"onupdate","itweenUpdate","oncomplete","StartGame"));
	}

	void itweenUpdate(float p)
	{
		// p falls from 2 to 0, e.g. 1 after half a second.
		RingMat.SetFloat("_Value",p);

	}


	
	IEnumerator Start()
	{
		// Out-of-range IDs such as Drill's 8 fall back to the first level.
		if(UIManager.curLevelID>7){
			UIManager.curLevelID=0;
		}
		RingMat=RingScale.gameObject.GetComponent<UITexture>().material;
		goldsAndDiamond[0].text="c"+UIManager.golds;
		goldsAndDiamond[1].text = "d" + UIManager.diamond;
		UIManager.UIManagerScript.InsGift(-450);
		
		difficulty[0].SetActive(true);
		difficulty[1].SetActive(false);
		
		// Dragging the press area scrolls the level strip through dragEvent.
		UIEventListener.Get(pressSlide).onDrag = dragEvent;
		// The loop stops before the last two entries, so the selected level ends up as the highest
		// unlocked one among indexes 0-7. For example, with entries 0-2 unlocked, curLevelID
		// becomes 2.
		for (int i = 0; i < UIManager.levelUnlock.Length-2; i++)
		{
			if (UIManager.levelUnlock [i] == 1)
			{
				UIManager.curLevelID=i;
			}
		}
		// For levels 4 and up the strip starts scrolled to x -380, inside dragEvent's -400 to 0
		// range.
		if (UIManager.curLevelID >= 4)
		{
			MoveXParent.localPosition=new Vector3(-400+20,MoveXParent.localPosition.y,MoveXParent.localPosition.z);
		}
	
		ChangeFlag();
		
		
		newIsClickButton = true;
		UIManager.isClickButton = false;
		transform.localPosition = new Vector3(0, 0, -400);
		
		// Index 8 is checked apart from the unlock loop; when set, achievement 1 is granted.
		if (UIManager.levelUnlock[8] == 1)
		{
			UIManager.ChangeAchievement(1);
			Debug.Log("********************************************");
		}
		// AnimaFinish has no "init" case, so this value falls to its default branch.
		curButton = "init";
		yield return new WaitForSeconds(0.1f);

	}
	
	
	void ChangeFlag()
	{
		// Needs lockTex, openTex, selectAnima and levelUnlock to have at least selectTex.Length
		// entries; unlock values other than 0 and 1 leave the markers as they were.
		for (int i = 0; i < selectTex.Length; i++)
		{
			selectTex[i].SetActive(false);
			selectAnima[i].SetActive(false);
			if (UIManager.levelUnlock[i] == 0)
			{
				lockTex[i].SetActive(true);
				openTex[i].SetActive(false);
			}
			else if (UIManager.levelUnlock[i] == 1)
			{
				lockTex[i].SetActive(false);
				openTex[i].SetActive(true);
			}
		}
		if(UIManager.curLevelID>7){
			UIManager.curLevelID = 0;
		}
		// Indexes selectTex with curLevelID, so selectTex needs at least eight entries after the
		// clamp above.
		selectTex[UIManager.curLevelID].SetActive(true);
		selectAnima[UIManager.curLevelID].SetActive(true);
		
		
		// Each redraw restarts the briefing typing and locks the level buttons.
		ChangeText();
	}
	
	void dragEvent(GameObject go, Vector2 delta)
	{
		// Clamps the strip between -400 and 0; e.g. x -390 dragged by -20 ends at -400.
		MoveXParent.localPosition += new Vector3(delta.x, 0, 0);
		if (MoveXParent.localPosition.x>0f)
		{
			MoveXParent.localPosition=new Vector3(0,MoveXParent.localPosition.y,MoveXParent.localPosition.z);
		}
		else if(MoveXParent.localPosition.x<-400f)
		{
			MoveXParent.localPosition=new Vector3(-400,MoveXParent.localPosition.y,MoveXParent.localPosition.z);
		}
	}
	
	void Update()
	{
		// Escape counts as Return only when no shop, billing or function-prompt clone exists.
		if (Input.GetKeyDown(KeyCode.Escape)&&GameObject.Find("Shop(Clone)") == null&& GameObject.Find("Billing_new2(Clone)") == null&&GameObject.Find("FunctionEnable(Clone)") == null)
		{
			ButtonMessage("Return");
		}
		ChangeDiamond();
	}

	void ChangeDiamond()
	{
		if(curDiamonds != UIManager.diamond)
		{
			if(curDiamonds<UIManager.diamond)
			{
				// Larger gaps fire sooner: a gap of 50 at 60 fps adds about 0.83 per frame, so the
				// second frame fires with a step of 5.
				DiamondsTime +=  Time.deltaTime*(UIManager.diamond-curDiamonds);
				if(DiamondsTime>1)
				{	
					diamondStep=(UIManager.diamond-curDiamonds)/10;
					// Gaps under 10 give a step of 0 by integer division, raised to 1 so the
					// counter still moves.
					if(diamondStep<1){diamondStep=1;}
					curDiamonds+=diamondStep;
					// Prevents the counter overshooting the target on the last step.
					if(curDiamonds>=UIManager.diamond)
					{
						curDiamonds = UIManager.diamond;
					}
					DiamondsTime = 0;
					goldsAndDiamond[1].text = "d" + curDiamonds;
				}
			}
			else
			{
				// Mirrors the increase branch for a falling total.
				DiamondsTime +=  Time.deltaTime*(curDiamonds-UIManager.diamond);
				if(DiamondsTime>1)
				{	
					diamondStep=(curDiamonds-UIManager.diamond)/10;
					if(diamondStep<1){diamondStep=1;}
					curDiamonds-=diamondStep;
					if(curDiamonds<=UIManager.diamond)
					{
						curDiamonds = UIManager.diamond;
					}
					DiamondsTime = 0;
					goldsAndDiamond[1].text = "d" + curDiamonds;
				}
			}
		}
	}
}
