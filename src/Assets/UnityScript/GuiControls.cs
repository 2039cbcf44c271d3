/*
 * Activates the canvas at index and deactivates all others; an out-of-range index, such as -1,
 * hides them all.
 */
using UnityEngine;

public class GuiControls  : UnityEngine.MonoBehaviour {
	public GameObject[] canvases;
	public virtual void GoToCanvas(int index)  {
		for (int i = 0; i < canvases.Length; i++) {
			canvases[i].SetActive(i == index);
		}
	}
} // class GuiControls
