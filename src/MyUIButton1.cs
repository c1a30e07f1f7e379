/*
 * Press-driven button. On touch down it sends its name (unless it is named "bg") and then "down";
 * on release it sends "up". All messages go to functionName on sendTarget, and each string passed
 * to Send is also appended to YWTest.str.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button10")]
public class MyUIButton1 : MonoBehaviour
{
	public Transform sendTarget;			// The object that should receive the click notification
	public string functionName;			// The function that will be called to deliver the click notification
	public AudioClip audioClip;
	 
	
	
	void Start ()
	{
		
	}
	
 	void OnPress (bool isPressed)
	{	
		UIManager.stopMove = true;
		if(!UIManager.isClickButton){
			if (isPressed)
			{
				if(gameObject.name != "bg"){
					Send1();
				}
			    if (audioClip && UIManager.playMusic)NGUITools.PlaySound(audioClip, 1f, 1f);
				// Rechecked because the receiver of the first message may have locked buttons.
				if(!UIManager.isClickButton ){
					Send("down");
				}
			}
			else
			{	
				UIManager.stopMove = false;
				// A release counts only with at most one touch. "_bomb" and "_wingman" send "up"
				// only while the guide is unfinished and not on the useBombSkill step.
				if(!UIManager.isClickButton && Input.touchCount<=1){
					if((name!="_bomb" && name!="_wingman")  || (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill)){
						Send("up");
					}
				}
			}
		}
	}
	
      	void OnClick ()
	{
	}

	void Send (string name)
	{
		YWTest.str += ";"+name;
		UIManager.stopMove = false;
		if (base.enabled) sendTarget.SendMessage(functionName, name, SendMessageOptions.DontRequireReceiver);
	}
	
	void Send1 ()
	{
		UIManager.stopMove = false;
		if (base.enabled) sendTarget.SendMessage(functionName, gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
