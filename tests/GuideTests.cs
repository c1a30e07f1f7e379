/*
 * Drives the first-level tutorial through scripted World.Do steps (clicks, presses and waits in
 * game seconds) and checks UIManager's current guide step, the guide label text and the bomb
 * count. FirstLevel and ToWeaponStep bring a run to known steps, so each test starts at the step
 * it checks, and Until polls in half-second game waits. Game state is static and shared, so each
 * test begins with World.Start; the tutorial flag is read back from a prefs file of tab-separated
 * type, key and value lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GuideTests
{
	static UIManager M { get { return UIManager.UIManagerScript; } }

	static bool GuideOpen { get { return World.Open("Guide(Clone)"); } }

	static string GuideText { get { return GameObject.Find("Guide(Clone)/rect/label").GetComponent<UILabel>().text; } }

	static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	}

	/// <summary>The first level as Loading starts it, with a fresh save; until the first text is typed.</summary>
	static void FirstLevel(string prefs = null)
	{
		World.Start(UIManager.UISTATE.Loading, prefs);
		Until(() => GuideOpen, 20f);
		World.Do("wait 4");
	}

	/// <summary>Waits in game frames until the condition holds, at most the given seconds.</summary>
	static void Until(Func<bool> done, float seconds)
	{
		// The condition is checked before each half-second wait, so one already true costs no game
		// time; the assert after the loop checks it again, so a condition reached on the last wait
		// still passes. For example, 12 seconds allows at most 24 waits.
		for (float t = 0f; t < seconds && !done(); t += 0.5f)
		{
			World.Do("wait 0.5");
		}
		Assert.True(done(), "condition not reached in " + seconds + " s");
	}

	/// <summary>Through the first steps to the weapon step: the menu is open and the text typed.</summary>
	static void ToWeaponStep()
	{
		// The waits between clicks let each step's text finish typing; the step is fingerUp after
		// the first two clicks and fingerUpAnimation after the third.
		World.Do("click rect", "wait 4", "click rect", "wait 6");
		Assert.Equal(GuideType.fingerUp, M.currentGuiType);
		World.Do("wait 4", "click rect", "wait 2", "wait 4");
		Assert.Equal(GuideType.fingerUpAnimation, M.currentGuiType);
	}

	[Fact]
	public void FirstLevelRunsTheTutorialToTheBombAndTheNextStartSkipsIt()
	{
		string prefs = NewPrefs();
		FirstLevel(prefs);
		Assert.Equal(GuideType.start, M.currentGuiType);
		Assert.StartsWith("您好！", GuideText);

		ToWeaponStep();
		Assert.Equal("手指直接点击子弹模式就能\n切换武器，快试试吧！", GuideText);
		Assert.True(World.Open("Guide(Clone)/fingerUp"));
		Assert.DoesNotContain("cannot be clicked", World.Do("click A_1", "press bg"));
		Assert.False(GuideOpen);
		Until(() => GuideOpen, 12f);
		World.Do("wait 4");
		Assert.Equal(GuideType.nextText, M.currentGuiType);
		Assert.StartsWith("长官，您可以继续执行任务", GuideText);
		int bombs = UIManager.skillNum[0];
		// Dismissing the nextText step grants two bombs, for example 3 before and 5 after.
		World.Do("click rect");
		Assert.Equal(bombs + 2, UIManager.skillNum[0]);

		// The bombing tip Guide2 can take up to 120 game seconds to appear, and its next button is
		// clicked only after 6 s of typing.
		Until(() => World.Open("Guide2(Clone)"), 120f);
		World.Do("wait 6", "click next");
		Assert.False(World.Open("Guide2(Clone)"));
		World.Do("press bg");
		Until(() => GuideOpen, 120f);
		World.Do("wait 5");
		Assert.Equal(GuideType.useBombSkill, M.currentGuiType);
		bombs = UIManager.skillNum[0];
		World.Do("click _bomb");

		Assert.Equal(1, UIManager.isGuideFinished);
		Assert.Equal(bombs - 1, UIManager.skillNum[0]);
		World.Do("key A", "wait 1");
		Assert.Contains("int\tGuide\t1", File.ReadAllText(prefs));
		World.Start(UIManager.UISTATE.Loading, prefs);
		World.Do("wait 10");
		Assert.False(GuideOpen);
		Assert.Equal(PCManager.PCSTATE.shoot, PCManager.PCManagerScript.pcState);
		File.Delete(prefs);
	}

	[Fact]
	public void NextWaitsForTheTypedTextAndFingerMoveStepHandsOverToTheDelayedFingerUpStep()
	{
		World.Start(UIManager.UISTATE.Loading);
		Until(() => GuideOpen, 20f);
		// Made at once, before the text has typed, this click leaves the step at start.
		World.Do("click rect");
		Assert.Equal(GuideType.start, M.currentGuiType);
		World.Do("wait 4", "click rect", "wait 4");
		Assert.Equal(GuideType.fingerMoveAnimation, M.currentGuiType);
		Assert.True(World.Open("Guide(Clone)/fingerMove"));

		// Dismissing fingerMoveAnimation closes the guide and lets the plane shoot; fingerUp opens
		// later, after more than 3 but within 6 seconds.
		World.Do("click rect", "wait 3");
		Assert.False(GuideOpen);
		Assert.Equal(PCManager.PCSTATE.shoot, PCManager.PCManagerScript.pcState);
		World.Do("wait 3");
		Assert.True(GuideOpen);
		Assert.Equal(GuideType.fingerUp, M.currentGuiType);
	}

	[Fact]
	public void WeaponStepIgnoresBombAndMenuButtonsAndWeaponChoiceEndsIt()
	{
		FirstLevel();
		ToWeaponStep();

		World.Do("click _bomb", "click down");
		Assert.True(GuideOpen);
		Assert.Equal(0, UIManager.isGuideFinished);
		World.Do("click L_1");

		Assert.False(GuideOpen);
		Assert.Equal(2, PCManager.PCManagerScript.GetType1());
	}

	[Fact]
	public void BombStepIgnoresWeaponsAndWingmanAndOnlyTheBombFinishes()
	{
		FirstLevel();
		World.Do("click rect", "wait 4", "click rect", "wait 1");
		// Setting the step to nextText and sending useBomb jumps straight to the bomb step without
		// flying the level to it.
		M.currentGuiType = GuideType.nextText;
		GameRun.gamerun.SendMessage("useBomb");
		World.Do("wait 5");
		Assert.Equal(GuideType.useBombSkill, M.currentGuiType);

		World.Do("click M_1", "click _wingman");
		Assert.True(GuideOpen);
		Assert.Equal(0, UIManager.isGuideFinished);
		World.Do("click _bomb");

		Assert.Equal(1, UIManager.isGuideFinished);
		Assert.False(GuideOpen);
	}

	[Fact]
	public void BombingTipFreezesAndBlocksTheHudUntilItsTypedTextIsDismissed()
	{
		FirstLevel();
		World.Do("click rect", "wait 4", "click rect", "wait 1");
		// Moving Control to z 140 brings up the bombing tip, which holds time at 0 until its text
		// is dismissed; time then returns to M.scaleTime.
		GameObject.Find("Control").transform.position = new Vector3(0f, 0f, 140f);
		World.Do("wait 0.5", "press bg", "click next");
		Assert.True(World.Open("Guide2(Clone)"));
		Assert.Equal(0f, Time.timeScale);

		World.Do("wait 6", "click next");
		Assert.False(World.Open("Guide2(Clone)"));
		Assert.True(UIManager.isGuidePlaneMove);
		Assert.Equal(M.scaleTime, Time.timeScale);
	}
}
