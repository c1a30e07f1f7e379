/*
 * Runs a settings panel with three tabs (music, help and about), each showing its own content and
 * highlighting its tab sprites. The music controls write the shared UIManager.playMusic flag and
 * call PlayMusic(-1). Buttons are ignored while UIManager.isClickButton is set. Leaving goes back
 * to the menu stored in UIManager.preUIState: that menu is sent ChangeAnima if its object exists,
 * or rebuilt with UpdateMenu if not, and then the panel destroys itself.
 */
using UnityEngine;

public class Setting: MonoBehaviour {
	public UITexture[] SpriteAlpha;
	public GameObject  MusicObj;
	public Transform   bgTexture;
	public UILabel     textLabel;
	public UILabel     helpLabel;
	public UITexture   textTexture;
	public UITexture   helpTexture;
	public GameObject  ring;
	public GameObject  MusicOnOff;
	/// <summary>
	/// While curButton is "init", AnimaFinish only clears it and the click lock; any other value
	/// makes AnimaFinish return to the previous menu and destroy the panel.
	/// </summary>
	private string     curButton = "init";
	/// <summary>
	/// Selects the active tab: 1 is music, 2 is help and 3 is about, as set by Music, Help and
	/// Aboat.
	/// </summary>
	private int        state = 1;
	/// <summary>
	/// SpriteAlpha is read in pairs, one pair per tab, so it needs at least six entries. By default
	/// the even entry of each pair is shown and the odd one hidden, and the active tab's pair is
	/// swapped; for example, state 2 shows [3] and hides [2].
	/// </summary>
	void changeState () {
		
		for (int i = 0; i < SpriteAlpha.Length; i++) {
			if (i % 2 == 0) {
				SpriteAlpha[i].color = new Color (1, 1, 1, 1);
			} else {
				SpriteAlpha[i].color = new Color (1, 1, 1, 0);
			}
		}
		switch (state) {
		case 1:
			SpriteAlpha[1].color = Color.white;
			SpriteAlpha[0].color = new Color (1, 1, 1, 0);
			break;
		case 2:
			SpriteAlpha[3].color = Color.white;
			SpriteAlpha[2].color = new Color (1, 1, 1, 0);
			break;
		case 3:
			SpriteAlpha[5].color = Color.white;
			SpriteAlpha[4].color = new Color (1, 1, 1, 0);
			break;							
		}
	}
	
	void Awake() {
		bgTexture.localPosition = new Vector3 (bgTexture.localPosition.x, bgTexture.localPosition.y, 0);
		textLabel.gameObject.SetActive (false);
		textTexture.gameObject.SetActive (false);
		helpLabel.gameObject.SetActive (false);
		helpTexture.gameObject.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		// Opens on the music tab and releases the click lock so the panel's buttons respond.
		Music ();
		UIManager.isClickButton = false;
		gameObject.transform.localPosition = new Vector3 (0, 0, -500);
	}
	void Help () {
		
		state = 2;
		MusicObj.SetActive (false);
		textLabel.gameObject.SetActive (false);
		textTexture.gameObject.SetActive (false);
		changeState ();
		helpLabel.gameObject.SetActive (true);
		helpTexture.gameObject.SetActive (true);
	}
	void Aboat () {
		
		state = 3;
		MusicObj.SetActive (false);
		helpLabel.gameObject.SetActive (false);
		helpTexture.gameObject.SetActive (false);
		changeState ();
		textLabel.gameObject.SetActive (true);
		textTexture.gameObject.SetActive (true);
	}
	void Music () {
		
		state = 1;
		MusicObj.SetActive (true);
		helpLabel.gameObject.SetActive (false);
		helpTexture.gameObject.SetActive (false);
		textLabel.gameObject.SetActive (false);
		textTexture.gameObject.SetActive (false);
		changeState ();
		
		// The ring and the on/off marker mirror the current playMusic flag.
		if (UIManager.playMusic) {
			ring.SetActive (true);
			MusicOnOff.SetActive (true);	
		} else {
			ring.SetActive (false);
			MusicOnOff.SetActive (false);
		}
	}
	
	/// <summary>
	/// Flips playMusic, applies it through PlayMusic(-1), updates both indicators and persists the
	/// flag with SaveData. The toggles in ButtonMessage do not call SaveData.
	/// </summary>
	void OpenMusic () {
		if (UIManager.playMusic) {
			UIManager.playMusic = false;
			UIManager.UIManagerScript.PlayMusic (-1);
			ring.SetActive (false);
			MusicOnOff.SetActive (false);
			UIManager.UIManagerScript.SaveData ();
		} else {
			UIManager.playMusic = true;
			UIManager.UIManagerScript.PlayMusic (-1);
			ring.SetActive (true);
			MusicOnOff.SetActive (true);
			UIManager.UIManagerScript.SaveData ();
		}
	}
	
	void AnimaFinish () {
		if (curButton != "init") {
			if (UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu) {
				UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu.SendMessage("ChangeAnima");
			} else {
				UIManager.UIManagerScript.UpdateMenu (UIManager.UIManagerScript.preUIState);
			}
			Destroy(gameObject);
		}
		curButton = string.Empty;
		UIManager.isClickButton = false;
	}
	/// <summary>
	/// "On" and "Off" set the flag directly, "Music" inverts it and "Exit" leaves the panel. Any
	/// other name is still stored in curButton, which AnimaFinish later reads.
	/// </summary>
	void ButtonMessage(string name) {
		if (UIManager.isClickButton) {
			return;
		}
		curButton = name;
		if (name == "On") {
			UIManager.playMusic = true;
			UIManager.UIManagerScript.PlayMusic (-1);
		} 
		else if (name == "Off") {
			UIManager.playMusic = false;
            UIManager.UIManagerScript.PlayMusic(-1);

		}
		switch (curButton) {
		case "Music":
			if (UIManager.playMusic) {
				UIManager.playMusic = false;
				UIManager.UIManagerScript.PlayMusic (-1);
			} else {
				UIManager.playMusic = true;
				UIManager.UIManagerScript.PlayMusic (-1);
			}
			break;
		case "Exit":
			// When the panel was opened from the achievement screen, it is only destroyed, and no
			// menu is notified or rebuilt.
			if (UIManager.UIManagerScript.preUIState == UIManager.UISTATE.GameAchievement) {
				Destroy (gameObject);
				return;
			}
			// Unlike AnimaFinish, this ChangeAnima call does not require a receiver.
			if (UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu) {
				UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu.SendMessage("ChangeAnima", SendMessageOptions.DontRequireReceiver);
			}
			else {
				UIManager.UIManagerScript.UpdateMenu (UIManager.UIManagerScript.preUIState);
			}
			Destroy(gameObject);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape behaves like the Exit button, so it is also ignored while the click lock is set.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ButtonMessage ("Exit");
		}
		// The A and B keys log the current button, the click lock and the UI state.
		if (Input.GetKeyDown (KeyCode.A)) {
			Debug.Log(curButton + UIManager.isClickButton);
		}
		if (Input.GetKeyDown (KeyCode.B)) {
			Debug.Log (UIManager.UIManagerScript.uiState);
		}
	} 
}
