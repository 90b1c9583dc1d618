// The scene list: each scene holds the objects and inspector values that its scripts look up.
// Rects are in the units each script lays out in; art and sound are blank placeholders.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Maps each scene name and a distinct number from 1 to 11 to the builder run when that scene
	/// loads. Game and Game2 share one builder with a flag, and HowToPlay and HowToPlay2 share the
	/// same builder.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MusicTest", 1, MusicTest);
		Engine.AddScene("ResetPrefs", 2, () => Obj("ResetPrefs").AddComponent<ResetPlayerPrefs>());
		Engine.AddScene("MainMenu", 3, MainMenu);
		Engine.AddScene("GiveName", 4, () => Cam("Main Camera"));
		Engine.AddScene("Intro", 5, Intro);
		Engine.AddScene("Game", 6, () => Game(false));
		Engine.AddScene("Score", 7, Score);
		Engine.AddScene("Highscore", 8, () => Cam("Main Camera").AddComponent<HighscoreTest>());
		Engine.AddScene("HowToPlay", 9, HowToPlay);
		Engine.AddScene("Game2", 10, () => Game(true));
		Engine.AddScene("HowToPlay2", 11, HowToPlay);
	}

	/// <summary>
	/// Parenting goes through the transform, so the child follows its parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Unlike Obj, this goes through Engine.Prefab, giving a template for scripts to clone.
	/// </summary>
	static GameObject Prefab(string name) => Engine.Prefab(name);

	/// <summary>
	/// The clip is named after the object and lasts 30 seconds unless the caller passes a length,
	/// as most builders here do.
	/// </summary>
	static AudioSource Sound(GameObject g, float length = 30)
	{
		var source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip(g.name, length);
		return source;
	}

	static GameObject SoundPrefab(string name)
	{
		GameObject g = Prefab(name);
		Sound(g, 1);
		return g;
	}

	/// <summary>
	/// An orthographicSize of 100 makes the view 200 world units high; with the full-screen rect on
	/// a 1000-pixel-high screen, ScreenToWorldPoint maps 0.2 units per pixel.
	/// </summary>
	static GameObject Cam(string name, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Camera>().orthographicSize = 100;
		return g;
	}

	static Rect R(float x, float y, float w, float h) => new Rect(x, y, w, h);
	static Texture2D Tex(string name) => new Texture2D(name);

	// MusicSystem > Music > Layer1..Layer5, the first one heard.
	static void MusicSystem()
	{
		// The child must be named Music, because each MusicElement finds it by that name in Start.
		GameObject system = Obj("MusicSystem");
		var music = Obj("Music", system).AddComponent<Music>();
		// Music.AddMusicLayer makes the first silent layer audible, and ResetMusic leaves only
		// Layer1 heard. Music.Start loops all five layers.
		music.musicLayers = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject layer = Obj("Layer" + (i + 1), music.gameObject);
			Sound(layer, 120);
			layer.AddComponent<MusicElement>().audible = i == 0;
			music.musicLayers[i] = layer;
		}
	}

	static void Achivements()
	{
		GameObject g = Obj("Achivements");
		var a = g.AddComponent<Achivements>();
		// The three kill-streak thresholds are 10, 20 and 40; the last matches the 40 ring enemies
		// built in Game.
		a.rampageKillStreak = 10;
		a.monsterKillStreak = 20;
		a.ridiculousKillStreak = 40;
		a.centreOfAttentionTime = 10;
		a.soProTime = 60;
		g.AddComponent<SetSteamAchivement>();
	}

	/// <summary>
	/// Fills every rect and asset that InGameMenu reads, in the menu's own layout units.
	/// </summary>
	static void Menu()
	{
		GameObject g = Obj("MainMenu");
		Sound(g, 1);
		var m = g.AddComponent<InGameMenu>();
		m.mouseOver = SoundPrefab("MouseOverSound");
		m.klickSound = SoundPrefab("KlickSound");
		m.mouseOverSound = new AudioClip("MouseOver", 1);
		m.mouseKlickSound = new AudioClip("Klick", 1);
		m.logoTexture = Tex("Logo");
		m.windowedOn = Tex("WindowedOn");
		m.windowedOff = Tex("WindowedOff");
		m.playSound = false;
		m.bulletPointOffset = 50;
		m.mouseSpeed = 1200;
		m.mouseRect = R(0, 0, 30, 30);
		m.logo = R(660, 40, 600, 200);
		// Title screen
		m.startButton = R(800, 300, 320, 60);
		// The title buttons share one 320-wide column, spaced 80 apart from y 300 to 700.
		m.multiplayerGameRect = R(800, 380, 320, 60);
		m.highScoreButton = R(800, 460, 320, 60);
		m.optionsButton = R(800, 540, 320, 60);
		m.howToPlay = R(800, 620, 320, 60);
		m.quitButton = R(800, 700, 320, 60);
		// Pause menu (Return to game sits on startButton)
		m.pauseOptionButton = R(800, 380, 320, 60);
		m.optionsBack = R(800, 460, 320, 60);
		m.retryButton = R(800, 540, 320, 60);
		// Name entry and its keyboard
		m.playerNameTextRect = R(560, 300, 240, 60);
		m.nameInputRect = R(800, 300, 320, 60);
		m.nameStartButton = R(800, 400, 320, 60);
		m.nameBackButton = R(800, 480, 320, 60);
		// 28 keys in all, with rowLimit set to 10.
		m.keyBoardKeys = new[] { "q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "a", "s", "d", "f", "g", "h", "j", "k", "l", "←", "↑", "z", "x", "c", "v", "b", "n", "m" };
		m.rowLimit = 10;
		m.buttonWidth = 60;
		m.buttonHeight = 60;
		m.spaceBetweenRow = 70;
		m.pressAnyKeyRect = R(760, 900, 400, 60);
		// Score, high scores and help pages
		m.scoreRetryButton = R(800, 860, 320, 60);
		m.scoreHighscoreButton = R(1200, 860, 320, 60);
		// The main-menu and credits buttons share the same rect.
		m.scoreMainmenuButton = R(800, 940, 320, 60);
		m.creditsButton = R(800, 940, 320, 60);
		m.helpBackButton = R(100, 940, 320, 60);
		m.lastScreenRect = R(1600, 940, 80, 60);
		m.nextScreenRect = R(1700, 940, 80, 60);
		// Options
		m.musicOption = R(200, 225, 280, 50);
		m.musicVolumeRect = R(500, 235, 300, 30);
		m.musicValue = R(820, 225, 60, 50);
		m.soundfxOption = R(200, 300, 280, 50);
		m.soundfxVolumeRect = R(500, 310, 300, 30);
		m.soundfxValue = R(820, 300, 60, 50);
		m.resolutionNameRect = R(200, 400, 280, 50);
		m.currentResolutionRect = R(500, 400, 300, 50);
		m.increaseResolutionRect = R(900, 400, 50, 50);
		m.decreaseResolutionRect = R(975, 400, 50, 50);
		m.windowedModeNameRect = R(200, 475, 280, 50);
		m.toggleWindowedModeRect = R(900, 475, 50, 50);
		m.vSyncNameRect = R(200, 550, 280, 50);
		m.vSynqButtonRect = R(900, 550, 50, 50);
		m.mpScreenSettingNameRect = R(200, 625, 280, 50);
		m.mpScreenSettingValue = R(500, 625, 300, 50);
		m.mpScreenSettingRect = R(900, 625, 50, 50);
		m.setNewResolutionRect = R(700, 720, 400, 60);
		m.back = R(800, 820, 320, 60);
		// Three resolutions, stepped through by the increase and decrease buttons.
		m.resolutions = new[] { new Vector2(1280, 720), new Vector2(1600, 900), new Vector2(1920, 1080) };
		m.multiPlayerScreens = new[] { "Side by side", "Vertical split", "Horizontal split" };
	}

	static void MainMenu()
	{
		// The camera is tagged MainCamera so Camera.main can return it.
		Cam("Main Camera").tag = "MainCamera";
		Menu();
		MusicSystem();
		Sound(Obj("MainMenuMusic"), 120);
		GameObject background = Obj("BackGroundMusic");
		Sound(background, 120);
		background.AddComponent<BackgroundMusic>();
		Achivements();
		var news = Obj("News").AddComponent<News>();
		news.currentServerNews = "Version 1.0";
		news.newsLocation = R(20, 680, 600, 30);
		// The main menu also builds the music layers and achievements that Game builds again for
		// itself.
		Obj("PlayerPrefs").AddComponent<SetPlayerPrefs>();
	}

	/// <summary>
	/// The Intro clip lasts 12 seconds. The title waits 2 seconds, the voice 1 second and the intro
	/// sound 3 seconds.
	/// </summary>
	static void Intro()
	{
		GameObject intro = Obj("Intro");
		intro.AddComponent<Animation>().clip = new AnimationClip("Intro", 12);
		intro.AddComponent<SkipIntro>().pressEnterRect = R(500, 650, 280, 40);
		GameObject title = Obj("IntroTitle");
		title.AddComponent<Animation>().clip = new AnimationClip("TitleFadeIn", 3);
		title.AddComponent<AnimationTimer>().animationDelay = 2;
		GameObject voice = Obj("IntroVoice");
		Sound(voice, 5);
		voice.AddComponent<AudioPlay>().waitTime = 1;
		GameObject sound = Obj("IntroSound");
		Sound(sound, 5);
		sound.AddComponent<AudioWaitTimeSomple>().waitTime = 3;
		GameObject movie = Obj("IntroMovie");
		movie.AddComponent<Renderer>();
		movie.AddComponent<PlayMP4>().movieTexture = new MovieTexture("IntroMovie");
	}

	/// <summary>
	/// Used by both HowToPlay and HowToPlay2, so the two scenes are built identically.
	/// </summary>
	static void HowToPlay()
	{
		var help = Cam("Main Camera").AddComponent<HowToPlay>();
		help.howToPlay = R(100, 60, 800, 80);
		help.lineTexture = Tex("Line");
		help.pulseTimeTexture = Tex("PulseTime");
		help.arrow1Texture = Tex("Arrow1");
		help.arrow2Texture = Tex("Arrow2");
		help.controllerTexture = Tex("Controller");
		help.keyboardMouseTexture = Tex("KeyboardMouse");
		GameObject music = Obj("HowToPlayMusic");
		Sound(music, 120);
		music.AddComponent<HowToPlayMusicUnique>();
	}

	/// <summary>
	/// Five location rects spaced 40 apart sit beside an always-shown options panel set to music
	/// 0.6 and sound effects 0.5.
	/// </summary>
	static void MusicTest()
	{
		MusicSystem();
		GameObject g = Cam("Main Camera");
		var test = g.AddComponent<MusicSystemTest>();
		test.location1 = R(20, 20, 200, 30);
		test.location2 = R(20, 60, 200, 30);
		test.location3 = R(20, 100, 200, 30);
		test.location4 = R(20, 140, 200, 30);
		test.location5 = R(20, 180, 200, 30);
		var options = g.AddComponent<Options>();
		options.showOptions = true;
		options.musicVolume = 0.6f;
		options.soundfxVolume = 0.5f;
		options.musicOption = R(400, 20, 200, 30);
		options.musicVolumeRect = R(600, 20, 300, 30);
		options.musicValue = R(920, 20, 60, 30);
		options.soundfxOption = R(400, 60, 200, 30);
		options.soundfxVolumeRect = R(600, 60, 300, 30);
		options.soundfxValue = R(920, 60, 60, 30);
		options.back = R(600, 100, 200, 40);
		var gui = g.AddComponent<HowToPlayGui>();
		gui.howToPlayTitleRect = R(20, 300, 400, 40);
		gui.controlsTexture = Tex("Controls");
	}
}
