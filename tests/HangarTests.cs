/*
 * Tests the hangar, where fighters are chosen, unlocked and upgraded, and the level selection
 * reached from it, in runs started as Android. OpenHangar starts a new run and clicks Start on the
 * title. PayForFullVersionAndDiamonds makes the activity answer as paid and runs two purchases,
 * after which the run holds 10000 gold and 399 diamonds. Tests that reopen the hangar with the
 * same prefs file check what was saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HangarTests
{
	static SelectPlane Hangar()
	{
		return UIManager.UIManagerScript.uiParent.Find("SelectPlane_new(Clone)").GetComponent<SelectPlane>();
	}

	/// <summary>A new start of the game, then Start on the title opens the hangar.</summary>
	static void OpenHangar(string prefs = null)
	{
		World.Start(prefs: prefs, android: true);
		World.Do("click Start", "wait 2");
		Assert.True(World.Open("SelectPlane_new(Clone)"));
	}

	/// <summary>The full version bought through MMSDK and the activity, then 399 diamonds.</summary>
	static void PayForFullVersionAndDiamonds()
	{
		// Purchase 0 sets ActiveLevel2 to 1 and purchase 1 adds the diamonds; the half-second wait
		// comes before ActiveLevel2 is checked.
		AndroidActivity.AnswerPaid = true;
		MMSDK.Buy(0, Hangar().gameObject);
		MMSDK.Buy(1, Hangar().gameObject);
		World.Do("wait 0.5");
		Assert.Equal(1, UIManager.ActiveLevel2);
	}

	[Fact]
	public void RingsAndArrowsChangeFighterAndUnpaidBuyShowsOverlay()
	{
		OpenHangar();

		// The ring selects fighter 1, whose fire bar is 0.6 against 0.5 for the fighter the right
		// arrow reaches, so the bar value tells which fighter is shown.
		string said = World.Do("click blueRing2", "wait 0.5");
		Assert.Contains("波音联合研制", said);
		Assert.Equal(1, PCManager.PCManagerScript.currentPC);
		Assert.Equal(0.6f, Hangar().fire.fillAmount, 3);
		Assert.Equal(1f, Hangar().planeName[1].name[0].fillAmount);

		World.Do("click Buy");
		Assert.True(World.Open("FunctionEnable(Clone)"));
		Assert.Equal(0, UIManager.planeUnlock[1]);
		World.Do("click Return", "click HintArrowsR", "wait 0.5");
		Assert.Equal(0.5f, Hangar().fire.fillAmount, 3);
		World.Do("click HintArrowsL", "wait 0.5");
		Assert.Equal(0.6f, Hangar().fire.fillAmount, 3);
		// Fighter 1 is still locked, so Confirm is refused; one right arrow lands on fighter 0,
		// and Confirm then opens level selection.
		Assert.Contains("collider is off", World.Do("click Confirm"));

		World.Do("click HintArrowsR", "wait 0.5", "click Confirm", "wait 2");
		Assert.True(World.Open("SelectLevels_new(Clone)"));
		Assert.Equal(0, PCManager.PCManagerScript.currentPC);
	}

	[Fact]
	public void ReturnGoesBackToTitle()
	{
		OpenHangar();
		World.Do("click Return", "wait 1");
		Assert.True(World.Open("WaitStart_new(Clone)"));
		Assert.False(World.Open("SelectPlane_new(Clone)"));
	}

	[Fact]
	public void PaidUnlockUsesGoldThenDiamondsAndIsSaved()
	{
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		OpenHangar(file);
		PayForFullVersionAndDiamonds();
		UIManager.AddGold(40000);

		// The expected values trace the prices: 10000 plus 40000 is 50000 gold, and 5000 left
		// means fighter 1 costs 45000; fighter 2 is then paid from diamonds, 399 down to 299.
		World.Do("click blueRing2", "wait 0.5", "click Buy");
		Assert.Equal(1, UIManager.planeUnlock[1]);
		Assert.Equal(5000, UIManager.golds);
		World.Do("click blueRing3", "wait 0.5", "click Buy");
		Assert.Equal(1, UIManager.planeUnlock[2]);
		Assert.Equal(299, UIManager.diamond);

		OpenHangar(file);
		// Index 0 is open from the start, so after a restart with the same file the array reads 1,
		// 1, 1, 0.
		Assert.Equal(new[] { 1, 1, 1, 0 }, UIManager.planeUnlock);
		Assert.Equal(1, UIManager.ActiveLevel2);
		File.Delete(file);
	}

	[Fact]
	public void PaidButPoorChoosingLockedFighterOpensBilling()
	{
		OpenHangar();
		AndroidActivity.AnswerPaid = true;
		MMSDK.Buy(0, Hangar().gameObject);

		// Without enough gold, choosing a locked fighter opens billing instead of buying, and the
		// gold stays at 10000.
		World.Do("click blueRing4", "wait 0.5");
		Assert.True(World.Open("Billing_new2(Clone)"));
		Assert.Equal(0, UIManager.planeUnlock[3]);
		Assert.Equal(10000, UIManager.golds);
	}

	[Fact]
	public void PaidButPoorChoosingLockedFighterBuysItWithGoldAndConfirmGoesOn()
	{
		OpenHangar();
		AndroidActivity.AnswerPaid = true;
		MMSDK.Buy(0, Hangar().gameObject);
		UIManager.AddGold(40000);

		World.Do("click blueRing2", "wait 0.5");
		Assert.Equal(1, UIManager.planeUnlock[1]);
		Assert.DoesNotContain("collider is off", World.Do("click Confirm", "wait 2"));
		Assert.True(World.Open("SelectLevels_new(Clone)"));
	}

	[Fact]
	public void PaidUpgradesPayGoldThenDiamondsAndFullUpgradeEarnsAchievements()
	{
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		OpenHangar(file);
		PayForFullVersionAndDiamonds();
		PC pc = PCManager.PCManagerScript.pc[0];

		World.Do("click Buy", "wait 0.5");
		Assert.Equal("UpAtt", UIManager.UIFocus);
		// Each upgrade button is clicked once and raises its attribute to 6, costing 8000 gold and
		// 4 diamonds in all. The three powerful upgrades take each attribute to 10 and cost 30
		// diamonds, 395 down to 365; achievement 4 is earned after two of them and achievement 7
		// only after the third.
		World.Do("click UpGrade01", "click UpGrade02", "click UpGrade03");
		Assert.Equal(new[] { 6, 6, 6 }, new[] { pc.fireAtt, pc.dodgeAtt, pc.armorAtt });
		Assert.Equal(10000 - 8000, UIManager.golds);
		Assert.Equal(399 - 4, UIManager.diamond);

		World.Do("click PowerfulUpgrade1", "click PowerfulUpgrade2");
		Assert.Equal(1, UIManager.GameAchievement[4]);
		Assert.Equal(0, UIManager.GameAchievement[7]);
		World.Do("click PowerfulUpgrade3", "click Return1", "wait 0.5");
		Assert.Equal(1, UIManager.GameAchievement[7]);
		Assert.Equal(395 - 30, UIManager.diamond);
		Assert.Equal("selectPlane", UIManager.UIFocus);

		OpenHangar(file);
		pc = PCManager.PCManagerScript.pc[0];
		Assert.Equal(new[] { 10, 10, 10 }, new[] { pc.fireAtt, pc.dodgeAtt, pc.armorAtt });
		Assert.Equal(1, UIManager.GameAchievement[7]);
		Assert.Equal(365, UIManager.diamond);
		File.Delete(file);
	}

	[Fact]
	public void LevelTextTypesOutLockedLevelNeedsBillingReturnShowsHangar()
	{
		OpenHangar();
		World.Do("click Confirm", "wait 2", "wait 3");
		Assert.Contains("一探究竟", World.Do("show"));

		// Clicks made while the level text is still typing leave curLevelID at 1; each later arrow
		// press follows a 3-second wait.
		World.Do("click Level2", "click Level3");
		Assert.Equal(1, UIManager.curLevelID);
		World.Do("wait 3", "click _arrows_right");
		Assert.Equal(2, UIManager.curLevelID);
		Assert.True(World.Open("SelectLevels_new(Clone)/Strip/Level3/select"));
		Assert.Contains("夜袭", UIManager.UIManagerScript.uiParent.Find("SelectLevels_new(Clone)/LevelText/title").GetComponent<UILabel>().text);
		for (int i = 0; i < 6; i++)
		{
			World.Do("wait 3", "click _arrows_right");
		}
		// Level index 7 is locked in a new run, so Go opens billing with BillingState 1.
		Assert.Equal(7, UIManager.curLevelID);
		World.Do("wait 3", "click Go");
		Assert.True(World.Open("Billing_new2(Clone)"));
		Assert.Equal(1, UIManager.BillingState);

		OpenHangar();
		World.Do("click Confirm", "wait 2", "click Return", "wait 0.5");
		Assert.True(World.Open("SelectPlane_new(Clone)"));
		Assert.False(World.Open("SelectLevels_new(Clone)"));
	}

	[Fact]
	public void AllLevelsWonSelectsTheLastLevel()
	{
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		// With the unlock flags for levels 7 and 8 in the prefs, level selection opens on index 7,
		// the last level.
		File.WriteAllText(file, "int\tlevelUnlock7\t1\nint\tlevelUnlock8\t1\n");
		OpenHangar(file);
		World.Do("click Confirm", "wait 2");
		Assert.Equal(7, UIManager.curLevelID);
		File.Delete(file);
	}

	[Fact]
	public void GoOnLevelOneLoadsSceneWithTipsThenGameRun()
	{
		OpenHangar();
		// Loading is set to take 2 s, so 1.1 s after Go the Loading screen shows over the old
		// scene, and 2.5 s later the game scene has replaced it.
		EngineHost.AsyncLoadSeconds = 2f;
		World.Do("click Confirm", "wait 2", "wait 3", "click Go", "wait 1.1");
		Assert.True(World.Open("Loading(Clone)"));
		Assert.StartsWith("[0cff00]Tip ", UIManager.UIManagerScript.uiParent.Find("Loading(Clone)/tip").GetComponent<UILabel>().text);
		Assert.Equal("Start", Application.loadedLevelName);

		World.Do("wait 2.5");
		Assert.Equal("GameScene01", Application.loadedLevelName);
		Assert.True(World.Open("GameRun(Clone)"));
		Assert.False(World.Open("Loading(Clone)"));
		Assert.Null(UIManager.UIManagerScript.uiParent.Find("SelectPlane_new(Clone)"));
		Assert.NotNull(UIManager.UIManagerScript.control);
		Assert.NotNull(UIManager.UIManagerScript.npcPlanes);
		Assert.NotNull(UIManager.UIManagerScript.npcTanks);
		Assert.Equal("Control", UIManager.UIManagerScript.gameCameraTrans.parent.name);
	}
}
