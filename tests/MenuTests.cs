/*
 * Tests that drive the game through the Play base class's Host commands and check the returned
 * screen text, the Unity objects and the saved data for level records, sound and music settings,
 * high scores, the map and level selection. xUnit creates a new instance for each test, so each
 * one gets an empty data folder from Play and starts from default records and settings. Tests that
 * need unlocked levels call FileManager.UpdateLevel before Host.Boot so the map is built from
 * those records.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LevelRecordsStartWithLevelOnePlayable ()
	{
		var levels = FileManager.GetAllLevelComplete ();
		Assert.Equal (12, levels.Count);
		// Index i holds level i + 1, so index 0 is level 1, the only record marked playable.
		for (int i = 0; i < 12; i++) {
			Assert.Equal (i + 1, levels [i].idLevelComplete);
			Assert.Equal (1000, levels [i].hightScore);
			Assert.Equal (i == 0, levels [i].isLevelComplete);
		}
	}

	[Fact]
	public void UpdateLevelRecordsTheScoreAndUnlocksTheNextOnFile ()
	{
		FileManager.GetAllLevelComplete ();
		// Updating level 3 stores 500 at index 2 and marks level 4 (index 3) playable, while level
		// 5 (index 4) stays locked.
		FileManager.UpdateLevel (3, 500);
		var levels = FileManager.GetAllLevelComplete ();
		Assert.Equal (500, levels [2].hightScore);
		Assert.True (levels [3].isLevelComplete);
		Assert.False (levels [4].isLevelComplete);
		// Level 12 is the last record, so no further level is unlocked and only levels 1 and 4
		// stay playable, giving a count of 2.
		FileManager.UpdateLevel (12, 700);
		levels = FileManager.GetAllLevelComplete ();
		Assert.Equal (700, levels [11].hightScore);
		Assert.Equal (2, levels.Count (l => l.isLevelComplete));
	}

	[Fact]
	public void StartOpensTheMenuWithTheSavedSettings ()
	{
		string screen = Host.Boot ();
		Assert.StartsWith ("== startgame (time x1)", screen);
		Assert.Contains ("music: playing", screen);
		Assert.Equal (1.6f, Camera.main.aspect);
		Assert.Equal ("soundOn", GameObject.Find ("SettingManager").GetComponent<SettingManager> ().soundButton.GetComponent<Image> ().sprite.name);
		// Rebooting after the click checks that the music-off setting is saved and applied on the
		// next start.
		Run ("SettingManager.MusicClick");
		screen = Host.Boot ();
		Assert.DoesNotContain ("music: playing", screen);
		Assert.Equal ("musicOff", GameObject.Find ("SettingManager").GetComponent<SettingManager> ().musicButton.GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void SoundToggleSwapsTheSpriteAndClicksOnlyWhileOn ()
	{
		Host.Boot ();
		string screen = Run ("SettingManager.ShowGamwSetting", "wait 1", "SettingManager.SoundClick");
		Assert.Contains ("sound: playing", screen);
		Assert.Contains ("soundButton: [soundOff]", screen);
		// The reboot keeps sound off, so this click turns sound back on without playing the click
		// sound.
		screen = Host.Boot ();
		screen = Run ("SettingManager.ShowGamwSetting", "SettingManager.SoundClick");
		Assert.DoesNotContain ("sound: playing", screen);
		Assert.Contains ("soundButton: [soundOn]", screen);
	}

	[Fact]
	public void MusicToggleStopsAndStartsTheMusic ()
	{
		Host.Boot ();
		string screen = Run ("SettingManager.ShowGamwSetting", "SettingManager.MusicClick");
		Assert.DoesNotContain ("music: playing", screen);
		Assert.Contains ("musicButton: [musicOff]", screen);
		screen = Run ("SettingManager.MusicClick");
		Assert.Contains ("music: playing", screen);
		Assert.Contains ("musicButton: [musicOn]", screen);
	}

	[Fact]
	public void SettingsPanelOpensAndCloses ()
	{
		Host.Boot ();
		Assert.Contains ("menuSetting: [menuSetting]", Run ("SettingManager.ShowGamwSetting"));
		Assert.DoesNotContain ("menuSetting", Run ("SettingManager.OkClick"));
	}

	[Fact]
	public void HighScoresListTheSavedNamesAndScores ()
	{
		// Writes the preferences straight into this test's data folder; a slot with no entry, such
		// as name2, shows an empty name and a score of 0.
		File.WriteAllText (Path.Combine (data, "prefs.txt"), "name1=Ann\nscore1=900\nname10=Zed\nscore10=5\n");
		Host.Boot ();
		string screen = Run ("SettingManager.highScore");
		Assert.Contains ("name1: \"Ann\"\nscore1: \"900\"\nname2: \"\"\nscore2: \"0\"", screen);
		Assert.Contains ("name10: \"Zed\"\nscore10: \"5\"", screen);
		Assert.DoesNotContain ("highScore", Run ("SettingManager.exitHighScore"));
	}

	[Fact]
	public void PlayOpensTheMapAndBackReturnsToTheMenu ()
	{
		Host.Boot ();
		Assert.StartsWith ("== map", Run ("SettingManager.clickPlay"));
		Assert.StartsWith ("== startgame", Run ("LevelManager.onClickBack"));
	}

	[Fact]
	public void BackKeyOnTheMenuQuits ()
	{
		Host.Boot ();
		Assert.Equal ("quit", Run ("key Escape"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MapUnlocksThePlayableLevelsAndKeepsTimeRunning ()
	{
		// Completing level 1 unlocks level 2, which leaves ten locks for levels 3 to 12.
		FileManager.UpdateLevel (1, 1000);
		Host.Boot ();
		string screen = Run ("SettingManager.clickPlay");
		Assert.Contains ("lock x10", screen);
		Assert.Contains ("level2: [level2] animated", screen);
		Assert.Contains ("level1: [level1]\n", screen);
		// The wait shows time at x1 again, so the map sets time scale back to 1 even after it is
		// forced to 0.
		Time.timeScale = 0;
		Assert.StartsWith ("== map (time x1)", Run ("wait 0.1"));
	}

	[Fact]
	public void ChoosingAPlayableLevelLoadsItAndALockedOneDoesNothing ()
	{
		Host.Boot ();
		// With fresh records only level 1 is playable, so clicking level 2 shows no loading and
		// leaves the current-level key unset at the default of -1.
		string screen = Run ("SettingManager.clickPlay", "LevelManager.OnLevelCLick 2");
		Assert.DoesNotContain ("loading", screen);
		Assert.Equal (-1, PlayerPrefs.GetInt (FileManager.KEY_CURRENT_LEVEL, -1));
		screen = Run ("LevelManager.OnLevelCLick 1");
		Assert.StartsWith ("== map", screen);
		Assert.Contains ("loading: [loading]", screen);
		Assert.Equal (1, PlayerPrefs.GetInt (FileManager.KEY_CURRENT_LEVEL, -1));
		Assert.StartsWith ("== ingame", Run ("wait 0.1"));
	}

	[Fact]
	public void LevelClickSavesAPlayableLevelAndClickLv1PlaysIt ()
	{
		FileManager.UpdateLevel (1, 1000);
		Host.Boot ();
		// Only levels 1 and 2 are unlocked, so clicking level 3 saves nothing; clicking level 2
		// stays on the map, and clickLv1 then shows the bg2 background.
		Run ("SettingManager.clickPlay", "LevelClick.OnLevelCLick 3");
		Assert.Equal (-1, PlayerPrefs.GetInt (FileManager.KEY_CURRENT_LEVEL, -1));
		Assert.StartsWith ("== map", Run ("LevelClick.OnLevelCLick 2"));
		Assert.Contains ("bg2: [bg2]", Run ("MapControls.clickLv1"));
	}
}
