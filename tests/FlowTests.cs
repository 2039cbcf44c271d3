/*
 * Walks the menus as a player would. Play shows the tutorial screens before the run starts, and a
 * run shows its score and time, ends on the game-over canvas and starts again from PlayAgain.
 */
using UnityEngine;
using Xunit;

public class FlowTests {
	[Fact]
	public void PlayShowsTheTutorialScreensThenStartsTheRun() {
		Game.Build();
		Game.Play("click Play");
		Assert.Equal("Turn", Game.Get<UnityEngine.UI.Image>("Screen").sprite.name);
		Game.Play("wait 130");
		Assert.Equal("Climb", Game.Get<UnityEngine.UI.Image>("Screen").sprite.name);
		Assert.False(GameLogic.inGame);
		Game.Play("wait 220");
		Assert.True(GameLogic.inGame);
		Assert.NotNull(GameObject.Find("Score"));
		Assert.Null(GameObject.Find("Screen"));
	}

	[Fact]
	public void ARunShowsScoreAndTimeThenEndsAndStartsAfresh() {
		Game.Start();
		// The hint is inactive at first and is found after 150 frames, when the clock shows 0:02.
		Assert.Null(GameObject.Find("Hint"));
		Game.Play("wait 150");
		Assert.Equal("Time:\n0:02", Game.Text("Time"));
		Assert.NotNull(GameObject.Find("Hint"));
		Assert.Equal(GameLogic.score.ToString(), Game.Text("Score"));

		Game.Until(() => GameObject.Find("GameOver"));
		Assert.False(GameLogic.inGame);
		int final = GameLogic.score;
		float time = GameLogic.lastTime;
		Game.Play("wait 120");
		Assert.Equal(final.ToString(), Game.Text("FinalScore"));
		// Once the run has ended, runTime returns lastTime, so it is unchanged 120 frames later.
		Assert.Equal(time, GameLogic.runTime());
		Assert.True(Game.Get<UnityEngine.UI.Button>("Submit").interactable);

		Game.Play("click PlayAgain");
		Game.Play("wait 1");
		Assert.True(GameLogic.inGame);
		Assert.Equal(0, GameLogic.score);
		Assert.Equal("Time:\n0:00", Game.Text("Time"));
		Assert.True(Vector3.Distance(new Vector3(0, 12, 0), Game.Plane.position) < .01f);
	}
}
