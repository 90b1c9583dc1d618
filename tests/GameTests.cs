// The game scenes' jobs (single player, pause, multiplayer, score screen, achievements, music,
// effects), run from the title screen, and the scoring rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Run;

public class GameTests
{
	static long RealScore => Score.score + Score.theKey;
	static int Real(int stored) => stored + Score.theKey;
	static int Count(string name) => GameObject.FindGameObjectsWithTag("Untagged").Concat(GameObject.FindGameObjectsWithTag("Enemy")).Count(g => g.name == name);
	const string Fire = "mouse 1000 360\ntap Fire1\n";
	static string Kills(int count) => string.Concat(Enumerable.Repeat("hit Enemy Bullet(Clone)\nframes 1\n", count));

	[Fact]
	public void SinglePlayerMovesFiresKillsLosesItsLivesAndEndsOnTheScoreScreen()
	{
		Script(SinglePlayer);
		float chase = Vector3.Distance(Find("Enemy").transform.position, Find("Player").transform.position);
		More("axis Horizontal 1\nwait 1\naxis Horizontal 0");
		var body = Get<Rigidbody>("Player");
		Assert.True(Find("Player").transform.position.x > 30);
		Assert.InRange(body.velocity.x, 55, 63);
		More("frames 30");
		Assert.InRange(body.velocity.x, 0, 0.5f);

		More("mouse 1000 360\npress Fire1\nwait 1\nrelease Fire1\nframes 1");
		Assert.InRange(Count("Bullet(Clone)"), 5, 6);
		Assert.True(Find("Bullet(Clone)").transform.forward.x > 0.9f);
		More("axis AimY 1\nwait 0.5\naxis AimY 0\nframes 1");
		Assert.InRange(Count("Bullet(Clone)"), 7, 9);

		Assert.True(Vector3.Distance(Find("Enemy").transform.position, Find("Player").transform.position) < chase);
		string hud = More(Kills(1) + "screen");
		Assert.Equal(10, RealScore);
		Assert.Contains("Label \"Score:\"", hud);
		Assert.Contains("Label \"10\" (127, 33", hud);
		Assert.Contains("Label \"1\" (127, 7", hud);
		Assert.Equal(3, hud.Split("Texture \"Heart\"").Length - 1);
		Assert.Equal(1, Real(Score.killStreak));
		Assert.Equal(39, Count("Enemy"));
		Assert.NotNull(Find("DeathParticle(Clone)"));

		More("wait 3\nhit Player Enemy2Missile(Clone)\nframes 1");
		Assert.Equal(2, Real(Score.life));
		Assert.Equal(0, Real(Score.killStreak));
		Assert.Equal("PlayerGetsHit", Get<Animation>("Camera").playing);
		More("wait 2.1\nhit Enemy3 Player\nframes 1\nwait 2.1\nhit Rocket Player\nframes 1");
		Assert.Equal(0, Real(Score.life));
		Assert.False(Get<PlayerFunctions>("Player").mayShoot);
		More("wait 6.3");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void KillsScoreByTheMultiplierAndTheExtraBonusAndEveryLevelStepPulses()
	{
		Script(SinglePlayer + "wait 1\n" + Fire + Kills(19));
		Assert.Equal(1900, RealScore);
		Assert.Equal(0, Score.currentLevel);
		Assert.Equal(0, Count("Pulse(Clone)"));

		More(Kills(1));
		Assert.Equal(1, Score.currentLevel);
		Assert.Equal(2150, RealScore);
		Assert.Equal(2150, Score.finalScore);
		Assert.Equal(40, Score.levelIncreaseInterval);
		Assert.Equal(1, Count("Pulse(Clone)"));
		Assert.True(Get<MusicElement>("Layer2").audible);
		Assert.False(Get<MusicElement>("Layer3").audible);
		More("wait 0.5");
		Assert.True(Get<Enemy>("Enemy").ememyPulseEffect > 0.9f);
		Assert.True(Score.bloomLevel > 0.4f);

		More(Kills(20));
		Assert.Equal(2, Score.currentLevel);
		Assert.True(Get<MusicElement>("Layer3").audible);
		Assert.Equal(50, Score.extraMultiplierGuiText);
		More("frames 1");
		Assert.Equal(InGameMenu.musicVolume, Get<AudioSource>("Layer3").volume);
		Assert.Equal(0, Get<AudioSource>("Layer4").volume);
	}

	[Fact]
	public void SlowMotionChargesComeAtDoublingStreaksAndSlowMotionSpendsOne()
	{
		Script(SinglePlayer + "wait 1\n" + Fire + Kills(20));
		Assert.Equal(0, Real(Score.slowMoCharges));
		More(Kills(1));
		Assert.Equal(1, Real(Score.slowMoCharges));
		Assert.Equal(40, Score.slowMoActivationPoints);
		More(Kills(19) + "hit Enemy2 Bullet(Clone)\nframes 1");
		Assert.Equal(2, Real(Score.slowMoCharges));

		More("tap SlowMotion\nframes 20");
		Assert.Equal(1, Real(Score.slowMoCharges));
		Assert.Equal(0.2f, Time.timeScale, 3);
		Assert.Equal(0.5f, Get<AudioSource>("Layer1").pitch, 3);
		Assert.Equal("SlowMoStart", Get<Animation>("Camera").playing);
		Assert.True(Get<ColorCorrectionCurves>("Camera").enabled);
		More("wait 28");
		Assert.False(Score.slomo);
		Assert.Equal(1f, Time.timeScale, 3);
		Assert.Equal(1f, Get<AudioSource>("Layer1").pitch, 3);
		Assert.Equal(10, Get<PlayerFunctions>("Player").moveSpeed);
	}

	[Fact]
	public void AHitCostsALifeAndResetsTheBonusesWithTwoSecondsOfGrace()
	{
		Script(SinglePlayer);
		for (int i = 0; i < 20; i++) Score.AddPoints(10);
		Score.LoseLife(1, Vector3.zero, "Player");
		Score.LoseLife(1, Vector3.zero, "Player");
		Assert.Equal(2, Real(Score.life));
		Assert.Equal(0, Real(Score.killStreak));
		Assert.Equal(0, Real(Score.multiplier));
		Assert.Equal(0, Score.extraMultiplier + Score.theKey);
		Assert.Equal(0, Score.currentLevel);
		Assert.Equal(20, Real(Score.highestKillStreak));
		Assert.True(Get<MusicElement>("Layer1").audible);
		Assert.False(Get<MusicElement>("Layer2").audible);
		More("wait 2.1");
		Score.LoseLife(1, Vector3.zero, "Player");
		Assert.Equal(1, Real(Score.life));
	}

	[Fact]
	public void PickupsGivePointValueABombLifeAndTheWeaponDrop()
	{
		Script(SinglePlayer);
		var manager = (PickupManager)Get<Enemy>("Enemy").pickupManager.GetComponent(typeof(PickupManager));
		manager.PlaceScorePickup();
		manager.PlaceExplosion();
		manager.PlaceLife();
		Score.explosivePickups = 1;
		More("frames 1\ncollide Player ScorePickup(Clone)\ncollide Player ExplosionPickup(Clone)\ncollide Player LifePickup(Clone)\nframes 1");
		Assert.Equal(10, Real(Score.multiplier));
		Assert.Equal(4, Real(Score.life));
		Assert.Equal(0, Score.explosivePickups);
		Assert.NotNull(Find("Explosion(Clone)"));
		Assert.Null(Find("ExplosionPickup(Clone)"));
		Assert.Equal("ExplosionPickupCameraEffect", Get<Animation>("Camera").playing);
		Assert.False(Score.canLoseLife);
		Assert.Null(Find("ExplosionSound").transform.parent);
		More("wait 2.1");
		Assert.Null(Find("Explosion(Clone)"));
		Assert.Null(Find("ExplosionSound"));
		Score.LoseLife(1, Vector3.zero, "Player");
		for (int i = 0; i < 3; i++) manager.PlaceLife();
		More("frames 1" + string.Concat(Enumerable.Repeat("\ncollide Player LifePickup(Clone)\nframes 1", 3)));
		Assert.Equal(5, Real(Score.life));
		Assert.Null(Find("LifePickup(Clone)"));

		More("wait 30");
		Assert.NotNull(Find("WeaponDrop(Clone)"));
		More("collide Player WeaponDrop(Clone)\nframes 1");
		Assert.Equal(1, Get<PlayerFunctions>("Player").weaponPickups);
		Assert.Null(Find("WeaponDrop(Clone)"));
		string log = More(Fire);
		Assert.Contains("SendMessage SetWeaponLevel has no receiver!", log);
	}

	[Fact]
	public void AttackSpeedPickupDoublesTheFireRate()
	{
		Script(SinglePlayer + "wait 32");
		More("hit WeaponDrop(Clone) Player");
		Assert.Equal(0.1f, Get<PlayerFunctions>("Player").fireSpeed, 3);
	}

	[Fact]
	public void NewRecordsAreAnnouncedOnceFromTheSecondGame()
	{
		string prefs = NewPrefs();
		Script(SinglePlayer, prefs);
		Score.AddPoints(10);
		Assert.True(Score.gotNewScoreRecord);
		Assert.Null(Find("RecordAnouncer(Clone)"));

		PlayerPrefs.SetInt("singlePlayerGamesPlayed", 1);
		PlayerPrefs.SetInt("singlePlayerMinutes", 10);
		PlayerPrefs.SetString("singlePlayerScore", "15");
		PlayerPrefs.SetInt("singlePlayerKillStreak", 5);
		Script(SinglePlayer, prefs);
		Score.AddPoints(10);
		Assert.False(Score.gotNewScoreRecord);
		Score.AddPoints(10);
		Assert.True(Score.gotNewScoreRecord);
		Assert.False(Score.gotNewKillstreakRecord);
		string log = More("frames 1\nscreen");
		Assert.Contains("Label \"New Best Score!\"", log);
		Assert.Equal("NewBestScore", Get<AudioSource>("AudioPlayer(Clone)").clip.name);
		Score.AddPoints(10);
		Assert.Equal(1, Count("RecordAnouncer(Clone)"));
		More("wait 3.1");
		Assert.Null(Find("RecordAnouncer(Clone)"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndResumesRetriesOrLeaves()
	{
		Script(SinglePlayer + "wait 1\ntap back\nframes 2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<AudioSource>("Layer1").mute);
		Assert.True(Get<AudioSource>("PauseMusic").isPlaying);
		Assert.True(Get<BlurEffect>("Camera").enabled);
		More("click Return to game\nframes 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<AudioSource>("Layer1").mute);
		Assert.False(Get<BlurEffect>("Camera").enabled);
		More("tap back\nframes 2\ntap back\nframes 2");
		Assert.Equal(1, Time.timeScale);
		More("tap back\nframes 2\ntap ok\nframes 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<InGameMenu>("MainMenu2").pauseMenu);

		More("tap back\nframes 2\nclick Options\nframes 1\nclick IncreaseSoundVolume\nclick Back\nframes 1");
		Assert.True(Get<InGameMenu>("MainMenu2").pauseMenu);
		Assert.Equal(0.6f, Get<AudioSource>("Player").volume, 3);
		More("click Retry\nframes 3");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(3, Real(Score.life));
		More("tap back\nframes 2\nclick Main menu\nframes 3");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("ScoreManager2"));
	}

	[Fact]
	public void MultiplayerMovesTwoPlayersOnTheirOwnAxesAndCamerasAndKeepsTeamRecords()
	{
		string prefs = NewPrefs();
		Script(Multiplayer + "axis Horizontal 1\naxis Verticalp2 1\nwait 0.5\naxis Horizontal 0\naxis Verticalp2 0", prefs);
		Assert.Equal(10, Application.loadedLevel);
		Assert.True(Find("Player1").transform.position.x > -10);
		Assert.Equal(0, Find("Player1").transform.position.y, 3);
		Assert.True(Find("Player2").transform.position.y > 10);
		Assert.Equal(new Rect(0, 0.5f, 1, 0.5f), Get<Camera>("Camera1").rect);
		Assert.False(Get<Camera>("FullScreenCamera").enabled);

		More("tap back\nframes 2\nclick Options\nframes 1\nclick ChangeMultiPlayerLayout\nclick Back\nclick Return to game\nframes 1");
		Assert.Equal(new Rect(0.01f, 0.25f, 0.48f, 0.48f), Get<Camera>("Camera1").rect);
		Assert.Equal(75, Get<Camera>("Camera2").orthographicSize);

		More("axis AimX 1\nframes 3\naxis AimX 0\n" + Kills(1));
		Assert.Equal(10, RealScore);
		More("tap back\nframes 2\nclick Retry\nframes 3");
		Assert.Equal(10, Application.loadedLevel);
		More("hit Enemy2 Player1\nframes 1\nwait 2.1\nhit Enemy3 Player2\nframes 1");
		Vector3 heading = Find("Rocket").transform.forward;
		More("wait 0.6");
		Assert.NotEqual(heading, Find("Rocket").transform.forward);
		More("wait 1.5\nhit Rocket Player1\nframes 1\nwait 6.5");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal("Duo", Get<Highscore>("Main Camera").name1);
		Assert.Equal(Score.score + Score.theKey + "", PlayerPrefs.GetString("multiPlayerScore"));
		Assert.Equal("", PlayerPrefs.GetString("singlePlayerScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("multiPlayerGamesPlayed"));
		Assert.EndsWith(":0" + PlayerPrefs.GetInt("multiPlayerSeconds"), PlayerPrefs.GetString("bestMultiPlayerTime"));
	}

	[Fact]
	public void ScoreScreenComparesTheRoundWithTheSavedBests()
	{
		string prefs = NewPrefs();
		Script(SinglePlayer + "hit Enemy Player\nframes 1\nwait 2.1\nhit Enemy2 Player\nframes 1\nwait 2.1\nhit Enemy3 Player\nframes 1\nwait 6.5", prefs);
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal("60", PlayerPrefs.GetString("singlePlayerScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("singlePlayerKillStreak"));
		string firstTime = PlayerPrefs.GetString("bestSinglePlayerTime");

		string log = More("click Retry\nframes 3\nwait 5\n" + Fire + "hit Enemy Bullet(Clone)\nhit Enemy2 Bullet(Clone)\nhit Enemy3 Player\nframes 1\nwait 2.1" +
			"\nhit Rocket Player\nframes 1\nwait 2.1\nhit Rocket Player\nframes 1\nwait 6.5\nscreen");
		Assert.Equal(7, Application.loadedLevel);
		var screen = Get<ScoreScreen>("Main Camera");
		Assert.Equal("150", screen.score);
		Assert.Equal("3", screen.killStreak);
		Assert.Equal(Score.playTime, screen.playedTime);
		Assert.Equal(2, PlayerPrefs.GetInt("singlePlayerGamesPlayed"));
		Assert.Equal("150", PlayerPrefs.GetString("singlePlayerScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("singlePlayerKillStreak"));
		Assert.NotEqual(firstTime, PlayerPrefs.GetString("bestSinglePlayerTime"));
		Assert.Contains("Label \"Improved Score!\"", log);
		Assert.Contains("Label \"Improved KillStreak!\"", log);
		Assert.Contains("Label \"Improved Time!\"", log);
		Assert.Contains("Label \"150\"", log);
		More("wait 3");
		Assert.True(Get<BloomAndLensFlares>("Main Camera").enabled);
		Assert.True(Get<BloomAndLensFlares>("Main Camera").lensflareIntensity > 2);

		More("click Main menu\nframes 3");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Null(Find("ScoreManager2"));
	}

	[Fact]
	public void PlayUnlocksTheAchievementsByTheirRules()
	{
		Script(SinglePlayer + "wait 10.2");
		Assert.True(Unlocked("CentreOfAttention"));
		Assert.False(Unlocked("Kiting"));
		More("axis Horizontal 1\nframes 2\naxis Horizontal 0\nwait 20");
		Assert.True(Unlocked("Kiting"));
		More(Fire + Kills(10));
		Assert.True(Unlocked("Rampage"));
		Assert.False(Unlocked("MonsterKill"));
		More(Kills(30));
		Assert.True(Unlocked("MonsterKill"));
		Assert.True(Unlocked("Ridiculous"));
		More("wait 30");
		Assert.True(Unlocked("SoPro"));

		Score.score = 36636724 - Score.theKey;
		More("frames 1");
		Assert.True(Unlocked("BeatTheDeveloper"));

		More("tap SlowMotion\nframes 1");
		Score.AddScorePickup(10);
		Score.PickedUpBomb();
		Score.AddLife(1);
		Assert.False(Unlocked("JackOfAllTrades"));
		Score.PickedUpWeapon();
		Assert.True(Unlocked("JackOfAllTrades"));

		Get<SetSteamAchivement>("Achivements").unlocked.Clear();
		More("tap back\nframes 2\nclick Retry\nframes 3");
		Assert.False(Unlocked("CentreOfAttention"));
		Assert.False(Unlocked("SoPro"));
	}

	[Fact]
	public void EffectsAnimateTheObjectsThatHoldThem()
	{
		Script(SinglePlayer + "frames 2");
		Vector3 moon = Find("Moon").transform.position;
		Color star = Get<Renderer>("Star").material.GetColor("_EmisColor");
		More("wait 1.5");
		Assert.NotEqual(moon, Find("Moon").transform.position);
		Assert.Equal(40, Vector3.Distance(Find("Moon").transform.position, Find("Star").transform.position), 2);
		Assert.NotEqual(star, Get<Renderer>("Star").material.GetColor("_EmisColor"));
		Assert.NotEqual(Quaternion.identity.eulerAngles, Find("Star").transform.eulerAngles);
		Assert.NotEqual(new Color(1, 0, 0).g, Get<ParticleSystem>("Body").startColor.g);
		Assert.Equal(-25, Find("Background").transform.position.z);
		Assert.Equal(InGameMenu.soundfxVolume, Get<AudioSource>("EnemySounds").volume);
		Assert.Contains(Get<Renderer>("Graphics").material.mainTexture?.name, new[] { "Move1", "Move2", null });
		More("wait 1");
		Assert.Null(Find("Spark").GetComponent<ParticleSystem>());

		More("collide Player Star");
		Assert.False(Get<PlayerFunctions>("Player").canMove);
		More("frames 3");
		Assert.True(Get<Rigidbody>("Player").velocity.y < 0);
		More("wait 0.2");
		Assert.True(Get<PlayerFunctions>("Player").canMove);

		More("hit Boundary Enemy\nframes 1");
		Assert.Equal(39, Count("Enemy"));

		Find("PulseSpawner").GetComponent<Star>().SpawnPulse();
		Vector3 start = Find("Pulse(Clone)").transform.localScale;
		More("wait 0.8");
		Assert.True(Find("Pulse(Clone)").transform.localScale.x > start.x + 10);
		More("wait 1.2");
		Assert.True(Find("Pulse(Clone)").transform.localScale.x < start.x + 10);
		More("wait 3.1");
		Assert.Null(Find("Pulse(Clone)"));
	}
}
