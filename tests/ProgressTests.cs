/*
 * Checks settings, about, help, achievements, the gift and saved progress, using runs that share
 * one prefs file per test. xUnit makes a new instance for each test, so each test gets its own
 * file path, and Dispose deletes the file. On<T> finds a screen under the UI parent and returns
 * one of its components.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	public void Dispose()
	{
		File.Delete(prefs);
	}

	static AudioSource Music
	{
		get { return UIManager.UIManagerScript.GetComponent<AudioSource>(); }
	}

	static T On<T>(string screen) where T : Component
	{
		return UIManager.UIManagerScript.uiParent.Find(screen).GetComponent<T>();
	}

	[Fact]
	public void MusicTurnedOffInSettingsStaysOffAfterQuitAndRestart()
	{
		World.Start(UIManager.UISTATE.MainMenu, prefs);

		// Button 2 opens settings. Turning music off stops playback but keeps the clip, and button
		// 6 quits so the setting is saved for the restart.
		World.Do("click 2", "wait 1", "click Music");
		Assert.False(Music.isPlaying);
		Assert.Equal("music0", Music.clip.name);
		World.Do("click Exit", "wait 1");
		Assert.False(World.Open("Setting(Clone)"));
		Assert.Equal("MusicOff", On<MainMenu>("MainMenu(Clone)").musicSprite.spriteName);
		World.Do("click 6");
		Assert.True(EngineHost.QuitRequested);

		World.Start(UIManager.UISTATE.MainMenu, prefs);
		Assert.False(UIManager.playMusic);
		Assert.False(Music.isPlaying);
		Assert.Equal("MusicOff", On<MainMenu>("MainMenu(Clone)").musicSprite.spriteName);
	}

	[Fact]
	public void SwitchSavesAtOnceAndExitReturnsToTheTitle()
	{
		World.Start(prefs: prefs);

		World.Do("click operation", "wait 1", "click Setting", "wait 1", "click Switch");
		// The default passed to GetInt is the opposite of the expected value, so a key that was
		// never written fails the check.
		Assert.Equal(0, PlayerPrefs.GetInt("playMusicSave", 1));
		Assert.False(World.Open("Setting(Clone)/MusicObj/Switch/ring"));
		World.Do("click Switch");
		Assert.Equal(1, PlayerPrefs.GetInt("playMusicSave", 0));
		Assert.True(Music.isPlaying);

		World.Do("click Exit", "wait 1");
		Assert.False(World.Open("Setting(Clone)"));
		Assert.True(World.Open("WaitStart_new(Clone)"));
	}

	[Fact]
	public void ButtonSoundsOnlyWithMusicOn()
	{
		World.Start(UIManager.UISTATE.MainMenu);
		World.Do("click 2", "wait 1");
		// Clearing the played list first leaves only the sounds of the two clicks; exactly one
		// button sound is among them.
		AudioSource.Played.Clear();

		World.Do("click Off", "click On");
		Assert.Single(AudioSource.Played.FindAll(c => c == "button"));
		Assert.Equal("music0", Music.clip.name);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void AboutTakesThePngSizeAndReturnOpensTheMainMenuAfterTheTweens()
	{
		World.Start(UIManager.UISTATE.MainMenu);

		World.Do("click 4", "wait 1");
		// The about picture is scaled to the image's pixel size, 512 by 256.
		Assert.Equal(new Vector3(512f, 256f, 1f), On<About>("About(Clone)").aboutTex.transform.localScale);
		World.Do("click Return");
		// Return starts the tweens, so About stays up and the main menu opens only after a second.
		Assert.True(World.Open("About(Clone)"));
		Assert.False(World.Open("MainMenu(Clone)"));
		World.Do("wait 1");

		Assert.False(World.Open("About(Clone)"));
		Assert.True(World.Open("MainMenu(Clone)"));
	}

	[Fact]
	public void AchievementsOpenedFromTheMainMenuReturnThere()
	{
		World.Start(UIManager.UISTATE.MainMenu);

		Assert.DoesNotContain("Exception", World.Do("click 3", "wait 2", "click Return", "wait 2"));
		Assert.False(World.Open("Achievement(Clone)"));
		Assert.True(World.Open("MainMenu(Clone)"));
	}

	[Fact]
	public void HelpIgnoresReturnWhileItsTweensRun()
	{
		World.Start(UIManager.UISTATE.MainMenu);

		// The first Return, 0.6 s after opening, comes while the tweens still run and is ignored.
		World.Do("click 5", "wait 0.6", "click Return", "wait 1");
		Assert.True(World.Open("Help(Clone)"));
		World.Do("click Return", "wait 1");

		Assert.False(World.Open("Help(Clone)"));
		Assert.True(World.Open("MainMenu(Clone)"));
	}

	[Fact]
	public void ClaimingAnAchievementPaysSavesAndReturnRefreshesTheBadge()
	{
		World.Start(prefs: prefs);
		UIManager.ChangeAchievement(0);
		UIManager.ChangeAchievement(5);
		UITexture badge = On<WaitStart>("WaitStart_new(Clone)").achievment2;
		// The badge is hidden at start even with achievements 0 and 5 reached, and it shows after
		// returning from the achievement screen.
		Assert.Equal(0f, badge.alpha);

		World.Do("click operation", "wait 1", "click Achievement", "wait 2", "click lingqu1");
		// Claiming achievement 0 pays 500 gold and saves its state as 2, and its claim button then
		// hides.
		Assert.Equal(500, UIManager.golds);
		Assert.Equal(2, PlayerPrefs.GetInt("GameAchievement0"));
		Assert.False(World.Open("Achievement(Clone)/frame/Group0/item0/lingqu1"));
		World.Do("click Next", "wait 1");
		Assert.True(World.Open("Achievement(Clone)/frame/Group1/item5/lingqu6"));
		World.Do("click Pre", "wait 1", "click Return", "wait 1");

		Assert.False(World.Open("Achievement(Clone)"));
		Assert.Equal(1f, badge.alpha);
	}

	[Fact]
	public void GiftCountsDownAndPays100Then600Then1500()
	{
		World.Start();
		World.Do("click Start", "wait 3", "click Confirm", "wait 3");
		Assert.True(World.Open("Gift(Clone)"));

		World.Do("click get", "wait 4");
		Assert.Equal(100, UIManager.golds);
		// The first gift pays 100 and starts a countdown that reads 68 (00:01:08) after the
		// 4-second wait. The later gifts pay 600 and 1500, so 100 plus 600 plus 1500 gives 2200,
		// and the last countdown stands at 400.
		Assert.Equal(68, UIManager.giftTime);
		Assert.Equal("00:01:08", On<Gift>("Gift(Clone)").timeLabel.text);
		Assert.Contains("no active object named get", World.Do("click get"));
		World.Do("wait 120", "click get", "wait 260", "click get");

		Assert.Equal(2200, UIManager.golds);
		Assert.Equal(400, UIManager.giftTime);
	}

	[Fact]
	public void ProgressSavedByOneRunIsThereInTheNext()
	{
		World.Start(prefs: prefs);
		UIManager.AddGold(1234);
		UIManager.AddDiamond(56);
		UIManager.AddScore(200000);
		UIManager.planeUnlock[2] = 1;
		UIManager.levelUnlock[3] = 1;
		PCManager.PCManagerScript.pc[1].fireAtt = 7;
		UIManager.skillNum[0] = 3;
		World.Do("key Escape", "click Quit");

		World.Start(prefs: prefs);
		Assert.Equal(1234, UIManager.golds);
		Assert.Equal(56, UIManager.diamond);
		Assert.Equal(200000, UIManager.score);
		Assert.Equal(1, UIManager.planeUnlock[2]);
		Assert.Equal(1, UIManager.levelUnlock[3]);
		Assert.Equal(7, PCManager.PCManagerScript.pc[1].fireAtt);
		Assert.Equal(3, UIManager.skillNum[0]);
		// A 200000 score is expected to earn achievement 6, which is saved with the rest.
		Assert.Equal(1, UIManager.GameAchievement[6]);
	}

	[Fact]
	public void UnlockLevelsPopupClosesItselfWhileAllLevelsAreOpen()
	{
		World.Start();
		Assert.Equal(1, UIManager.openAllLevels);

		World.Do("click beauty");

		// While openAllLevels is 1, the popup closes itself at once.
		Assert.False(World.Open("UnlockLevels(Clone)"));
	}
}
