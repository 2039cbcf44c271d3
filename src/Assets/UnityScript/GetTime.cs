/*
 * Shows GameLogic.runTime() as minutes and zero-padded seconds under a Time heading, refreshed
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetTime  : UnityEngine.MonoBehaviour {
	public Text t;
	public virtual void Start()  {
		t = GetComponent(typeof(Text)) as Text;
	}
	public virtual void Update()  {
		var time = GameLogic.runTime();
		var minutes = Mathf.FloorToInt(time/60);
		// For 125.7 seconds this gives 2 and 5, shown as 2:05.
		var seconds = Mathf.FloorToInt(time%60);
		string timeText = string.Format("{0:0}:{1:00}", minutes, seconds);
		t.text = "Time:\n"+timeText;
	}
} // class GetTime
