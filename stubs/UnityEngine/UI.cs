// Stand-in for Unity 4.6's UI library (UnityEngine.UI, UnityEngine.Events): state and events, nothing drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events {
	/// <summary>
	/// Unity's UnityEvent also calls listeners saved in the editor, but this stub calls only those
	/// added through AddListener.
	/// </summary>
	public class UnityEvent {
		Action a;
		public void AddListener(Action f) => a += f;
		public void Invoke() => a?.Invoke();
	}
	public class UnityEvent<T> {
		Action<T> a;
		public void AddListener(Action<T> f) => a += f;
		public void Invoke(T v) => a?.Invoke(v);
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; }
	public class Selectable : MonoBehaviour { public bool interactable = true; }
	public class Button : Selectable { public UnityEvent onClick = new(); }
	public class Toggle : Selectable {
		bool v;
		public UnityEvent<bool> onValueChanged = new();
		public bool isOn { get => v; set { if (v != value) onValueChanged.Invoke(v = value); } }
	}
	// the value stays within Unity's default range, 0 to 1
	public class Slider : Selectable {
		float v;
		public UnityEvent<float> onValueChanged = new();
		public float value { get => v; set { if (v != (value = Mathf.Clamp01(value))) onValueChanged.Invoke(v = value); } }
	}
	public class InputField : Selectable {
		string v = "";
		public UnityEvent<string> onValueChange = new();
		public Graphic placeholder;
		public string text { get => v; set { if (v != value) onValueChange.Invoke(v = value); } }
	}
}
