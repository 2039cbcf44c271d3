/*
 * Checks the floating buildings through play: the gauges follow a lifting building, a building
 * left to float away ends the run, and taking its balloons brings it down while another starts
 * lifting.
 */
using UnityEngine;
using Xunit;

public class BuildingTests {
	static UniBuilding[] Buildings => Game.Get<UniBuildings>("Buildings").ef;

	[Fact]
	public void TheLiftingBuildingsHeightShowsOnTheGauges() {
		Game.Start();
		Game.Play("hold LeftArrow 300");
		Assert.Equal(1, Buildings[0].state);
		float height = Buildings[0].height;
		Assert.InRange(height, .05f, .5f);
		// The slider, the Reveal bar (1 minus height) and the dome's alpha must all match the
		// building's height to two decimal places.
		Assert.Equal(height, Game.Get<UnityEngine.UI.Slider>("Height").value, 2);
		Assert.Equal(1 - height, GameObject.Find("Reveal").transform.localScale.x, 2);
		Assert.Equal(height, Game.Get<Renderer>("DomeMesh").material.color.a, 2);
		Assert.EndsWith("0m", Game.Text("CompassText"));
		Assert.Contains(Game.Get<TextMesh>("Description").text, Buildings[0].textBelowList);
	}

	[Fact]
	public void ABuildingLeftToFloatAwayEndsTheRun() {
		Game.Start();
		Input.held.Add(KeyCode.LeftArrow);
		Game.Until(() => !GameLogic.inGame, 2000);
		Assert.InRange(Time.time, 24, 30);
		// crash.eg being false shows that this end came from the building and not from a crash.
		Assert.False(crash.eg);
		Assert.Equal(3, Buildings[0].state);
		Assert.NotNull(GameObject.Find("GameOver"));
		Game.Until(() => Buildings[0].state == 0);
	}

	[Fact]
	public void TakingItsBalloonsBringsItDownAndAnotherLifts() {
		Game.Start();
		Game.Play("wait 1");
		Assert.Equal(1, Buildings[0].state);
		Game.Until(() => Buildings[0].state != 1, 600);
		Assert.Equal(2, Buildings[0].state);
		Assert.Equal(110, GameLogic.score);
		Game.Play("wait 1");
		// A sum of 1 means exactly one of the other two buildings is lifting while the other sits.
		Assert.Equal(1, Buildings[1].state + Buildings[2].state);
		var lifting = Buildings[1].state == 1 ? Buildings[1] : Buildings[2];
		Assert.Equal(lifting.balloonT, UniBuildings.BalloonPos);
		Game.Until(() => Buildings[0].state == 0, 300);
	}
}
