/*
 * Drives the tutorial as a sequence of pop-up texts keyed by
 * UIManager.UIManagerScript.currentGuiType. ChangeType sets up the current step and calls
 * ShowText. ShowText pauses time and types the message out with a TypewriterEffect. writeOver then
 * allows advancing. Next either moves to the following step and calls ChangeType again, or hands
 * control back to gameplay and destroys this pop-up, leaving the step stored on UIManager for the
 * next Guide.
 */
using UnityEngine;

public class Guide : MonoBehaviour {
	public UITexture next;
	public UILabel guideLabel;
	public GameObject  fingerMove;
	public Transform rectPositon;
	public GameObject fingerUp;
	public GameObject bg;
	public TweenPosition fingerBomb;
	
	/// <summary>
	/// Holds seven entries, filled by WriteString in Start; ShowText indexes them directly.
	/// </summary>
	private string[] guideString;
	
	private bool isClickNext;
	private float timeScalePre;
	
	private Vector3 vec11;
	void WriteString(){
		guideString[0] = "您好！\n我是您的助理尤美，很高兴\n与您合作，我们先熟悉一下\n操作吧！";
		guideString[1] = "首先用手指触碰或滑动屏幕\n就能移动战机，也可点在战\n机外面，避免遮挡视线，很\n简单吧！";
		guideString[2] = "手指离开屏幕就进入冷冻模\n式，时间会过的很慢，此时\n可以切换武器或使用必杀僚\n机。";
		guideString[3] = "手指直接点击子弹模式就能\n切换武器，快试试吧！";
		guideString[4] = "敌军进攻北欧诸国！请战鹰\n率部奔赴北欧战场，协助地\n面部队抵御纳粹         \n获得必杀X2 僚机X2";
		guideString[5] = "长官，您可以继续执行任务\n了，遇到困难时，我会帮助\n您的！\n获得必杀X2 僚机X2";
		guideString[6] = "长官，敌机增多，建议您试\n试必杀，必杀威力巨大，在\n战斗中是不可缺少的，直接\n点击就能释放";
	}
	
	
	void Awake(){
		guideLabel.text = string.Empty;
		// Captured in Awake, before ShowText sets timeScale to 0, so the nextText exit can restore
		// the speed that was in effect when the guide opened.
		timeScalePre = Time.timeScale;
	}
	void Start () {
		UIManager.isGuidePlaneMove = false;
		guideString = new string[7];
		WriteString();
		next.enabled = false;
		ChangeType();
	}
	
	void ShowText(int stringIndex){
		// A new TypewriterEffect is added on every call so each message types out. Next stays
		// locked until writeOver runs.
		AddWriteComponent();
		guideLabel.text = guideString[stringIndex];
		Time.timeScale = 0;
		isClickNext = false;
		next.enabled = false;
	}
	
	void WaitTimeChamgeType(){
		print("ELSANO :  WaitTimeChamgeType");
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
	}
	
	void ChangeType(){
		switch(UIManager.UIManagerScript.currentGuiType){
		case GuideType.start:
			bg.SetActive(true);
			rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, -270,rectPositon.localPosition.z);
			
			Time.timeScale = 0;
			ShowText(0);
			break;
		case GuideType.fingerMoveAnimation:
			ShowText(1);
			fingerMove.SetActive(true);
			break;
		case GuideType.fingerUp:
			ShowText(2);
			break;
		case GuideType.fingerUpAnimation:
			bg.SetActive(true);
			// The background is made active but fully transparent.
			bg.GetComponent<UITexture>().color = new Color(1,1,1,0);
			// The text box goes to the half of the screen the plane is not in. A plane exactly at
			// mid-height leaves the box where it is.
			if(UIManager.planeXY.y<Screen.height/2f){
				rectPositon.localPosition = new Vector3(rectPositon.localPosition.x  , 100f,rectPositon.localPosition.z);
			}
			if(UIManager.planeXY.y>Screen.height/2f){
				rectPositon.localPosition = new Vector3(rectPositon.localPosition.x  , -300f,rectPositon.localPosition.z);
			}
			
			GameRun.gamerun.SendMessage("fingerUpPos",SendMessageOptions.RequireReceiver);
			print(fingerUp.activeSelf);
			ShowText(3);
			break;
		case GuideType.getProp:
		// getProp and nextText show the same message, and both set the step to nextText.
		case GuideType.nextText:
			UIManager.UIManagerScript.currentGuiType = GuideType.nextText;
			rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, -270f,rectPositon.localPosition.z);
			ShowText(5);
			break;
		case GuideType.useBombSkill:
			
			bg.SetActive(true);
			bg.GetComponent<UITexture>().color = new Color(1,1,1,0);
			
			if(UIManager.planeXY.y<Screen.height/2f){
				rectPositon.localPosition = new Vector3(rectPositon.localPosition.x  , 100f,rectPositon.localPosition.z);
			}
			if(UIManager.planeXY.y>Screen.height/2f){
				rectPositon.localPosition = new Vector3(rectPositon.localPosition.x  , -300f,rectPositon.localPosition.z);
			}
			
			// skillNum[0] rises by one here, in addition to what the getProp and nextText steps
			// add.
			UIManager.skillNum[0]++;
			GameRun.gamerun.SendMessage("GuideUpFinger",SendMessageOptions.RequireReceiver);
			GameRun.gamerun.SendMessage("_fingerBomb",SendMessageOptions.RequireReceiver);
			UIManager.isGuidePlaneMove = false;
			ShowText(6);
			break;
		}
	}
	
	void fingerBombComplete(Vector3 planePos){
		// The finger tweens between two points left of and below the plane, moving 18 right and 14
		// up. A plane at (300,200) gives (152,170) to (170,184).
		fingerBomb.from = new Vector3(planePos.x - 148,planePos.y-30,fingerBomb.transform.localPosition.z);
		fingerBomb.to = new Vector3(planePos.x - 130,planePos.y-16,fingerBomb.transform.localPosition.z);
		fingerBomb.gameObject.SetActive(true);
	}
	
	void fingerUpComplete(Vector3 planePos){
		// This is the same motion placed above the plane; a plane at (300,200) gives (152,300) to
		// (170,286).
		fingerUp.GetComponent<TweenPosition>().from = new Vector3(planePos.x - 148,planePos.y+100,fingerUp.transform.localPosition.z);
		fingerUp.GetComponent<TweenPosition>().to = new Vector3(planePos.x - 130,planePos.y+86,fingerUp.transform.localPosition.z);		
		fingerUp.gameObject.SetActive(true);
		Debug.Log("ELSANO : upcomplete  "+ fingerUp.activeSelf);
		Debug.Log("ELSANO : upcomplete  "+fingerUp.name +" >" + fingerUp.transform.parent);
		
	}
	
	private void GuideUpFinger(){
		
	}
	
	
	void Next(){
		// Next is ignored until writeOver has run for the current message.
		if(!isClickNext){
			return;
		}
		
		switch(UIManager.UIManagerScript.currentGuiType){
		case GuideType.start:
			UIManager.UIManagerScript.currentGuiType = GuideType.fingerMoveAnimation;
			
			break;
		case GuideType.fingerMoveAnimation:
			// Control goes back to gameplay; the guide object is destroyed and the return skips
			// ChangeType.
			fingerMove.SetActive(false);
			GameRun.gamerun.SendMessage("WaitTimeChamgeType",SendMessageOptions.RequireReceiver);
			PCManager.PCManagerScript.pcState = PCManager.PCSTATE.initShoot;
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
			UIManager.isGuidePlaneMove = true;
			UIManager.isRequireSlow = false;
			Destroy(this.gameObject);
			return;
		// The fingerUpAnimation and useBombSkill steps cannot be advanced from here.
		case GuideType.fingerUpAnimation:
			return;
		case GuideType.fingerUp:
			PCManager.PCManagerScript.pcState = PCManager.PCSTATE.initShoot;
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
			// The step is set to fingerUpAnimation before the destroy, so that is the step
			// ChangeType reads the next time a Guide starts.
			UIManager.UIManagerScript.currentGuiType = GuideType.fingerUpAnimation;
			UIManager.isGuidePlaneMove = true;
			Destroy(this.gameObject);
			return;
		case GuideType.getProp:
			// getProp and nextText each add two to skillNum[0] and skillNum[3]. Starting at
			// getProp and passing through both gives four of each.
			UIManager.skillNum[0] += 2;
			UIManager.skillNum[3] += 2;
			UIManager.UIManagerScript.currentGuiType = GuideType.nextText;
			break;
		case GuideType.nextText:
			UIManager.skillNum[0] += 2;
			UIManager.skillNum[3] += 2;
			
			
			Destroy(this.gameObject);
			// This is the only exit in Next that restores timeScalePre.
			Time.timeScale = timeScalePre;
			UIManager.isGuidePlaneMove = true;
			return;
		case GuideType.useBombSkill:
			return;
		}
		ChangeType();
	}
	
	void writeOver(){
		
		// For the two steps that Next refuses, the button stays hidden but isClickNext is still
		// set.
		if(UIManager.UIManagerScript.currentGuiType != GuideType.fingerUpAnimation && UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill){
			next.enabled = true;
		}
		isClickNext = true;
	}
	
	void AddWriteComponent(){
		guideLabel.gameObject.AddComponent<TypewriterEffect>();
		guideLabel.supportEncoding = true;
	}	
}
