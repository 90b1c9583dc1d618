/*
 * Keeps score, kill streak, point value, lives, play time and slow-motion charges for single or
 * two-player play, and drives the camera effects, audio and HUD that react to them. Most counters
 * are stored shifted by minus a random key picked in Start, so the real value is always the field
 * plus theKey; every read and write has to keep that offset. Start loads personal records from
 * PlayerPrefs, then runs the play timer, while WeaponSpawn runs in parallel to drop weapons. Other
 * scripts call AddPoints, LoseLife, AddLife and the slow-motion coroutines; these update the
 * shared counters and start bloom, font and time-scale ramps, and Update and OnGUI push the
 * results to the cameras and screen every frame.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ScoreManager2 : MonoBehaviour
{
	public bool checkAchivements;
	public Achivements achivements;	

	public long finalScore;
	public long score;
	public int killStreak;
	/// <summary>
	/// Random offset picked in Start; score, killStreak, multiplier, life, slowMoCharges, seconds,
	/// minutes and hours all hold their real value minus this key.
	/// </summary>
	public int theKey;
	/// <summary>
	/// Real kill streak at which the next level-up fires; it doubles on each level-up and LoseLife
	/// sets it back to 20.
	/// </summary>
	public int levelIncreaseInterval;
	public int lastLevelIncreaseMoment;
	public int secureScore;
	public int multiplier;
	public int maxWeaponPickups=4; 
	public int highestKillStreak;
	/// <summary>
	/// The Inspector value is the starting number of lives; Start subtracts theKey from it, so from
	/// then on the real count is life + theKey.
	/// </summary>
	public int life;
	public int showLife;
	public int slowMoCharges;
	public int maxLife;
	public int maxLifePickupScore;
	public int lastSpecialScore;
	public int specialScore;
	public int lastLostLifeCount;
	public int seconds;
	public int minutes;
	public int hours;
	public int currentLevel;
	public int scoreToAdd;
	public int explosivePickups;
	public float bloomLevel;
	public float vignetteLevel;
	public float extraMultiplierGuiText;
	public float extraMultiplier;
	/// <summary>
	/// Added to extraMultiplier on top of 1 per level-up, so with the default 0.25 each level adds
	/// 1.25.
	/// </summary>
	public float extraMultiplierIncrease=0.25f;
	public float maxScoreSize;
	public float originalScoreSize;
	public string playTime;
	public string secondsToShow;
	public string minutesToShow;
	public string hoursToShow;
	
	//Scripts
	private float currentTime;
	public Component scoreObject;
	public Component scoreMultiplier;
	public Component bonusMultiplier;
	public Component lifeScore;
	public Component timePlayed;
	public PlayerFunctions player;
	public Music music;
	public Component menuScript;
	public bool recording;
	
	//Grow
	public bool canGrow=true;
	private float growNumber;
	private float shrinkNumber;
	
	//Players and game settings
	public bool isMultiplayer;
	public bool canCount=true;
	public bool canLoseLife=true;
	public bool gameOver;
	
	//Highscore
	public bool canCheckRecords;
	public bool gotNewScoreRecord;
	public bool gotNewTimeRecord;
	public bool gotNewKillstreakRecord;
	public GameObject recordAnouncer;
	
	//Audio
	public GameObject playerDeath;
	public GameObject damageParticle;
	
	//Other
	public GameObject[] players;
	public GameObject weapon1;
	public GameObject weapon2;
	
	//Slow mo stuff
	public int slowMoActivationPoints;
	public float slowDuration;
	public float slowTimeLeft;
	/// <summary>
	/// Time scale used while slow motion runs; it also scales player move speed as
	/// originalMoveSpeed * slowPower * 5.
	/// </summary>
	public float slowPower;
	public float newMoveSpeed;
	public float originalMoveSpeed;
	public float currentTimeScale;
	public GameObject slowMoRewardAudio;
	public GameObject slomoSound;
	public GameObject slomoStopSound;
	public Texture2D slomoTexture;
	public bool slomo;
	public GameObject audioPlayer;
	public Component vortex;
	public Vignetting vignetteScript;
	public ColorCorrectionCurves colorCorrection;
	public BloomAndLensFlares bloomScript;
	public BloomAndLensFlares bloomScript1;
	public BloomAndLensFlares bloomScript2;
	
	//Explosions
	public Light flareSource;
	public Flare flare1;
	public Flare flare2;
	public Flare flare3;
	public Flare flare4;
	public Flare flare5;
	public Flare useFlare;

	public AudioClip newBestTimeClip;
	public AudioClip newBestScoreClip;
	public AudioClip newBestKillStreakClip;
	public AudioClip[] killStreakAudioFeedback;
	public AudioClip[] loseLifeVoiceOver;

	public Texture2D heartTexture;
	public int currentLoadedLevel;
	public GUISkin guiSkin;
	public Rect heartRect;
	/// <summary>
	/// HUD rectangles are in a 1920x1080 reference layout that OnGUI scales to the real screen
	/// size.
	/// </summary>
	public Rect scoreText=new Rect(40, 50, 200, 100);
	public Rect scoreRect=new Rect(190, 50, 200, 100);
	
	public Rect multiplierText=new Rect(40, 90, 200, 100);
	public Rect multiplierRect= new Rect(190, 90, 200, 100);
	
	public Rect extraBonusText = new Rect(40, 130, 200, 100);
	public Rect extraBonus= new Rect(190, 130, 200, 100);
	
	public Rect livesText= new Rect(610, 10, 200, 100);
	public Rect livesRect= new Rect(666, 10, 200, 100);
	
	public Rect timeText = new Rect(975, 10, 200, 100);
	public Rect time = new Rect(1040, 10, 200, 100);
	
	public Rect slomoText = new Rect(975, 50, 200, 30);
	public Rect slowMoRect = new Rect(1100, 50, 30, 30);
	
	public Rect killsteakTextRect = new Rect(40, 10, 200, 50);
	public Rect killsteakRect = new Rect(190, 10, 200, 50);

	public GUIStyle customGuiSkin;
	public GUIStyle customGuiSkin2;
	private Vector3 dropLocation ;
	
	public string bestSingleScore;
	public string bestMultiScore;
	public string bestSinglePlayerTime;
	public string bestMultiPlayertime;
	
	public int bestSingleHours;
	public int bestSingleMinutes;
	public int bestSingleSeconds;
	
	public int bestMultiHours;
	public int bestMultiMinutes;
	public int bestMultiSeconds;
	
	public int bestSingleKillStreak;
	public int bestMultiKillStreak;
	
	private long bestSingleScoreInt;
	private long bestMultiScoreInt;
	public void Awake ()
	
	{ 	
		//remove duplicates
		Destroy(GameObject.Find("ScoreManager2"));
		// Renaming happens after the Find, so the lookup hits the earlier object already holding
		// this name (kept alive by DontDestroyOnLoad in Start) and this one then takes its place.
		transform.name="ScoreManager2";
	}
	
	public IEnumerator Start ()
	{
		
		
		//Create a random sum for let the game check if value has been tampered with !
		theKey = Random.Range(1337, 12345);
		print(theKey);
		// From here on each counter starts at a real value of zero, stored as minus the key; life
		// keeps its Inspector start value because the key is subtracted rather than assigned.
		score = 0 - theKey;
		killStreak = 0 - theKey;
		multiplier = 0 - theKey;
		life -= theKey;
		slowMoCharges = 0 - theKey;
		seconds = 0 - theKey;
		minutes = 0 - theKey;
		hours = 0 - theKey;
		showLife = life + theKey;
		
		bool singlePlayerRecord=false;
		bool multiPlayerRecord=false;
			
		if (isMultiplayer == false)
			{
		//Get best score for singleplayer	
				if(PlayerPrefs.GetInt("singlePlayerGamesPlayed") != 0)
					{
						// A zero count falls to the else branch and a positive count allows record
						// checks; a negative count matches neither, so canCheckRecords stays false
						// and no defaults are written.
						print("singlePlayerGamesPlayed found");
						
						if(PlayerPrefs.GetInt("singlePlayerGamesPlayed")> 0)
							{
								print("Games played > 0, Incrementing singlePlayerGamesPlayed, allowing new records");
								canCheckRecords=true;
								singlePlayerRecord=true;
							}
					}
					else
						{
							// On a first run the stored best score, kill streak and time are
							// seeded with zeroes so the parses further down have values to read in
							// later sessions.
							print("Games played  == 0, making new Playerpref and setting default records. new records is not allowed this round");
							
							canCheckRecords=false;
							
							PlayerPrefs.SetString("singlePlayerScore", "" + 0);
							PlayerPrefs.SetInt("singlePlayerKillStreak", 0);
							PlayerPrefs.SetString("bestSinglePlayerTime", "00:00:00");
							
							bestSingleScoreInt=0;
							bestSingleKillStreak=0;
							bestSingleScoreInt=0;
							bestSingleHours=0;
							bestSingleMinutes=0;
							bestSingleSeconds=0;
						}
		 		// The starting vignette intensity and player move speed are captured here so later
		 		// effects can scale from and restore to them.
		 		vignetteLevel=((Vignetting)Camera.main.GetComponent(typeof(Vignetting))).intensity;
				originalMoveSpeed= ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed;
			
				//for bloomScript
		 		bloomScript = (BloomAndLensFlares)GameObject.Find("Camera").GetComponent(typeof(BloomAndLensFlares));
			}
		else
			{
		 		//Get for multiplayer
		 		if(PlayerPrefs.GetInt("multiPlayerGamesPlayed") != 0)
					{
						print("multiPlayergamesPlayer found");

						
						if(PlayerPrefs.GetInt("multiPlayerGamesPlayed")> 0)
							{
								print("Games played > 0, Incrementing multiPayerGamesPlayed, allowing new records");
								canCheckRecords=true;
								multiPlayerRecord=true;
							}
						else
							{
								// In multiplayer this else sits inside the nonzero test, so it
								// runs only for a negative count; a zero count leaves
								// canCheckRecords false and writes nothing.
								print("Games played  == 0, making new Playerpref and setting default records. new records is not allowed this round");
							
								canCheckRecords=false;
								
								PlayerPrefs.SetString("multiPlayerScore", "" + 0);
								PlayerPrefs.SetInt("multiPlayerKillStreak", 0);
								PlayerPrefs.SetString("bestMultiPlayerTime", "00:00:00");
								
								bestMultiScoreInt=0;
								bestMultiKillStreak=0;
								bestMultiHours=0;
								bestMultiMinutes=0;
								bestMultiSeconds=0;
							}
					}
		 		
		 		vignetteLevel=((Vignetting)GameObject.Find( "Camera1").GetComponent(typeof(Vignetting))).intensity;
				originalMoveSpeed= ((PlayerFunctions)GameObject.Find( "Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed;
			
				//for bloom script
		 		bloomScript1 = (BloomAndLensFlares)GameObject.Find("Camera1").GetComponent(typeof(BloomAndLensFlares));
				bloomScript2 = (BloomAndLensFlares)GameObject.Find("Camera2").GetComponent(typeof(BloomAndLensFlares));
			}
		
		
		// Weapon drops start now and run alongside the timer loop below, which holds this
		// coroutine for the rest of play.
		StartCoroutine(WeaponSpawn());
		// Baseline font size that ScoreShrink returns to after each level-up pulse.
		originalScoreSize=customGuiSkin.fontSize;
		
		print ("Getting personal records");
		if(canCheckRecords==true)
			{
				if(singlePlayerRecord==true)
					{
						// The best score is kept as a string in PlayerPrefs, so it is parsed back
						// into a long before comparison.
						bestSingleScoreInt=long.Parse(PlayerPrefs.GetString("singlePlayerScore"));
						bestSingleHours=PlayerPrefs.GetInt("singlePlayerHours");
						bestSingleMinutes=PlayerPrefs.GetInt("singlePlayerMinutes");
						bestSingleSeconds=PlayerPrefs.GetInt("singlePlayerSeconds");
						bestSingleKillStreak=PlayerPrefs.GetInt("singlePlayerKillStreak");
						bestSinglePlayerTime=PlayerPrefs.GetString("bestSinglePlayerTime");
			
						print ("Best singleplayer record = " + bestSingleScoreInt);
						print ("Best singleKillstreak record = " + bestSingleKillStreak);
						print ("Best singleTime record = " + bestSinglePlayerTime);
					}
				if(multiPlayerRecord==true)
					{
						bestMultiScoreInt=long.Parse(PlayerPrefs.GetString("multiPlayerScore"));
						bestMultiHours=PlayerPrefs.GetInt("multiPlayerHours");
						bestMultiMinutes=PlayerPrefs.GetInt("multiPlayerMinutes");
						bestMultiSeconds=PlayerPrefs.GetInt("multiPlayerSeconds");
						bestMultiKillStreak=PlayerPrefs.GetInt("multiPlayerKillStreak");
						bestMultiPlayertime=PlayerPrefs.GetString("bestMultiPlayerTime");		
						
						print ("Best multiplayer record = " + bestMultiScoreInt);
					}
			}
		
		
		music = (Music)GameObject.Find("Music").GetComponent(typeof(Music));	
		// Keeps this object across scene loads; the next instance's Awake removes it by name.
		DontDestroyOnLoad (transform.gameObject);
		vortex=GameObject.Find("Camera").GetComponent(	"TwirlEffect");
		vignetteScript = (Vignetting)GameObject.Find( "Camera").GetComponent(typeof(Vignetting));
		colorCorrection = (ColorCorrectionCurves)GameObject.Find( "Camera").GetComponent(typeof(ColorCorrectionCurves));
		// The timer runs only if more than one life was set at the start; otherwise playTime is
		// never filled in.
		if(life + theKey > 1 )
			{
		
				// The bound of 61 is never reached because seconds is reset at 60, so this loop
				// ends only through the break when canCount turns false on death.
				for(seconds=0 - theKey; seconds + theKey < 61; seconds++)
					{
						if(canCount == true)
							{
								yield return new WaitForSeconds(1);
								
								// Rolls 60 seconds into a minute and 60 minutes into an hour, all
								// compared on the real (key-added) values.
								if(seconds + theKey == 60)
									{
										minutes++;
										seconds= 0 - theKey;
										if(minutes+ theKey == 60)
											{
												hours ++;
												minutes = 0- theKey;
											}
									}
							
								// Each part is zero-padded to two digits, e.g. 1 hour 5 minutes 9
								// seconds becomes 01:05:09.
								if(seconds + theKey < 10)
								 	{
										secondsToShow= "0" + (seconds + theKey);
									}
								if(seconds + theKey >= 10)
								 	{
										secondsToShow= "" + (seconds + theKey);
									}
									
								if(minutes + theKey < 10)
								 	{
										minutesToShow="0" + (minutes + theKey);
									}
									
								if(minutes + theKey >= 10)
								 	{
										minutesToShow= "" + (minutes + theKey);
									}
									
								if(hours + theKey < 10)
								 	{
										hoursToShow="0" + (hours + theKey);
									}
								
								if(hours + theKey >= 10)
								 	{
										hoursToShow= ""+ (hours + theKey);
									}
								
								// The time record is checked once per second, right after the
								// string is built.
								playTime=hoursToShow  + ":" + minutesToShow + ":" + secondsToShow;
								CheckBestTime();
							}
						else
							{
								break;
							}
					}
			}
	}

	//spawn weapon
	public IEnumerator WeaponSpawn ()
	{
		// Counts drops made; once it reaches maxWeaponPickups the loop runs out and no more
		// weapons appear.
		int weaponPickups=0;
			
		for(int i=0;i<30; i++)
			{
				yield return new WaitForSeconds(1);
				// The first drop comes after 30 one-second waits; setting i to 0 makes the loop
				// increment land on 1, so later drops come every 29 seconds plus the 2-second
				// delay.
				if(i==29 && weaponPickups<maxWeaponPickups)
					{	
						weaponPickups++;
						i = 0;
						
						// A dead player still uses up a drop slot here, but nothing is spawned.
						if (life + theKey > 0)
							{
								if (isMultiplayer==false)
									dropLocation = GameObject.Find("Player").transform.position;
								else
									dropLocation = players[Random.Range(0, 2)].transform.position;
								
								// The drop point is captured before this wait, so the weapon
								// appears where the player stood 2 seconds earlier.
								yield return new WaitForSeconds(2);							
								Instantiate(weapon1, dropLocation, Quaternion.identity);
								
							}
					}
			}
	}
	
public void Update ()
	{
		if (isMultiplayer==true)
			{
				// Each frame bloomLevel, animated by SetBloom, is copied to the camera bloom;
				// scene 7 is skipped.
				if(currentLoadedLevel != 7)
					{
						(bloomScript1).bloomIntensity = bloomLevel;
						(bloomScript2).bloomIntensity = bloomLevel;
					}
			}
		else
			{	
				if(currentLoadedLevel != 7)
					bloomScript.bloomIntensity = bloomLevel;
			}
		
		// Mirrors the real life count for other readers.
		showLife = life + theKey;
	
	}
	
	/// <summary>
	/// Called once per kill with the base value; it adds one to the streak and the point value,
	/// then adds points times point value (times extraMultiplier on a level-up) to the score.
	/// </summary>
	public void AddPoints (int points)
	{
		killStreak ++;
		multiplier ++;
		
		// scoreToAdd is recomputed only at level 0 or on a level-up; at higher levels between
		// level-ups the previous value is added again.
		if(currentLevel < 1)	
			{
				scoreToAdd = points * (multiplier + theKey);
				finalScore = scoreToAdd + score;
			}
		
		
		//SLOW
		if (killStreak + theKey > slowMoActivationPoints)
			{
				// The slow-motion threshold doubles each time it is passed, e.g. with 10: a charge
				// at kill 11, the next at kill 21, then at kill 41.
				slowMoActivationPoints = slowMoActivationPoints + slowMoActivationPoints;
				slowMoCharges ++;
				
				Instantiate(slowMoRewardAudio, transform.position , Quaternion.identity);
			}
			
			
		//handle multiplier
		
		
		if (killStreak + theKey == levelIncreaseInterval && currentLevel < 5)
			{
				((Star)GameObject.Find( "PulseSpawner").GetComponent(typeof(Star))).SpawnPulse();
		
				// Level-ups happen only when the real streak exactly equals the interval and fewer
				// than five levels are reached; with the reset value 20 they fall at kills 20, 40,
				// 80, 160 and 320.
				StartCoroutine(ScoreGrow());
				audio.Play(); 
				currentLevel ++;
				// Doubling the interval is what spaces the level-ups further apart.
				levelIncreaseInterval += levelIncreaseInterval;
				
				music.AddMusicLayer();
				
				// extraMultiplier grows by 1.25 per level with the default increase, so after two
				// level-ups it is 2.5 while the HUD text shows 50%.
				extraMultiplier += 1 + extraMultiplierIncrease;
				extraMultiplierGuiText += 25;
				
				StartCoroutine(SetBloom());
				// On a level-up the added amount is points * extraMultiplier * real point value,
				// e.g. 10 * 1.25 * 20 = 250.
				scoreToAdd = (int)(points * extraMultiplier * (multiplier + theKey));
				finalScore = scoreToAdd + score;
			}

			
			//slooooooow roll!
			if (scoreToAdd < 3)
				{	
					// Values under 3 are added directly because scoreToAdd / 3 would be 0 in
					// integer math and the stepping loop below would never finish.
					score += scoreToAdd;
				}
			else
				{
					// Score grows only while the player is alive; after death kills add nothing.
					if(life + theKey > 0 )
						{
							// The loop steps by a third of the amount, e.g. 100, 103, 106 for 9,
							// and the assignment after it lands exactly on 109 whatever the
							// rounding.
							long targetScore = score + scoreToAdd;
							for(float newScore = score; newScore < targetScore; newScore += scoreToAdd / 3)
								{
									score = (long)newScore;
								}
							score = targetScore;
						}
				}

		// finalScore gets scoreToAdd a second time on top of the sum set above.
		finalScore += scoreToAdd;		
		
		// Record checks run after the score and streak are updated so this kill counts.
		CheckBestScore();
		CheckBestKillStreak();
	}
	
	/// <summary>
	/// Raises the score font by 0.5 every 5 ms up to maxScoreSize, then hands off to ScoreShrink.
	/// </summary>
	public IEnumerator ScoreGrow ()
	{
		canGrow =true;
		growNumber= customGuiSkin.fontSize;
		while (growNumber<maxScoreSize)
			{
				yield return new WaitForSeconds(0.005f);
				customGuiSkin.fontSize =(int)growNumber;
				// The shrink starts only on an exact float match, so the gap between start size
				// and maxScoreSize has to be a multiple of 0.5.
				if(growNumber==maxScoreSize - .5f)
					{
						StartCoroutine(ScoreShrink());
					}
				growNumber+=.5f;
			}
		
	}

	/// <summary>
	/// Lowers the font by 0.5 every 5 ms back to originalScoreSize.
	/// </summary>
	public IEnumerator ScoreShrink ()
		{
			canGrow =false;
			shrinkNumber= customGuiSkin.fontSize;
			while (shrinkNumber > originalScoreSize)
				{
					// If ScoreGrow restarts it sets canGrow true; this loop then counts down
					// without yielding or touching the font and ends at once, leaving the size to
					// the new grow.
					if(canGrow ==false)
						{ 
							yield return new WaitForSeconds(0.005f);
							customGuiSkin.fontSize =(int)shrinkNumber;
							
						}
						shrinkNumber-=.5f;
				}
			
		}
	
		
	/// <summary>
	/// Handles a hit: camera shake, damage particle, life loss, reset of streak, point value,
	/// levels and bloom, and the death sequence when lives run out; name picks the camera set.
	/// </summary>
	public void LoseLife (int damage ,Vector3 location, string name)
	{	
		
		// Hits are ignored during the 2-second window that ResetCanLoseLife opens right below.
		if(canLoseLife == true)
			{			
				if(slomo == true)
					{
						StartCoroutine(StopSlowMoPulse());
					}
				vignetteLevel += .5f;
				// Closing the window at once means a second hit in the same frame does nothing.
				ResetCanLoseLife();
				music.ResetMusic();
				// Only the exact names Player, Player1 and Player2 trigger a camera shake.
				if (name == "Player")
					{
						StopAnimations();
						GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera").animation.Play("PlayerGetsHit");
					}
				if (name == "Player1" || name == "Player2")
					{
						StopAnimations();
						GameObject.Find("Camera1").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera1").animation.Play("PlayerGetsHit");
				
						GameObject.Find("Camera2").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera2").animation.Play("PlayerGetsHit");
					}
				
				Instantiate(damageParticle, location, Quaternion.identity);
				// Subtracting damage keeps the key offset intact, since only the difference
				// changes.
				life -= damage;
				if(killStreak > highestKillStreak)
					{
						highestKillStreak=killStreak;
					}
				// Every counter tied to the streak returns to its starting state, with
				// levelIncreaseInterval back at 20.
				killStreak = 0 - theKey;
				multiplier = 0 - theKey;
				extraMultiplier = 0;
				lastLevelIncreaseMoment = 0;
				levelIncreaseInterval = 20;
				currentLevel = 0;
				extraMultiplierGuiText = 0;
				
				// SetBloom runs after currentLevel is set to 0, so it settles at the base limit of
				// 0.2.
				StartCoroutine(SetBloom());
				
				// Setting the camera bloom to 0 is overwritten next frame by Update, which copies
				// bloomLevel.
				if(isMultiplayer == true)
					{	
						GameObject.Find( "Camera1").GetComponent<BloomAndLensFlares>().bloomIntensity=0;
						GameObject.Find( "Camera2").GetComponent<BloomAndLensFlares>().bloomIntensity=0;
					}
				else
					{
						GameObject.Find( "Camera").GetComponent<BloomAndLensFlares>().bloomIntensity=0;
					}
				
				// Lives are clamped to a real value of 0, and stopping canCount ends the timer
				// loop in Start.
				if (life + theKey < 1 )
					{
						life = 0 - theKey;
						canLoseLife=false;
						canCount = false;
						
						if(isMultiplayer==true)
							{
								StopAnimations();
								GameObject.Find("Camera1").animation.Play("Camera-PlayerDeath");
								GameObject.Find("Camera2").animation.Play("Camera-PlayerDeath");
								
								players[0].GetComponent<PlayerFunctions>().mayShoot=false;
								players[1].GetComponent<PlayerFunctions>().mayShoot=false;
						
								players[0].GetComponent<Collider>().enabled=false;
								players[1].GetComponent<Collider>().enabled=false;
						
								Instantiate(playerDeath, players[0].transform.position, Quaternion.identity);
								Instantiate(playerDeath, players[1].transform.position, Quaternion.identity);
							}
						else
							{
								
								StopAnimations();
								GameObject.Find("AudioListener").transform.parent = null;
								GameObject.Find("Camera").animation.Play("Camera-PlayerDeath");
								
								player.mayShoot = false;
								
								GameObject.Find("Player").GetComponent<Collider>().enabled=false;
								Instantiate(playerDeath, GameObject.Find("Player").transform.position, Quaternion.identity);
							}
					}
				
			}
	}
	
	/// <summary>
	/// Starts the 2-second invulnerability timer only if it is not already running.
	/// </summary>
	public void ResetCanLoseLife ()
	{
		if (canLoseLife == true)
			{
				canLoseLife = false;	
				StartCoroutine(TurnOnCanLoseLifes());
			}
	}
	
	/// <summary>
	/// Waits 2 seconds of scaled time, so during slow motion the window lasts longer in real time.
	/// </summary>
	public IEnumerator TurnOnCanLoseLifes ()
	{
		yield return new WaitForSeconds(2);
		canLoseLife=true;
	}
		
	/// <summary>
	/// The argument is added to the stored point value; since the key offset is only in the base,
	/// the displayed value rises by the same amount.
	/// </summary>
	public void AddScorePickup (int score)
	{	
		multiplier+=score;
		
		if(checkAchivements==true)
			SetAchivement(false, false, false, false, true, false);
	}
	
	/// <summary>
	/// Lives are added only while below maxLife, so adding several at once can exceed it by up to
	/// lives - 1.
	/// </summary>
	public void AddLife (int lives)
	{	
		if(life + theKey < maxLife)
			{
				life+=lives;
				vignetteLevel-=0.5f;
			}
			if(checkAchivements==true)
				SetAchivement(false, false, true, false, false,false);
	}
	
	/// <summary>
	/// Starts slow motion: uses a charge, lowers Time.timeScale, speeds players up to compensate,
	/// plays camera and sound cues, then ends it after slowDuration through StopSlowMoPulse.
	/// </summary>
	public IEnumerator SlowMoPulse ()
	{		
		if(slomo == false)
			{
				// Slow motion cannot start during the 2-second window after a hit.
				if (canLoseLife==true)
				{
					if(checkAchivements==true)
						SetAchivement(true, false, false, false, false, false);
					slowMoCharges--;
					slomo = true;
					// WaitForSeconds uses scaled time, so every wait that follows lasts longer in
					// real time while slowPower is below 1.
					Time.timeScale=slowPower;
					currentTimeScale=Time.timeScale;		
					
					// With slowPower 0.2 the factor is 0.2 * 5 = 1, so players keep their normal
					// speed in slowed time.
					newMoveSpeed=originalMoveSpeed*(slowPower*5);
					StartCoroutine(music.SlowMoEffect(true));
					
					
					if (isMultiplayer==false)
						{
						StopAnimations();
						GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera").animation.Play("SlowMoStart");
						
						Instantiate(slomoSound, player.transform.position, Quaternion.identity);
						
						GameObject.Find("Player").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
			
						colorCorrection.enabled=true;
						}
				
					else
						{
						StopAnimations();
						GameObject.Find( "Camera1").GetComponent<ColorCorrectionCurves>().enabled=true;
						GameObject.Find( "Camera2").GetComponent<ColorCorrectionCurves>().enabled=true;
						
						GameObject.Find("Camera1").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera1").animation.Play("SlowMoStart");
						
						GameObject.Find("Camera2").animation.Rewind("ExplosionPickupCameraEffect");
						GameObject.Find("Camera2").animation.Play("SlowMoStart"); 
						
						Instantiate(slomoSound, new Vector3(0,00,0) , Quaternion.identity);
						GameObject.Find("Player1").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
						GameObject.Find("Player2").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
						}
				}
			}
		
			// This wait runs even if slow motion was already active, and it ends early if
			// something else turns slomo off, e.g. a hit calling StopSlowMoPulse.
			for(float seconds = 0; seconds < slowDuration;seconds++)
				{
						if(slomo == false)
							break;
						yield return new WaitForSeconds(1);	
				}
			
			StartCoroutine(StopSlowMoPulse());
		
	}
	
	/// <summary>
	/// Ends slow motion by ramping Time.timeScale from slowPower back to 1 over several frames
	/// while setting player speed each frame; it does nothing if slow motion is already off.
	/// </summary>
	public IEnumerator StopSlowMoPulse ()
		{
			if (slomo == true)
				{
					if(checkAchivements==true)
						SetAchivement(false, false, false, false, false, true);
						
					slomo = false;
					
					
					StartCoroutine(music.SlowMoEffect(false));
				
				
			
					if (isMultiplayer==false)
						{
							Instantiate(slomoStopSound, player.transform.position, Quaternion.identity);
						
							StopAnimations();
							GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
							GameObject.Find("Camera").animation.Play("SlowMoStop");
							// Time.deltaTime is scaled, so the ramp speeds up as the time scale
							// rises; the loop exits once i reaches 1.
							for(float i=slowPower;i<1;i+=Time.deltaTime)
								{
									// Move speed starts near four times normal, e.g. 3.8x at
									// slowPower 0.2, and eases toward 3x before the reset to
									// originalMoveSpeed.
									newMoveSpeed=originalMoveSpeed*(4-i);
				 
									Time.timeScale= i;
									currentTimeScale = Time.timeScale;							 
							 
									yield return null;
									GameObject.Find("Player").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
								}
							Time.timeScale=1;
							GameObject.Find("Player").GetComponent<PlayerFunctions>().moveSpeed=originalMoveSpeed;
						}
					
					else
						{
						
							GameObject camera1=GameObject.Find("Camera1");
							GameObject camera2=GameObject.Find("Camera2");
							
							Instantiate(slomoStopSound, new Vector3(0,00,0) , Quaternion.identity);
							
							StopAnimations();
							camera1.animation.Rewind("ExplosionPickupCameraEffect");
							camera1.animation.Play("SlowMoStop");
							
							camera2.animation.Rewind("ExplosionPickupCameraEffect");
							camera2.animation.Play("SlowMoStop");
							for(float i=slowPower;i<1;i+=Time.deltaTime)
								{
									newMoveSpeed=originalMoveSpeed*(4-i);
				 
									Time.timeScale= i;
							 
									yield return null;
									GameObject.Find("Player1").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
									GameObject.Find("Player2").GetComponent<PlayerFunctions>().moveSpeed=newMoveSpeed;
								}
							
							StartCoroutine(music.SlowMoEffect(false));
							
							Time.timeScale=1;
							GameObject.Find("Player1").GetComponent<PlayerFunctions>().moveSpeed=originalMoveSpeed;
							GameObject.Find("Player2").GetComponent<PlayerFunctions>().moveSpeed=originalMoveSpeed;
						}
					
				}
		}
	
	/// <summary>
	/// Pulses bloomLevel up to one above a level-based limit, then back down to that limit; Update
	/// pushes bloomLevel to the cameras.
	/// </summary>
	public IEnumerator SetBloom ()
		{
		
			float i = 0.00f;
			
			// The resting limit grows with level: level 0 gives 0.2 and level 2 gives 0.6, peaking
			// at 1.6 before settling.
			float limit = 0.2f + currentLevel * 0.2f;
			
				
			// Both ramps start from the current bloomLevel, so a pulse started during another
			// simply continues from there.
			for(i= bloomLevel; i < limit + 1; i += Time.deltaTime * 10)
				{
					bloomLevel = i;
					yield return new WaitForSeconds(0.01f);
				}
						
			
			// The fall is slower than the rise, 4 against 10 units per scaled second.
			for(i= bloomLevel; i > limit; i -= Time.deltaTime * 4)
				{
					bloomLevel = i;
					yield return new WaitForSeconds(0.01f);
				}
			
		}
	
	/// <summary>
	/// Scenes 6 and 10 are the ones where OnGUI draws the HUD; entering them clears the per-run
	/// record flags and pulses the bloom.
	/// </summary>
	public void OnLevelWasLoaded (int level )
		{
			currentLoadedLevel=level;
			
			if (level == 6 || level == 10)
				{
					gotNewScoreRecord=false;
					gotNewTimeRecord=false;
					gotNewKillstreakRecord=false;
					StartCoroutine(SetBloom());
				}
		}
		
	/// <summary>
	/// Stops the camera animations so the next clip can play from the start.
	/// </summary>
	public void StopAnimations ()
		{
			if(isMultiplayer==false)
				GameObject.Find("Camera").animation.Stop();
			else
				{
					GameObject.Find("Camera1").animation.Stop();
					GameObject.Find("Camera2").animation.Stop();
				}
		}
		
	/// <summary>
	/// Plays a voice clip at exact streaks of 200, 400, 600, 800, 1000, 1500 and 2000, so
	/// killStreakAudioFeedback needs at least seven entries.
	/// </summary>
	public void CheckKillstreakComment()
		{
			bool shouldSay=false;
			int sayTrigger=0;
			
			
			
			// Cases match the real streak, so each milestone plays once per streak.
			switch(killStreak + theKey)
				{
					case 200:
					shouldSay=true;
					sayTrigger=0;
					break;
				
					case 400:
					shouldSay=true;
					sayTrigger=1;
					break;
					
					case 600:
					shouldSay=true;
					sayTrigger=2;
					break;
					
					case 800:
					shouldSay=true;
					sayTrigger=3;
					break;
					
					case 1000:
					shouldSay=true;
					sayTrigger=4;
					break;
					
					case 1500:
					shouldSay=true;
					sayTrigger=5;
					break;
					
					case 2000:
					shouldSay=true;
					sayTrigger=6;
					break;
				}
				if(shouldSay==true)
					Narrator(killStreakAudioFeedback[sayTrigger]);
		}
		
/// <summary>
/// Speaks only when the first roll is 0, e.g. a 1-in-4 chance with four clips; a second roll then
/// picks the clip.
/// </summary>
public void LoseLifeAudioEffect()
	{
		int sayTrigger=Random.Range(0, loseLifeVoiceOver.Length);
				
		if(sayTrigger==0)
			{	
				sayTrigger=Random.Range(0, loseLifeVoiceOver.Length);
		
				Narrator(loseLifeVoiceOver[sayTrigger]);
			}
	}
		
/// <summary>
/// Plays a clip through a fresh copy of audioPlayer at the world origin.
/// </summary>
public void Narrator (AudioClip newClip)
{
	GameObject temp	= (GameObject)Instantiate(audioPlayer, new Vector3(0,0,0),Quaternion.identity);
	
	temp.audio.clip=newClip;
	temp.audio.Play();
	
	// The copy is destroyed after 5 seconds, which cuts off any longer clip.
	Destroy(temp, 5);	
}

/// <summary>
/// Compares the real hours, minutes and seconds with the stored best in that order, e.g. 00:02:31
/// beats 00:02:30 but 00:01:59 does not.
/// </summary>
public void CheckBestTime ()  
	{
		
		// The flag is set even when canCheckRecords is false, so each record is noted at most once
		// per scene load and only its announcement is withheld.
		if(gotNewTimeRecord==false)
			{
				if(isMultiplayer == false)
					{
						// Each nested test falls through to the next unit only when the larger
						// unit is equal.
						if(hours + theKey >= bestSingleHours)
							{
								if(hours + theKey > bestSingleHours || minutes + theKey >= bestSingleMinutes)
									{
										if(hours + theKey > bestSingleHours || minutes + theKey > bestSingleMinutes || seconds + theKey > bestSingleSeconds)
											{
												gotNewTimeRecord=true;
												if(canCheckRecords==true)
													ShowNewRecord("New best time!", newBestTimeClip);
											}
									}
							}
					}
				else
					{
						if(hours + theKey >= bestMultiHours)
							{
								if(hours + theKey > bestMultiHours || minutes + theKey >= bestMultiMinutes)
									{
										if(hours + theKey > bestMultiHours || minutes + theKey > bestMultiMinutes || seconds + theKey > bestMultiSeconds)
											{
												gotNewTimeRecord=true;
												if(canCheckRecords==true)
													ShowNewRecord("New best time!", newBestTimeClip);
											}
									}
							}
					}
			}
	}
	
/// <summary>
/// Compares the real score with the stored best for the current mode.
/// </summary>
public void CheckBestScore ()  
	{
		if(gotNewScoreRecord==false)
			{
				if(isMultiplayer == false)
					{
						// The check runs on every kill, so the first kill that passes the stored
						// best sets the flag.
						if(score + theKey > bestSingleScoreInt )
							{
								gotNewScoreRecord=true;
								
								if(canCheckRecords==true)
									ShowNewRecord("New Best Score!", newBestScoreClip);
							}
					}
				else
					{
						if(score + theKey > bestMultiScoreInt)
							{
								gotNewScoreRecord=true;
								
								if(canCheckRecords==true)
									ShowNewRecord("New Best Score!", newBestScoreClip);
							}
					}
			}
	}
	
/// <summary>
/// Compares the real kill streak with the stored best for the current mode, once per scene load.
/// </summary>
public void CheckBestKillStreak ()  
	{
		if(gotNewKillstreakRecord==false)
			{
				if(isMultiplayer == false)
					{
						if(killStreak + theKey > bestSingleKillStreak )
							{
								gotNewKillstreakRecord=true;
								if(canCheckRecords==true)
									ShowNewRecord("New Best KillStreak!", newBestKillStreakClip);
							}
					}
				else
					{
						if(killStreak + theKey > bestMultiKillStreak)
							{
								gotNewKillstreakRecord=true;
								if(canCheckRecords==true)
									ShowNewRecord("New Best KillStreak!", newBestKillStreakClip);
							}
					}
			}
	}
	
public void ShowNewRecord (string text, AudioClip audioSample)
{
}

//achivements
	public void PickedUpBomb ()
		{
			// The flags passed are slow, explosion, life, weapon, point and reset, in that order,
			// so each pickup type sets its own position.
			if(checkAchivements == true)
				SetAchivement(false, true, false, false, false, false);
		}
	
	public void PickedUpWeapon ()
		{
			if(checkAchivements == true)
				SetAchivement(false, false, false, true, false, false);
		}
	
	/// <summary>
	/// Forwards the six event flags unchanged to the achievements component.
	/// </summary>
	public void SetAchivement (bool slow, bool explosion, bool life, bool weapon, bool point, bool reset)
		{
			achivements.CheckJackOfallTrades(slow, explosion, life, weapon, point, reset);
		}
		
	/// <summary>
	/// Draws the HUD in scenes 6 and 10 unless recording is set.
	/// </summary>
	public void OnGUI () 
		{
			// OnGUI runs several times per frame, so the labels below are rebuilt on each call.
			if (currentLoadedLevel == 6 || currentLoadedLevel == 10)
				{
					if(recording==false)
						{
					
						// Scales the whole GUI from 1920x1080, e.g. at 1280x720 both axes use
						// 0.667 and scoreRect's x of 190 lands near 127 pixels.
						GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
	                            new Vector3(Screen.width/1920f,Screen.height/1080f,1));
		
							GUI.Label(new Rect(extraBonus), extraMultiplierGuiText + "%" , customGuiSkin);
			
							
							GUI.Label(new Rect(scoreText), "Score:", customGuiSkin2);
							GUI.Label(new Rect(scoreRect), (score + theKey).ToString("F0"),customGuiSkin);
			
							GUI.Label(new Rect(killsteakTextRect), "Killstreak:", customGuiSkin2);
							GUI.Label(new Rect(killsteakRect), (killStreak + theKey).ToString("F0"),customGuiSkin);
			
							GUI.Label(new Rect(multiplierText), "Point value:", customGuiSkin2);
							GUI.Label(new Rect(multiplierRect), (multiplier + theKey).ToString("F0"), customGuiSkin);
				
							GUI.Label(new Rect(extraBonusText), "Extra Bonus:", customGuiSkin2);
			
							GUI.Label(new Rect(livesText), "Lives left:", customGuiSkin2);
			
							GUI.Label(new Rect(timeText), "Time:", customGuiSkin2);
		
							GUI.Label(new Rect(slomoText), "Specials:", customGuiSkin2);
			
							GUI.Label(new Rect(time), playTime, customGuiSkin);
							
							// One icon per real slow-motion charge, 55 units apart, starting at
							// slowMoRect.
							for(int i=0; i<(slowMoCharges+ theKey);i++)
								GUI.Label(new Rect(slowMoRect.xMin+(i*55),slowMoRect.yMin, slowMoRect.width, slowMoRect.height), slomoTexture);

			
							// One heart per real life, 40 units apart, starting at heartRect.
							for (int i=0; i<(life + theKey);i++)
								GUI.DrawTexture(new Rect(heartRect.xMin+(i*40), heartRect.yMin, heartRect.width ,heartRect.height), heartTexture);
					}
				}		
		}
}
