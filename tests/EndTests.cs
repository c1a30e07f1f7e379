/*
 * Tests for the end-of-level and pause flows: Pause, GameWin, GameFail, LeadUpAtt and the shop.
 * Level writes a save past the tutorial with the given diamonds and attribute level, starts on the
 * Loading screen and waits until the level is running. Die presses D until no lives are left and
 * then waits for the fail screen. The tests check which screens are open, the loaded scene, time
 * scale, diamonds, gold and attributes. They check what was saved by starting again from the same
 * prefs file. The assembly turns off parallel test runs, so the static prefs path is not shared
 * between tests running at once.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>
	/// The save file written by the latest Level call; tests restart from it to read back what the
	/// game saved.
	/// </summary>
	static string prefs;

	/// <summary>A saved game past the tutorial; level 1 started through Loading.</summary>
	static void Level(int diamonds = 25, int att = 5)
	{
		prefs = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		// One line per value as type, key and value separated by tabs. Guide 1 skips the tutorial,
		// and fire, dodge and armor of plane 0 all get the same level.
		File.WriteAllText(prefs, "int\tGuide\t1\nint\tdiamonds\t" + diamonds + "\nint\tgolds\t9000\nint\tfireAtt0\t" + att + "\nint\tdodgeAtt0\t" + att + "\nint\tarmorAtt0\t" + att + "\n");
		World.Start(UIManager.UISTATE.Loading, prefs);
		World.Do("wait 4");
		Assert.True(World.Open("GameRun(Clone)"));
	}

	static void Die()
	{
		// At most 20 presses, and pressing stops as soon as life reaches 0.
		for (int i = 0; i < 20 && PCManager.life > 0; i++)
		{
			World.Do("key D");
		}
		World.Do("wait 5");
		Assert.True(World.Open("GameFail(Clone)"));
	}

	static float Scale { get { return UIManager.UIManagerScript.scaleTime; } }

	[Fact]
	public void EscapePausesAndContinueResumesAtScaleTime()
	{
		Level();
		World.Do("key Escape", "wait 1");
		Assert.True(World.Open("Pause(Clone)"));
		Assert.Equal(0f, Time.timeScale);

		World.Do("click Continue", "wait 1");
		Assert.False(World.Open("Pause(Clone)"));
		Assert.Equal(Scale, Time.timeScale);
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
	}

	[Fact]
	public void PauseRestartReloadsTheLevelScene()
	{
		Level();
		GameObject control = GameObject.FindWithTag("Control");
		Transform run = UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)");
		World.Do("key Escape", "wait 1", "click Restart", "wait 2");

		// Both the old Control object and the old GameRun panel have been destroyed and replaced
		// by new ones.
		Assert.True(control == null && run == null);
		Assert.NotNull(GameObject.FindWithTag("Control"));
		Assert.True(World.Open("GameRun(Clone)"));
		Assert.False(World.Open("Pause(Clone)"));
		Assert.Equal("GameScene01", Application.loadedLevelName);
		Assert.Equal(Scale, Time.timeScale);
	}

	[Theory]
	[InlineData("Setting", "Setting(Clone)", "GameScene01")]
	[InlineData("Return", "SelectPlane_new(Clone)", "Null")]
	public void PauseSettingAndReturn(string button, string screen, string scene)
	{
		Level();
		World.Do("click Pause", "wait 1", "click " + button, "wait 4");
		Assert.True(World.Open(screen));
		Assert.False(World.Open("Pause(Clone)"));
		Assert.Equal(scene, Application.loadedLevelName);
		// Only Return leaves the level: it loads the "Null" scene and closes GameRun, while
		// Setting keeps both.
		Assert.Equal(scene == "Null", !World.Open("GameRun(Clone)"));
	}

	[Fact]
	public void BossDeathOpensGameWinWhichCountsInRealTimeAndSavesTheUnlock()
	{
		Level();
		// Three kills of enemy type 2 make the Enemy2 label on the win screen count up to 3.
		for (int i = 0; i < 3; i++)
		{
			UIManager.AddEnemy(2);
		}
		UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
		// The win screen appears between 6 and 7 seconds after the game ends.
		World.Do("wait 6");
		Assert.False(World.Open("GameWin(Clone)"));
		World.Do("wait 1");
		Assert.True(World.Open("GameWin(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		// Time scale is 0, yet the counters still finish within this wait, because they count in
		// real time.
		World.Do("wait 2");

		Transform win = UIManager.UIManagerScript.uiParent.Find("GameWin(Clone)");
		Assert.Equal("[4cca00]3", win.Find("Panel/Enemy2/Label").GetComponent<UILabel>().text);
		Assert.Equal(1, UIManager.curLevelID);
		// A restart from the saved file shows that level index 1 is now unlocked.
		World.Start(prefs: prefs);
		Assert.Equal(1, UIManager.levelUnlock[1]);
	}

	[Theory]
	[InlineData("Next", "SelectLevels_new(Clone)")]
	[InlineData("Return", "WaitStart_new(Clone)")]
	public void GameWinNextAndReturnLeaveTheLevel(string button, string screen)
	{
		Level();
		// Key A forces the win, as in the debug test.
		World.Do("key A", "wait 1", "click " + button, "wait 2");
		Assert.False(World.Open("GameWin(Clone)"));
		Assert.False(World.Open("GameRun(Clone)"));
		Assert.True(World.Open(screen));
		Assert.Equal("Null", Application.loadedLevelName);
	}

	[Fact]
	public void DeathOpensGameFailWhoseResurgenceRevivesForTwentyDiamonds()
	{
		Level();
		Die();
		Assert.Equal(0f, Time.timeScale);
		UILabel timer = UIManager.UIManagerScript.uiParent.Find("GameFail(Clone)/Panel/plane/Timer/Label").GetComponent<UILabel>();
		World.Do("wait 3");
		// The countdown has moved below its 10000 start even though time scale is 0.
		Assert.True(int.Parse(timer.text) < 10000);

		World.Do("click Resurgence", "wait 1");
		Assert.False(World.Open("GameFail(Clone)"));
		// Reviving takes 20 of the 25 diamonds, leaving 5.
		Assert.Equal(5, UIManager.diamond);
		Assert.Equal(1, PCManager.life);
		Assert.Equal(Scale, Time.timeScale);
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
	}

	[Fact]
	public void ResurgenceWithoutDiamondsOpensBillingAndHoldsTheCountdown()
	{
		// 19 diamonds is one short of the 20 needed to revive, so Resurgence opens Billing
		// instead.
		Level(diamonds: 19);
		Die();
		World.Do("click Resurgence");
		string before = UIManager.UIManagerScript.uiParent.Find("GameFail(Clone)/Panel/plane/Timer/Label").GetComponent<UILabel>().text;
		World.Do("wait 5");

		Assert.True(World.Open("Billing_new2(Clone)"));
		Assert.Equal(19, UIManager.diamond);
		Assert.Equal(0, PCManager.life);
		Assert.Equal(2, UIManager.BillingState);
		// The timer text stays the same over 5 seconds, so the countdown is held while Billing is
		// open.
		Assert.Equal(before, UIManager.UIManagerScript.uiParent.Find("GameFail(Clone)/Panel/plane/Timer/Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void CountdownEndRestartsFromPlaneSelection()
	{
		Level();
		// Set by the title screen, which this start skips; then the countdown's last of 10000 steps.
		UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
		Die();
		// GetField returns null if the private field timer is renamed, and SetValue then throws,
		// which fails this test.
		typeof(GameFail).GetField("timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Object.FindObjectOfType<GameFail>(), 1);
		World.Do("wait 3");
		Assert.False(World.Open("GameFail(Clone)"));
		Assert.True(World.Open("SelectPlane_new(Clone)"));
		Assert.Equal("Null", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(5, "LeadUpAtt(Clone)", "GameScene01")]
	[InlineData(10, "SelectPlane_new(Clone)", "Null")]
	public void GameFailReturnOffersTheUpgradeWhileAttributesAreBelowTen(int att, string screen, string scene)
	{
		// Attributes at 5 lead to the upgrade screen in the level scene; attributes at 10 go
		// straight back to plane selection.
		Level(att: att);
		Die();
		World.Do("click Return", "wait 2");
		Assert.False(World.Open("GameFail(Clone)"));
		Assert.True(World.Open(screen));
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void LeadUpAttSpendsGoldThenDiamondsByThePlanesPricesAndIsSavedOnReturn()
	{
		// 28 diamonds and every attribute at 5.
		Level(28);
		Die();
		World.Do("click Return", "wait 1");
		PC pc = PCManager.PCManagerScript.pc[0];
		int[] price = pc.Damonds;

		World.Do("click UpGrade01");
		// The first upgrade costs price[0] thousand gold and no diamonds.
		Assert.Equal(9000 - price[0] * 1000, UIManager.golds);
		Assert.Equal(28, UIManager.diamond);
		World.Do("click UpGrade01", "click UpGrade01");
		int gold = UIManager.golds;
		int left = UIManager.diamond;
		// After three clicks fire is at 8. This fourth click, which takes it to 9, is paid with
		// price[3] diamonds while gold stays the same.
		World.Do("click UpGrade01");
		Assert.Equal(gold, UIManager.golds);
		Assert.Equal(left - price[3], UIManager.diamond);
		Assert.Equal(9, pc.fireAtt);
		left = UIManager.diamond;
		// The full upgrade takes dodge from 5 straight to 10 for fullDiamond diamonds.
		World.Do("click PowerfulUpgrade2");
		Assert.Equal(left - pc.fullDiamond, UIManager.diamond);
		Assert.Equal(10, pc.dodgeAtt);
		// At 10 the UpGrade02 button's collider is off, and the click reports that in the returned
		// text.
		Assert.Contains("collider is off", World.Do("click UpGrade02"));

		World.Do("click PowerfulUpgrade3");
		Assert.Equal(UIManager.UISTATE.Billing, UIManager.UIManagerScript.uiState);
		Assert.Equal(pc.fullDiamond <= 40 ? 2 : 0, UIManager.BillingState);

		World.Do("click Return", "wait 2");
		Assert.True(World.Open("SelectPlane_new(Clone)"));
		// Restarting from the save shows that the upgrades were stored when Return was clicked.
		World.Start(prefs: prefs);
		Assert.Equal(9, PCManager.PCManagerScript.pc[0].fireAtt);
		Assert.Equal(10, PCManager.PCManagerScript.pc[0].dodgeAtt);
	}

	[Fact]
	public void LeadUpAttPayOpensTheShopAndBuyShowsReturn1()
	{
		Level();
		Die();
		World.Do("click Return", "wait 1", "click Buy", "wait 1");
		// Buy brings up a clickable named Return1.
		Assert.NotNull(Commands.Find("Return1"));
		World.Do("click Pay", "wait 1");
		Assert.True(World.Open("Shop(Clone)"));
		Assert.Equal(UIManager.UISTATE.GameShop, UIManager.UIManagerScript.uiState);
	}
}
