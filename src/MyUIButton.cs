/*
 * Button that grows its target by 10% while pressed and delivers its click by sending its own
 * GameObject name to functionName on sendTarget. The ButtonMessage handlers in these screens
 * switch on that name. Presses and clicks are ignored while UIManager.isClickButton is set.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button1")]
public class MyUIButton : MonoBehaviour
{
	public Transform sendTarget;			// The object that should receive the click notification
	public string functionName;			// The function that will be called to deliver the click notification
	public Transform tweenTarget;
	public AudioClip audioClip;
	 
	Vector3 mScale;
	bool mStarted = false;
	
	
	
	void Start ()
	{
		// Start can run early from OnPress; mStarted makes sure the base scale is captured only
		// once.
		if (!mStarted)
		{
		        mStarted = true;
	        	if (tweenTarget != null) mScale = tweenTarget.localScale;
		}
	}
	
 	void OnPress (bool isPressed)
	{	
		// Set on every press. While buttons are locked nothing here resets it; otherwise release
		// or Send clears it.
		UIManager.stopMove = true;
		if(!UIManager.isClickButton){
			if (isPressed)
			{
				if (!mStarted) Start();
				if (tweenTarget != null)
				{
					TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, 0.1f, mScale * 1.1f);
					ts.method = UITweener.Method.EaseInOut;
				}
				 
	        		if (audioClip && UIManager.playMusic)NGUITools.PlaySound(audioClip, 1f, 1f);
			}
			else
			{	
				UIManager.stopMove = false;
				if (tweenTarget != null)
				{
					TweenScale ts = TweenScale.Begin(tweenTarget.gameObject, 0.1f, mScale);
					ts.method = UITweener.Method.EaseInOut;
				}
			}
		}
	}
	
      	void OnClick ()
	{	if(!UIManager.isClickButton)
         		Send();
	}

	void Send ()
	{
		UIManager.stopMove = false;
		if (base.enabled) sendTarget.SendMessage(functionName, gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
