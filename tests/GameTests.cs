/*
 * Drives the game through Host with xUnit. Each test starts from a freshly built menu, an empty
 * temporary prefs file, full audio volumes and captured console output. Tests type lines through
 * Host.Play and check the returned scene summary, the captured log or component state. Static
 * values such as Time.timeScale, InputControl.lockControls and Application.platform outlive a
 * test. Level resets the platform, the menu restores the time scale, and the one test that sets
 * the lock clears it again itself.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Also catches Debug.Log output, which goes to the console, so logged sounds, links and
	/// missing receivers can be checked.
	/// </summary>
	StringWriter output = new StringWriter();
	MenuGUIManager menu;

	public GameTests()
	{
		// Path.GetTempFileName creates an empty file, so each test starts with no saved settings.
		PlayerPrefs.path = Path.GetTempFileName();
		// Earlier tests may have muted these shared static volumes, so they are reset before the
		// menu is built.
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		Console.SetOut(output);
		Host.Menu();
		menu = MenuGUIManager.instance;
	}

	[Fact]
	public void MenuButtonsShowTheirPanelsAndBackReturnsToLiveView()
	{
		Assert.StartsWith("Shown: QuitPanel", Host.Play("MenuQuitButton_Click"));
		Assert.False(PlaySound.audioEffect.isPlaying);
		Assert.Contains("Sound click at volume 1", output.ToString());
		// Buttons pair by index with panels. The empty name has no receiver, so after Back the
		// LiveView is expected to stay shown.
		string[] buttons = { "MenuStartButton_Click", "MenuSettingsButton_Click", "Help", "More", "" };
		GameObject[] panels = { menu.MapView, menu.SettingsPanel, menu.HelpPanel, menu.MorePanel, menu.LiveView };
		for (int i = 0; i < buttons.Length; i++)
		{
			Assert.StartsWith("Shown: LiveView", Host.Play("MenuBackButton_Click"));
			Host.Play(buttons[i]);
			Assert.True(panels[i].activeInHierarchy);
		}
	}

	[Fact]
	public void BackKeyOpensQuitOnLiveViewGoesBackElsewhereAndWaitsWhileALevelLoads()
	{
		Assert.StartsWith("Shown: QuitPanel", Host.Play("Escape"));
		Assert.StartsWith("Shown: LiveView", Host.Play("Escape"));
		Host.Play("MenuStartButton_Click");
		Assert.StartsWith("Shown: LiveView", Host.Play("Escape"));
		Host.Play("MenuSettingsButton_Click");
		Assert.StartsWith("Shown: LiveView", Host.Play("Escape"));
		Host.Play("MenuStartButton_Click");
		// MapLoadLevel is called directly, not through Play, so the menu scene is not replaced by
		// a level and Escape can be tried while loading.
		menu.MapLoadLevel();
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.True(menu.MapView.activeInHierarchy);
	}

	[Fact]
	public void SoundEffectsToggleSwitchesIconsSavesAndSilencesEffects()
	{
		// The clip is taken before sound effects are switched off.
		AudioClip clip = PlaySound.Click.buttonClickSound;
		Assert.EndsWith("soundOff; loading bar 0", Host.Play("MenuSound_click False"));
		Host.Play("MenuQuitButton_Click");
		PlaySound.PlayEffect(PlaySound.audioEffect, clip);
		PlaySound.PlayClipAtPoint(clip, Vector3.zero);
		// No line containing "Sound" may appear, including the click from the Quit button.
		Assert.DoesNotContain("Sound", output.ToString());
		Assert.EndsWith("soundOn; loading bar 0", Host.Play("MenuSound_click True"));
		PlaySound.PlayEffect(PlaySound.audioEffect, clip, 0.5f);
		Assert.Contains("Sound click at volume 0.5", output.ToString());
	}

	[Fact]
	public void MusicToggleSwitchesIconsSavesAndPlaysOrPauses()
	{
		Assert.Contains("musicOff", Host.Play("MenuMusic_click False"));
		Assert.False(PlaySound.audioEffect.isPlaying);
		Assert.Contains("musicOn", Host.Play("MenuMusic_click True"));
		Assert.True(PlaySound.audioEffect.isPlaying);
	}

	[Fact]
	public void MenuBuiltAnewShowsAndUsesSavedSettings()
	{
		Host.Play("MenuSound_click False");
		Host.Play("MenuMusic_click False");
		// Volumes are forced back on, so the rebuilt menu can only show them off by reading the
		// saved prefs.
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		Assert.Equal("Shown: LiveView musicOff soundOff; loading bar 0", Host.Menu());
		Assert.False(PlaySound.audioEffect.isPlaying);
		Host.Play("MenuQuitButton_Click");
		Assert.DoesNotContain("Sound", output.ToString());
	}

	[Fact]
	public void MapLoadLevelShowsTheLoadingBarAndLoadsThePickedLevel()
	{
		Host.Play("MenuStartButton_Click");
		Assert.StartsWith("Level 3: defaultStatus", Host.Play("3"));
		Assert.True(menu.LevelLoader.transform.parent.gameObject.activeInHierarchy);
		Assert.Equal(1, menu.LevelLoader.value);
	}

	[Fact]
	public void StoreButtonsOpenTheirPages()
	{
		Host.Play("NextGame");
		Host.Play("BirdsGame");
		Assert.Contains("details?id=com.IxtaLio.", output.ToString());
		Assert.Contains("details?id=com.game.box.birds.", output.ToString());
	}

	[Fact]
	public void MenuRunsAtTimeScaleOne()
	{
		// Starting from 0 shows that building the menu puts the time scale back to 1.
		Time.timeScale = 0;
		Host.Menu();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnemyMissionsClearOnceEveryEnemyIsDestroyed()
	{
		foreach (string level in new[] { "1", "4" })
		{
			Host.Menu();
			Host.Play(level);
			// Entering first shows that the player's entry does not clear an enemy mission. Status
			// is checked after zero, one and two of the three kills, and Clear only after the
			// third.
			Host.Play("enter");
			foreach (GameObject enemy in Host.mission.Enemies)
			{
				Assert.Equal(GameStatus.defaultStatus, LevelControl.instance.status);
				Host.Play("kill");
			}
			Assert.Equal(GameStatus.Clear, LevelControl.instance.status);
		}
	}

	[Fact]
	public void TriggerMissionsEndWhenThePlayerEnters()
	{
		foreach (string level in new[] { "2", "3" })
		{
			Host.Menu();
			Host.Play(level);
			// An enemy's collider entering, and then a kill, must both leave the mission running.
			// Only the player's entry clears it.
			Host.mission.gameObject.SendMessage("OnTriggerEnter", Host.mission.Enemies[0].AddComponent<Collider>());
			Assert.StartsWith("Level " + level + ": defaultStatus; civilians move: False", Host.Play("kill"));
			Assert.StartsWith("Level " + level + ": Clear; civilians move: True", Host.Play("enter"));
		}
	}

	[Fact]
	public void JoystickMovesThePlayerOnlyOnAndroidWhenUnlocked()
	{
		// The menu line "1" loads level 1. The later sticks must not change the values set by the
		// first: once while locked, and once unlocked but off Android.
		Host.Play("1");
		Assert.Contains("moveX -0.5, moveY 0.25", Host.Play("stick 0.5 0.25"));
		InputControl.lockControls = true;
		Host.Play("stick 1 1");
		InputControl.lockControls = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Contains("moveX -0.5, moveY 0.25", Host.Play("stick 1 1"));
	}

	[Fact]
	public void LookAtTargetFacesItsTargetAcrossTheGroundAndSkipsDestroyedTargets()
	{
		Host.Play("1");
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Assert.Equal("(0.0, 0.4, 0.0, 0.9)", Host.looker.transform.rotation.ToString());
		player.position = new Vector3(10, 5, 0);
		// The first target is Enemies[0], which the next kill destroys. The identity rotation is
		// expected afterwards.
		Host.looker.target = new[] { Host.mission.Enemies[0].transform, player };
		Assert.Contains("enemy turned (0.0, 0.7, 0.0, 0.7)", Host.Play(""));
		Host.Play("kill");
		Assert.Equal("(0.0, 0.0, 0.0, 1.0)", Host.looker.transform.rotation.ToString());
	}

	[Fact]
	public void MapMarkerMovesWithThePlayer()
	{
		Host.Play("1");
		// The marker starts at (100, 50, 0). Walking to x 3, z 4 moves it by +3 in x and -4 in y.
		Assert.EndsWith("marker at (103.0, 46.0, 0.0)", Host.Play("walk 3 4"));
	}
}
