/*
 * Progress narrows this RectTransform's X scale by 0.4 per second but never below 1 - progress.
 * From 1, with progress 0.5 and deltaTime 0.1, it becomes 0.96.
 */
using UnityEngine;
using UnityEngine.UI;

public class reveal  : UnityEngine.MonoBehaviour {
	public virtual void Start()  {
	}
	public virtual void Progress(float progress)  {
		var invertedprog = 1-progress;
		var sRT = (RectTransform)GetComponent("RectTransform");
		var scaleX = Mathf.Max(sRT.localScale.x-Time.deltaTime*0.4f,invertedprog);
		Vector3 localScale = sRT.localScale;
		localScale.x = scaleX;
		sRT.localScale = localScale;
	}
} // class reveal
