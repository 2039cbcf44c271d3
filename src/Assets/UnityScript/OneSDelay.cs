/*
 * Activates gui once more than one second has passed since Start, then disables itself so Update
 * stops running.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneSDelay  : UnityEngine.MonoBehaviour {
	public GameObject gui;
	private float t;
	public virtual void Start()  {
		t = Time.time;
	}
	public virtual void Update()  {
		if (Time.time-t > 1) {
			gui.SetActive(true);
			this.enabled = false;
		}
	}
} // class OneSDelay
