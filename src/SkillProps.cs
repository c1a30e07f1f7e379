/*
 * Every frame, writes each skill count from UIManager.skillNum into the matching label. Buttons
 * Skill01 to Skill05 set the shared focus to "skillProps" and record the chosen skill as 0 to 4,
 * unless activateTip is non-zero.
 */
using UnityEngine;

public class SkillProps : MonoBehaviour {

	public UILabel[] skillLabel;
	
	void Update() {
		ChangeSkillNum();
	}
	
	void ChangeSkillNum () {
		// skillNum must have at least as many entries as skillLabel.
		for(int i = 0; i < skillLabel.Length; i++) {
			skillLabel[i].text = UIManager.skillNum[i].ToString();
		}
	}
		
	void ButtonMessage(string name) {
		switch(name) {
		case "Skill01":
			if (UIManager.activateTip == 0) {
				UIManager.UIFocus = "skillProps";
				UIManager.skillPropType = 0;
			}
			break;
		case "Skill02":
			if (UIManager.activateTip == 0) {
				UIManager.UIFocus = "skillProps";
				UIManager.skillPropType = 1;
			}
			break;
		case "Skill03":
			if (UIManager.activateTip == 0) {
				UIManager.UIFocus = "skillProps";
				UIManager.skillPropType = 2;
			}
			break;
		case "Skill04":
			if (UIManager.activateTip == 0) {
				UIManager.UIFocus = "skillProps";
				UIManager.skillPropType = 3;
			}
			break;
		case "Skill05":
			if (UIManager.activateTip == 0) {
				UIManager.UIFocus = "skillProps";
				UIManager.skillPropType = 4;
			}
			break;
		}
	}
}
