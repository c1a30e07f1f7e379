/*
 * Runs the diamond shop panel. Start chooses the gift price text according to the gift and package
 * state, plays the entry tweens and places the panel. Numbered buttons start purchases through
 * MMSDK.Buy with a product code. "Return" plays the tweens backward and locks buttons, and
 * AnimaFinish then restores the UI state that fits the previous screen and destroys the panel. On
 * destruction, a level-select screen, if present, is told to refresh its gold display.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
	
	
	public Transform   pcPosition;
	public Transform   payment29;
	public UITweener[] tween;
	private string     curButton;
	
	public UILabel     changeLabel;
	public UITexture   changeTexture;
	
	/// <summary>
	/// Applied after the gift has been bought (buyGiftFinished == 1). It hides changeTexture by
	/// setting its alpha to zero.
	/// </summary>
	void change1yuanState () {
		changeLabel.text = "[0dff22]4元 = 40钻石";
		changeTexture.color = new Color (1, 1, 1, 0);
	}
	
	/// <summary>
	/// SendMessage with no options requires the found object to have an updateGolds receiver.
	/// </summary>
	void OnDestroy() {
		GameObject curSelect = GameObject.Find("SelectLevels_new(Clone)");
		if(curSelect != null) {
			curSelect.SendMessage("updateGolds");
		}

	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
				ButtonMessage("Return");
		}
	}
	
	void Start () {

		// When buyGiftFinished is 0, the texture is shown and packageStates picks the label text.
		// When it is 1, change1yuanState is used. Any other value leaves the label and texture as
		// they are.
		if(UIManager.buyGiftFinished == 0)
		{
			if(UIManager.packageStates == 0)
			{
				changeLabel.text = "[0dff22]1元 = 20钻石";
			}
			else
			{
				changeLabel.text = "[0dff22]0.1元 = 20钻石";
			}
			changeTexture.color = new Color (1, 1, 1, 1);
		} else if(UIManager.buyGiftFinished == 1)
		{
			change1yuanState();
		}
		curButton = string.Empty;
		for(int i = 0; i < tween.Length; i++) {
			tween[i].Reset();
			tween[i].Play(true);
		}
		print ("simtype = " + MM.SimType);
		if (MM.SimType.Equals ("3")) {
			payment29.gameObject.SetActive(false);
		}
		// Overwrites any value assigned in the Inspector with the shared player position object.
		pcPosition = UIManager.pcPosition;
		transform.localPosition = new Vector3(0, 0, -800);
	}
	
	void AnimaFinish() {
		// Only the end of a "Return" animation closes the shop; any other AnimaFinish just clears
		// the button and the click lock.
		if (curButton == "Return") {
			if(UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectLevels) {
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectLevels;
				Destroy(gameObject);
			}
			else if(UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectPlane) {
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectPlane;
				Destroy(gameObject);
				// The player object is re-enabled only when neither the shop nor the UpAtt focus
				// is active and no add-attribute panel return button exists.
				if(UIManager.UIFocus1 != "shop" && UIManager.UIFocus != "UpAtt" && (GameObject.Find("AddAttPanel/Return1/Return1") == null)) {
					UIManager.UIFocus1 = string.Empty;
					pcPosition.gameObject.SetActiveRecursively(true);
				}
			}
			else {
				// During deathWait the UI state is left unchanged instead of being switched to
				// plane select.
				if(PCManager.PCManagerScript.pcState != PCManager.PCSTATE.deathWait) {
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectPlane;
				}
				Destroy(gameObject);

				if(UIManager.UIFocus1 != "shop" && UIManager.UIFocus != "UpAtt" && pcPosition && (GameObject.Find("AddAttPanel/Return1/Return1") == null)) {
					UIManager.UIFocus1 = string.Empty;
					pcPosition.gameObject.SetActiveRecursively(true);
				}
			}
		}
		curButton = string.Empty;
		UIManager.isClickButton = false;
	}
	
	void ChangeDiamond()
	{
		GameObject selectPlane = GameObject.Find("SelectPlane_new(Clone)");
		if(selectPlane != null) {
			selectPlane.SendMessage("ChangeDiamond" , SendMessageOptions.RequireReceiver);
		}
	}
	
	void ButtonMessage(string name) {	
		if (UIManager.isClickButton) {
			return;
		}
		curButton = name;
		switch(curButton) {
			case "1":
				// Each purchase runs only while activateTip is 0. For button "3", the product code
				// depends on the gift state: 6 or 5 by packageStates before the gift is bought,
				// and 2 after it.
				if (UIManager.activateTip == 0) {
					MMSDK.Buy(4, gameObject);
				}
				break;
			case "2":
				if (UIManager.activateTip == 0) {
					MMSDK.Buy(3, gameObject);
				}
				break;
			case "3":
				if(UIManager.activateTip == 0 && UIManager.buyGiftFinished == 0)
				{
					if(UIManager.packageStates == 0)
					{
						MMSDK.Buy(6, gameObject);
					}
					else
					{
						MMSDK.Buy(5, gameObject);
					}
				}
				else if(UIManager.activateTip == 0 && UIManager.buyGiftFinished == 1)
				{
					MMSDK.Buy(2, gameObject);
				}
				break;
			case "4":
				if (UIManager.activateTip == 0) {
					MMSDK.Buy(1, gameObject);
				}
				break;
			case "Return":
				// Locks every button until AnimaFinish clears the lock; Toggle reverses each entry
				// tween so the panel animates out.
				UIManager.isClickButton = true;
				for(int i = 0; i < tween.Length; i++) {
					tween[i].Toggle();
				}
				break;
		}
				
	}
}
