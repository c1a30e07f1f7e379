/*
 * Tests for the debug and test shortcuts, driven the way a player would drive the game. Each test
 * boots it with World.Start and then feeds World.Do command strings: key presses, button clicks,
 * waits, touches and scene loads. The checks cover diamonds, gold, score, time scale, pause, saved
 * data, fire level, the fps label and touch tracking in the Test scene. World.Do returns the text
 * the game reports while the commands run, so several checks match log lines in that text. Plane
 * and EnterLevel are shared helpers: one reads the current plane, the other walks through the
 * menus into a level.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DebugTests
{
	/// <summary>
	/// Looked up anew on each call, so a test reading fireLevel before and after a command sees the
	/// plane that is current at that moment.
	/// </summary>
	static PC Plane()
	{
		return PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC];
	}

	static void EnterLevel()
	{
		// Key W finishes the guide, as the guide test shows, so the Start, Confirm and Go clicks
		// lead on into a level. The waits give each screen time to open.
		World.Do("key W", "click Start", "wait 2", "click Confirm", "wait 3", "click Go", "wait 5");
		Assert.True(World.Open("GameRun(Clone)"));
	}

	[Fact]
	public void BootSceneLoadsSceneOneAtOnce()
	{
		// World.Start alone, with no wait, already has scene 1 loaded and the Boot object gone.
		World.Start();

		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Boot"));
	}

	[Fact]
	public void YWTestKeysGiveDiamondsFinishTheGuideAndSetTheClock()
	{
		World.Start();

		// The returned text includes the change the key made, from 0 to 20 diamonds.
		Assert.Contains("diamonds 0 -> 20", World.Do("key Alpha2"));
		World.Do("key W");
		Assert.Equal(1, UIManager.isGuideFinished);
		World.Do("key Alpha4");
		Assert.Equal(0f, Time.timeScale);
		World.Do("key Alpha5");
		Assert.Equal(100f, Time.timeScale);
		World.Do("key Alpha6");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void KPausesAndEightResumesAtTheUISpeed()
	{
		World.Start();

		World.Do("key K");
		Assert.True(World.Open("Pause(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		World.Do("key Alpha8");

		// Resuming with key 8 restores the UI's scaleTime, not 1, and it also leaves the plane
		// invincible.
		Assert.Equal(UIManager.UIManagerScript.scaleTime, Time.timeScale);
		Assert.False(UIManager.isClickButton);
		Assert.Equal(PCManager.PCSTATE.invincible, PCManager.PCManagerScript.pcState);
	}

	[Fact]
	public void PWipesTheSavedGameSoTheNextStartIsFresh()
	{
		// A fresh temporary prefs file keeps this save apart from every other test. Starting again
		// with the same file plays the part of a restart.
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		World.Start(prefs: file);
		UIManager.AddGold(1234);
		UIManager.UIManagerScript.SaveData();

		// Gold of 1234 was saved above; after P wipes the save, the restart reads 0.
		World.Do("key P");
		World.Start(prefs: file);

		Assert.Equal(0, UIManager.golds);
		File.Delete(file);
	}

	[Fact]
	public void InALevelDKillsThePlaneAndGameRunKeysChangeScoreAndFire()
	{
		World.Start();
		EnterLevel();
		// Key C raises fireLevel by one and Space resets it to 0, so the starting level is kept
		// for comparison.
		int level = Plane().fireLevel;

		Assert.Contains("score 0 -> 10000", World.Do("key B"));
		World.Do("key C");
		Assert.Equal(level + 1, Plane().fireLevel);
		World.Do("key Space");
		Assert.Equal(0, Plane().fireLevel);
		World.Do("key D");
		Assert.True(PCManager.blood <= 0);
		Assert.Equal(PCManager.PCSTATE.deathWait, PCManager.PCManagerScript.pcState);
		// Once the plane is dead, key A forces the win screen open.
		World.Do("key A");
		Assert.True(World.Open("GameWin(Clone)"));
	}

	[Fact]
	public void SelectPlaneKeyAAddsTenThousandGold()
	{
		// Passing a UI state starts the game on that screen instead of the title.
		World.Start(UIManager.UISTATE.SelectPlane);

		Assert.Contains("gold 0 -> 10000", World.Do("key A"));
	}

	[Fact]
	public void TestFireButtonsWorkOnlyInALevel()
	{
		World.Start();
		int level = Plane().fireLevel;
		// Outside a level the test fire button changes nothing.
		World.Do("click 1");
		Assert.Equal(level, Plane().fireLevel);

		EnterLevel();
		level = Plane().fireLevel;
		World.Do("click 1");

		Assert.Equal(level + 1, Plane().fireLevel);
		// The label shows one more than the new fireLevel: from 0, the click makes it 1 and the
		// label reads "fire 2".
		Assert.Equal("fire " + (level + 2), GameObject.Find("TestFire/fire").GetComponent<UILabel>().text);
	}

	[Fact]
	public void FpsShowsTheFrameRate()
	{
		World.Start();

		World.Do("wait 2");

		// The label shows 20 ms frames, which is 1000 / 20 = 50 frames per second.
		Assert.Equal("20.0ms 50.00FPS", GameObject.Find("fps").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TestTracksATouchOnAndroidAndHidesTexture0WhileHeld()
	{
		World.Start(android: true);
		World.Do("load Test");
		GameObject texture0 = GameObject.Find("Texture0");

		World.Do("touch began 120 40", "touch moved 130 35");
		// A touch moving from (120, 40) to (130, 35) is drawn as the delta (10, -5, 0).
		Assert.Contains("(10.0, -5.0, 0.0)", GUI.drawn);
		Assert.False(texture0.activeSelf);
		World.Do("touch ended 130 35");

		Assert.True(texture0.activeSelf);
		Assert.Contains("1 == 1", GUI.drawn);
	}

	[Fact]
	public void TestIgnoresTouchesOutsideAndroid()
	{
		World.Start();
		World.Do("load Test");

		World.Do("touch began 120 40", "touch moved 130 35");

		// Off Android the drawn delta stays at zero and Texture0 stays visible.
		Assert.Contains("(0.0, 0.0, 0.0)", GUI.drawn);
		Assert.True(GameObject.Find("Texture0").activeSelf);
	}

	[Fact]
	public void TestSceneLogsNamesAndTest1Orbits()
	{
		World.Start();

		Assert.Contains("log: test", World.Do("load Test"));
		Transform orbit = GameObject.Find("Test1").transform;
		Vector3 before = orbit.position;
		World.Do("wait 1");
		string said = World.Do("click Test", "click Test1");

		Assert.NotEqual(before, orbit.position);
		// Test1 stays at distance 10 from the origin while its position changes, so it circles
		// rather than drifts.
		Assert.Equal(10f, orbit.position.magnitude, 3);
		// The full-width colon and space are matched exactly as the game logs them.
		Assert.Contains("log: KT　：Test", said);
		Assert.Contains("log: KT : click Test", said);
		Assert.Contains("log: YW : press = Test1", said);
	}
}
