/*
 * Loads four images from StreamingAssets when it starts and puts them on the unlock textures; if
 * any image fails to load, obj is hidden. Meanwhile, unlock[0] and unlock[1] alternate every 0.3
 * seconds. The object destroys itself once all levels are open or the close button is pressed.
 */
using UnityEngine;
using System.Collections;

public class UnlockLevels : MonoBehaviour {

	public UITexture[] unlock;
	
	public GameObject obj;
	
	float addTime = 0;
	bool changeAdd;
	// Use this for initialization
	IEnumerator Start () {
		string[] url = new string[4];
		if(Application.platform == RuntimePlatform.Android) {
			url[0] = Application.streamingAssetsPath + "/unlockLevels/unlockLevels.png";
			url[1] = Application.streamingAssetsPath + "/unlockLevels/unlock.png";
			url[2] = Application.streamingAssetsPath + "/unlockLevels/unlock1.png";
			url[3] = Application.streamingAssetsPath + "/unlockLevels/X.png";
		} else {
			url[0] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlockLevels.png";
			url[1] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlock.png";
			url[2] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlock1.png";
			url[3] = "file://" + Application.streamingAssetsPath + "/unlockLevels/X.png";
		}
		WWW www1 = new WWW(url[0]);
		WWW www2 = new WWW(url[1]);
		WWW www3 = new WWW(url[2]);
		WWW www4 = new WWW(url[3]);
		// All four requests start before the first yield, so they load together, and the yields
		// only wait for each to finish.
		yield return www1;
		yield return www2;
		yield return www3;
		yield return www4;
		
		if(www1.error == null && www2.error == null && www3.error == null && www4.error == null) {
			// The images are not assigned in order: www1 goes to [3], www3 to [0], www2 to [1] and
			// www4 to [2].
			unlock[3].mainTexture = www1.texture;
			unlock[3].MakePixelPerfect();
		
			unlock[0].mainTexture = www3.texture;
			unlock[0].MakePixelPerfect();
		
			unlock[1].mainTexture = www2.texture;
			unlock[1].MakePixelPerfect();
		
			unlock[2].mainTexture = www4.texture;
			unlock[2].MakePixelPerfect();
		}
		else {
			obj.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		AddSpriteFlash();
		if(UIManager.openAllLevels == 1)
		{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// changeAdd flips each time 0.3 seconds have gathered, so each of the two textures stays
	/// visible for about 0.3 seconds in turn. This runs before the images have loaded as well.
	/// </summary>
	void AddSpriteFlash () {
	   addTime += Time.deltaTime;
	   if (addTime > 0.3f) {
	       addTime = 0;
	       changeAdd = !changeAdd;
	   }
	   if (changeAdd) {
	       unlock[0].enabled = true;
	       unlock[1].enabled = false;
	   } else {
	       unlock[0].enabled = false;
	       unlock[1].enabled = true;
	   }
	}	
	void ButtonMessage (string name) {
		switch(name) {
		case "close":
			Destroy(gameObject);
			break;
		case "unlock":
			break;
		}
		
	}
}
