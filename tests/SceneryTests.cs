/*
 * Exercises the built scene end to end: each test calls Game.Build first, then drives it with
 * Game.Play commands, Game.Until polling or Engine.Frame steps, and checks found objects, shown
 * text and textures.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTests {
	[Fact]
	public void EachTermsButtonShowsItsText() {
		Game.Build();
		Assert.Null(GameObject.Find("TermsPanel"));
		// The panel is never closed between clicks, so each click must replace the text in place;
		// Privacy goes last for the check after the loop.
		foreach (var (button, file) in new[] { ("Terms", "tAndC"), ("EULA", "EULA"), ("Privacy", "priv") }) {
			Game.Play("click " + button);
			Assert.Equal(((TextAsset)Resources.Load(file)).text, Game.Text("TermsText"));
		}
		Assert.StartsWith("Privacy", Game.Text("TermsText"));
		Game.Play("click Close");
		Assert.Null(GameObject.Find("TermsPanel"));
	}

	[Fact]
	public void TheVehicleDrivesToItsNextNode() {
		Game.Build();
		var vehicle = GameObject.Find("Vehicle").transform;
		Assert.True(Vector3.Distance(vehicle.position, GameObject.Find("Node1").transform.position) < .05f);
		// Polls until the vehicle is within 0.02 of Node2, with 300 as the limit.
		Game.Until(() => Vector3.Distance(vehicle.position, GameObject.Find("Node2").transform.position) < .02f, 300);
		Assert.NotNull(GameObject.Find("Marker(Clone)"));
		Assert.True(GameObject.Find("Windmill").animation.isPlaying);
		Assert.Equal(22.2f, GameObject.Find("Gameshell").transform.localPosition.y);
	}

	[Fact]
	public void TheFrameAnimationCyclesItsFrames() {
		Game.Build();
		var shown = new List<string>();
		var material = GameObject.Find("Intro").renderer.material;
		for (int i = 0; i < 40; i++) {
			var name = material.mainTexture ? material.mainTexture.name : null;
			// Records a name only when it differs from the last one, so frames held across steps
			// collapse into one entry; null stands for no texture.
			if (shown.Count == 0 || shown[shown.Count - 1] != name) shown.Add(name);
			Engine.Frame();
		}
		// Expects the cycle to wrap from frame004 back to frame001 within the 40 steps.
		Assert.Equal(new[] { "frame002", "frame003", "frame004", "frame001", "frame002" }, shown.GetRange(0, 5));
	}
}
