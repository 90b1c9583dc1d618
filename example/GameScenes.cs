// The game scenes: Game (one player), Game2 (two players) and Score.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Registers a prefab through Engine.Prefab that carries only a ParticleSystem, for scripts
	/// such as LifePickup and WeaponPickup to instantiate at a pickup's position.
	/// </summary>
	static GameObject Particle(string name)
	{
		GameObject g = Prefab(name);
		g.AddComponent<ParticleSystem>();
		return g;
	}

	/// <summary>
	/// With no parent the result is a prefab that scripts clone. With a parent it is a child
	/// object, as for the rockets under the Rockets prefab. In both cases it gets a Collider, so
	/// collision calls can reach it.
	/// </summary>
	static GameObject Solid(string name, GameObject parent = null)
	{
		GameObject g = parent == null ? Prefab(name) : Obj(name, parent);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>
	/// Numbering starts at 1, so Clips("KillStreak", 7) gives KillStreak1 through KillStreak7, each
	/// 2 seconds long.
	/// </summary>
	static AudioClip[] Clips(string name, int count)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + (i + 1), 2);
		return clips;
	}

	/// <summary>
	/// Builds one player at (x, 0, -25), tagged Player, with a Rigidbody so Engine's frame loop
	/// moves it by its velocity. Its only weapon is a Bullet prefab. The single-player and
	/// multiplayer branches of Game are the only callers.
	/// </summary>
	static GameObject Player(string name, string camera, bool multiplayer, bool isPlayer1, bool isPlayer2, float x)
	{
		GameObject g = Obj(name);
		g.tag = "Player";
		g.transform.position = new Vector3(x, 0, -25);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		Sound(g, 1);
		GameObject bullet = Solid("Bullet");
		bullet.AddComponent<Rigidbody>();
		var p = g.AddComponent<PlayerFunctions>();
		p.weapons = new[] { bullet };
		// Both fire-speed fields start at 0.2, so the current rate begins equal to the normal one.
		p.fireSpeed = p.normalFireSpeed = 0.2f;
		p.moveSpeed = 10;
		p.maxSpeed = 60;
		// In single player all three flags are false; in multiplayer exactly one of isPlayer1 and
		// isPlayer2 is true for each player.
		p.isMultiplayer = multiplayer;
		p.isPlayer1 = isPlayer1;
		p.isPlayer2 = isPlayer2;
		// The camera is a child of the player, so it follows it, and it sits 100 units back on z.
		// Cam gives it an orthographic view 200 world units high.
		GameObject cam = Cam(camera, g);
		cam.transform.localPosition = new Vector3(0, 0, -100);
		cam.AddComponent<Animation>().clip = new AnimationClip("PlayerDeath", 2);
		cam.AddComponent<Vignetting>().intensity = 0.3f;
		cam.AddComponent<BloomAndLensFlares>();
		// Colour correction and blur start disabled, while vignetting, bloom and twirl start
		// enabled.
		cam.AddComponent<ColorCorrectionCurves>().enabled = false;
		cam.AddComponent<BlurEffect>().enabled = false;
		cam.AddComponent<TwirlEffect>();
		GameObject body = Obj("Body", g);
		body.AddComponent<ParticleSystem>().startColor = new Color(1, 0, 0);
		body.AddComponent<ColorLerperPlayer>();
		GameObject trail = Obj("PlayerParticles", g);
		trail.AddComponent<ParticleSystem>();
		var rotater = trail.AddComponent<PlayerPArticleRotater>();
		rotater.zRotate = 90;
		// Only the trail is listed here; the red Body particles are not part of colorParticles.
		p.colorParticles = new[] { trail };
		return g;
	}

	/// <summary>
	/// Builds the pickup prefabs and returns the PickupManager prefab that enemies and rockets
	/// hold. The bomb pickup chains three prefabs: ExplosionPickup, whose Explosive child points at
	/// the Explosion prefab, whose ExplosionSound child carries the pulse sound.
	/// </summary>
	static GameObject PickupManager()
	{
		GameObject explosion = Solid("Explosion");
		explosion.AddComponent<ExplosivePulse>().pulseDuration = 2;
		explosion.AddComponent<ExplosiveRingRotation>().rotateSpeedZ = 90;
		GameObject blast = Obj("ExplosionSound", explosion);
		Sound(blast, 1);
		blast.AddComponent<ExplosivePulseSound>();

		GameObject bomb = Solid("ExplosionPickup");
		var holder = bomb.AddComponent<ExplosionPickupHolder>();
		GameObject explosive = Obj("Explosive", bomb);
		explosive.AddComponent<ExplosionPickup>().explosion = explosion;
		holder.explosion = explosive;
		holder.childs = Obj("BombGraphics", bomb);
		holder.childs.AddComponent<Renderer>();

		// The manager is a prefab, not a live object. The same one is handed to every enemy and
		// rocket as pickupManager.
		GameObject manager = Prefab("PickupManager");
		var m = manager.AddComponent<PickupManager>();
		m.scorePickup = Solid("ScorePickup");
		var score = m.scorePickup.AddComponent<ScorePickup>();
		score.scoreValue = 10;
		score.scorePickupParticle = Particle("ScorePickupParticle");
		m.explosionPickup = bomb;
		m.lifePickup = Solid("LifePickup");
		m.lifePickup.AddComponent<LifePickup>().lifePickupParticle = Particle("LifePickupParticle");
		return manager;
	}

	/// <summary>
	/// The Enemy tag is what Star.SpawnPulse searches for, so every object built here gets the
	/// Pulse message. The child must stay named Graphics, because Game looks it up by that name for
	/// Enemy2's animation and for each enemy's graphics field.
	/// </summary>
	static GameObject Enemy(string name, float x, float y)
	{
		GameObject g = Obj(name);
		g.tag = "Enemy";
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Collider>();
		Obj("Graphics", g).AddComponent<Renderer>();
		return g;
	}

	/// <summary>
	/// Shared by the Game scene (multiplayer false) and the Game2 scene (multiplayer true).
	/// </summary>
	static void Game(bool multiplayer)
	{
		Sound(Obj("MainMenuMusic"), 120);
		Sound(Obj("PauseMusic"), 60);
		MusicSystem();
		Achivements();
		GameObject pickups = PickupManager();

		GameObject player = null, player1 = null, player2 = null;
		if (!multiplayer)
		{
			player = Player("Player", "Camera", false, false, false, 0);
			// Find runs after Player has created "Camera", which is the only camera by that name
			// in single player. The MainCamera tag is what lets Camera.main return it. In Game2 no
			// camera gets that tag, so Camera.main returns null there.
			GameObject.Find("Camera").tag = "MainCamera";
			GameObject.Find("Camera").AddComponent<ChangeAnimation>();
			Obj("AudioListener", player);
			Obj("Background").AddComponent<SetPlayHeight>();
		}
		else
		{
			player1 = Player("Player1", "Camera1", true, true, false, -20);
			player2 = Player("Player2", "Camera2", true, false, true, 20);
			// The full-screen camera exists but starts disabled. The overview camera gets
			// vignetting, disabled colour correction and twirl, but no death animation.
			Cam("FullScreenCamera").GetComponent<Camera>().enabled = false;
			GameObject overview = Cam("Camera");
			overview.AddComponent<Vignetting>();
			overview.AddComponent<ColorCorrectionCurves>().enabled = false;
			overview.AddComponent<TwirlEffect>();
		}

		GameObject sm = Obj("ScoreManager");
		Sound(sm, 2);
		var s = sm.AddComponent<ScoreManager>();
		s.isMultiplayer = multiplayer;
		// Only the single-player branch sets player, so the conditional keeps the null player from
		// being dereferenced in Game2.
		s.player = multiplayer ? null : player.GetComponent<PlayerFunctions>();
		// In single player players is an empty array rather than null.
		s.players = multiplayer ? new[] { player1, player2 } : new GameObject[0];
		s.life = 3;
		s.maxLife = 5;
		s.levelIncreaseInterval = 20;
		s.slowMoActivationPoints = 20;
		s.slowDuration = 5;
		s.slowPower = 0.2f;
		s.maxScoreSize = 40;
		s.customGuiSkin = new GUIStyle { fontSize = 30 };
		s.customGuiSkin2 = new GUIStyle { fontSize = 30 };
		s.heartRect = R(780, 10, 30, 30);
		s.heartTexture = Tex("Heart");
		s.slomoTexture = Tex("SlowMo");
		s.slowMoRewardAudio = SoundPrefab("SlowMoReward");
		s.slomoSound = SoundPrefab("SlowMoStartSound");
		s.slomoStopSound = SoundPrefab("SlowMoStopSound");
		s.audioPlayer = SoundPrefab("AudioPlayer");
		s.damageParticle = Particle("DamageParticle");
		// These three clips are made directly rather than through Sound, so they are not attached
		// to any AudioSource.
		s.newBestTimeClip = new AudioClip("NewBestTime", 2);
		s.newBestScoreClip = new AudioClip("NewBestScore", 2);
		s.newBestKillStreakClip = new AudioClip("NewBestKillStreak", 2);
		s.killStreakAudioFeedback = Clips("KillStreak", 7);
		s.loseLifeVoiceOver = Clips("LoseLife", 3);
		s.recordAnouncer = Prefab("RecordAnouncer");
		s.recordAnouncer.AddComponent<GUIText>();
		// GUIText positions are viewport units, so this is centred horizontally and 70% of the way
		// up from the bottom.
		s.recordAnouncer.transform.position = new Vector3(0.5f, 0.7f, 0);
		s.playerDeath = Prefab("PlayerDeath");
		s.playerDeath.AddComponent<PlayerDeath>();
		s.playerDeath.AddComponent<Animation>().clip = new AnimationClip("Explode", 1);
		s.weapon1 = Solid("WeaponDrop");
		s.weapon1.AddComponent<WeaponPickup>().weaponPickupParticle = Particle("WeaponPickupParticle");
		// The weapon drop carries both pickup scripts, so one collision raises the weapon level
		// and also starts a 10-second attack-speed effect.
		s.weapon1.AddComponent<AttackSpeedPickup>().duration = 10;

		GameObject pulse = Prefab("Pulse");
		// Star.SpawnPulse reads this 3-second duration from each clone and sends it to every
		// Enemy-tagged object.
		pulse.AddComponent<Pulse>().pulseDuration = 3;
		var scaler = pulse.AddComponent<Scaler>();
		scaler.maxScale = 30;
		scaler.scaleDirection = new Vector3(20, 20, 20);
		scaler.scaleSpeed = 1;
		// The Star component lives on PulseSpawner, not on the object named Star further down,
		// which instead knocks players back.
		Obj("PulseSpawner").AddComponent<Star>().pulse = pulse;

		// Plain chasers on a ring around the player, as many as the highest kill-streak threshold.
		var enemies = new System.Collections.Generic.List<MonoBehaviour>();
		// The step is π/20, or 9 degrees, so the 40 enemies close the loop. Because the radii
		// differ (120 on x, 70 on y), the ring is an ellipse about the origin: i = 10 gives (0,
		// 70) and i = 20 gives (-120, 0).
		for (int i = 0; i < 40; i++)
		{
			float angle = i * System.MathF.PI / 20;
			var enemy = Enemy("Enemy", 120 * System.MathF.Cos(angle), 70 * System.MathF.Sin(angle)).AddComponent<Enemy>();
			enemy.moveSpeed = 8;
			enemy.killScore = 10;
			enemies.Add(enemy);
		}

		GameObject e2 = Enemy("Enemy2", -60, 30);
		var enemy2 = e2.AddComponent<Enemy2>();
		enemy2.moveSpeed = 5;
		enemy2.killScore = 20;
		enemy2.reloadTime = 3;
		enemy2.chargeTime = 1;
		// ShootPoint is a child, so it moves with Enemy2.
		enemy2.shootPoint = Obj("ShootPoint", e2).transform;
		enemy2.startAttackParticle = Particle("StartAttackParticle");
		// The missile prefab has a Rigidbody, so once cloned it moves by its velocity each frame.
		enemy2.missile = Solid("Enemy2Missile");
		enemy2.missile.AddComponent<Rigidbody>();
		var missile = enemy2.missile.AddComponent<Enemy2Missile>();
		missile.weaponDamage = 1;
		missile.moveSpeed = 40;
		// This works only because Enemy() has already created the Graphics child.
		var animation = e2.transform.Find("Graphics").gameObject.AddComponent<AnimationScript>();
		animation.movingTextures = new[] { Tex("Move1"), Tex("Move2") };
		animation.attackingTextures = new[] { Tex("Attack1"), Tex("Attack2") };
		animation.animationSpeed = 0.1f;
		animation.loopDelay = 0.2f;

		var enemy3 = Enemy("Enemy3", 100, -50).AddComponent<Enemy3>();
		enemy3.moveSpeed = 6;
		enemy3.killScore = 30;
		enemy3.deathRockets = Prefab("Rockets");
		enemy3.deathRockets.AddComponent<Rigidbody>();
		// (i - 1) * 30 gives the three rockets yaws of -30, 0 and 30 degrees. Their colliders
		// start disabled, and they receive pickupManager here because they are never added to the
		// enemies list below.
		for (int i = 0; i < 3; i++)
		{
			GameObject rocket = Solid("Rocket", enemy3.deathRockets);
			rocket.tag = "Enemy";
			rocket.transform.localRotation = Quaternion.Euler(0, (i - 1) * 30, 0);
			rocket.GetComponent<Collider>().enabled = false;
			rocket.AddComponent<Rigidbody>();
			var r = rocket.AddComponent<Enemy3Rockets>();
			r.moveSpeed = 30;
			r.killScore = 5;
			r.destroyParticle = Particle("RocketParticle");
			r.pickupManager = pickups;
		}

		// These are added after the ring, so the shared settings below reach all 42 enemies.
		enemies.Add(enemy2);
		enemies.Add(enemy3);
		// dynamic lets one loop set same-named fields on Enemy, Enemy2 and Enemy3; a field missing
		// on one of them would fail only at run time. Particle is called on each pass, so every
		// enemy gets its own DeathParticle prefab.
		foreach (dynamic e in enemies)
		{
			// A dynamic value has no compile-time transform, so the loop casts back to
			// MonoBehaviour to reach it.
			e.graphics = ((MonoBehaviour)e).transform.Find("Graphics").gameObject;
			e.deathParticle = Particle("DeathParticle");
			e.pickupManager = pickups;
			e.affectedByPulse = true;
			e.pulseColorChangeSpeed = 0.5f;
			e.pulseColor = new Color(1, 0, 0);
		}

		// The star that knocks players back, and the effects around it.
		GameObject star = Obj("Star");
		// The star shares the players' z of -25, 60 units above the origin.
		star.transform.position = new Vector3(0, 60, -25);
		star.AddComponent<Collider>();
		star.AddComponent<Renderer>();
		star.AddComponent<Rebound>().star = star;
		var spin = star.AddComponent<RotateScript>();
		spin.rotateZ = 1;
		spin.rotateSpeed = 30;
		star.AddComponent<ColorLerperMaterial>().bodyColor = new Color(1, 0, 0);
		GameObject moon = Obj("Moon");
		// The moon starts 40 units to the right of the star, which is its rotationPoint.
		moon.transform.position = new Vector3(40, 60, -25);
		moon.AddComponent<Rotator>().rotationPoint = star;
		Obj("Kiting").AddComponent<Kiting>().kitingTime = 30;
		GameObject boundary = Obj("Boundary");
		boundary.AddComponent<Collider>();
		boundary.AddComponent<DestroyCube>();
		GameObject spark = Obj("Spark");
		spark.AddComponent<ParticleSystem>();
		var disable = spark.AddComponent<DisableComponent>();
		// The component is named by a string, so this must match the ParticleSystem type name
		// exactly.
		disable.componentName = "ParticleSystem";
		disable.destroyTime = 2;
		GameObject dust = Obj("BackgroundParticles");
		dust.AddComponent<ParticleSystem>().startColor = new Color(1, 0, 0);
		dust.AddComponent<ColorLerper>();
		GameObject sounds = Obj("EnemySounds");
		Sound(sounds, 1);
		sounds.AddComponent<SetSoundVolume>().shouldCheckConstantly = true;
	}

	/// <summary>
	/// Builds the results screen on one camera. ScoreScreen's small rects form a grid: names at x
	/// 0, current values at 300 and personal bests at 600, with rows at y 0, 80, 160 and 240.
	/// </summary>
	static void Score()
	{
		MusicSystem();
		Sound(Obj("MainMenuMusic"), 120);
		Sound(Obj("PauseMusic"), 60);
		GameObject g = Cam("Main Camera");
		g.tag = "MainCamera";
		// Bloom starts disabled here; ScoreScreenAnimations is given a maximum flare intensity of
		// 3.
		g.AddComponent<BloomAndLensFlares>().enabled = false;
		var a = g.AddComponent<ScoreScreenAnimations>();
		a.waitTime = 1;
		a.maxFlareIntensity = 3;
		var s = g.AddComponent<ScoreScreen>();
		// Four spinner frames; the last is a single backslash escaped in the literal. rank starts
		// on the first frame.
		s.loadingSymbolAnimation = new[] { "|", "/", "-", "\\" };
		s.rank = "|";
		s.lineTexture = Tex("Line");
		s.yourScoreRect = R(760, 80, 400, 80);
		s.compareGroupRect = R(400, 250, 1100, 400);
		s.currentNameRect = R(300, 0, 200, 60);
		s.personalBestnameRect = R(600, 0, 300, 60);
		s.scoreNameRect = R(0, 80, 250, 60);
		s.killStreakNameRect = R(0, 160, 250, 60);
		s.timeNameRect = R(0, 240, 250, 60);
		s.currentScoreRect = R(300, 80, 250, 60);
		s.currentKillStreakRect = R(300, 160, 250, 60);
		s.currentTimeRect = R(300, 240, 250, 60);
		s.personalScoreRect = R(600, 80, 250, 60);
		s.personalKillStreakRect = R(600, 160, 250, 60);
		s.personalTimeRect = R(600, 240, 250, 60);
		s.onlineRankNameRect = R(760, 700, 300, 60);
		s.onlineRankRect = R(1060, 700, 200, 60);
		g.AddComponent<Highscore>();
	}
}
