/*
 * Shows the end-of-game score screen. Start reads the finished round from the ScoreManager on
 * "ScoreManager2" and formats the current score, kill streak and time. It then counts the game and
 * writes personal bests to PlayerPrefs, using separate keys for single-player and multiplayer.
 * OnGUI draws the current values beside the stored bests, flags improved records and shows the
 * rank text. LoopAnimation runs alongside, cycling loading frames through any text field that
 * still shows one and setting that field's got flag once real text has replaced it.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode]
public class ScoreScreen : MonoBehaviour
{

	public GUISkin guiSkin;
	public GUIStyle title1;
	public GUIStyle title2;
	public GUIStyle title3;
	public GUIStyle rankStyle;
	public GUIStyle improvedRecord;
	public ScoreManager scoreManager;
	public bool guiShow;
	public bool isMultiplayer;
	public string title = "World top 10 players";
	public string rank = "Loading rank";
	public string score;
	public string killStreak;
	public string playedTime;
	/// <summary>
	/// Frames for the loading animation; a text field is animated only while it holds one of these.
	/// </summary>
	public string[] loadingSymbolAnimation;
	public Texture2D lineTexture;
	public int currentLoadedLevel;
	/// <summary>
	/// All rects use a 1920×1080 layout that OnGUI scales to the screen; those drawn between
	/// BeginGroup and EndGroup are relative to compareGroupRect.
	/// </summary>
	public Rect line1Rect;
	public Rect line2Rect;
	public Rect yourScoreRect;
	public Rect compareGroupRect;
	public Rect scoreNameRect;
	public Rect killStreakNameRect;
	public Rect timeNameRect;
	public Rect currentNameRect;
	public Rect personalBestnameRect;
	public Rect currentScoreRect;
	public Rect currentKillStreakRect;
	public Rect currentTimeRect;
	public Rect personalScoreRect;
	public Rect personalKillStreakRect;
	public Rect personalTimeRect;
	public Rect onlineRankNameRect;
	public Rect onlineRankRect;
	/// <summary>
	/// These three are recomputed in OnGUI from the matching personal rect whenever their record
	/// flag is set, so inspector values are overwritten.
	/// </summary>
	public Rect newScoreRecordRect;
	public Rect newTimeRecordRect;
	public Rect newKillStreakRecordRect;
	/// <summary>
	/// Set by LoopAnimation once the field no longer shows a loading frame; nothing in this class
	/// clears them.
	/// </summary>
	public  bool gotScore;
	public  bool gotKillStreak;
	public  bool gotTime;
	public bool gotRank;

	public virtual void Start()
	{
		// The coroutine yields before its first comparison, so the values assigned below are
		// already in place when it first checks them.
		StartCoroutine_Auto( LoopAnimation() );
		GameObject.Find( "Layer1" ).audio.mute = false;
		// GameObject.Find returns null when no object has that name, which makes this line throw;
		// OnGUI also reads scoreManager every frame.
		scoreManager = (ScoreManager)GameObject.Find( "ScoreManager2" ).GetComponent( typeof( ScoreManager ) );
		isMultiplayer = scoreManager.isMultiplayer;
		// theKey is added to each value read from the manager, both here and in everything stored
		// below.
		score = Convert.ToString( scoreManager.score + scoreManager.theKey );
		killStreak = "" + ( scoreManager.highestKillStreak + scoreManager.theKey );
		playedTime = scoreManager.playTime;
		if ( isMultiplayer == true )
		{
			// GetInt returns 0 for a missing key, so the first game stores 1 and later games add
			// one; either way the counter rises by one.
			if ( PlayerPrefs.GetInt( "multiPlayerGamesPlayed" ) != 0 )
				PlayerPrefs.SetInt( "multiPlayerGamesPlayed", PlayerPrefs.GetInt( "multiPlayerGamesPlayed" ) + 1 );
			else
				PlayerPrefs.SetInt( "multiPlayerGamesPlayed", 1 );
			title = "World top 10 teams:";
			// On the first game the bests are written whatever the record flags say, which seeds
			// them; after that, only a flagged record overwrites its value.
			if ( scoreManager.gotNewScoreRecord || PlayerPrefs.GetInt( "multiPlayerGamesPlayed" ) == 1 )
				PlayerPrefs.SetString( "multiPlayerScore", Convert.ToString( scoreManager.score + scoreManager.theKey ) );
			if ( scoreManager.gotNewKillstreakRecord || PlayerPrefs.GetInt( "multiPlayerGamesPlayed" ) == 1 )
				PlayerPrefs.SetInt( "multiPlayerKillStreak", scoreManager.highestKillStreak + scoreManager.theKey );
			if ( scoreManager.gotNewTimeRecord || PlayerPrefs.GetInt( "multiPlayerGamesPlayed" ) == 1 )
			{
				PlayerPrefs.SetInt( "multiPlayerSeconds", scoreManager.seconds + scoreManager.theKey - 1 );
				PlayerPrefs.SetInt( "multiPlayerMinutes", scoreManager.minutes + scoreManager.theKey );
				PlayerPrefs.SetInt( "multiPlayerHours", scoreManager.hours + scoreManager.theKey );
				PlayerPrefs.SetString( "bestMultiPlayerTime", playedTime );
			}
		}
		// This is not an else, but Start never changes isMultiplayer in between, so exactly one of
		// the two branches runs.
		if ( !isMultiplayer )
		{
			if ( PlayerPrefs.GetInt( "singlePlayerGamesPlayed" ) != 0 )
				PlayerPrefs.SetInt( "singlePlayerGamesPlayed", PlayerPrefs.GetInt( "singlePlayerGamesPlayed" ) + 1 );
			else
				PlayerPrefs.SetInt( "singlePlayerGamesPlayed", 1 );
			title = "World top 10 players";
			if ( scoreManager.gotNewScoreRecord || PlayerPrefs.GetInt( "singlePlayerGamesPlayed" ) == 1 )
				PlayerPrefs.SetString( "singlePlayerScore", Convert.ToString( scoreManager.score + scoreManager.theKey ) );
			if ( scoreManager.gotNewKillstreakRecord || PlayerPrefs.GetInt( "singlePlayerGamesPlayed" ) == 1 )
				PlayerPrefs.SetInt( "singlePlayerKillStreak", scoreManager.highestKillStreak + scoreManager.theKey );
			if ( scoreManager.gotNewTimeRecord || PlayerPrefs.GetInt( "singlePlayerGamesPlayed" ) == 1 )
			{
				// In both branches the clock's seconds are one past the time it last showed and
				// checked, so the stored seconds are one less, matching the stored time text.
				PlayerPrefs.SetInt( "singlePlayerSeconds", scoreManager.seconds + scoreManager.theKey - 1 );
				PlayerPrefs.SetInt( "singlePlayerMinutes", scoreManager.minutes + scoreManager.theKey );
				PlayerPrefs.SetInt( "singlePlayerHours", scoreManager.hours + scoreManager.theKey );
				PlayerPrefs.SetString( "bestSinglePlayerTime", playedTime );
			}
		}
	}

	public virtual IEnumerator LoopAnimation()
	{
		int lastI;
		lastI = 0;
		for ( int i = 0; i < loadingSymbolAnimation.Length; i++ )
		{
			yield return new WaitForSeconds( 0.1f );
			// A field keeps animating only while it equals the frame shown on the last step; any
			// other value stops its animation and sets its got flag.
			if ( score == loadingSymbolAnimation[lastI] )
				score = loadingSymbolAnimation[i];
			else
				gotScore = true;
			if ( rank == loadingSymbolAnimation[lastI] )
				rank = loadingSymbolAnimation[i];
			else
				gotRank = true;
			if ( killStreak == loadingSymbolAnimation[lastI] )
				killStreak = loadingSymbolAnimation[i];
			else
				gotKillStreak = true;
			if ( playedTime == loadingSymbolAnimation[lastI] )
				playedTime = loadingSymbolAnimation[i];
			else
				gotTime = true;
			lastI = i;
			// With two or more frames, resetting i keeps the loop running indefinitely, stepping
			// every 0.1 seconds.
			if ( i == loadingSymbolAnimation.Length - 1 )
				i = 0;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// Scales the 1920×1080 layout to the screen. For example, on a 1280×720 screen both axes
		// scale by 2/3, so a rect at x 300 draws at x 200.
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( Screen.width / 1920f, Screen.height / 1080f, 1f ) );
		GUI.DrawTexture( line1Rect, lineTexture );
		GUI.DrawTexture( line2Rect, lineTexture );
		GUI.Label( yourScoreRect, "Your Score", title1 );
		GUI.BeginGroup( compareGroupRect );
		GUI.Label( currentNameRect, "Current:", title3 );
		GUI.Label( personalBestnameRect, "Personal Best:", title3 );
		GUI.Label( scoreNameRect, "Score:", title3 );
		GUI.Label( killStreakNameRect, "Kill Streak:", title3 );
		GUI.Label( timeNameRect, "Time: ", title3 );
		GUI.Label( currentScoreRect, score, title2 );
		GUI.Label( currentKillStreakRect, killStreak, title2 );
		GUI.Label( currentTimeRect, playedTime, title2 );
		// Personal bests are read from PlayerPrefs every frame, so they already include the values
		// Start just wrote.
		if ( isMultiplayer == true )
		{
			GUI.Label( personalScoreRect, "" + PlayerPrefs.GetString( "multiPlayerScore" ), title2 );
			GUI.Label( personalKillStreakRect, "" + PlayerPrefs.GetInt( "multiPlayerKillStreak" ), title2 );
			GUI.Label( personalTimeRect, "" + PlayerPrefs.GetString( "bestMultiPlayerTime" ), title2 );
		}
		if ( !isMultiplayer )
		{
			GUI.Label( personalScoreRect, "" + PlayerPrefs.GetString( "singlePlayerScore" ), title2 );
			GUI.Label( personalKillStreakRect, "" + PlayerPrefs.GetInt( "singlePlayerKillStreak" ), title2 );
			GUI.Label( personalTimeRect, "" + PlayerPrefs.GetString( "bestSinglePlayerTime" ), title2 );
		}
		if ( scoreManager.gotNewScoreRecord )
		{
			// The notice copies the personal-best cell and shifts it 300 layout units right, so it
			// sits on the same row.
			newScoreRecordRect = personalScoreRect;
			newScoreRecordRect.x = newScoreRecordRect.x + 300;
			GUI.Label( newScoreRecordRect, "Improved Score!", improvedRecord );
		}
		if ( scoreManager.gotNewTimeRecord )
		{
			newTimeRecordRect = personalTimeRect;
			newTimeRecordRect.x = newTimeRecordRect.x + 300;
			GUI.Label( newTimeRecordRect, "Improved Time!", improvedRecord );
		}
		if ( scoreManager.gotNewKillstreakRecord )
		{
			newKillStreakRecordRect = personalKillStreakRect;
			newKillStreakRecordRect.x = newKillStreakRecordRect.x + 300;
			GUI.Label( newKillStreakRecordRect, "Improved KillStreak!", improvedRecord );
		}
		// Closes the compareGroupRect group; the rank labels below use plain layout coordinates.
		GUI.EndGroup();
		GUI.Label( onlineRankNameRect, "Online Rank:", title1 );
		// Within this class, rank changes only through LoopAnimation, so it shows its initial text
		// or a loading frame.
		GUI.Label( onlineRankRect, rank, rankStyle );
	}

	public virtual void Main()
	{
	}

}
