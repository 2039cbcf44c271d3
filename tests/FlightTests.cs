/*
 * Flies the plane with held keys and checks its height limits, turning, the Tower crash, and the
 * side sensors turning it away from a wall.
 */
using UnityEngine;
using Xunit;

public class FlightTests {
	[Fact]
	public void UpClimbsToTheCeilingAndDownStopsAboveTheBuildings() {
		Game.Start();
		Game.Play("hold UpArrow+LeftArrow 700");
		Assert.Equal(22, Game.Plane.localPosition.y, 3);
		Game.Play("hold A+LeftArrow 900");
		// The dive stops at 8.6, which is above the buildings standing 8 units from the centre.
		Assert.Equal(8.6f, Game.Plane.localPosition.y, 3);
		Assert.False(crash.crashed);
	}

	[Fact]
	public void TurningChangesTheHeading() {
		Game.Start();
		var pivot = GameObject.Find("Plane").transform;
		Game.Play("hold LeftArrow 30");
		float left = pivot.rotation.eulerAngles.y;
		Assert.InRange(left, 320, 340);
		Assert.True(Game.Get<TurnTilt>("PlaneMesh").transform.localRotation.eulerAngles.z > 180);
		Game.Play("hold RightArrow 40");
		Assert.InRange(pivot.rotation.eulerAngles.y, 0, 20);
	}

	[Fact]
	public void FlyingIntoTheTowerCrashesAndEndsTheRun() {
		Game.Start();
		Game.Until(() => crash.crashed);
		// GameLogic waits its crash time before ending the run, so the run is still on when the
		// crash is seen and again when crash.eg is set.
		Assert.True(GameLogic.inGame);
		Assert.False(Game.Get<Renderer>("PlaneMesh").enabled);
		Assert.NotNull(GameObject.Find("CrashFX(Clone)"));
		Game.Until(() => crash.eg);
		Assert.True(GameLogic.inGame);
		Game.Until(() => !GameLogic.inGame);
		Assert.True(GameObject.Find("CrashPanel").guiTexture.pixelInset.y < UnityEngine.Screen.height);
		Assert.NotNull(GameObject.Find("GameOver"));
		Game.Play("wait 1");
		Assert.True(Vector3.Distance(new Vector3(0, 12, 0), Game.Plane.position) < .01f);
	}

	[Fact]
	public void ASideSensorTouchingTheWorldTurnsThePlaneAway() {
		Game.Start();
		var wall = new GameObject("Wall");
		wall.tag = "world";
		// The gap from the sensor's centre is 0.5, which is less than 0.3 + 0.4 = 0.7, so the
		// wall's trigger overlaps the sensor's.
		wall.transform.position = GameObject.Find("leftSensor").transform.position + Vector3.left * .5f;
		wall.AddComponent<Collider>().radius = .4f;
		Game.Play("wait 4");
		Assert.True(Sensors.bouncing);
		Assert.True(Sensors.bd[(int)Sensors.dir.left]);
		Assert.InRange(GameObject.Find("Plane").transform.rotation.eulerAngles.y, 180, 359);
		UnityEngine.Object.Destroy(wall);
		Game.Play("wait 3");
		Assert.False(Sensors.bouncing);
	}
}
