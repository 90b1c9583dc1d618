/*
 * Runs the score, kill streak, lives, play-time clock, slow-motion charges and personal-record
 * checks for a round, and draws them as a HUD in scenes 6 and 10. Most counters are stored shifted
 * down by a random offset, theKey, picked in Start, so each true value is read as field + theKey
 * and reset to zero by assigning -theKey. Other scripts drive it through AddPoints, LoseLife,
 * AddLife, AddScorePickup, SlowMoPulse and the pickup callbacks. These update the counters, start
 * coroutines that animate bloom, font size and time scale, and compare the results with records
 * loaded from PlayerPrefs. The object survives scene loads, and Awake replaces a previous instance
 * by name. The single-player and multiplayer paths differ mainly in which cameras and player
 * objects they look up by name.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// When true, pickup and slow-motion events are forwarded to achivements through SetAchivement.
    /// </summary>
    public bool checkAchivements;
    public Achivements achivements;
    /// <summary>
    /// True score written by AddPoints as score + theKey, so this field holds the real value
    /// without the offset.
    /// </summary>
    public long finalScore = 0;
    /// <summary>
    /// Once Start has run, score, killStreak, highestKillStreak, multiplier, extraMultiplier, life,
    /// slowMoCharges, seconds, minutes and hours each hold their true value minus theKey; a stored
    /// value of -theKey means zero.
    /// </summary>
    public long score = 0;
    public int killStreak = 0;
    /// <summary>
    /// Random offset chosen once in Start; every shifted counter is read back by adding it.
    /// </summary>
    public int theKey;
    /// <summary>
    /// True kill-streak count at which the next level up fires; AddPoints doubles it after each
    /// level, and LoseLife sets it back to 20.
    /// </summary>
    public int levelIncreaseInterval;
    public int lastLevelIncreaseMoment = 0;
    /// <summary>
    /// True kill-streak threshold for the next slow-motion charge; AddPoints doubles it each time
    /// the streak passes it.
    /// </summary>
    public int slowMoActivationPoints;
    public float slowDuration;
    public float slowTimeLeft;
    /// <summary>
    /// Time scale used during slow motion; SlowMoPulse also derives the slowed move speed from it,
    /// and StopSlowMoPulse ramps the time scale from it back up to 1.
    /// </summary>
    public float slowPower = 0;
    public float newMoveSpeed;
    public float originalMoveSpeed;
    public int secureScore;
    public float currentTimeScale;
    public int multiplier = 0;
    public int highestKillStreak = 0;
    public int life = 0;
    /// <summary>
    /// Unshifted copy of the true life count, refreshed every frame in Update.
    /// </summary>
    public int showLife = 0;
    public GameObject slowMoRewardAudio;
    public GameObject slomoSound;
    public GameObject slomoStopSound;
    public Texture2D slomoTexture;
    public bool slomo = false;
    public int slowMoCharges = 0;
    public int maxLife = 0;
    public int maxLifePickupScore;
    public int lastSpecialScore = 0;
    public int specialScore = 0;
    public int lastLostLifeCount;
    public int seconds = 0;
    public int minutes = 0;
    public int hours = 0;
    public Component vortex;
    public Vignetting vignetteScript;
    public ColorCorrectionCurves colorCorrection;
    public BloomAndLensFlares bloomScript;
    public BloomAndLensFlares bloomScript1;
    public BloomAndLensFlares bloomScript2;
    public AudioClip newBestTimeClip;
    public AudioClip newBestScoreClip;
    public AudioClip newBestKillStreakClip;
    public AudioClip[] killStreakAudioFeedback;
    public AudioClip[] loseLifeVoiceOver;
    public int currentLevel = 0;
    public int scoreToAdd = 0;
    public int explosivePickups = 0;
    public int maxWeaponPickups = 4;
    /// <summary>
    /// Bloom intensity that Update pushes to the camera bloom scripts each frame; SetBloom animates
    /// it.
    /// </summary>
    public float bloomLevel;
    public float vignetteLevel;
    /// <summary>
    /// Percentage shown next to Extra Bonus; it grows by 25 per level up and is zeroed when a life
    /// is lost.
    /// </summary>
    public float extraMultiplierGuiText;
    public float extraMultiplier = 0;
    /// <summary>
    /// Added together with 1 to extraMultiplier at each level up, so with this default each level
    /// adds 1.25.
    /// </summary>
    public float extraMultiplierIncrease = 0.25f;
    public Texture2D heartTexture;
    public int currentLoadedLevel;
    public GUISkin guiSkin;
    /// <summary>
    /// All HUD rects are in a 1920 by 1080 reference space that OnGUI scales to the actual screen.
    /// </summary>
    public Rect heartRect;
    public Rect scoreText = new Rect(40, 50, 200, 100);
    public Rect scoreRect = new Rect(190, 50, 200, 100);
    public Rect multiplierText = new Rect(40, 90, 200, 100);
    public Rect multiplierRect = new Rect(190, 90, 200, 100);
    public Rect extraBonusText = new Rect(40, 130, 200, 100);
    public Rect extraBonus = new Rect(190, 130, 200, 100);
    public Rect livesText = new Rect(610, 10, 200, 100);
    public Rect livesRect = new Rect(666, 10, 200, 100);
    public Rect timeText = new Rect(975, 10, 200, 100);
    public Rect time = new Rect(1040, 10, 200, 100);
    public Rect slomoText = new Rect(975, 50, 200, 30);
    public Rect slowMoRect = new Rect(1100, 50, 30, 30);
    public Rect killsteakTextRect = new Rect(40, 10, 200, 50);
    public Rect killsteakRect = new Rect(190, 10, 200, 50);
    public GUIStyle customGuiSkin;
    public GUIStyle customGuiSkin2;
    public string playTime;
    public string secondsToShow;
    public string minutesToShow;
    public string hoursToShow;
    private Vector3 dropLocation;
    public float originalScoreSize;
    public Component scoreObject;
    public Component scoreMultiplier;
    public Component bonusMultiplier;
    public Component lifeScore;
    public Component timePlayed;
    public PlayerFunctions player;
    public Music music;
    public Component menuScript;
    public bool recording = false;
    public float maxScoreSize;
    /// <summary>
    /// Shared between ScoreGrow and ScoreShrink: a new grow sets it true, which makes a running
    /// shrink loop finish without changing the font size.
    /// </summary>
    public bool canGrow = true;
    public bool isMultiplayer = false;
    public bool canCount = true;
    public bool canLoseLife = true;
    public bool gameOver = false;
    /// <summary>
    /// False on a mode's first recorded round, so records are tracked in that round but not
    /// announced.
    /// </summary>
    public bool canCheckRecords = false;
    /// <summary>
    /// Each gotNew flag stops its record from being announced more than once per round;
    /// OnLevelWasLoaded clears all three for scenes 6 and 10.
    /// </summary>
    public bool gotNewScoreRecord = false;
    public bool gotNewTimeRecord = false;
    public bool gotNewKillstreakRecord = false;
    public GameObject recordAnouncer;
    public GameObject playerDeath;
    public GameObject damageParticle;
    /// <summary>
    /// In multiplayer two player objects are expected here; WeaponSpawn and LoseLife use indexes 0
    /// and 1.
    /// </summary>
    public GameObject[] players;
    public GameObject weapon1;
    public GameObject weapon2;
    public GameObject audioPlayer;
    public Light flareSource;
    public Flare flare1;
    public Flare flare2;
    public Flare flare3;
    public Flare flare4;
    public Flare flare5;
    public Flare useFlare;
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
    /// <summary>
    /// Best score parsed from the string stored in PlayerPrefs, because PlayerPrefs has no long
    /// type.
    /// </summary>
    long bestSingleScoreInt;
    long bestMultiScoreInt;
    private float currentTime;
    private float growNumber;
    private float shrinkNumber;


    public virtual void Awake()
    {
        // Removes the instance kept from an earlier scene before this one takes its name, so only
        // one manager remains after Start calls DontDestroyOnLoad.
        Destroy(GameObject.Find("ScoreManager2"));
        transform.name = "ScoreManager2";
    }

    /// <summary>
    /// Sets up the offsets, loads or seeds the records, caches camera effects and starts weapon
    /// drops. It then runs the play-time clock as a one-second loop for the rest of the round.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        bool singlePlayerRecord = false;
        bool multiPlayerRecord = false;

        // Every counter below is set to -theKey so that its true value starts at zero.
        theKey = UnityEngine.Random.Range(1337, 12345);
        score = -(theKey);
        killStreak = -(theKey);
        highestKillStreak = -(theKey);
        multiplier = -(theKey);
        extraMultiplier = -(theKey);
        // life and slowMoCharges are shifted rather than replaced, so values set in the Inspector
        // become the true starting values; for example, life 3 is stored as 3 - theKey.
        life -= theKey;
        slowMoCharges -= theKey;
        seconds = -(theKey);
        minutes = -(theKey);
        hours = -(theKey);
        showLife = life + theKey;

        if (isMultiplayer == false)
        {
            // GetInt returns 0 for a missing key, so a fresh install takes the else branch and
            // gets default records.
            if (PlayerPrefs.GetInt("singlePlayerGamesPlayed") != 0)
            {
                print("singlePlayerGamesPlayed found");
                if (PlayerPrefs.GetInt("singlePlayerGamesPlayed") > 0)
                {
                    print("Games played > 0, Incrementing singlePlayerGamesPlayed, allowing new records");
                    canCheckRecords = true;
                    singlePlayerRecord = true;
                }
            }
            else
            {
                print("Games played  == 0, making new Playerpref and setting default records. new records is not allowed this round");
                canCheckRecords = false;
                // The defaults written here give later rounds a numeric string to parse and zero
                // records to compare against.
                PlayerPrefs.SetString("singlePlayerScore", "0");
                PlayerPrefs.SetInt("singlePlayerKillStreak", 0);
                PlayerPrefs.SetString("bestSinglePlayerTime", "00:00:00");
                bestSingleScoreInt = 0L;
                bestSingleKillStreak = 0;
                bestSingleScoreInt = 0L;
                bestSingleHours = 0;
                bestSingleMinutes = 0;
                bestSingleSeconds = 0;
            }
            // The base vignette intensity and player move speed are captured before slow motion
            // changes them; StopSlowMoPulse restores originalMoveSpeed.
            vignetteLevel = ((Vignetting)Camera.main.GetComponent(typeof(Vignetting))).intensity;
            originalMoveSpeed = ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed;
            bloomScript = (BloomAndLensFlares)GameObject.Find("Camera").GetComponent(typeof(BloomAndLensFlares));
        }
        else
        {
            if (PlayerPrefs.GetInt("multiPlayerGamesPlayed") != 0)
            {
                print("multiPlayergamesPlayer found");
                if (PlayerPrefs.GetInt("multiPlayerGamesPlayed") > 0)
                {
                    print("Games played > 0, Incrementing multiPayerGamesPlayed, allowing new records");
                    canCheckRecords = true;
                    multiPlayerRecord = true;
                }
                else
                {
                    print("Games played  == 0, making new Playerpref and setting default records. new records is not allowed this round");
                    canCheckRecords = false;
                    PlayerPrefs.SetString("multiPlayerScore", "0");
                    PlayerPrefs.SetInt("multiPlayerKillStreak", 0);
                    PlayerPrefs.SetString("bestMultiPlayerTime", "00:00:00");
                    bestMultiScoreInt = 0L;
                    bestMultiKillStreak = 0;
                    bestMultiHours = 0;
                    bestMultiMinutes = 0;
                    bestMultiSeconds = 0;
                }
            }
            vignetteLevel = ((Vignetting)GameObject.Find("Camera1").GetComponent(typeof(Vignetting))).intensity;
            originalMoveSpeed = ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed;
            bloomScript1 = (BloomAndLensFlares)GameObject.Find("Camera1").GetComponent(typeof(BloomAndLensFlares));
            bloomScript2 = (BloomAndLensFlares)GameObject.Find("Camera2").GetComponent(typeof(BloomAndLensFlares));
        }
        // Weapon drops run as a separate coroutine alongside the clock loop below.
        StartCoroutine_Auto(WeaponSpawn());
        // Base font size that ScoreShrink shrinks back down to.
        originalScoreSize = customGuiSkin.fontSize;

        print("Getting personal records");
        // Records are read only when the games-played counter for the current mode was positive.
        if (canCheckRecords == true)
        {
            if (singlePlayerRecord == true)
            {
                // long.Parse throws if the stored string is not a number.
                bestSingleScoreInt = long.Parse(PlayerPrefs.GetString("singlePlayerScore"));
                bestSingleHours = PlayerPrefs.GetInt("singlePlayerHours");
                bestSingleMinutes = PlayerPrefs.GetInt("singlePlayerMinutes");
                bestSingleSeconds = PlayerPrefs.GetInt("singlePlayerSeconds");
                bestSingleKillStreak = PlayerPrefs.GetInt("singlePlayerKillStreak");
                bestSinglePlayerTime = PlayerPrefs.GetString("bestSinglePlayerTime");
                print(RuntimeServices.op_Addition("Best singleplayer record = ", bestSingleScoreInt));
                print(RuntimeServices.op_Addition("Best singleKillstreak record = ", bestSingleKillStreak));
                print(RuntimeServices.op_Addition("Best singleTime record = ", bestSinglePlayerTime));
            }
            if (multiPlayerRecord == true)
            {

                bestMultiScoreInt = long.Parse(PlayerPrefs.GetString("multiPlayerScore"));
                bestMultiHours = PlayerPrefs.GetInt("multiPlayerHours");
                bestMultiMinutes = PlayerPrefs.GetInt("multiPlayerMinutes");
                bestMultiSeconds = PlayerPrefs.GetInt("multiPlayerSeconds");
                bestMultiKillStreak = PlayerPrefs.GetInt("multiPlayerKillStreak");
                bestMultiPlayertime = PlayerPrefs.GetString("bestMultiPlayerTime");
                print(RuntimeServices.op_Addition("Best multiplayer record = ", bestMultiScoreInt));
            }
        }

        music = (Music)GameObject.Find("Music").GetComponent(typeof(Music));

        // Keeps this object, with its score and time, across scene loads; the Awake of a later
        // copy removes it.
        DontDestroyOnLoad(transform.gameObject);

        // The component is looked up by its name string, so the result is typed as a plain
        // Component.
        vortex = GameObject.Find("Camera").GetComponent("TwirlEffect");
        vignetteScript = (Vignetting)GameObject.Find("Camera").GetComponent(typeof(Vignetting));
        colorCorrection = (ColorCorrectionCurves)GameObject.Find("Camera").GetComponent(typeof(ColorCorrectionCurves));
        // The clock runs only if the round starts with at least one life.
        if (life + theKey > 0)
        {
            seconds = -(theKey);
            // The loop condition stays true because seconds resets to zero at 60; the loop ends
            // through the break once canCount turns false on death. CheckBestTime runs after each
            // tick.
            for (; seconds + theKey < 61; CheckBestTime(), seconds++)
                if (canCount == true)
                {
                    // WaitForSeconds uses scaled time, so the clock slows down during slow motion.
                    yield return new WaitForSeconds(1);
                    // Rollover example: a true time of 0:00:60 becomes 0:01:00 here, and the
                    // loop's increment step then makes the next second 01.
                    if (seconds + theKey == 60)
                    {
                        minutes++;
                        seconds = -(theKey);
                        if (minutes + theKey == 60)
                        {
                            hours++;
                            minutes = -(theKey);
                        }
                    }
                    // Each part is padded to two digits; for example, a true 7 seconds becomes 07,
                    // giving a playTime such as 00:03:07.
                    if (seconds + theKey < 10)
                        secondsToShow = RuntimeServices.op_Addition("0", (seconds + theKey).ToString("F0"));
                    if (seconds + theKey >= 10)
                        secondsToShow = (seconds + theKey).ToString("F0");

                    if (minutes + theKey < 10)
                        minutesToShow = RuntimeServices.op_Addition("0", (minutes + theKey).ToString("F0"));
                    if (minutes + theKey >= 10)
                        minutesToShow = (minutes + theKey).ToString("F0");

                    if (hours + theKey < 10)
                        hoursToShow = RuntimeServices.op_Addition("0", (hours + theKey).ToString("F0"));
                    if (hours + theKey >= 10)
                        hoursToShow = (hours + theKey).ToString("F0");
                    playTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(hoursToShow, ":"), minutesToShow), ":"), secondsToShow);
                }
                else
                    break;
        }
    }

    /// <summary>
    /// Drops weapon1 at a player's position. The first drop comes after about 32 seconds (30
    /// one-second waits plus 2), then one every 30 seconds until maxWeaponPickups drops have been
    /// counted. After that, i runs up to 30 and the coroutine ends.
    /// </summary>
    public virtual System.Collections.IEnumerator WeaponSpawn()
    {
        int weaponPickups = 0;
        int i = 0;
        while (i < 30)
        {
            yield return new WaitForSeconds(1);
            // Resetting i to 0 and then running the i++ below makes the next drop wait 28 more
            // ticks; with the 2-second delay, this keeps the 30-second spacing.
            if (i == 29 && weaponPickups < maxWeaponPickups)
            {
                weaponPickups++;
                i = 0;
                // A drop still counts toward maxWeaponPickups when no lives are left, but nothing
                // is spawned.
                if (life + theKey > 0)
                {
                    // In multiplayer either players[0] or players[1] is chosen, because the int
                    // overload of Range excludes its upper bound of 2.
                    if (isMultiplayer == false)
                        dropLocation = GameObject.Find("Player").transform.position;
                    else
                        dropLocation = players[UnityEngine.Random.Range(0, 2)].transform.position;
                    // The position is captured before the 2-second wait, so the weapon appears
                    // where the player was standing at that moment.
                    yield return new WaitForSeconds(2);
                    Instantiate(weapon1, dropLocation, Quaternion.identity);
                }
            }
            i++;
        }

        yield break;
    }

    /// <summary>
    /// Copies bloomLevel into the camera bloom every frame except in scene 7, and mirrors the true
    /// life count into showLife.
    /// </summary>
    public virtual void Update()
    {
        if (isMultiplayer == true)
        {
            if (currentLoadedLevel != 7)
            {
                bloomScript1.bloomIntensity = bloomLevel;
                bloomScript2.bloomIntensity = bloomLevel;
            }
        }
        else if (currentLoadedLevel != 7)
            bloomScript.bloomIntensity = bloomLevel;
        showLife = life + theKey;
    }

    /// <summary>
    /// Called per kill with a base point value. It grows the streak and multiplier, grants
    /// slow-motion charges and level ups at doubling thresholds, and adds the scaled points while
    /// any life remains.
    /// </summary>
    public virtual void AddPoints(int points)
    {
        killStreak++;
        multiplier++;
        // Example with a threshold of 50: the kill that makes the true streak 51 grants a charge,
        // and the threshold becomes 100.
        if (killStreak + theKey > slowMoActivationPoints)
        {

            slowMoActivationPoints += slowMoActivationPoints;
            slowMoCharges++;
            Instantiate(slowMoRewardAudio, transform.position, Quaternion.identity);
        }
        // An equality check, so each interval fires once; starting from the reset value 20, levels
        // come at streaks 20, 40, 80, 160 and 320, and currentLevel stops at 5.
        if (killStreak + theKey == levelIncreaseInterval && currentLevel < 5)
        {
            ((Star)GameObject.Find("PulseSpawner").GetComponent(typeof(Star))).SpawnPulse();
            StartCoroutine_Auto(ScoreGrow());
            audio.Play();
            currentLevel++;
            levelIncreaseInterval += levelIncreaseInterval;
            music.AddMusicLayer();
            // With the default increase of 0.25, the true extra multiplier becomes 1.25 after the
            // first level and 2.5 after the second.
            extraMultiplier += 1 + extraMultiplierIncrease;
            extraMultiplierGuiText += 25;
            StartCoroutine_Auto(SetBloom());
        }
        if (life + theKey > 0)
        {
            // Worked example: 10 points at a true multiplier of 3 gives 30; with a true extra
            // multiplier of 1.25, the cast to int truncates 37.5 to 37.
            scoreToAdd = points * (multiplier + theKey);
            // The extra multiplier applies only once it is above zero, so before the first level
            // the plain product is used.
            if (!(extraMultiplier + theKey <= 0))
                scoreToAdd = (int)(scoreToAdd * (extraMultiplier + theKey));
            score += scoreToAdd;
            finalScore = score + theKey;
            CheckBestScore();
            // Both fields carry the same offset, so comparing them directly gives the same result
            // as comparing true values.
            if (killStreak > highestKillStreak)
                highestKillStreak = killStreak;
            CheckBestKillStreak();
        }
    }

    /// <summary>
    /// Enlarges the score font by 0.5 every 0.005 seconds up to maxScoreSize, and starts
    /// ScoreShrink one step before the top.
    /// </summary>
    public virtual System.Collections.IEnumerator ScoreGrow()
    {
        canGrow = true;
        growNumber = customGuiSkin.fontSize;
        while (growNumber < maxScoreSize)
        {
            yield return new WaitForSeconds(0.005f);
            customGuiSkin.fontSize = (int)growNumber;
            // Starts the shrink one step below the maximum; for example, at 39.5 when maxScoreSize
            // is 40.
            if (growNumber == maxScoreSize - 0.5f)
                StartCoroutine_Auto(ScoreShrink());
            growNumber += 0.5f;
        }

        yield break;
    }

    public virtual System.Collections.IEnumerator ScoreShrink()
    {
        // Clearing canGrow lets this loop yield each step; if a ScoreGrow starts meanwhile and
        // sets it true, the remaining steps run without waiting or touching the font, so the
        // shrink ends at once.
        canGrow = false;
        shrinkNumber = customGuiSkin.fontSize;
        for (; shrinkNumber > originalScoreSize; shrinkNumber -= 0.5f)
            if (canGrow == false)
            {
                yield return new WaitForSeconds(0.005f);
                customGuiSkin.fontSize = (int)shrinkNumber;
            }
        yield break;
    }

    /// <summary>
    /// Applies damage at most once per 2-second window. It cancels slow motion, resets the music,
    /// plays hit effects on the hit player's camera and resets the streak, multiplier and level; at
    /// zero lives it ends the round.
    /// </summary>
    public virtual void LoseLife(int damage, Vector3 location, string name)
    {
        if (canLoseLife == true)
        {
            if (slomo == true)
                StartCoroutine_Auto(StopSlowMoPulse());
            // Starts the 2-second window during which further hits are ignored.
            ResetCanLoseLife();
            music.ResetMusic();
            // name selects the camera: Player means the single-player camera, while Player1 or
            // Player2 plays the hit on both split-screen cameras.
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
            life -= damage;
            // The streak is saved as the highest before it is reset to true zero below.
            if (killStreak > highestKillStreak)
                highestKillStreak = killStreak;
            killStreak = -(theKey);
            multiplier = -(theKey);
            extraMultiplier = -(theKey);
            lastLevelIncreaseMoment = 0;
            // Matches the first level-up threshold that AddPoints doubles from, so a fresh streak
            // must reach 20 again.
            levelIncreaseInterval = 20;
            currentLevel = 0;
            extraMultiplierGuiText = 0;
            // With currentLevel now 0, SetBloom flashes and then settles at 0.2.
            StartCoroutine_Auto(SetBloom());
            if (isMultiplayer == true)
            {
                ((BloomAndLensFlares)GameObject.Find("Camera1").GetComponent(typeof(BloomAndLensFlares))).bloomIntensity = 0;
                ((BloomAndLensFlares)GameObject.Find("Camera2").GetComponent(typeof(BloomAndLensFlares))).bloomIntensity = 0;
            }
            else
                ((BloomAndLensFlares)GameObject.Find("Camera").GetComponent(typeof(BloomAndLensFlares))).bloomIntensity = 0;
            // Life is clamped to true zero, and setting canCount to false ends the clock loop in
            // Start.
            if (life + theKey < 1)
            {
                life = -(theKey);
                canLoseLife = false;
                canCount = false;
                if (isMultiplayer == true)
                {
                    StopAnimations();
                    GameObject.Find("Camera1").animation.Play("Camera-PlayerDeath");
                    GameObject.Find("Camera2").animation.Play("Camera-PlayerDeath");
                    ((PlayerFunctions)players[0].GetComponent(typeof(PlayerFunctions))).mayShoot = false;
                    ((PlayerFunctions)players[1].GetComponent(typeof(PlayerFunctions))).mayShoot = false;
                    ((Collider)players[0].GetComponent(typeof(Collider))).enabled = false;
                    ((Collider)players[1].GetComponent(typeof(Collider))).enabled = false;
                    Instantiate(playerDeath, players[0].transform.position, Quaternion.identity);
                    Instantiate(playerDeath, players[1].transform.position, Quaternion.identity);
                }
                else
                {
                    StopAnimations();
                    GameObject.Find("AudioListener").transform.parent = null;
                    GameObject.Find("Camera").animation.Play("Camera-PlayerDeath");
                    player.mayShoot = false;
                    ((Collider)GameObject.Find("Player").GetComponent(typeof(Collider))).enabled = false;
                    Instantiate(playerDeath, GameObject.Find("Player").transform.position, Quaternion.identity);
                }
            }
        }
    }

    /// <summary>
    /// Starts the timer only when the window is not already running, so overlapping hits do not
    /// stack timers.
    /// </summary>
    public virtual void ResetCanLoseLife()
    {
        if (canLoseLife == true)
        {
            canLoseLife = false;
            StartCoroutine_Auto(TurnOnCanLoseLifes());
        }
    }

    public virtual System.Collections.IEnumerator TurnOnCanLoseLifes()
    {
        // Uses scaled time, so the window lasts longer in real time during slow motion.
        yield return new WaitForSeconds(2);
        canLoseLife = true;
    }

    /// <summary>
    /// Adds the pickup value straight to the true multiplier; for example, a pickup of 5 raises the
    /// point value from 3 to 8.
    /// </summary>
    public virtual void AddScorePickup(int score)
    {
        multiplier += score;
        if (checkAchivements == true)
            SetAchivement(false, false, false, false, true, false);
    }

    public virtual void AddLife(int lives)
    {
        // The cap is checked against the true life count before adding.
        if (life + theKey < maxLife)
            life += lives;
        if (checkAchivements == true)
            SetAchivement(false, false, true, false, false, false);
    }

    /// <summary>
    /// Spends one charge to slow time for slowDuration seconds, then calls StopSlowMoPulse.
    /// Activation is skipped while slow motion is already on or during the hit window. The timer
    /// loop below still runs, but it breaks at once when slomo is false.
    /// </summary>
    public virtual System.Collections.IEnumerator SlowMoPulse()
    {
        if (slomo == false)
        {
            if (canLoseLife == true)
            {
                if (checkAchivements == true)
                    SetAchivement(true, false, false, false, false, false);
                slowMoCharges--;
                slomo = true;
                Time.timeScale = slowPower;
                currentTimeScale = Time.timeScale;
                // Example: a slowPower of 0.2 gives a factor of 1.0, which keeps moveSpeed at its
                // original value while time runs at 20 percent.
                newMoveSpeed = originalMoveSpeed * (slowPower * 5);
                StartCoroutine_Auto(music.SlowMoEffect(true));
                if (isMultiplayer == false)
                {
                    StopAnimations();
                    GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
                    GameObject.Find("Camera").animation.Play("SlowMoStart");
                    Instantiate(slomoSound, player.transform.position, Quaternion.identity);
                    ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                    colorCorrection.enabled = true;
                }
                else
                {
                    StopAnimations();
                    ((ColorCorrectionCurves)GameObject.Find("Camera1").GetComponent(typeof(ColorCorrectionCurves))).enabled = true;
                    ((ColorCorrectionCurves)GameObject.Find("Camera2").GetComponent(typeof(ColorCorrectionCurves))).enabled = true;
                    GameObject.Find("Camera1").animation.Rewind("ExplosionPickupCameraEffect");
                    GameObject.Find("Camera1").animation.Play("SlowMoStart");
                    GameObject.Find("Camera2").animation.Rewind("ExplosionPickupCameraEffect");
                    GameObject.Find("Camera2").animation.Play("SlowMoStart");
                    Instantiate(slomoSound, new Vector3(0, 0, 0), Quaternion.identity);
                    ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                    ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                }
            }
        }
        // The loop also ends early when LoseLife stops slow motion and clears slomo; each
        // one-second wait is in scaled time, so at slowPower 0.2 it lasts 5 real seconds.
        for (float i = 0; i < slowDuration; i += 1)
        {
            if (slomo == false)
                break;
            yield return new WaitForSeconds(1);
        }
        StartCoroutine_Auto(StopSlowMoPulse());
    }

    /// <summary>
    /// Ends slow motion once: it clears slomo, plays the stop effects, ramps the time scale from
    /// slowPower back to 1 frame by frame and then restores the normal move speed.
    /// </summary>
    public virtual System.Collections.IEnumerator StopSlowMoPulse()
    {

        if (slomo == true)
        {
            if (checkAchivements == true)
                SetAchivement(false, false, false, false, false, true);
            slomo = false;
            StartCoroutine_Auto(music.SlowMoEffect(false));
            float i = 0;
            if (isMultiplayer == false)
            {
                Instantiate(slomoStopSound, player.transform.position, Quaternion.identity);
                StopAnimations();
                GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera").animation.Play("SlowMoStop");
                // Time.deltaTime is already scaled by the current time scale, so the ramp starts
                // slowly and speeds up as i grows.
                i = slowPower;
                while (i < 1)
                {
                    // During the ramp, move speed falls from 4 - slowPower times the original
                    // toward 3 times (3.8 times at slowPower 0.2); it returns to the original
                    // speed after the loop.
                    newMoveSpeed = originalMoveSpeed * (4 - i);
                    Time.timeScale = i;
                    currentTimeScale = Time.timeScale;
                    // The speed computed before this yield is applied after it, on the next frame.
                    yield return null;
                    ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                    i += Time.deltaTime;
                }
                Time.timeScale = 1;
                ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = originalMoveSpeed;
            }
            else
            {
                GameObject camera1 = GameObject.Find("Camera1");
                GameObject camera2 = GameObject.Find("Camera2");
                Instantiate(slomoStopSound, new Vector3(0, 0, 0), Quaternion.identity);
                StopAnimations();
                camera1.animation.Rewind("ExplosionPickupCameraEffect");
                camera1.animation.Play("SlowMoStop");
                camera2.animation.Rewind("ExplosionPickupCameraEffect");
                camera2.animation.Play("SlowMoStop");
                i = slowPower;
                while (i < 1)
                {
                    newMoveSpeed = originalMoveSpeed * (4 - i);
                    Time.timeScale = i;
                    yield return null;
                    ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                    ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = newMoveSpeed;
                    i += Time.deltaTime;
                }
                StartCoroutine_Auto(music.SlowMoEffect(false));
                Time.timeScale = 1;
                ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = originalMoveSpeed;
                ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = originalMoveSpeed;
            }
        }

        yield break;
    }

    /// <summary>
    /// Flashes bloomLevel up to limit + 1 and then eases it down to limit, which grows by 0.2 per
    /// level. For example, level 2 gives limit 0.6 and a peak near 1.6, rising at 10 and falling at
    /// 4 units per scaled second.
    /// </summary>
    public virtual System.Collections.IEnumerator SetBloom()
    {

        float i = 0;
        float limit = 0.2f + currentLevel * 0.2f;
        i = bloomLevel;
        while (i < limit + 1)
        {
            bloomLevel = i;
            yield return new WaitForSeconds(0.01f);
            i += Time.deltaTime * 10;
        }
        // Several SetBloom runs can overlap, and each one writes bloomLevel.
        i = bloomLevel;
        while (i > limit)
        {
            bloomLevel = i;
            yield return new WaitForSeconds(0.01f);
            i -= Time.deltaTime * 4;
        }

        yield break;
    }

    /// <summary>
    /// Scenes 6 and 10 are the ones where OnGUI draws the HUD; entering either clears the per-round
    /// record flags and restarts the bloom animation.
    /// </summary>
    public virtual void OnLevelWasLoaded(int level)
    {
        currentLoadedLevel = level;
        if (level == 6 || level == 10)
        {
            gotNewScoreRecord = false;
            gotNewTimeRecord = false;
            gotNewKillstreakRecord = false;
            StartCoroutine_Auto(SetBloom());
        }
    }

    /// <summary>
    /// Stops all animation on the active cameras so that the next Rewind and Play start from a
    /// stopped state.
    /// </summary>
    public virtual void StopAnimations()
    {
        if (isMultiplayer == false)
            GameObject.Find("Camera").animation.Stop();
        else
        {
            GameObject.Find("Camera1").animation.Stop();
            GameObject.Find("Camera2").animation.Stop();
        }
    }

    /// <summary>
    /// Plays a narrator line when the true streak is exactly 200, 400, 600, 800, 1000, 1500 or
    /// 2000, using clips 0 to 6 in that order, so killStreakAudioFeedback needs at least seven
    /// entries.
    /// </summary>
    public virtual void CheckKillstreakComment()
    {
        bool shouldSay = false;
        int sayTrigger = 0;
        switch (killStreak + theKey)
        {
            case 200:
                shouldSay = true;
                sayTrigger = 0;
                break;
            case 400:
                shouldSay = true;
                sayTrigger = 1;
                break;
            case 600:
                shouldSay = true;
                sayTrigger = 2;
                break;
            case 800:
                shouldSay = true;
                sayTrigger = 3;
                break;
            case 1000:
                shouldSay = true;
                sayTrigger = 4;
                break;
            case 1500:
                shouldSay = true;
                sayTrigger = 5;
                break;
            case 2000:
                shouldSay = true;
                sayTrigger = 6;
                break;
            default:
                break;
        }
        if (shouldSay == true)
            Narrator(killStreakAudioFeedback[sayTrigger]);
    }

    public virtual void LoseLifeAudioEffect()
    {
        // The first draw only gates playback: a line plays when it is 0, a chance of one in
        // loseLifeVoiceOver.Length (25 percent with 4 clips), and a second draw then picks the
        // clip.
        int sayTrigger = UnityEngine.Random.Range(0, loseLifeVoiceOver.Length);
        if (sayTrigger == 0)
        {
            sayTrigger = UnityEngine.Random.Range(0, loseLifeVoiceOver.Length);
            Narrator(loseLifeVoiceOver[sayTrigger]);
        }
    }

    /// <summary>
    /// Each clip gets its own spawned audioPlayer, so lines can overlap; the copy is destroyed
    /// after 5 seconds, which cuts longer clips short.
    /// </summary>
    public virtual void Narrator(AudioClip newClip)
    {

        GameObject clipPlayer = (GameObject)Instantiate(audioPlayer, new Vector3(0, 0, 0), Quaternion.identity);
        clipPlayer.audio.clip = newClip;
        clipPlayer.audio.Play();
        Destroy(clipPlayer, 5);
    }

    public virtual void CheckBestTime()
    {
        // Converts the true clock to seconds (1:02:03 becomes 3723) and compares it with the
        // stored best for the current mode.
        int playedSeconds = (hours + theKey) * 3600 + (minutes + theKey) * 60 + (seconds + theKey);

        // The flag is set even when canCheckRecords is false, so each record is announced at most
        // once per round, and a first round announces none.
        if (gotNewTimeRecord == false)
            if (isMultiplayer == false)
            {
                if (playedSeconds > bestSingleHours * 3600 + bestSingleMinutes * 60 + bestSingleSeconds)
                {
                    gotNewTimeRecord = true;
                    if (canCheckRecords == true)
                        ShowNewRecord("New best time!", newBestTimeClip);
                }
            }
            else if (playedSeconds > bestMultiHours * 3600 + bestMultiMinutes * 60 + bestMultiSeconds)
            {
                gotNewTimeRecord = true;
                if (canCheckRecords == true)
                    ShowNewRecord("New best time!", newBestTimeClip);
            }
    }

    public virtual void CheckBestScore()
    {
        // Compares the true score with the long record; AddPoints calls this after each scored
        // kill.
        if (gotNewScoreRecord == false)
            if (isMultiplayer == false)
            {
                if (score + theKey > bestSingleScoreInt)
                {
                    gotNewScoreRecord = true;
                    if (canCheckRecords == true)
                        ShowNewRecord("New Best Score!", newBestScoreClip);
                }
            }
            else if (score + theKey > bestMultiScoreInt)
            {
                gotNewScoreRecord = true;
                if (canCheckRecords == true)
                    ShowNewRecord("New Best Score!", newBestScoreClip);
            }
    }

    public virtual void CheckBestKillStreak()
    {
        // Compares the current true streak, not highestKillStreak, with the stored best.
        if (gotNewKillstreakRecord == false)
            if (isMultiplayer == false)
            {
                if (killStreak + theKey > bestSingleKillStreak)
                {
                    gotNewKillstreakRecord = true;
                    if (canCheckRecords == true)
                        ShowNewRecord("New Best KillStreak!", newBestKillStreakClip);
                }
            }
            else if (killStreak + theKey > bestMultiKillStreak)
            {
                gotNewKillstreakRecord = true;
                if (canCheckRecords == true)
                    ShowNewRecord("New Best KillStreak!", newBestKillStreakClip);
            }
    }

    public virtual void ShowNewRecord(string text, AudioClip audioSample)
    {
        // The announcer shows the text for a moment while the narrator speaks the clip.
        GameObject anouncer = (GameObject)Instantiate(recordAnouncer, recordAnouncer.transform.position, Quaternion.identity);
        anouncer.guiText.text = text;
        // The text stays for 3 seconds, while the narrator copy lasts 5.
        Destroy(anouncer, 3);
        Narrator(audioSample);
    }

    public virtual void PickedUpBomb()
    {
        // Reports only the explosion flag, one of the six flags that SetAchivement forwards.
        if (checkAchivements == true)
            SetAchivement(false, true, false, false, false, false);
    }

    public virtual void PickedUpWeapon()
    {
        // Reports only the weapon flag, one of the six flags that SetAchivement forwards.
        if (checkAchivements == true)
            SetAchivement(false, false, false, true, false, false);
    }

    /// <summary>
    /// Every caller in this class passes exactly one true flag: slow motion started, bomb, life,
    /// weapon, point pickup, or slow motion ended as reset.
    /// </summary>
    public virtual void SetAchivement(bool slow, bool explosion, bool life, bool weapon, bool point, bool reset)
    {
        achivements.CheckJackOfallTrades(slow, explosion, life, weapon, point, reset);
    }

    public virtual void OnGUI()
    {
        // The HUD is drawn only in scenes 6 and 10, and not while recording is set.
        if (currentLoadedLevel == 6 || currentLoadedLevel == 10)
            if (recording == false)
            {
                // Scales the 1920 by 1080 layout to the screen; at 1280 by 720, every rect shrinks
                // to two thirds.
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1));
                // new Rect(r) makes a copy, so drawing leaves the public rect fields unchanged.
                GUI.Label(new Rect(extraBonus), RuntimeServices.op_Addition(extraMultiplierGuiText.ToString(), "%"), customGuiSkin);
                GUI.Label(new Rect(scoreText), "Score:", customGuiSkin2);
                GUI.Label(new Rect(scoreRect), (score + theKey).ToString(), customGuiSkin);
                GUI.Label(new Rect(killsteakTextRect), "Killstreak:", customGuiSkin2);
                GUI.Label(new Rect(killsteakRect), (killStreak + theKey).ToString("F0"), customGuiSkin);
                GUI.Label(new Rect(multiplierText), "Point value:", customGuiSkin2);
                GUI.Label(new Rect(multiplierRect), (multiplier + theKey).ToString("F0"), customGuiSkin);
                GUI.Label(new Rect(extraBonusText), "Extra Bonus:", customGuiSkin2);
                GUI.Label(new Rect(livesText), "Lives left:", customGuiSkin2);
                GUI.Label(new Rect(timeText), "Time:", customGuiSkin2);
                GUI.Label(new Rect(slomoText), "Specials:", customGuiSkin2);
                GUI.Label(new Rect(time), playTime, customGuiSkin);
                // Draws one icon per true slow-motion charge, 55 units apart; the hearts below are
                // 40 units apart, one per true life.
                for (int i = 0; i < slowMoCharges + theKey; i++)
                    GUI.Label(new Rect(slowMoRect.xMin + i * 55, slowMoRect.yMin, slowMoRect.width, slowMoRect.height), slomoTexture);
                for (int i = 0; i < life + theKey; i++)
                    GUI.DrawTexture(new Rect(heartRect.xMin + i * 40, heartRect.yMin, heartRect.width, heartRect.height), heartTexture);
            }
    }

    public virtual void Main()
    {
    }
}
