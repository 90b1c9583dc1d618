// The jobs of the title screen side, run from `load MainMenu` through the example's scenes.
using UnityEngine;
using Xunit;

public class TitleScreenTests
{
	/// <summary>
	/// This finds the menu of the current run, so it only works after a script has loaded MainMenu.
	/// </summary>
	static InGameMenu Menu => (InGameMenu)GameObject.Find("MainMenu2").GetComponent(typeof(InGameMenu));

	[Fact]
	public void MainMenuWorksByMouseAndByControllerCursor()
	{
		// The cursor is driven by holding an axis for a counted number of frames; each show line
		// writes fields to the log for the asserts below.
		string log = Run.Script(@"
load MainMenu
frames 3
mouse 640 340
frames 2
show MainMenu2 bulletPointRect
click High Scores
frames 2
show MainMenu2 currentLevel
click Main menu
frames 2
click How to play
frames 2
click >
frames 2
show MainMenu2 currentLevel
click <
frames 2
show HowToPlayMusic2
click Main Menu
frames 2
show MainMenu2 currentLevel
axis Horizontalp1 1
frames 45
axis Horizontalp1 0
axis Verticalp1 -1
frames 16
axis Verticalp1 0
frames 2
show MainMenu2 selectedKey bulletPointRect
tap SelectKey
frames 2
show MainMenu2 currentLevel
click Main Menu
frames 2
click Quit game
frames 2
show MainMenu2");
		Assert.Contains("bulletPointRect=(750, 540, 40, 35)", log);
		// In the script's order, High Scores shows level 8, the > page of How to play shows 11,
		// and Main Menu shows 3.
		Assert.Contains("currentLevel=8", log);
		Assert.Contains("currentLevel=11", log);
		Assert.Contains("HowToPlayMusic2 (", log);
		Assert.Contains("currentLevel=3", log);
		// Holding right for 45 frames and then down for 16 lands the controller cursor on Start
		// Game, with its bullet at y 300; SelectKey then opens level 4.
		Assert.Contains("selectedKey=Start Game bulletPointRect=(750, 300, 40, 35)", log);
		Assert.Contains("currentLevel=4", log);
		Assert.EndsWith("Application quit\n", log);
	}

	[Fact]
	public void OptionsAreSavedOnCloseAndReadBackOnTheNextStart()
	{
		// The prefs file is the test's own, so the options saved by the first run can be read back
		// and handed to the second run.
		string prefs = Run.NewPrefs();
		Run.Script(@"
load MainMenu
frames 3
click Options
frames 1
mouse 423.3333 553
tap Mouse0
click IncreaseMusicVolume
click DecreaseSoundVolume
click IncreaseResolution
click ToggleWindowedMode
click ToggleVsync
click ChangeMultiPlayerLayout
click Set Video Settings
click Back
frames 2", prefs);
		// Set Video Settings applies the stepped resolution, 1600 wide, and vsync right away.
		Assert.Equal(1600, Screen.width);
		Assert.Equal(1, QualitySettings.vSyncCount);
		PlayerPrefs.path = prefs;
		// One step each moves music up to 0.55 and sound down to 0.4. The toggle turns
		// WindowedMode from its default 1 to 0, and one layout click gives 0.
		Assert.Equal(0.55f, PlayerPrefs.GetFloat("MusicVolume"), 3);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("SoundVolume"), 3);
		Assert.Equal(1, PlayerPrefs.GetInt("ResolutionIndex"));
		Assert.Equal(900, PlayerPrefs.GetInt("ScreenResolutionHeight"));
		Assert.Equal(0, PlayerPrefs.GetInt("WindowedMode"));
		Assert.Equal(0, PlayerPrefs.GetInt("multiPlayerCameraSetting"));

		// A fresh run on the same file reads the saved volumes back at start and applies the 1600
		// width again.
		Run.Script("load MainMenu\nframes 3", prefs);
		Assert.Equal(0.55f, InGameMenu.musicVolume, 3);
		Assert.Equal(0.4f, InGameMenu.soundfxVolume, 3);
		Assert.Equal(1600, Screen.width);
	}

	[Fact]
	public void OptionStepsStayInsideTheirBoundsAndTheLayoutCycles()
	{
		string prefs = Run.NewPrefs();
		Run.Script(@"
load MainMenu
frames 3
click Options
frames 1
click DecreaseResolution
click IncreaseResolution
click IncreaseResolution
click IncreaseResolution
click ChangeMultiPlayerLayout
click ChangeMultiPlayerLayout", prefs);
		// The resolution index ends at 2 although the clicks alone would net two steps up from the
		// start, so the steps stop at the ends of the list. Two layout clicks give 1 where one
		// gave 0 above, so the layout cycles.
		Assert.Equal(2, Menu.currentResolution);
		Assert.Equal(1, PlayerPrefs.GetInt("multiPlayerCameraSetting"));
		// Six direct decreases cannot push the volume below zero.
		for (int i = 0; i < 6; i++) Menu.PressedGUIButton("DecreaseMusicVolume", true);
		Assert.True(InGameMenu.musicVolume >= 0);
		Assert.True(InGameMenu.musicVolume < 0.1f);
	}

	[Fact]
	public void NameEntryTakesTypedTextAndTheOnScreenKeyboardAndRefusesAnEmptyName()
	{
		string prefs = Run.NewPrefs();
		// The first Start Game, with the name still empty, is refused and leaves level 4. Typed
		// Ann plus the on-screen keys end as AnnE, which the second Start Game accepts with level
		// 5 and saves.
		string log = Run.Script(@"
load MainMenu
frames 3
click Single player
frames 2
click Start Game
frames 2
show MainMenu2 currentLevel
type Ann
frames 1
axis Horizontalp1 1
frames 11
axis Horizontalp1 0
axis Verticalp1 -1
frames 4
axis Verticalp1 0
frames 1
tap SelectKey
click ↑
click W
click ←
click ←
click E
show MainMenu2 editName
click Start Game
frames 2
show MainMenu2 currentLevel", prefs);
		Assert.Contains("currentLevel=4", log);
		Assert.Contains("editName=AnnE", log);
		Assert.Contains("currentLevel=5", log);
		Assert.Equal("AnnE", PlayerPrefs.GetString("Player Name"));
		// This run has a fresh file and confirms the name with the ok key instead of Start Game.
		Run.Script("load MainMenu\nframes 3\nclick Single player\nframes 2\ntype Bob\nframes 1\ntap ok\nframes 2");
		Assert.Equal("Bob", PlayerPrefs.GetString("Player Name"));

		log = Run.Script(@"
load MainMenu
frames 3
click Multiplayer
frames 2
show MainMenu2 editName
click Main Menu
frames 2
show MainMenu2 currentLevel", prefs);
		// Only Player Name was saved in this file, so the multiplayer name field opens empty.
		Assert.Contains("editName=\n", log);
		Assert.Contains("currentLevel=3", log);
	}

	[Fact]
	public void IntroStartsTheGameOfTheChosenModeByKeyOrAtTheEndOfItsClip()
	{
		string prefs = Run.NewPrefs();
		// Names are saved before the run, so Start Game is accepted in both modes without typing.
		PlayerPrefs.path = prefs;
		PlayerPrefs.SetString("Player Name", "Ann");
		PlayerPrefs.SetString("Team Name", "Team");
		Run.Script(@"
load MainMenu
frames 3
click Single player
frames 2
click Start Game
frames 2
tap return
frames 2", prefs);
		// Pressing return during the intro loads the single-player level 6. With no key pressed,
		// the end of the clip loads the multiplayer level 10.
		Assert.Equal(6, Application.loadedLevel);

		Run.Script(@"
load MainMenu
frames 3
click Multiplayer
frames 2
click Start Game
frames 2
wait 12.5", prefs);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void UpdateCheckSaysItCannotConnectWithoutTheServer()
	{
		// serverPort is 9 here, so the request meets a closed port.
		string log = Run.Script("load MainMenu\nframes 2\nshow News news");
		Assert.Contains("news=Unable to establish connection", log);
	}

	[Fact]
	public void MusicTestSceneTogglesLayersAndSetsTheVolumeBySlider()
	{
		string log = Run.Script(@"
load MusicTest
frames 2
click Audio Layer 3
frames 1
show Layer3 volume
mouse 825 685
tap Mouse0
frames 1
show Music maxMusicVolume
show Layer3 volume
click Audio Layer 3
frames 1
show Layer3 volume");
		// The first click turns layer 3 on at 0.6. The slider then sets the maximum to 0.75, which
		// the layer takes, and the second click turns the layer off to 0.
		Assert.Contains("Layer3 (0.0, 0.0, 0.0) volume=0.6", log);
		Assert.Contains("maxMusicVolume=0.75", log);
		Assert.Contains("Layer3 (0.0, 0.0, 0.0) volume=0.75", log);
		Assert.Contains("Layer3 (0.0, 0.0, 0.0) volume=0\n", log);
	}

	[Fact]
	public void DisplayDefaultsAreWrittenAndAppliedAndResetPrefsZeroesTheRecords()
	{
		string prefs = Run.NewPrefs();
		// A first run on an empty file writes the defaults, 1280 wide with WindowedMode 1, which
		// goes with full screen.
		Run.Script("load MainMenu\nframes 3", prefs);
		Assert.Equal(1280, PlayerPrefs.GetInt("ScreenResolutionWidth"));
		Assert.Equal(1, PlayerPrefs.GetInt("WindowedMode"));
		Assert.True(Screen.fullScreen);

		PlayerPrefs.SetInt("singlePlayerGamesPlayed", 4);
		PlayerPrefs.SetString("singlePlayerScore", "900");
		PlayerPrefs.SetInt("multiPlayerKillStreak", 12);
		// The ResetPrefs scene zeroes the records, writing the string score as "0", and then
		// quits.
		string log = Run.Script("load ResetPrefs\nframes 1", prefs);
		Assert.Contains("Application quit", log);
		Assert.Equal(0, PlayerPrefs.GetInt("singlePlayerGamesPlayed"));
		Assert.Equal("0", PlayerPrefs.GetString("singlePlayerScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("multiPlayerKillStreak"));
	}

	[Fact]
	public void EffectsOfTheTitleAndIntroScenesRunInTheirScenes()
	{
		string log = Run.Script(@"
load MainMenu
frames 3
click High Scores
frames 2
click Main menu
frames 2
show BackGroundMusic2
load Intro
wait 1.1
show IntroVoice isPlaying
show IntroTitle playing
wait 2
show IntroTitle playing
show IntroSound isPlaying");
		Assert.Contains("BackGroundMusic2 (", log);
		Assert.Contains("IntroVoice (0.0, 0.0, 0.0) isPlaying=True", log);
		// The title plays nothing at 1.1 seconds and TitleFadeIn by 3.1.
		Assert.Contains("IntroTitle (0.0, 0.0, 0.0) playing=null", log);
		Assert.Contains("IntroTitle (0.0, 0.0, 0.0) playing=TitleFadeIn", log);
		Assert.Contains("IntroSound (0.0, 0.0, 0.0) isPlaying=True", log);
		// After Intro loads, exactly one BackGroundMusic2 remains, so returning from High Scores
		// did not add a second copy.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "BackGroundMusic2");
		Assert.True(((PlayMP4)GameObject.Find("IntroMovie").GetComponent(typeof(PlayMP4))).movieTexture.isPlaying);
	}
}
