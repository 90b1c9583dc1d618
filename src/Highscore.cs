/*
 * Submits the finished run's score to a remote score service, then fetches leaderboard data. Start
 * reads the totals from the ScoreManager, offsets each by theKey, formats the play time, picks
 * solo or team endpoints and names, then starts postScore. postScore chains into GetTop10, which
 * starts GetNames and GetRank side by side. Only GetRank keeps its reply, writing it into the
 * ScoreScreen on this object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Highscore : MonoBehaviour
{
    /// <summary>
    /// Appended last to the hashed string in postScore, so the server must hash the same fields in
    /// the same order with this value.
    /// </summary>
    private string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
    private string addScoreUrl = "http://game-scores.example/scores/addscore.php?"; //be sure to add a ? to your url

    private string highscoreUrl = "http://game-scores.example/scores/display.php";
    private string locationUrl = "http://game-scores.example/scores/display2.php";
    private string namesUrl = "http://game-scores.example/scores/displayName.php";
    private string lowerRankUrl;

    public string seconds;
    public string minutes;
    public string hours;
    public string playTime;
    public string name1;
    public int theKey;

    public ScoreManager scoreManager;

    long finalScore;
    int finalKillStreak;

    public void Start()
    {
        // Needs an object named ScoreManager2 with a ScoreManager in the scene; if Find returns
        // null, the next line throws.
        this.scoreManager = (ScoreManager)GameObject.Find("ScoreManager2").GetComponent(typeof(ScoreManager));

        theKey = scoreManager.theKey;

        // theKey is added to every value sent: the three time parts, the score and the kill
        // streak.
        int secs = scoreManager.seconds + theKey;
        int mins = scoreManager.minutes + theKey;
        int hrs = scoreManager.hours + theKey;

        string sec = null;
        string min = null;
        string hr = null;

        // Pads to two digits: secs 7 gives "07", secs 42 stays "42", and 100 or more keeps all its
        // digits.
        if (secs < 10 )
        {
            sec = "0" + (secs.ToString());
        }
        else
        {
            sec = secs.ToString();
        }

        if (mins < 10 )
        {
            min = "0" + (mins.ToString());
        }
        else
        {
            min = mins.ToString();
        }

        if (hrs < 10 )
        {
            hr = "0" + (hrs.ToString());
        }
        else
        {
            hr = hrs.ToString();
        }


        // With hrs 1, mins 5 and secs 30 this yields "01:05:30".
        playTime = hr + ":" + min + ":" + sec;

        // Team play swaps all four endpoints and sends the team name instead of the player name,
        // both read from the InGameMenu on MainMenu2.
        if (scoreManager.isMultiplayer == true)
        {
            addScoreUrl = "http://game-scores.example/scores/addscore-team.php?";
            highscoreUrl = "http://game-scores.example/scores/display-team.php";
            locationUrl = "http://game-scores.example/scores/display2-team.php";
            namesUrl = "http://game-scores.example/scores/displayName-team.php";
            name1 = ((InGameMenu)GameObject.Find("MainMenu2").GetComponent("InGameMenu")).teamName;

        }
        else
        {
            name1 = ((InGameMenu)GameObject.Find("MainMenu2").GetComponent("InGameMenu")).playerName;
        }


        finalScore = scoreManager.score + theKey;
        int killStreak = scoreManager.highestKillStreak + theKey;

        // The kill streak is sent as the multiplier parameter.
        StartCoroutine(postScore(name1, finalScore.ToString(), killStreak.ToString(), playTime));


    }


    public IEnumerator postScore(string name, string score, string multiplier, string time) {

        Debug.Log("Sending :" + name + "/" + score + "/"+ multiplier + "/" + time);
        Debug.Log("Sending highscore information");
        // The hash covers name, score, multiplier and time in that order, using the unescaped
        // name, then secretKey.
        string hash = Md5.Md5Sum(name + score + multiplier + time + secretKey);
        // Only the name is URL-escaped; the numbers and the colon-separated time go in as they
        // are.
        string highscore_url = (((addScoreUrl + "name=" + WWW.EscapeURL(name)) + "&score=" + score) + "&multiplier=" + multiplier + "&time=" + time) + "&hash=" + hash;
        WWW hs_post = new WWW(highscore_url);
        // Yielding the WWW suspends the coroutine until the request finishes.
        yield return hs_post;
        Debug.Log("Information send and accepted, request downloading highscore list");

        if (hs_post.error != null && !string.IsNullOrEmpty(hs_post.error))
            MonoBehaviour.print("There was an error posting the high score: " + hs_post.error);

        // The leaderboard fetch starts whether or not the post failed.
        StartCoroutine(GetTop10());
    }


    public IEnumerator GetTop10() {
        Debug.Log("Downloading highscore list");
        WWW hs_get = new WWW(highscoreUrl);
        yield return hs_get;
        Debug.Log("Download finished, passing highscore list");



        if (hs_get.error != null && !string.IsNullOrEmpty(hs_get.error))
            MonoBehaviour.print("There was an error getting the highscore list: " + hs_get.error);

        else
            Debug.Log("Score displayed");



        // Both start after the list download regardless of its error, and may finish in either
        // order.
        StartCoroutine(GetNames());
        StartCoroutine(GetRank());

    }

    public IEnumerator GetNames() {

        Debug.Log("Downloading highscore name list");
        WWW hs_get = new WWW(namesUrl);
        yield return hs_get;
        Debug.Log("Download finished, passing highscore name list");


        if (hs_get.error != null && !string.IsNullOrEmpty(hs_get.error))
            MonoBehaviour.print("There was an error getting the highscore name list: " + hs_get.error);

        else
            Debug.Log("Names displayed");

    }

    public IEnumerator GetRank() {

        Debug.Log("Downloading Rank");
        WWW hs_get = new WWW(locationUrl);
        yield return hs_get;
        Debug.Log("Download finished, passing rank");

        if (hs_get.error != null && !string.IsNullOrEmpty(hs_get.error))
            MonoBehaviour.print("There was an error getting the rank: " + hs_get.error);

        else {
            // The raw reply text becomes the rank, which needs a ScoreScreen component on this
            // same object.
            Debug.Log("Rank displayed");
            ((ScoreScreen)gameObject.GetComponent("ScoreScreen")).rank = hs_get.text;
        }
    }
}
