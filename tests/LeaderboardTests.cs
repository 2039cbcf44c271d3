/*
 * Drives the high-score form and table against LeaderboardServer or against no server. Bad
 * initials and a bad email are refused, a submitted score opens the table on its row, the table
 * pages five rows at a time, and a dead server gives a message.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class LeaderboardTests {
	// the stand-in score server on a free loopback port
	static string StartServer() {
		// Port 0 lets the system pick a free port. The probe is stopped so the server can listen
		// there, and StartAsync is waited on so the server is up before the game calls it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		LeaderboardServer.Create(new[] { "--urls", url }).StartAsync().Wait();
		return url;
	}

	static void EndARun(string url) {
		Game.Start(url);
		Game.Until(() => GameObject.Find("GameOver"));
		Game.Play("click Submit");
	}

	static void Fill(string initials, string email) {
		Game.Play("type Initials " + initials);
		Game.Play("type Email " + email);
		Game.Play("click Check");
		Assert.False(Game.Get<UnityEngine.UI.Button>("SubmitScore").interactable);
		Game.Play("click Agree");
		Game.Play("click SubmitScore");
	}

	[Fact]
	public void BannedInitialsAndABadEmailAreRefused() {
		EndARun(Game.NoServer);
		Fill("ass", "nobody.example");
		Assert.Equal("", Game.Get<UnityEngine.UI.InputField>("Initials").text);
		Assert.Equal("Please Enter Valid Initials", Game.Text("InitialsHint"));
		Assert.Equal("Please Enter Valid email address", Game.Text("EmailHint"));
		Assert.NotNull(GameObject.Find("Check"));
		Assert.Null(GameObject.Find("SubmitScore"));
	}

	[Fact]
	public void ASubmittedScoreOpensTheTableOnThePlayersRow() {
		var url = StartServer();
		EndARun(url);
		Fill("zoe", "zoe@example.com");
		Assert.Equal("SUBMITTING..", Game.Text("SubmitText"));
		Game.Play("wait 3");
		Assert.NotNull(GameObject.Find("Leaderboard"));
		// The typed initials come back in capitals. With one score on a new server, the player's
		// row is first and marked selected.
		Assert.Equal("ZOE", Game.Text("Name1"));
		Assert.Equal(GameLogic.score.ToString(), Game.Text("Points1"));
		Assert.Equal("selected", Game.Get<UnityEngine.UI.Image>("Row1").sprite.name);
		Assert.Equal("lime", Game.Get<UnityEngine.UI.Image>("Row2").sprite.name);
	}

	[Fact]
	public void TheTablePagesByFive() {
		var url = StartServer();
		// Seven scores go straight to the server, from P1 with 10 up to P7 with 70. The server
		// keeps them best first, so page one runs from P7 down to P3, and page two holds #6 P2, #7
		// P1 and an empty third row.
		using (var http = new HttpClient())
			for (int i = 1; i <= 7; i++)
				http.PostAsync(url + "scores", new FormUrlEncodedContent(new Dictionary<string, string> {
					{ "name", "P" + i }, { "score", (i * 10).ToString() }, { "email", "p@q.rs" }, { "time", "1" } })).Result.EnsureSuccessStatusCode();
		Game.Build(url);
		Game.Play("click HighScores");
		Game.Play("wait 3");
		Assert.Equal("#1", Game.Text("Place1"));
		Assert.Equal("P7", Game.Text("Name1"));
		Assert.Equal("Up: not interactable\n", Scene.Play("click Up"));
		Assert.Equal("Mine: not interactable\n", Scene.Play("click Mine"));
		Game.Play("click Down");
		Game.Play("wait 1");
		Assert.Equal("#6", Game.Text("Place1"));
		Assert.Equal("P1", Game.Text("Name2"));
		Assert.Equal("", Game.Text("Name3"));
		Assert.Equal("Down: not interactable\n", Scene.Play("click Down"));
		Game.Play("click Top");
		Assert.Equal("P7", Game.Text("Name1"));
	}

	[Fact]
	public void WithTheServerDownTheTableSaysSo() {
		// Game.NoServer points at port 9 on loopback, so the table shows the access message and
		// Top stays off.
		Game.Build();
		Game.Play("click HighScores");
		Game.Play("wait 1");
		Assert.Equal("Unable to access leaderboard info", Game.Text("Name1"));
		Assert.Equal("Top: not interactable\n", Scene.Play("click Top"));
	}
}
