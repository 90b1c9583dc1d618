// The jobs that talk to the score and news server: the stand-in server runs in the test on a free
// loopback port, and the game's fixed addresses reach it through the proxy setting.
using System;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static Run;

public class ServerTests : IDisposable
{
	/// <summary>
	/// Port 0 leaves the choice of port to the server, which is read back through Port; the version
	/// string is what the game's update check compares against, as the last test shows by swapping
	/// it.
	/// </summary>
	ScoreServer server = new ScoreServer(0, "YOUR_SECRET_KEY", "Version 1.0");

	/// <summary>
	/// xUnit makes a new instance for each test, so every test points Run.Script's proxy at its own
	/// server; serverPort is static, which is why parallel runs are disabled.
	/// </summary>
	public ServerTests() { serverPort = server.Port; }

	public void Dispose()
	{
		server.Dispose();
		// Restoring 9 sends later tests' requests back to a closed port, as
		// UpdateCheckSaysItCannotConnectWithoutTheServer expects.
		serverPort = 9;
	}

	// The first way scores 60, the second 40.
	const string DieHigh = "hit Enemy3 Player\nframes 1\nwait 2.1\nhit Enemy2 Player\nframes 1\nwait 2.1\nhit Enemy Player\nframes 1\nwait 7\n";
	/// <summary>
	/// This differs from DieHigh only in the first hit, Enemy instead of Enemy3.
	/// </summary>
	const string DieLow = "hit Enemy Player\nframes 1\nwait 2.1\nhit Enemy2 Player\nframes 1\nwait 2.1\nhit Enemy Player\nframes 1\nwait 7\n";

	/// <summary>
	/// Reads what the server has stored, such as display.php, to check what the game posted.
	/// </summary>
	string Page(string page) => new HttpClient().GetStringAsync("http://127.0.0.1:" + server.Port + "/scores/" + page).Result;

	[Fact]
	public void TheScoreIsPostedWithItsHashAndTheOnlineRankIsShown()
	{
		// With 60 as the only posted score, the server ranks it 1 and the score screen draws that
		// rank as a label; nothing reaches the team page.
		string log = Script(SinglePlayer + DieHigh + "screen");
		Assert.Equal("Ann", Page("displayName.php"));
		Assert.StartsWith("60\t1\t", Page("display.php"));
		Assert.Equal("1", Get<ScoreScreen>("Main Camera").rank);
		Assert.Contains("Label \"1\" (707, 467, 133, 40)", log);
		Assert.Equal("", Page("displayName-team.php"));
	}

	[Fact]
	public void TopTenRanksUnlockChampionAndGrandChampionSingleAndTeam()
	{
		Script(SinglePlayer + DieHigh);
		Assert.True(Unlocked("Champion"));
		Assert.True(Unlocked("GrandChampion"));

		// The server still holds the 60 from the first run, so 40 ranks 2: still top ten, but not
		// first. GrandChampion being false shows that unlocks do not carry over between runs.
		Script(SinglePlayer + DieLow);
		Assert.Equal("Ann\nAnn", Page("displayName.php"));
		Assert.Equal("2", Get<ScoreScreen>("Main Camera").rank);
		Assert.True(Unlocked("Champion"));
		Assert.False(Unlocked("GrandChampion"));

		// The team score is first on the empty team table, so both team achievements unlock but
		// not the single-player Champion.
		Script(Multiplayer + "hit Enemy2 Player1\nframes 1\nwait 2.1\nhit Enemy3 Player2\nframes 1\nwait 2.1\nhit Rocket Player1\nframes 1\nwait 7");
		Assert.Equal("Duo", Page("displayName-team.php"));
		Assert.True(Unlocked("Champions"));
		Assert.True(Unlocked("GrandChampions"));
		Assert.False(Unlocked("Champion"));
	}

	[Fact]
	public void UpdateCheckSaysUpToDateOrNewVersion()
	{
		Assert.Contains("news=Game version : up to date.", Script("load MainMenu\nframes 2\nshow News news"));
		// The new server gets a new port, so serverPort must follow it before the next Script
		// call.
		server.Dispose();
		server = new ScoreServer(0, "YOUR_SECRET_KEY", "Version 1.1");
		serverPort = server.Port;
		Assert.Contains("news=New updates availible at www.game-site.example", Script("load MainMenu\nframes 2\nshow News news"));
	}
}
