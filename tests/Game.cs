using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// builds the example's scene and plays it, as a player at the keyboard would
static class Game {
	/// <summary>
	/// This is a loopback address where the tests start no server, so leaderboard requests fail.
	/// </summary>
	public const string NoServer = "http://127.0.0.1:9/";

	// a new scene, with the statics that a fresh start of the game would have
	public static void Build(string url = NoServer) {
		// These statics outlive a scene, and Scene.Build does not reset them.
		GameLogic.inGame = false;
		BubbleBounce.pop();
		PowerupBoost.boostMod = PowerupTurnBoost.mod = 1;
		Scene.Build(url);
	}

	public static void Start(string url = NoServer) {
		Build(url);
		Play("click Skip");
	}

	/// <summary>
	/// Any printed message, such as "not interactable", fails the test. Tests that expect one call
	/// Scene.Play directly.
	/// </summary>
	public static void Play(string line) => Assert.Equal("", Scene.Play(line));

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static string Text(string name) => Get<Text>(name).text;

	public static Transform Plane => GameObject.Find("planetwo").transform;

	// plays frames until done, failing after max of them
	public static void Until(Func<bool> done, int max = 3000) {
		// done is checked before each frame, so a condition that is already true plays no frames.
		for (int i = 0; i < max && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	// drops one of the dropper's power-ups (Boost, Grow, Shrink, TurnBoost, Bubble) onto the plane
	public static void TakePowerup(int type) {
		var prefab = Get<PowerupDropper>("PowerupDropper").types[type];
		UnityEngine.Object.Instantiate(prefab, Plane.position, Quaternion.identity);
		// Two frames give the pickup time to be taken.
		Play("wait 2");
	}
}
