// Stand-in for Unity 4's UnityEngine (headless, draws nothing, plays no sound): time, input, resources, web, state holders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
namespace UnityEngine;

public static class Time {
	public static int frameCount { get; internal set; }
	/// <summary>
	/// Time moves only with the host's frames, 1/60 s each, so time and deltaTime never follow the
	/// real clock, unlike Unity's.
	/// </summary>
	public static float time => frameCount / 60f;
	public static float deltaTime => 1 / 60f;
}

public enum KeyCode { None, A, D, S, W, Space, LeftArrow, RightArrow, UpArrow, DownArrow }

public static class Input {
	public static HashSet<KeyCode> held = new();
	public static bool GetKey(KeyCode k) => held.Contains(k);
}

public static class Screen {
	/// <summary>
	/// A fixed 1280 by 720 screen, while Unity reports the real window size.
	/// </summary>
	public static int width => 1280;
	public static int height => 720;
}

public static class Application {
	public static bool isEditor => false;
}

public static class GUI {
	public static int depth;
}

public static class Gizmos {
	public static Color color;
	public static void DrawLine(Vector3 a, Vector3 b) { }
	public static void DrawSphere(Vector3 c, float r) { }
}

public static class Resources {
	public static string root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
	public static Object Load(string path) {
		var d = Path.Combine(root, Path.GetDirectoryName(path));
		var n = Path.GetFileName(path);
		var f = Directory.Exists(d) ? Directory.GetFiles(d, n + ".*").Where(x => !x.EndsWith(".meta")).Order(StringComparer.Ordinal).FirstOrDefault() : null;
		if (f is null) return null;
		return Path.GetExtension(f).ToLowerInvariant() is ".txt" or ".bytes" or ".json" or ".xml"
			? new TextAsset { name = n, text = File.ReadAllText(f) } : new Texture2D { name = n };
	}
	public static void UnloadUnusedAssets() { }
}

public class TextAsset : Object { public string text; }
public class Texture : Object { }
public class Texture2D : Texture { }
public class Sprite : Object { }
public class AudioClip : Object { }

// the request is made at once, in the constructor, so frame counts repeat from run to run
public class WWW {
	static HttpClient h = new() { Timeout = TimeSpan.FromSeconds(5) };
	public string text = "", error;
	public bool isDone = true;
	public WWW(string url, WWWForm form = null) {
		try {
			var r = h.Send(new(form is null ? HttpMethod.Get : HttpMethod.Post, url) { Content = form is null ? null : new FormUrlEncodedContent(form.f) });
			text = new StreamReader(r.Content.ReadAsStream()).ReadToEnd();
			if (!r.IsSuccessStatusCode) error = "HTTP " + (int)r.StatusCode;
		} catch (Exception e) {
			error = e.Message;
		}
	}
}

public class WWWForm {
	internal List<KeyValuePair<string, string>> f = new();
	public void AddField(string k, string v) => f.Add(new(k, v));
	public void AddField(string k, int v) => AddField(k, v.ToString());
}

public class Camera : Behaviour {
	public static Camera main => Engine.all.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
}

// a sphere of radius round its object's position
public class Collider : Component {
	public float radius = .5f;
	public bool isTrigger, enabled = true;
}

public class Renderer : Component {
	public bool enabled = true;
	Material m;
	public Material material { get => m ??= new(); set => m = value; }
}
public class Material : Object {
	public Color color = Color.white;
	public Texture mainTexture;
}
public class TextMesh : Component { public string text; }
public class GUITexture : Behaviour { public Rect pixelInset; }
public class Rigidbody : Component {
	public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
}
public class Animation : Behaviour {
	public bool isPlaying;
	public bool Play() => isPlaying = true;
}
public class ParticleSystem : Component {
	public bool isPlaying;
	public void Simulate(float t, bool withChildren, bool restart) => isPlaying = true;
	public void Play(bool withChildren) => isPlaying = true;
}
public class AudioSource : Behaviour {
	public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
}
