// The example plays Unity's part: it builds the game's scene in code, as the editor would have
// saved it, and plays the input lines (wait, hold, click, type, screen) frame by frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole game scene in code and then drives it from text lines. Build wires up every
/// object and component. Play turns each input line into held keys, clicks, typed text or a
/// printout from Screen. Frames, click and Screen all find objects by name, so the names given here
/// are the ones the tests use.
/// </summary>
public static class Scene {
	/// <summary>
	/// Makes an empty object. The tag is set only when one is given, and the parent only when it
	/// exists. pos is set as localPosition after parenting, so it is relative to the parent, or to
	/// the world when there is no parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, Vector3 pos = default, string tag = null) {
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = pos;
		return g;
	}

	/// <summary>
	/// Same as Obj but with a Renderer added. Screen reports every object with an enabled Renderer
	/// by its position, so this is what makes an object count as seen.
	/// </summary>
	static GameObject Shown(string name, GameObject parent = null, Vector3 pos = default, string tag = null) {
		var g = Obj(name, parent, pos, tag);
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>
	/// Gives g a trigger collider of the given radius rather than a solid one.
	/// </summary>
	static Collider Trigger(GameObject g, float radius) {
		var c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = true;
		return c;
	}

	static Text Label(string name, GameObject parent, string text = "") {
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Btn(string name, GameObject parent, Action onClick) {
		var b = Obj(name, parent).AddComponent<Button>();
		b.onClick.AddListener(onClick);
		return b;
	}

	static Image Img(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

	/// <summary>
	/// The placeholder is a child Text named after the field plus "Hint". For example, "Initials"
	/// gets "InitialsHint", which is the label the form tests read for error messages.
	/// </summary>
	static InputField Field(string name, GameObject parent) {
		var f = Obj(name, parent).AddComponent<InputField>();
		f.placeholder = Label(name + "Hint", f.gameObject);
		return f;
	}

	// a point on the plane's flight circle (it starts over the top and rolls towards -z)
	static Vector3 Along(float degrees, float height) => Quaternion.AngleAxis(degrees, Vector3.left) * new Vector3(0, height, 0);

	/// <summary>
	/// Builds a pickup template for spawners to copy: a tag, a Renderer, a 1.5 trigger, and a T
	/// component given its points, its display name tret and a TargetPolys child. Power-ups also
	/// get a sprite named tret plus " icon", for example "Boost icon".
	/// </summary>
	static GameObject Prefab<T>(string name, string tag, int points, string tret) where T : Pickups {
		var g = GameObject.Prefab(name);
		g.tag = tag;
		g.AddComponent<Renderer>();
		Trigger(g, 1.5f);
		var p = g.AddComponent<T>();
		p.pointValue = points;
		p.tret = tret;
		p.pos = g.transform;
		p.pickUpAudio = new AudioClip();
		p.TargetPolys = Shown("TargetPolys", g);
		if (p is Powerups up) up.icon = new Sprite { name = tret + " icon" };
		return g;
	}

	/// <summary>
	/// Creates a shown spawner object with a T component and sets T's public field Grav to the
	/// planet by reflection. Every T used here must declare a public field with exactly that name,
	/// because GetField otherwise returns null and SetValue then throws.
	/// </summary>
	static T Spawner<T>(string name, GameObject parent, Vector3 pos, Transform grav) where T : Component {
		var g = Shown(name, parent, pos);
		var s = g.AddComponent<T>();
		typeof(T).GetField("Grav").SetValue(s, grav);
		return s;
	}

	public static void Build(string url) {
		Engine.Reset();
		// Keys held by Frames are cleared here, so no key from an earlier scene is still down.
		Input.held.Clear();

		// System
		var system = Obj("System");
		var gl = system.AddComponent<GameLogic>();
		var gc = gl.gc = system.AddComponent<GuiControls>();
		system.AddComponent<Score>();
		system.AddComponent<GameInput>();
		system.AddComponent<GameSettings>();
		var server = system.AddComponent<Server>();
		server.url = url.EndsWith("/") ? url : url + "/";

		// world
		var planet = Shown("Planet", null, Vector3.zero, "world");
		Trigger(planet, 7);
		var grav = planet.transform;
		// The Tower is a world trigger of radius 3, centred 13 up at 60 degrees along the flight
		// circle. The plane, 12 up, passes 1 unit from that centre, so a run left alone flies into
		// it.
		Trigger(Shown("Tower", null, Along(60, 13), "world"), 3);

		// the plane: a pivot at the centre, rolled round by PlaneBaseRotate
		var pivot = Obj("Plane");
		var rotate = pivot.AddComponent<PlaneBaseRotate>();
		// The plane sits 12 units up on a pivot at the planet's centre, so turning the pivot moves
		// it round the planet. The tests check that it is back at (0, 12, 0) after a restart.
		var plane = Obj("planetwo", pivot, new Vector3(0, 12, 0), "plane");
		Trigger(plane, .5f);
		plane.AddComponent<Gravity>();
		var crashFx = plane.AddComponent<crash>();
		crashFx.PlaneObject = plane;
		crashFx.PlaneDirection = pivot;
		crashFx.specialFxPoint = plane;
		crashFx.prefabFX = GameObject.Prefab("PickupFX");
		crashFx.prefabFX.AddComponent<ParticleSystem>();
		crashFx.deathpfFX = GameObject.Prefab("CrashFX");
		crashFx.deathpfFX.AddComponent<ParticleSystem>();
		rotate.meshObject = Shown("PlaneMesh", plane);
		rotate.meshObject.AddComponent<TurnTilt>();
		// sides[i] is the offset for the sensor whose enum value is i, so this array must follow
		// the order of Sensors.dir. Each sensor's name comes from the enum, for example
		// "leftSensor".
		var sides = new[] { new Vector3(0, 0, -1), new Vector3(0, 0, 1), Vector3.left, Vector3.right, Vector3.up, Vector3.down };
		for (int i = 0; i < 6; i++) {
			var sensor = Obj(((Sensors.dir)i) + "Sensor", plane, sides[i]);
			Trigger(sensor, .3f);
			sensor.AddComponent<Sensors>().Position = (Sensors.dir)i;
		}
		Trigger(Obj("TargetBeam", plane, new Vector3(0, 0, -4), "TargetBeam"), 2);
		var bubble = Shown("Bubble", plane);
		bubble.AddComponent<BubbleBounce>();
		plane.AddComponent<BubbleCore>().bubble = bubble;
		var shield = Obj("ShieldPivot", plane).AddComponent<shieldPivotPos>();
		shield.pos = pivot.transform;
		shield.plane = plane.transform;
		var follow = Obj("CameraFollow", plane, new Vector3(0, 4, 6));
		// CameraFollow and CameraAnchor start at the same offset from the plane, (0, 4, 6).
		// SetBackToParent is given the anchor's transform.
		follow.AddComponent<SetBackToParent>().planeLocation = Obj("CameraAnchor", plane, new Vector3(0, 4, 6)).transform;

		var cam = Obj("Main Camera", null, new Vector3(0, 40, 40), "MainCamera");
		cam.AddComponent<Camera>();
		var ct = cam.AddComponent<CameraTransition>();
		ct.endTarget = follow.transform;
		ct.resetTarget = Obj("CameraReset", null, new Vector3(0, 40, 40)).transform;
		ct.crashTarget = Obj("CameraCrash", plane, new Vector3(0, 6, 8)).transform;
		// The reset view looks at the planet's centre from (0, 40, 40), the same place the camera
		// starts.
		ct.resetTarget.LookAt(grav);
		Obj("CrashPanel").AddComponent<GUITexture>().gameObject.AddComponent<sizeDescription>();

		// canvases
		var canvases = new GameObject[6];
		// The array index is the canvas number that GoToCanvas takes: 0 menu, 1 tutorial, 2 HUD, 3
		// game over, 4 score form, 5 leaderboard. GameLogic's default gameOverCanvas of 3 relies
		// on this order.
		for (int i = 0; i < 6; i++) canvases[i] = Obj(new[] { "Menu", "TutorialScreens", "Game", "GameOver", "ScoreForm", "Leaderboard" }[i]);
		gc.canvases = canvases;
		GameObject menu = canvases[0], hud = canvases[2], over = canvases[3], formCanvas = canvases[4], board = canvases[5];

		var tutorial = canvases[1].AddComponent<Tutorial>();
		tutorial.image = Img("NextScreen", canvases[1]);
		tutorial.image2 = Img("Screen", canvases[1]);
		// The tutorial screens are sprites named Turn, Climb and Balloons, which are the names the
		// flow test reads from the "Screen" image.
		tutorial.screens = new[] { "Turn", "Climb", "Balloons" }.Select(n => new Sprite { name = n }).ToArray();
		tutorial.gc = gc;
		tutorial.gl = gl;

		// buildings
		var buildings = Obj("Buildings");
		var ub = buildings.AddComponent<UniBuildings>();
		var compassText = Label("CompassText", hud);
		// The buildings stand 8 units from the centre at 30, 200 and 300 degrees along the flight
		// circle. Setting up to the position points each one away from the planet, whose centre is
		// the origin.
		float[] sites = { 30, 200, 300 };
		ub.ef = new UniBuilding[3];
		for (int i = 0; i < 3; i++) {
			var b = Shown("Building" + (i + 1), buildings, Along(sites[i], 8));
			b.transform.up = b.transform.position;
			var ef = ub.ef[i] = b.AddComponent<UniBuilding>();
			ef.grav = grav;
			ef.UB = ub;
			ef.text = "Building " + (i + 1);
			ef.textBelowList = new[] { "Bring it down!", "Fly through its balloons", "Hurry!" };
			var balloons = Spawner<CoinSpawn>("Balloons" + (i + 1), b, new Vector3(0, 1.5f, 0), grav);
			ef.balloonT = balloons.transform;
			// The balloon template is built once per building, and its FB is set on the template.
			// Every balloon this spawner copies therefore points back at its own building, and
			// each is worth 100 points.
			balloons.Coin = Prefab<Pickups>("BuildingBalloon", "PickUpBalloon", 100, "Balloons");
			balloons.Coin.GetComponent<Pickups>().FB = ef;
		}
		// Each building's entry lists the other two indexes, so building 0 is next to 1 and 2.
		ub.adjacencies = new[] { new[] { 1, 2 }, new[] { 0, 2 }, new[] { 0, 1 } }.Select(a => new MultiDimensionalInt { intArray = a }).ToArray();
		var dome = Obj("Dome").AddComponent<domeAboveBuildings>();
		dome.UB = ub;
		dome.mesh = Shown("DomeMesh", dome.gameObject);
		var compass = Shown("Compass").AddComponent<CompassScript>();
		compass.textBox = compassText;
		compass.UB = ub;
		compass.compassLocation = Obj("CompassLocation", plane, new Vector3(0, 1, -2));
		Obj("Description", null, new Vector3(0, 0, 9)).AddComponent<TextMesh>().gameObject.AddComponent<floatingScriptDescription>();

		// pickups
		Spawner<CoinSpawn>("CoinSpot", null, Along(15, 12), grav).Coin = Prefab<Pickups>("Coin", "Pickup", 10, "Coin");
		var randomBalloons = Spawner<CoinRandSpawner>("RandomBalloons", null, Vector3.zero, grav);
		randomBalloons.Coin = Prefab<Pickups>("Balloon", "randomSpawnBalloons", 50, "Balloon");
		var bob = randomBalloons.Coin.AddComponent<BalloonAnimation>();
		bob.animType = animTypes.BobbingAndSpinning;
		bob.BobRate = 2;
		// (0, 12, 0) turned 30 degrees about z gives about (-6, 10.39, 0), which is off the
		// plane's start circle in the y-z plane.
		var dropper = Spawner<PowerupDropper>("PowerupDropper", null, Quaternion.AngleAxis(30, Vector3.forward) * new Vector3(0, 12, 0), grav);
		// The order here is the index Game.TakePowerup takes: 0 Boost, 1 Grow, 2 Shrink, 3
		// TurnBoost, 4 Bubble. Grow and Shrink are plain Pickups, so they get no icon.
		dropper.types = new[] {
			Prefab<PowerupBoost>("Boost", "Pickup", 20, "Boost"), Prefab<Pickups>("Grow", "Pickup", 20, "Grow"),
			Prefab<Pickups>("Shrink", "Pickup", 20, "Shrink"), Prefab<PowerupTurnBoost>("TurnBoost", "Pickup", 20, "Turn Boost"),
			Prefab<PowerupBubble>("Bubble", "Pickup", 20, "Bubble") };

		// scenery
		var nodes = new PathingNode[3];
		// Three nodes sit 7.5 from the centre at 60, 75 and 90 degrees about the z axis.
		for (int i = 0; i < 3; i++) nodes[i] = Shown("Node" + (i + 1), null, Quaternion.AngleAxis(60 + 15 * i, Vector3.forward) * new Vector3(0, 7.5f, 0)).AddComponent<PathingNode>();
		// Each node's single neighbour is the next one, so the links form the loop 0, 1, 2, 0.
		for (int i = 0; i < 3; i++) nodes[i].Neighbours = new[] { nodes[(i + 1) % 3] };
		var vehicle = Shown("Vehicle").AddComponent<Vehicle>();
		vehicle.InitialNode = nodes[0];
		// Unlike the scripts that are given the planet's Transform, Vehicle gets the planet
		// GameObject.
		vehicle.grav = planet;
		var target = GameObject.Prefab("Marker");
		target.AddComponent<Renderer>();
		Obj("TargetMaker", null, new Vector3(0, -9, 0)).AddComponent<CreateTarget>().prefab = target;
		Obj("Windmill", null, new Vector3(0, -7.5f, 0)).AddComponent<Animation>().gameObject.AddComponent<animate>();
		Shown("Gameshell").AddComponent<TranslateGameshell>();
		var intro = Shown("Intro", null, new Vector3(0, 0, 30)).AddComponent<animatedImages>();
		intro.prefix = "frame";
		intro.totalFrames = 4;
		intro.framesToLoad = 4;

		// 0 menu
		var terms = menu.AddComponent<TermsAndConditions>();
		terms.obj = Obj("TermsPanel", menu);
		terms.textObj = Label("TermsText", terms.obj);
		Btn("Close", terms.obj, terms.hide);
		// Play opens the tutorial canvas and starts its screens. Skip calls tutorial.skip
		// directly, which Game.Start uses to begin a run without the tutorial.
		Btn("Play", menu, () => { gc.GoToCanvas(1); tutorial.go(); });
		Btn("Skip", menu, tutorial.skip);
		var lb = board.AddComponent<Leaderboard>();
		// lb's fields are set further down. The lambda only reads them when clicked, which is
		// after Build has finished.
		Btn("HighScores", menu, () => { gc.GoToCanvas(5); lb.init(); });
		// Each legal button first picks which text the shared panel holds, then shows it.
		Btn("Terms", menu, () => { terms.tAndC(); terms.show(); });
		Btn("EULA", menu, () => { terms.eula(); terms.show(); });
		Btn("Privacy", menu, () => { terms.priv(); terms.show(); });

		// 2 game
		Label("Score", hud).gameObject.AddComponent<GetScore>();
		Label("Time", hud).gameObject.AddComponent<GetTime>();
		var height = Obj("Height", hud).AddComponent<Slider>();
		height.gameObject.AddComponent<getHeight>().UB = ub;
		var bar = Obj("Reveal", hud);
		bar.AddComponent<RectTransform>();
		// The slider feeds the Reveal bar each time its value changes. The building test expects
		// the bar's x scale to be 1 minus the height.
		height.onValueChanged.AddListener(bar.AddComponent<reveal>().Progress);
		var dropperName = hud.AddComponent<NameDropper>();
		dropperName.Text = Label("PowerupName", hud);
		dropperName.Image = Img("PowerupIcon", hud);
		// The icon starts hidden, and Screen lists no disabled image.
		dropperName.Image.enabled = false;
		var hint = Label("Hint", hud, "Arrows: turn, climb and dive").gameObject;
		// The hint starts inactive. OneSDelay is handed it, and the flow test finds it only after
		// 150 frames.
		hint.SetActive(false);
		hud.AddComponent<OneSDelay>().gui = hint;

		// 3 game over
		Label("FinalScore", over).gameObject.AddComponent<GetScore>().display = true;
		var form = formCanvas.AddComponent<SubmitForm>();
		// Submit moves to the form and inits it.
		Btn("Submit", over, () => { gc.GoToCanvas(4); form.init(); }).gameObject.AddComponent<Disabler>();
		// PlayAgain reuses tutorial.skip, so a new run starts the same way as from the menu's
		// Skip.
		Btn("PlayAgain", over, tutorial.skip);

		// 4 score form
		form.nameField = Field("Initials", formCanvas);
		form.nameField.gameObject.AddComponent<initialInput>().text = form.nameField;
		// initialInput's input runs on every change of the Initials text, including text set by
		// "type Initials".
		form.nameField.onValueChange.AddListener(form.nameField.GetComponent<initialInput>().input);
		form.emailField = Field("Email", formCanvas);
		form.checkButton = Btn("Check", formCanvas, form.check).gameObject;
		form.panel = Obj("AgreePanel", formCanvas);
		Label("AgreeText", form.panel, "I agree to the terms and conditions");
		form.toggle = Obj("Agree", form.panel).AddComponent<Toggle>();
		// The form test expects SubmitScore to stay non-interactable after Check until Agree is
		// clicked.
		form.toggle.onValueChanged.AddListener(form.agree);
		form.tcbutton = Btn("Back", form.panel, form.back);
		form.button = Btn("SubmitScore", formCanvas, form.submit);
		form.submitButtonText = Label("SubmitText", form.button.gameObject, "SUBMIT");
		form.system = system;
		form.gc = gc;
		form.lb = lb;

		// 5 leaderboard
		lb.HS = server;
		// Five rows make one page. Each row has a background Image and Place, Name and Points
		// labels numbered 1 to 5.
		lb.places = new Text[5];
		lb.inits = new Text[5];
		lb.scores = new Text[5];
		lb.backs = new Image[5];
		for (int i = 0; i < 5; i++) {
			var row = Obj("Row" + (i + 1), board);
			lb.backs[i] = row.AddComponent<Image>();
			lb.places[i] = Label("Place" + (i + 1), row);
			lb.inits[i] = Label("Name" + (i + 1), row);
			lb.scores[i] = Label("Points" + (i + 1), row);
		}
		// The three backgrounds are told apart only by sprite name, which is what the tests
		// compare.
		lb.greenBack = new Sprite { name = "green" };
		lb.limeBack = new Sprite { name = "lime" };
		lb.selectedBack = new Sprite { name = "selected" };
		lb.topButt = Btn("Top", board, lb.top);
		lb.myButt = Btn("Mine", board, lb.self);
		lb.upButt = Btn("Up", board, lb.up);
		lb.downButt = Btn("Down", board, lb.down);
		// "Back To Menu" contains spaces, which click handles by taking the rest of the line as
		// the name.
		Btn("Back To Menu", board, () => { lb.exitBoard(); gc.GoToCanvas(0); });

		gc.GoToCanvas(0);
		Engine.Frame();		// the first frame, before the player can act
	}

	// plays one input line; returns what it prints
	public static string Play(string line) {
		// A line splits into at most three words, and the third keeps the rest of the line with
		// its spaces, so "type Email a b" types "a b". An empty or blank line prints nothing.
		var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0]) {
		case "wait":
			return Frames(new string[0], words[1]);
		case "hold":
			return Frames(words[1].Split('+'), words[2]);
		// The name is everything after "click ", so names with spaces work. GameObject.Find sees
		// only active objects, so anything on a hidden canvas gives "not shown".
		case "click": {
			var name = line.Trim().Substring(6).Trim();
			var g = GameObject.Find(name);
			var b = g ? (Selectable)g.GetComponent<Button>() ?? g.GetComponent<Toggle>() : null;
			if (!g) return name + ": not shown\n";
			if (b == null) return name + ": nothing to click\n";
			if (!b.interactable) return name + ": not interactable\n";
			// A toggle is flipped, which always changes it and so fires its onValueChanged. A
			// button runs its onClick listeners. Each failure returns a one-line message, and
			// success returns "".
			if (b is Toggle t) t.isOn = !t.isOn;
			else ((Button)b).onClick.Invoke();
			return "";
		}
		case "type": {
			var g = GameObject.Find(words[1]);
			var f = g ? g.GetComponent<InputField>() : null;
			if (f == null) return words[1] + ": no field to type in\n";
			// With no text after the field name, the field is emptied.
			f.text = words.Length > 2 ? words[2] : "";
			return "";
		}
		case "screen":
			return Screen();
		}
		return "unknown command: " + line + "\n";
	}

	/// <summary>
	/// Each key is a KeyCode name, so "hold UpArrow+LeftArrow 700" holds both keys for 700 frames.
	/// An unknown name makes Enum.Parse throw. Keys are released after the frames, so none carry
	/// into the next line, and a count of 0 runs no frame.
	/// </summary>
	static string Frames(string[] keys, string count) {
		foreach (var k in keys) Input.held.Add(Enum.Parse<KeyCode>(k));
		for (int i = int.Parse(count); i > 0; i--) Engine.Frame();
		Input.held.Clear();
		return "";
	}

	// what a player would see: texts, sliders, buttons, images, and the shown objects
	static string Screen() {
		var s = new StringBuilder();
		// Prints one line per object that has something to show, listing in a fixed order its
		// text, field, slider, button, toggle, image and position. Objects with nothing to list
		// are left out.
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) {
			var seen = new List<string>();
			var text = g.GetComponent<Text>();
			// Disabled or empty text is skipped, and line breaks become spaces, so "Time:\n0:02"
			// prints as "Time: 0:02".
			if (text && text.enabled && text.text != "") seen.Add("\"" + text.text.Replace("\n", " ") + "\"");
			var field = g.GetComponent<InputField>();
			if (field) seen.Add("field \"" + field.text + "\"" + (field.interactable ? "" : " (locked)"));
			var slider = g.GetComponent<Slider>();
			// Numbers print with two decimals in invariant culture, for example "slider 0.25",
			// whatever the machine's locale.
			if (slider) seen.Add("slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			var button = g.GetComponent<Button>();
			if (button) seen.Add(button.interactable ? "button" : "button (disabled)");
			var toggle = g.GetComponent<Toggle>();
			if (toggle) seen.Add(toggle.isOn ? "toggle on" : "toggle off");
			var image = g.GetComponent<Image>();
			if (image && image.enabled && image.sprite) seen.Add("image " + image.sprite.name);
			var shown = g.GetComponent<Renderer>();
			// Shown objects print their world position and, when their material has a texture, its
			// name.
			if (shown && shown.enabled) seen.Add("at " + g.transform.position + (shown.material.mainTexture ? " showing " + shown.material.mainTexture.name : ""));
			if (seen.Count > 0) s.Append(g.name).Append(": ").AppendLine(string.Join(", ", seen));
		}
		// The printout ends with the game clock, for example "time 2.50".
		s.AppendLine("time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		return s.ToString();
	}
}
