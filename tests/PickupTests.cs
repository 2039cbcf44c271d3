/*
 * Checks pickups in play: a coin scores and comes back, Boost and TurnBoost wear off, the Bubble
 * makes the Tower bounce the plane, and random balloons bob.
 */
using UnityEngine;
using Xunit;

public class PickupTests {
	[Fact]
	public void ACoinTakenScoresAndGoes() {
		Game.Start();
		Game.Play("wait 1");
		Assert.NotNull(GameObject.Find("Coin(Clone)"));
		// The coin spot lies on the flight circle, so the plane takes a coin, worth 10, without
		// steering.
		Game.Until(() => GameLogic.score > 0, 400);
		Assert.Equal(10, GameLogic.score);
		Game.Play("wait 1");
		Assert.Null(GameObject.Find("Coin(Clone)"));
		Game.Play("hold LeftArrow 600");
		Assert.NotNull(GameObject.Find("Coin(Clone)"));
	}

	[Fact]
	public void BoostSpeedsUpThenEasesBack() {
		Game.Start();
		Game.Play("hold LeftArrow 60");
		Game.TakePowerup(0);
		Assert.Equal(1.5f, PowerupBoost.boostMod);
		// The speed is the base sum times the boost, so with score 10 and pointsBoost p it is (13
		// - p) * 1.5.
		Assert.Equal((3 + GameLogic.score - PlaneBaseRotate.pointsBoost) * 1.5f, PlaneBaseRotate.speed, 3);
		Assert.Equal("Boost", Game.Text("PowerupName"));
		Assert.Equal("Boost icon", Game.Get<UnityEngine.UI.Image>("PowerupIcon").sprite.name);
		Game.Play("wait 120");
		Assert.Equal("", Game.Text("PowerupName"));
		Game.Play("wait 200");
		Assert.InRange(PowerupBoost.boostMod, 1.01f, 1.49f);
		Game.Play("wait 60");
		Assert.Equal(1, PowerupBoost.boostMod);
	}

	[Fact]
	public void TurnBoostTurnsFasterWhileOn() {
		Game.Start();
		Game.TakePowerup(3);
		Assert.Equal(2, PowerupTurnBoost.mod);
		var pivot = GameObject.Find("Plane").transform;
		Game.Play("hold RightArrow 30");
		// With mod 2, thirty frames of right turn reach 55 to 65 degrees, about twice the 20 to 40
		// degrees that thirty frames of left turn give in FlightTests.
		Assert.InRange(pivot.rotation.eulerAngles.y, 55, 65);
		Game.Play("wait 300");
		Assert.Equal(1, PowerupTurnBoost.mod);
	}

	[Fact]
	public void BehindTheBubbleTheTowerBouncesAndTheBubblePops() {
		Game.Start();
		Game.Until(() => Vector3.Angle(Game.Plane.position, Vector3.up) > 15);
		Game.TakePowerup(4);
		Assert.True(BubbleBounce.activated);
		Assert.True(GameObject.Find("Bubble").renderer.enabled);
		Game.Until(() => BubbleBounce.bounce, 600);
		Game.Until(() => !BubbleBounce.activated, 70);
		Assert.False(crash.crashed);
		Game.Play("wait 1");
		Assert.Null(GameObject.Find("Bubble"));
	}

	[Fact]
	public void RandomBalloonsDriftOutAndBob() {
		Game.Start();
		Game.Play("wait 2");
		var balloon = ((Component)UnityEngine.Object.FindObjectsOfType(typeof(BalloonAnimation))[0]).gameObject;
		float last = balloon.transform.position.magnitude, rose = 0, sank = 0;
		for (int i = 0; i < 120; i++) {
			Engine.Frame();
			float now = balloon.transform.position.magnitude;
			// Each frame's distance from the planet's centre is compared with the last one. Seeing
			// both a rise and a fall shows the bobbing.
			if (now > last) rose++; else sank++;
			last = now;
		}
		Assert.True(rose > 0 && sank > 0);
	}
}
