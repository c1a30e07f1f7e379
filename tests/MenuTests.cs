/*
 * Starts runs at the title or main menu and checks which screens are open after clicks and waits,
 * the title music, the quit dialog, and that gold survives a quit and a restart through the prefs
 * file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleOpensWithMusicAndStartFadesToSelectPlane()
	{
		World.Start(android: true);
		AudioSource music = UIManager.UIManagerScript.GetComponent<AudioSource>();
		Assert.True(World.Open("WaitStart_new(Clone)"));
		Assert.Equal("music0", music.clip.name);
		Assert.True(music.isPlaying);

		string said = World.Do("click Start", "wait 2");

		Assert.Contains("opened SelectPlane_new(Clone)", said);
		Assert.False(World.Open("WaitStart_new(Clone)"));
		Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("setSimType"));
		Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("getSendCode"));
	}

	[Theory]
	[InlineData("1", "SelectPlane_new(Clone)")]
	[InlineData("2", "Setting(Clone)")]
	[InlineData("3", "Achievement(Clone)")]
	[InlineData("4", "About(Clone)")]
	[InlineData("5", "Help(Clone)")]
	public void MainMenuButtonsOpenTheirScreensAfterTheTweens(string button, string screen)
	{
		World.Start(UIManager.UISTATE.MainMenu);

		World.Do("click " + button);
		// Screens open only after a 1-second tween, and the main menu stays open only behind the
		// settings screen, button 2.
		Assert.False(World.Open(screen));
		World.Do("wait 1");

		Assert.True(World.Open(screen));
		Assert.Equal(button != "2", !World.Open("MainMenu(Clone)"));
	}

	[Fact]
	public void EscapeOpensQuitDialogWhoseOtherButtonsCloseIt()
	{
		World.Start();

		World.Do("key Escape");
		Assert.True(World.Open("FunctionEnable(Clone)"));
		World.Do("click Return");

		Assert.False(World.Open("FunctionEnable(Clone)"));
		// Return closes the dialog without the host being asked to quit.
		Assert.False(EngineHost.QuitRequested);
	}

	[Fact]
	public void QuitSavesToPrefsFileAndNextStartReadsIt()
	{
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
		World.Start(prefs: file);
		UIManager.AddGold(1234);

		// Quit writes the prefs file, so a new start with the same path reads the 1234 gold back.
		World.Do("key Escape", "click Quit");
		Assert.True(EngineHost.QuitRequested);
		World.Start(prefs: file);

		Assert.Equal(1234, UIManager.golds);
		File.Delete(file);
	}
}
