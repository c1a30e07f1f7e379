/*
 * Loads About.png from streaming assets into the texture, then plays the panel's tweens while the
 * shared UIManager.isClickButton flag blocks other button input. AnimaFinish acts on curButton:
 * after the opening tweens it releases the flag, and after Return it reopens the main menu and
 * destroys this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class About : MonoBehaviour
{
	public UITweener[] tween;
	public UITexture aboutTex;
	/// <summary>
	/// "init" marks the opening animation, so the first AnimaFinish releases input instead of
	/// navigating.
	/// </summary>
	string curButton="init";
	
	 IEnumerator Start()
	{
		
		string url;
		
		if(Application.platform == RuntimePlatform.Android)
		{
			
			url = Application.streamingAssetsPath + "/About.png";
		}
		else
		{
			url = "file://" + Application.streamingAssetsPath + "/About.png";
		}
		
		
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null) 
		{
			aboutTex.mainTexture=www.texture;
			aboutTex.MakePixelPerfect();
			
		}
		
		UIManager.isClickButton=true;
		for (int i = 0; i < tween.Length; i++) 
		{
			tween[i].Toggle();	
		}
	}
	
	void AnimaFinish()
    {
        switch (curButton)
        {
            case "init":
				
				UIManager.isClickButton=false;
                
                break;
			case "Return":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
				Destroy(gameObject);
				break;
       
			
        }
		curButton= string.Empty;
    }
	
	void ButtonMessage(string name)
    {
		if(UIManager.isClickButton)
		{
			return;
		}
		curButton=name;
		UIManager.isClickButton=true;
        switch (name)
        {
            case "Return":  
                for (int i = 0; i < tween.Length; i++) 
				{
					tween[i].Toggle();	
				}
				
                break;
            
        }
    }
    
}
