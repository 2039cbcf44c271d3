// Stand-in for Unity 4's UnityEngine (headless, draws nothing): objects, components, transforms and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace UnityEngine;

public class Object {
	internal bool dead;
	string n;
	public virtual string name { get => n; set => n = value; }
	static bool Z(Object o) => o is null || o.dead;
	public static bool operator ==(Object a, Object b) => a is null ? Z(b) : b is null ? Z(a) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !Z(o);
	public override bool Equals(object o) => ReferenceEquals(this, o);
	public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
	public override string ToString() => name;

	public static void Destroy(Object o) {
		if (o is GameObject g) {
			foreach (var c in g.comps) c.dead = true;
			foreach (var k in g.t.kids) Destroy(k.go);
		}
		// Objects are flagged dead at once, so == null holds right after Destroy, and no OnDisable
		// or OnDestroy runs; Unity treats a destroyed object as null only once the frame ends and
		// calls both messages.
		if (o is not null) o.dead = true;
	}
	public static Object[] FindObjectsOfType(Type t) => Engine.all.Where(g => g.activeInHierarchy)
		.SelectMany(g => g.comps.Prepend<Object>(g)).Where(o => !o.dead && t.IsInstanceOfType(o)).ToArray();
	public static Object Instantiate(Object o, Vector3 pos, Quaternion rot) {
		var r = Instantiate(o);
		var t = (r as GameObject)?.t ?? ((Component)r).transform;
		t.position = pos;
		t.rotation = rot;
		return r;
	}
	// copies the hierarchy, then points fields that pointed inside the original to the copy
	public static Object Instantiate(Object o) {
		var map = new Dictionary<Object, Object>();
		var g = (o as Component)?.go ?? (GameObject)o;
		var p = g.t.p;
		// The copy keeps the original's parent when that parent is in the scene, while a Unity
		// clone starts at the root.
		var n = Dup(g, p is not null && p.go.InScene ? p : null, map);
		n.name += "(Clone)";
		n.pf = false;
		foreach (var k in map.Values.OfType<Component>())
			for (var t = k.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var v = f.GetValue(k);
					if (v is Material m) f.SetValue(k, m.MemberwiseClone());
					else if (v is Object x && map.TryGetValue(x, out var r)) f.SetValue(k, r);
					else if (v is Object[] a) {
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a[i] is not null && map.TryGetValue(a[i], out r)) a[i] = r;
						f.SetValue(k, a);
					}
				}
		if (n.InScene)
			foreach (var k in map.Values.OfType<Component>().ToList()) Engine.Wake(k);
		return map[o];
	}
	static GameObject Dup(GameObject g, Transform p, Dictionary<Object, Object> map) {
		var n = (GameObject)g.MemberwiseClone();
		n.comps = new();
		map[g] = n;
		Engine.all.Add(n);
		foreach (var c in g.comps) {
			// MemberwiseClone copies every instance field, private and NonSerialized ones too,
			// whereas Unity's Instantiate copies only serialized fields and leaves the rest at
			// their defaults.
			var k = (Component)c.MemberwiseClone();
			k.go = n;
			n.comps.Add(k);
			map[c] = k;
			if (k is Behaviour b) b.aw = b.st = false;
		}
		n.t = (Transform)map[g.t];
		n.t.p = p;
		n.t.kids = new();
		p?.kids.Add(n.t);
		foreach (var k in g.t.kids) Dup(k.go, n.t, map);
		return n;
	}
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class GameObject : Object {
	internal List<Component> comps = new();
	internal Transform t;
	internal bool act = true, pf;
	public string tag = "Untagged";
	public GameObject(string name = "New Game Object") {
		this.name = name;
		comps.Add(t = new Transform { go = this });
		Engine.all.Add(this);
	}
	// host only: an object kept out of the scene, for Instantiate to copy
	public static GameObject Prefab(string name) => new(name) { pf = true };
	public Transform transform => t;
	public bool activeSelf => act;
	public bool activeInHierarchy => act && !dead && (t.p is null ? !pf : t.p.go.activeInHierarchy);
	internal bool InScene => !dead && (t.p is null ? !pf : t.p.go.InScene);
	/// <summary>
	/// Only OnEnable is sent, on the way up: deactivating here, or disabling a Behaviour, raises no
	/// OnDisable, while Unity calls OnDisable in both cases.
	/// </summary>
	public void SetActive(bool v) {
		bool was = activeInHierarchy;
		act = v;
		if (!was && activeInHierarchy) Enable();
	}
	void Enable() {
		foreach (var c in comps.ToList())
			if (c is Behaviour b && b.aw && b.en) Engine.Call(b, "OnEnable");
		foreach (var k in t.kids.ToList())
			if (k.go.act) k.go.Enable();
	}
	public Component GetComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
	public Component GetComponent(string t) => comps.FirstOrDefault(c => c.GetType().Name == t);
	public T GetComponent<T>() where T : Component => GetComponent(typeof(T)) as T;
	public T[] GetComponents<T>() where T : Component => comps.OfType<T>().ToArray();
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type y) {
		var c = (Component)Activator.CreateInstance(y);
		c.go = this;
		if (c is RectTransform r) {
			var o = t;
			(r.p, r.kids, r.localPosition, r.localRotation, r.localScale) = (o.p, o.kids, o.localPosition, o.localRotation, o.localScale);
			foreach (var k in r.kids) k.p = r;
			if (o.p is not null) o.p.kids[o.p.kids.IndexOf(o)] = r;
			comps[comps.IndexOf(o)] = t = r;
		} else {
			comps.Add(c);
			// A new component wakes only at the next Frame, while Unity's AddComponent on an
			// active object runs Awake and OnEnable before returning.
			Engine.fresh.Add(c);
		}
		return c;
	}
	/// <summary>
	/// Only an exact name matches here, while Unity's Find also accepts a slash-separated hierarchy
	/// path.
	/// </summary>
	public static GameObject Find(string n) => Engine.all.FirstOrDefault(g => g.activeInHierarchy && g.name == n);
	public void SendMessage(string m, SendMessageOptions o = 0) {
		bool any = false;
		foreach (var c in comps.ToList())
			if (c is MonoBehaviour && Engine.M(c.GetType(), m, 0) is not null) {
				any = true;
				Engine.Call(c, m);
			}
		if (!any && o == 0) Console.Error.WriteLine($"SendMessage {m} has no receiver!");
	}
	public Renderer renderer => GetComponent<Renderer>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Animation animation => GetComponent<Animation>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public GUITexture guiTexture => GetComponent<GUITexture>();
}

public class Component : Object {
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.t;
	public string tag { get => go.tag; set => go.tag = value; }
	public override string name { get => go.name; set => go.name = value; }
	public Component GetComponent(Type t) => go.GetComponent(t);
	public Component GetComponent(string t) => go.GetComponent(t);
	public T GetComponent<T>() where T : Component => go.GetComponent<T>();
	public void SendMessage(string m, SendMessageOptions o = 0) => go.SendMessage(m, o);
	public Renderer renderer => go.renderer;
	public Rigidbody rigidbody => go.rigidbody;
	public Animation animation => go.animation;
	public ParticleSystem particleSystem => go.particleSystem;
	public GUITexture guiTexture => go.guiTexture;
}

public class Behaviour : Component {
	internal bool aw, st, en = true;
	public bool enabled {
		get => en;
		set {
			bool on = !en && value;
			en = value;
			if (on && aw && go.activeInHierarchy) Engine.Call(this, "OnEnable");
		}
	}
}

public class MonoBehaviour : Behaviour {
	/// <summary>
	/// This starts even on an inactive object, where Unity refuses to start the coroutine and logs
	/// an error.
	/// </summary>
	public Coroutine StartCoroutine(IEnumerator e) => Engine.Run(this, e);
}

public class Coroutine {
	internal bool done;
	internal IEnumerator it;
	internal MonoBehaviour mb;
	internal object w;
	internal int f;
}

// scale is kept as state only; the hierarchy maths ignores it
public class Transform : Component {
	internal Transform p;
	internal List<Transform> kids = new();
	public Vector3 localPosition, localScale = Vector3.one;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 position {
		get => p is null ? localPosition : p.position + p.rotation * localPosition;
		set => localPosition = p is null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
	}
	public Quaternion rotation {
		get => p is null ? localRotation : p.rotation * localRotation;
		set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
	}
	public Transform parent {
		get => p;
		set {
			var (w, r) = (position, rotation);
			p?.kids.Remove(this);
			p = value;
			value?.kids.Add(this);
			position = w;
			rotation = r;
		}
	}
	public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
	public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
	public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
	public void LookAt(Transform t) => LookAt(t.position);
	public void LookAt(Vector3 t) => LookAt(t, Vector3.up);
	public void LookAt(Vector3 t, Vector3 u) => rotation = Quaternion.LookRotation(t - position, u);
	public void RotateAround(Vector3 pt, Vector3 axis, float a) {
		var q = Quaternion.AngleAxis(a, axis);
		position = pt + q * (position - pt);
		rotation = q * rotation;
	}
	public Vector3 TransformPoint(Vector3 v) => position + rotation * v;
}

public class RectTransform : Transform { }

// The host's side: one Frame() call plays one frame of 1/60 s; Reset() empties the scene.
public static class Engine {
	internal static List<GameObject> all = new();
	internal static List<Component> fresh = new();
	static List<Coroutine> co = new();
	static HashSet<(Collider, Collider)> touch = new();
	static Dictionary<(Type, string, int), MethodInfo> ms = new();

	public static void Reset() {
		all.Clear();
		fresh.Clear();
		co.Clear();
		touch.Clear();
		Input.held.Clear();
		Time.frameCount = 0;
		Random.Seed();
	}

	public static void Frame() {
		Time.frameCount++;
		for (int i = 0; i < fresh.Count; i++)
			if (fresh[i].go.InScene && !fresh[i].dead) Wake(fresh[i]);
		fresh.Clear();
		foreach (var b in Live()) Begin(b);
		Triggers();
		foreach (var b in Live())
			if (b.aw && b.en && !b.dead && b.go.activeInHierarchy) {
				Begin(b);
				Call(b, "Update");
			}
		for (int i = 0; i < co.Count; i++) {
			var c = co[i];
			if (c.done) continue;
			// Only a destroyed owner ends a coroutine here, while Unity also stops a
			// MonoBehaviour's coroutines when its GameObject is deactivated.
			if (c.mb.dead) c.done = true;
			else if (c.w is Coroutine w ? w.done : c.w is WWW q ? q.isDone : Time.frameCount > c.f) Step(c);
		}
		co.RemoveAll(c => c.done);
		foreach (var g in all) {
			g.comps.RemoveAll(c => c.dead);
			if (g.dead) g.t.p?.kids.Remove(g.t);
		}
		all.RemoveAll(g => g.dead);
	}

	static List<MonoBehaviour> Live() => all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<MonoBehaviour>().ToList();
	static void Begin(MonoBehaviour b) {
		if (b.aw && !b.st && b.en && !b.dead && b.go.activeInHierarchy) {
			b.st = true;
			Call(b, "Start");
		}
	}
	internal static void Wake(Component c) {
		if (c is not Behaviour b) return;
		b.aw = true;
		Call(b, "Awake");
		if (b.en && b.go.activeInHierarchy) Call(b, "OnEnable");
	}

	static void Triggers() {
		var cs = all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<Collider>().Where(c => c.enabled).ToList();
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < cs.Count; i++)
			for (int j = i + 1; j < cs.Count; j++) {
				Collider a = cs[i], b = cs[j];
				// Any enabled pair on different objects counts when either is a trigger and their
				// spheres overlap, while Unity also needs a Rigidbody on at least one of them.
				if (a.go != b.go && (a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
					now.Add((a, b));
			}
		foreach (var (a, b) in now) {
			var n = touch.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
			Msg(a, n, b);
			Msg(b, n, a);
		}
		foreach (var (a, b) in touch)
			if (!now.Contains((a, b))) {
				if (!a.dead) Msg(a, "OnTriggerExit", b);
				if (!b.dead) Msg(b, "OnTriggerExit", a);
			}
		touch = now;
	}
	static void Msg(Collider to, string n, Collider o) {
		foreach (var b in to.go.comps.OfType<MonoBehaviour>().ToList()) Call(b, n, o);
	}

	// script methods are found by name, public or not, declared or inherited
	internal static MethodInfo M(Type t, string n, int a) {
		if (!ms.TryGetValue((t, n, a), out var m)) {
			for (var u = t; m is null && u is not null; u = u.BaseType)
				m = u.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == n && x.GetParameters().Length == a);
			ms[(t, n, a)] = m;
		}
		return m;
	}
	internal static void Call(Component c, string n, params object[] a) {
		try {
			M(c.GetType(), n, a.Length)?.Invoke(c, a);
		} catch (TargetInvocationException e) {
			Err(c, n, e.InnerException);
		}
	}
	static void Err(Component c, string n, Exception e) => Console.Error.WriteLine($"{c.GetType().Name}.{n}: {e.GetType().Name}: {e.Message}");

	internal static Coroutine Run(MonoBehaviour m, IEnumerator e) {
		var c = new Coroutine { it = e, mb = m };
		Step(c);
		if (!c.done) co.Add(c);
		return c;
	}
	static void Step(Coroutine c) {
		try {
			if (c.it.MoveNext()) (c.w, c.f) = (c.it.Current, Time.frameCount);
			else c.done = true;
		} catch (Exception e) {
			c.done = true;
			var s = c.it.GetType().Name.Split('<', '>');
			Err(c.mb, s[s.Length > 1 ? 1 : 0], e);
		}
	}
}
