/*
 * Tracks one- or two-player session stats (score, multiplier, kill streak, lives, play time and
 * slow-motion charges) and draws them as a HUD. Start caches camera and player values, starts the
 * weapon-drop coroutine and runs the play-time clock; it also destroys any existing
 * "ScoreManager2" object, takes that name and marks itself to survive scene loads. AddPoints,
 * LoseLife, AddLife, AddScorePickup and SlowMoPulse are called from outside to change state. A
 * level-up inside AddPoints starts ScoreGrow (which chains ScoreShrink) and SetBloom, and LoseLife
 * clears all streak-based state. isMultiplayer chooses throughout between the single
 * "Camera"/"Player" objects and the "Camera1/2"/"Player1/2" pairs.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dw : MonoBehaviour
{
    /// <summary>
    /// Target that AddPoints moves score up to. After each call it has scoreToAdd added again, so
    /// it runs one gain ahead of score.
    /// </summary>
    public long finalScore;
    public long score;
    public long killStreak;
    /// <summary>
    /// Kill-streak step between level-ups. With 5, levels are gained at streaks 5, 10, 15 and so
    /// on.
    /// </summary>
    public int levelIncreaseInterval;
    /// <summary>
    /// Kill streak at the last level-up. LoseLife resets it to 0 so levels restart from the first
    /// interval.
    /// </summary>
    public int lastLevelIncreaseMoment;
    public int secureScore;
    /// <summary>
    /// Grows by one per kill and by pickup amounts in AddScorePickup. LoseLife resets it to 0, and
    /// SetBloom also reads it.
    /// </summary>
    public int multiplier;
    public int highestKillStreak;
    public int life;
    /// <summary>
    /// Each charge is drawn as one icon in OnGUI. AddPoints adds charges and SlowMoPulse spends
    /// them.
    /// </summary>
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
    /// <summary>
    /// Written to the camera vignette by Update only while it is at least 0.5. It rises 0.5 per hit
    /// taken in LoseLife and falls 0.5 per AddLife.
    /// </summary>
    public float vignetteLevel;
    /// <summary>
    /// Percentage shown as "Extra Bonus". It rises by 25 per level and returns to 0 on a hit.
    /// </summary>
    public float extraMultiplierGuiText;
    /// <summary>
    /// Each level adds 1 + extraMultiplierIncrease, which is 1.25 with the default. After two
    /// level-ups it is 2.5.
    /// </summary>
    public float extraMultiplier;
    public float extraMultiplierIncrease;
    /// <summary>
    /// Font size that ScoreGrow enlarges the custom style to before ScoreShrink returns it to
    /// originalScoreSize.
    /// </summary>
    public float maxScoreSize;
    public float originalScoreSize;
    /// <summary>
    /// Shown as hh:mm:ss, built from the zero-padded parts below.
    /// </summary>
    public string playTime;
    public string secondsToShow;
    public string minutesToShow;
    public string hoursToShow;
    public Component scoreObject;
    public Component scoreMultiplier;
    public Component bonusMultiplier;
    public Component lifeScore;
    public Component timePlayed;
    public Component player;
    public Component music;
    public Component menuScript;
    /// <summary>
    /// Set true by ScoreGrow and false by ScoreShrink. A shrink in progress only writes the font
    /// size while this stays false.
    /// </summary>
    public bool canGrow;
    public bool isMultiplayer;
    /// <summary>
    /// The play-time clock ticks only while this is true. LoseLife clears it when lives run out,
    /// which ends the clock.
    /// </summary>
    public bool canCount;
    /// <summary>
    /// Gate for LoseLife, closed for 2 seconds after a hit. SlowMoPulse will not start while it is
    /// closed.
    /// </summary>
    public bool canLoseLife;
    public bool gameOver;
    public GameObject playerDeath;
    public GameObject damageParticle;
    /// <summary>
    /// Used only in multiplayer, and only indexes 0 and 1.
    /// </summary>
    public GameObject[] players;
    public GameObject weapon1;
    public GameObject weapon2;
    public Light flareSource;
    public Flare flare1;
    public Flare flare2;
    public Flare flare3;
    public Flare flare4;
    public Flare flare5;
    /// <summary>
    /// Flare applied on each level-up. LoseLife switches back to flare1.
    /// </summary>
    public Flare useFlare;
    private float currentTime;
    private float growNumber;
    private float shrinkNumber;
    /// <summary>
    /// Streak threshold for earning a slow-motion charge, doubled each time it is passed. From 10,
    /// a charge comes at streak 11, the threshold becomes 20, and the next charge comes at 21.
    /// </summary>
    public int slowMoActivationPoints;
    /// <summary>
    /// Counted in one-second WaitForSeconds steps. These use scaled time, so under slow motion they
    /// last longer in real time.
    /// </summary>
    public float slowDuration;
    public float slowTimeLeft;
    /// <summary>
    /// Time.timeScale during slow motion. StopSlowMoPulse also starts its ramp back to 1 from this
    /// value.
    /// </summary>
    public float slowPower;
    public float newMoveSpeed;
    public float originalMoveSpeed;
    public float currentTimeScale;
    public GameObject slomoSound;
    public GameObject slomoStopSound;
    public Texture2D slomoTexture;
    public bool slomo;
    public Component vortex;
    public Component vignetteScript;
    public Component colorCorrection;
    /// <summary>
    /// Scene index from OnLevelWasLoaded. It decides whether the HUD is drawn and whether
    /// multiplayer vignetting is applied.
    /// </summary>
    public int currentLoadedLevel;
    public GUISkin guiSkin;
    /// <summary>
    /// The HUD rectangles below are in 1280x720 coordinates, which OnGUI scales to the real screen.
    /// </summary>
    private Rect scoreText;
    private Rect scoreRect;
    private Rect multiplierText;
    private Rect multiplierRect;
    private Rect extraBonusText;
    private Rect extraBonus;
    private Rect livesText;
    private Rect livesRect;
    private Rect timeText;
    private Rect time;
    private Rect slomoText;
    private Rect slowMoRect;
    private Rect killsteakTextRect;
    private Rect killsteakRect;
    public GUIStyle customGuiSkin;
    /// <summary>
    /// Captured before the 2-second delay in WaitSpawn, so the weapon appears where the player was,
    /// not where they are.
    /// </summary>
    private Vector3 dropLocation;

    /// <summary>
    /// Defaults for a new component. Values serialized from the Inspector replace them after
    /// construction.
    /// </summary>
    public dw() {
        this.extraMultiplierIncrease = 0.25f;
        this.canGrow = true;
        this.canCount = true;
        this.canLoseLife = true;
        this.scoreText = new Rect(40f, 50f, 200f, 100f);
        this.scoreRect = new Rect(190f, 50f, 200f, 100f);
        this.multiplierText = new Rect(40f, 90f, 200f, 100f);
        this.multiplierRect = new Rect(190f, 90f, 200f, 100f);
        this.extraBonusText = new Rect(40f, 130f, 200f, 100f);
        this.extraBonus = new Rect(190f, 130f, 200f, 100f);
        this.livesText = new Rect(610f, 10f, 200f, 100f);
        this.livesRect = new Rect(666f, 10f, 200f, 100f);
        this.timeText = new Rect(975f, 10f, 200f, 100f);
        this.time = new Rect(1040f, 10f, 200f, 100f);
        this.slomoText = new Rect(975f, 50f, 200f, 30f);
        this.slowMoRect = new Rect(1100f, 50f, 30f, 30f);
        this.killsteakTextRect = new Rect(40f, 10f, 200f, 50f);
        this.killsteakRect = new Rect(190f, 10f, 200f, 50f);
    }

    /// <summary>
    /// Runs as a coroutine. Setup comes first, then the clock loop occupies the rest of the
    /// coroutine's life.
    /// </summary>
    public virtual System.Collections.IEnumerator Start() {
        if (!this.isMultiplayer) {
            this.vignetteLevel = ((Vignetting)UnityEngine.Camera.main.GetComponent(typeof(Vignetting))).intensity;
            // The unslowed move speed is recorded here, before any slow motion. Both slow-motion
            // methods scale from it and restore it.
            this.originalMoveSpeed = ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed;
        } else {
            this.vignetteLevel = ((Vignetting)GameObject.Find("Camera1").GetComponent(typeof(Vignetting))).intensity;
            this.originalMoveSpeed = ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed;
        }
        this.StartCoroutine_Auto(this.WeaponSpawn());
        this.originalScoreSize = this.customGuiSkin.fontSize;
        // Removes an earlier instance with this name before this object takes the name and is kept
        // across scene loads.
        UnityEngine.Object.Destroy(GameObject.Find("ScoreManager2"));
        this.transform.name = "ScoreManager2";
        if (!this.isMultiplayer) {
            this.player = GameObject.Find("Player").GetComponent("PlayerFunctions");
        }
        this.music = GameObject.Find("Music").GetComponent("Music");
        UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("ScoreManager2"));
        this.vortex = GameObject.Find("Camera").GetComponent("VortexEffect");
        this.colorCorrection = GameObject.Find("Camera").GetComponent("ColorCorrectionCurves");
        this.vignetteScript = GameObject.Find("Camera").GetComponent("Vignetting");
        this.colorCorrection = GameObject.Find("Camera").GetComponent("ColorCorrectionCurves");
        // The clock runs only if more than one life is present when Start runs.
        if (this.life > 1) {
            this.seconds = 0;
            // seconds never passes 60 while counting, so the loop keeps going. Once canCount is
            // false, nothing yields, seconds climbs to 61 in the same frame and the clock ends.
            // The display lags one tick: after the first second it still reads 00:00:00. When
            // seconds reaches 60, the next tick shows 00:01:00.
            while (this.seconds < 61) {
                if (this.canCount) {
                    yield return new UnityEngine.WaitForSeconds(1);
                    if (this.seconds == 60) {
                        this.minutes++;
                        this.seconds = 0;
                        if (this.minutes == 60) {
                            this.hours++;
                            this.minutes = 0;
                        }
                    }
                    // Zero-pads each part to two digits: 7 becomes "07" and 12 stays "12".
                    if (this.seconds < 10) {
                        this.secondsToShow = "0" + this.seconds;
                    }
                    if (this.seconds >= 10) {
                        this.secondsToShow = this.seconds.ToString();
                    }
                    if (this.minutes < 10) {
                        this.minutesToShow = "0" + this.minutes;
                    }
                    if (this.minutes >= 10) {
                        this.minutesToShow = this.minutes.ToString();
                    }
                    if (this.hours < 10) {
                        this.hoursToShow = "0" + this.hours;
                    }
                    if (this.hours >= 10) {
                        this.hoursToShow = this.hours.ToString();
                    }
                    this.playTime = this.hoursToShow + ":" + this.minutesToShow + ":" + this.secondsToShow;
                }
                this.seconds++;
            }
        }
    }

    /// <summary>
    /// Drops weapon1 near a player about every 30 one-second waits, at most 4 times. The first drop
    /// comes after 30 waits. i then restarts at 0 and is incremented to 1, so later cycles use 29
    /// waits plus the 2-second delay.
    /// </summary>
    public virtual System.Collections.IEnumerator WeaponSpawn() {
        int weaponPickups = 0;
        int i = 0;
        while (i < 30) {
            yield return new UnityEngine.WaitForSeconds(1);
            // The drop is counted even if no lives remain and nothing is spawned. After the
            // fourth, i passes 29 and the coroutine ends.
            if (i == 29 && weaponPickups < 4) {
                weaponPickups++;
                i = 0;
                if (this.life > 0) {
                    if (!this.isMultiplayer) {
                        this.dropLocation = GameObject.Find("Player").transform.position;
                    } else {
                        // Random.Range with int arguments excludes the upper bound, so this picks
                        // player 0 or 1.
                        this.dropLocation = this.players[UnityEngine.Random.Range(0, 2)].transform.position;
                    }
                    yield return new UnityEngine.WaitForSeconds(2);
                    UnityEngine.Object.Instantiate(this.weapon1, this.dropLocation, UnityEngine.Quaternion.identity);
                }
            }
            i++;
        }
    }
    /// <summary>
    /// Copies vignetteLevel to the camera each frame, but only when it is at least 0.5. In
    /// multiplayer it does so only in loaded scene 10.
    /// </summary>
    public virtual void Update() {
        float now = UnityEngine.Time.time;
        if (this.vignetteLevel >= 0.5f) {
            if (this.isMultiplayer) {
                if (this.currentLoadedLevel == 10) {
                    ((Vignetting)GameObject.Find("Camera1").GetComponent(typeof(Vignetting))).intensity = this.vignetteLevel;
                    ((Vignetting)GameObject.Find("Camera2").GetComponent(typeof(Vignetting))).intensity = this.vignetteLevel;
                }
            } else {
                ((Vignetting)UnityEngine.Camera.main.GetComponent(typeof(Vignetting))).intensity = this.vignetteLevel;
            }
        }
    }
    /// <summary>
    /// Counts a kill and updates score. The gain is points × multiplier while at level 0. On a
    /// level-up it becomes points × extraMultiplier × multiplier, truncated. At level 1 or higher,
    /// kills that are not level-ups reuse the last gain.
    /// </summary>
    public virtual void AddPoints(int points) {
        this.killStreak++;
        this.multiplier++;
        // First kill from zero, with points 10: multiplier 1, scoreToAdd 10, finalScore = score +
        // 10.
        if (this.currentLevel < 1) {
            this.scoreToAdd = points * this.multiplier;
            this.finalScore = this.scoreToAdd + this.score;
        }
        // Strictly greater, so a threshold of 10 grants the charge at streak 11.
        if (this.killStreak > this.slowMoActivationPoints) {
            this.slowMoActivationPoints += this.slowMoActivationPoints;
            this.slowMoCharges++;
        }
        // With interval 5 and lastLevelIncreaseMoment 5, the next level needs a streak of at least
        // 10.
        if (this.killStreak >= this.levelIncreaseInterval && this.killStreak >= this.lastLevelIncreaseMoment + this.levelIncreaseInterval) {
            this.StartCoroutine_Auto(this.ScoreGrow());
            this.audio.Play();
            this.currentLevel++;
            this.lastLevelIncreaseMoment = (int)this.killStreak;
            UnityRuntimeServices.Invoke(this.music, "AddMusicLayer", new object[0], typeof(MonoBehaviour));
            this.extraMultiplier += 1 + this.extraMultiplierIncrease;
            this.extraMultiplierGuiText += 25;
            int level = this.currentLevel;
            // Only levels 1 to 5 start a bloom ramp; higher levels keep the last intensity.
            if (level == 1) {
                this.StartCoroutine_Auto(this.SetBloom());
            } else if (level == 2) {
                this.StartCoroutine_Auto(this.SetBloom());
            } else if (level == 3) {
                this.StartCoroutine_Auto(this.SetBloom());
            } else if (level == 4) {
                this.StartCoroutine_Auto(this.SetBloom());
            } else if (level == 5) {
                this.StartCoroutine_Auto(this.SetBloom());
            }
            // Example: points 10, extraMultiplier 1.25 and multiplier 5 give 62.5, truncated to
            // 62.
            this.scoreToAdd = (int)(points * this.extraMultiplier * this.multiplier);
            this.finalScore = this.scoreToAdd + this.score;
            RuntimeServices.SetProperty(this.flareSource.GetComponent("Light"), "flare", this.useFlare);
        }
        // Below 3, the step scoreToAdd / 3 in the loop would be 0 and the loop would never end, so
        // small gains are added directly. At 3 or more with no lives left, score does not change.
        if (this.scoreToAdd < 3) {
            this.score += this.scoreToAdd;
        } else if (this.life > 0) {
            // Steps score toward finalScore in thirds of the gain, then sets it there. All steps
            // happen within this one call, so no count-up is visible on screen.
            for (long i = this.score; i < this.finalScore; i += this.scoreToAdd / 3) {
                // With score 0 and finalScore 10, the step is 3, so score takes 0, 3, 6 and 9
                // before it is set to 10.
                this.score = i;
            }
            this.score = this.finalScore;
        }
        // Leaves finalScore one gain ahead of score; the 0→10 case above ends with finalScore 20.
        this.finalScore += this.scoreToAdd;
    }
    /// <summary>
    /// Raises the custom style's font size by 0.5 about every 0.005 seconds, which is at most once
    /// per frame, up to maxScoreSize. At the step just below the top it starts ScoreShrink.
    /// </summary>
    public virtual System.Collections.IEnumerator ScoreGrow() {
        this.canGrow = true;
        this.growNumber = this.customGuiSkin.fontSize;
        while (this.growNumber < this.maxScoreSize) {
            yield return new UnityEngine.WaitForSeconds(0.005f);
            this.customGuiSkin.fontSize = (int)this.growNumber;
            // This is an exact float match, so growing from 30 toward 40 triggers the shrink at
            // 39.5.
            if (this.growNumber == this.maxScoreSize - 0.5f) {
                this.StartCoroutine_Auto(this.ScoreShrink());
            }
            this.growNumber += 0.5f;
        }
    }
    /// <summary>
    /// Starts from the current font size and lowers it by 0.5 per wait toward originalScoreSize. If
    /// a new ScoreGrow sets canGrow true, this loop stops yielding and runs out in the same frame
    /// without writing, so the grow takes over.
    /// </summary>
    public virtual System.Collections.IEnumerator ScoreShrink() {
        this.canGrow = false;
        this.shrinkNumber = this.customGuiSkin.fontSize;
        while (this.shrinkNumber > this.originalScoreSize) {
            if (!this.canGrow) {
                yield return new UnityEngine.WaitForSeconds(0.005f);
                this.customGuiSkin.fontSize = (int)this.shrinkNumber;
            }
            this.shrinkNumber -= 0.5f;
        }
    }
    /// <summary>
    /// Takes a hit at location for the object called name, unless a hit was taken in the last 2
    /// seconds. It ends slow motion, resets the streak, multiplier and level state, and runs the
    /// death sequence when lives reach 0. Every call ends by reopening canLoseLife 2 seconds later,
    /// even a blocked call or one after death.
    /// </summary>
    public virtual System.Collections.IEnumerator LoseLife(int damage, Vector3 location, string name) {
        if (this.canLoseLife) {
            if (this.slomo) {
                this.StartCoroutine_Auto(this.StopSlowMoPulse());
            }
            this.vignetteLevel += 0.5f;
            this.canLoseLife = false;
            UnityRuntimeServices.Invoke(this.music, "ResetMusic", new object[0], typeof(MonoBehaviour));
            // "Player" drives the single camera. "Player1" or "Player2" drives both split cameras.
            if (name == "Player") {
                this.StopAnimations();
                GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera").animation.Play("PlayerGetsHit");
            }
            if (name == "Player1" || name == "Player2") {
                this.StopAnimations();
                GameObject.Find("Camera1").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera1").animation.Play("PlayerGetsHit");
                GameObject.Find("Camera2").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera2").animation.Play("PlayerGetsHit");
            }
            UnityEngine.Object.Instantiate(this.damageParticle, location, UnityEngine.Quaternion.identity);
            this.life -= damage;
            // The best streak is saved before the streak is reset below.
            if (this.killStreak > this.highestKillStreak) {
                this.highestKillStreak = (int)this.killStreak;
            }
            this.killStreak = 0;
            this.multiplier = 0;
            this.extraMultiplier = 0;
            this.lastLevelIncreaseMoment = 0;
            this.currentLevel = 0;
            this.extraMultiplierGuiText = 0;
            RuntimeServices.SetProperty(this.flareSource.GetComponent("Light"), "flare", this.flare1);
            if (this.isMultiplayer) {
                RuntimeServices.SetProperty(GameObject.Find("Camera1").GetComponent("BloomAndLensFlares"), "bloomIntensity", 0);
                RuntimeServices.SetProperty(GameObject.Find("Camera2").GetComponent("BloomAndLensFlares"), "bloomIntensity", 0);
            }
            else {
                RuntimeServices.SetProperty(GameObject.Find("Camera").GetComponent("BloomAndLensFlares"), "bloomIntensity", 0);
            }
            // Clamps life at 0. Clearing canCount stops the play-time clock in Start.
            if (this.life < 1) {
                this.life = 0;
                this.canLoseLife = false;
                this.canCount = false;
                if (this.isMultiplayer) {
                    this.StopAnimations();
                    GameObject.Find("Camera1").animation.Play("Camera-PlayerDeath");
                    GameObject.Find("Camera2").animation.Play("Camera-PlayerDeath");
                    RuntimeServices.SetProperty(this.players[0].GetComponent("PlayerFunctions"), "mayShoot", false);
                    RuntimeServices.SetProperty(this.players[1].GetComponent("PlayerFunctions"), "mayShoot", false);
                    ((Collider)this.players[0].GetComponent(typeof(Collider))).enabled = false;
                    ((Collider)this.players[1].GetComponent(typeof(Collider))).enabled = false;
                    UnityEngine.Object.Instantiate(this.playerDeath, this.players[0].transform.position, UnityEngine.Quaternion.identity);
                    UnityEngine.Object.Instantiate(this.playerDeath, this.players[1].transform.position, UnityEngine.Quaternion.identity);
                }
                else {
                    this.StopAnimations();
                    // Unparented before the death animation, so the listener no longer follows its
                    // parent.
                    GameObject.Find("AudioListener").transform.parent = null;
                    GameObject.Find("Camera").animation.Play("Camera-PlayerDeath");
                    RuntimeServices.SetProperty(this.player, "mayShoot", false);
                    ((Collider)GameObject.Find("Player").GetComponent(typeof(Collider))).enabled = false;
                    UnityEngine.Object.Instantiate(this.playerDeath, GameObject.Find("Player").transform.position, UnityEngine.Quaternion.identity);
                }
            }
        }
        yield return new UnityEngine.WaitForSeconds(2);
        this.canLoseLife = true;
    }
    /// <summary>
    /// The pickup raises the multiplier, not the score.
    /// </summary>
    public virtual void AddScorePickup(int score) {
        this.multiplier += score;
    }
    /// <summary>
    /// Applies only below maxLife, but adds all lives given. With life 2, maxLife 3 and lives 2,
    /// life becomes 4. Vignetting always falls by 0.5 per call, however many lives are added.
    /// </summary>
    public virtual void AddLife(int lives) {
        if (this.life < this.maxLife) {
            this.life += lives;
            this.vignetteLevel -= 0.5f;
        }
    }
    /// <summary>
    /// Starts slow motion only if it is off and no hit happened in the last 2 seconds, spending one
    /// charge. It then waits up to slowDuration steps and calls StopSlowMoPulse.
    /// </summary>
    public virtual System.Collections.IEnumerator SlowMoPulse() {
        if (!this.slomo && this.canLoseLife) {
            this.slowMoCharges--;
            this.slomo = true;
            UnityEngine.Time.timeScale = this.slowPower;
            this.currentTimeScale = UnityEngine.Time.timeScale;
            // With slowPower 0.2, players move at 0.2 × 5 = 1× their original speed while time
            // runs at 0.2.
            this.newMoveSpeed = this.originalMoveSpeed * (this.slowPower * 5);
            UnityRuntimeServices.Invoke(this.music, "SlowMoEffect", new object[] { true}, typeof(MonoBehaviour));
            if (!this.isMultiplayer) {
                this.StopAnimations();
                GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera").animation.Play("SlowMoStart");
                UnityEngine.Object.Instantiate(this.slomoSound, this.player.transform.position, UnityEngine.Quaternion.identity);
                ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
                RuntimeServices.SetProperty(this.colorCorrection, "enabled", true);
            }
            else {
                this.StopAnimations();
                RuntimeServices.SetProperty(GameObject.Find("Camera1").GetComponent("ColorCorrectionCurves"), "enabled", true);
                RuntimeServices.SetProperty(GameObject.Find("Camera2").GetComponent("ColorCorrectionCurves"), "enabled", true);
                GameObject.Find("Camera1").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera1").animation.Play("SlowMoStart");
                GameObject.Find("Camera2").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera2").animation.Play("SlowMoStart");
                UnityEngine.Object.Instantiate(this.slomoSound, new Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
                ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
                ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
            }
        }
        // This wait runs even when the start check failed. A call during an active pulse ends it
        // slowDuration steps after that call. A call blocked by canLoseLife finds slomo false,
        // leaves at once, and the stop does nothing.
        float i = 0;
        while (i < this.slowDuration) {
            // LoseLife ends slow motion early through StopSlowMoPulse, which clears slomo and ends
            // this loop.
            if (!this.slomo) {
                break;
            }
            yield return new UnityEngine.WaitForSeconds(1);
            i += 1;
        }
        this.StartCoroutine_Auto(this.StopSlowMoPulse());
    }

    /// <summary>
    /// Ends slow motion by ramping Time.timeScale from slowPower back to 1 frame by frame, then
    /// restoring the original move speed. It does nothing if slomo is already false.
    /// </summary>
    public virtual System.Collections.IEnumerator StopSlowMoPulse() {
        if (this.slomo) {
            this.slomo = false;
            UnityRuntimeServices.Invoke(this.music, "SlowMoEffect", new object[] { false}, typeof(MonoBehaviour));
            float i = 0;
            if (!this.isMultiplayer) {
                UnityEngine.Object.Instantiate(this.slomoStopSound, this.player.transform.position, UnityEngine.Quaternion.identity);
                this.StopAnimations();
                GameObject.Find("Camera").animation.Rewind("ExplosionPickupCameraEffect");
                GameObject.Find("Camera").animation.Play("SlowMoStop");
                i = this.slowPower;
                while (i < 1) {
                    // During the ramp, speed is original × (4 − i): 3.8× at i = 0.2, falling
                    // toward 3× near the end.
                    this.newMoveSpeed = this.originalMoveSpeed * (4 - i);
                    UnityEngine.Time.timeScale = i;
                    this.currentTimeScale = UnityEngine.Time.timeScale;
                    // The new speed is applied one frame after the time scale changes.
                    yield return null;
                    ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
                    // deltaTime is scaled by timeScale, so steps are small while time is slow and
                    // the ramp takes longer in real time.
                    i += UnityEngine.Time.deltaTime;
                }
                UnityEngine.Time.timeScale = 1;
                ((PlayerFunctions)GameObject.Find("Player").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.originalMoveSpeed;
            }
            else {
                UnityEngine.GameObject camera1 = GameObject.Find("Camera1");
                UnityEngine.GameObject camera2 = GameObject.Find("Camera2");
                UnityEngine.Object.Instantiate(this.slomoStopSound, new Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
                this.StopAnimations();
                camera1.animation.Rewind("ExplosionPickupCameraEffect");
                camera1.animation.Play("SlowMoStop");
                camera2.animation.Rewind("ExplosionPickupCameraEffect");
                camera2.animation.Play("SlowMoStop");
                i = this.slowPower;
                while (i < 1) {
                    this.newMoveSpeed = this.originalMoveSpeed * (4 - i);
                    UnityEngine.Time.timeScale = i;
                    yield return null;
                    ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
                    ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.newMoveSpeed;
                    i += UnityEngine.Time.deltaTime;
                }
                UnityRuntimeServices.Invoke(this.music, "SlowMoEffect", new object[] { false}, typeof(MonoBehaviour));
                UnityEngine.Time.timeScale = 1;
                ((PlayerFunctions)GameObject.Find("Player1").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.originalMoveSpeed;
                ((PlayerFunctions)GameObject.Find("Player2").GetComponent(typeof(PlayerFunctions))).moveSpeed = this.originalMoveSpeed;
            }
        }
    }
    /// <summary>
    /// Raises bloom intensity from its current value toward 0.3 × currentLevel, for example 0.9 at
    /// level 3, by 0.002 every 0.01 seconds. In multiplayer, Camera1's value is the start point for
    /// both cameras.
    /// </summary>
    public virtual System.Collections.IEnumerator SetBloom() {
        float bloom = 0;
        float limit = 0.3f * this.currentLevel;
        if (!this.isMultiplayer) {
            bloom = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GameObject.Find("Camera").GetComponent("BloomAndLensFlares"), "bloomIntensity"));
            UnityEngine.Component bloomComponent = GameObject.Find("Camera").GetComponent("BloomAndLensFlares");
            for (float i = bloom; i < limit; i += 0.002f) {
                // If the multiplier falls below the interval, for example after a hit resets it,
                // the loop stops yielding and writing and runs out at once, leaving the intensity
                // where it is.
                if (this.multiplier >= this.levelIncreaseInterval) {
                    RuntimeServices.SetProperty(bloomComponent, "bloomIntensity", i);
                    yield return new UnityEngine.WaitForSeconds(0.01f);
                }
            }
        }
        else {
            float bloom2 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GameObject.Find("Camera1").GetComponent("BloomAndLensFlares"), "bloomIntensity"));
            UnityEngine.Component bloomComponent1 = GameObject.Find("Camera1").GetComponent("BloomAndLensFlares");
            UnityEngine.Component bloomComponent2 = GameObject.Find("Camera2").GetComponent("BloomAndLensFlares");
            for (float i = bloom2; i < limit; i += 0.002f) {
                if (this.multiplier >= this.levelIncreaseInterval) {
                    RuntimeServices.SetProperty(bloomComponent1, "bloomIntensity", i);
                    RuntimeServices.SetProperty(bloomComponent2, "bloomIntensity", i);
                    yield return new UnityEngine.WaitForSeconds(0.01f);
                }
            }
        }
    }
    /// <summary>
    /// Records the scene index after each load, because this object persists across scenes.
    /// </summary>
    public virtual void OnLevelWasLoaded(int level) {
        this.currentLoadedLevel = level;
    }
    /// <summary>
    /// Stops every clip on the active camera or cameras before a new camera animation is played.
    /// </summary>
    public virtual void StopAnimations() {
        if (!this.isMultiplayer) {
            GameObject.Find("Camera").animation.Stop();
        }
        else {
            GameObject.Find("Camera1").animation.Stop();
            GameObject.Find("Camera2").animation.Stop();
        }
    }
    /// <summary>
    /// Draws the HUD only in loaded scenes 6 and 10.
    /// </summary>
    public virtual void OnGUI() {
        if (this.currentLoadedLevel == 6 || this.currentLoadedLevel == 10) {
            // Scales the 1280x720 layout to the screen; at 1920x1080 both axes are scaled by 1.5.
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(Vector3.zero, UnityEngine.Quaternion.identity, new Vector3(UnityEngine.Screen.width / 1280f, UnityEngine.Screen.height / 720f, 1));
            // Drawn with customGuiSkin, the style ScoreGrow and ScoreShrink resize, and before
            // GUI.skin changes, so the other labels keep guiSkin's size.
            UnityEngine.GUI.Label(new Rect(this.extraBonus), this.extraMultiplierGuiText + "%", this.customGuiSkin);
            UnityEngine.GUI.skin = this.guiSkin;
            UnityEngine.GUI.Label(new Rect(this.scoreText), "Score:");
            UnityEngine.GUI.Label(new Rect(this.scoreRect), "" + this.score);
            UnityEngine.GUI.Label(new Rect(this.killsteakTextRect), "Killstreak:");
            UnityEngine.GUI.Label(new Rect(this.killsteakRect), "" + this.killStreak);
            UnityEngine.GUI.Label(new Rect(this.multiplierText), "Multiplier:");
            UnityEngine.GUI.Label(new Rect(this.multiplierRect), "" + this.multiplier);
            UnityEngine.GUI.Label(new Rect(this.extraBonusText), "Extra Bonus:");
            UnityEngine.GUI.Label(new Rect(this.livesText), "Lives:");
            UnityEngine.GUI.Label(new Rect(this.livesRect), "" + this.life);
            UnityEngine.GUI.Label(new Rect(this.timeText), "Time:");
            UnityEngine.GUI.Label(new Rect(this.slomoText), "Specials:");
            UnityEngine.GUI.Label(new Rect(this.time), this.playTime);
            // Draws one slomoTexture icon per charge, each 35 units right of the one before.
            for (int i = 0; i < this.slowMoCharges; i++) {
                UnityEngine.GUI.Label(new Rect(this.slowMoRect.xMin + (i * 35), this.slowMoRect.yMin, this.slowMoRect.width, this.slowMoRect.height), (UnityEngine.Texture)this.slomoTexture);
            }
        }
    }
    public virtual void Main() {
    }
}
