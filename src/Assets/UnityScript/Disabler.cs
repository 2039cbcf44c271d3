/*
 * Keeps the Button on this object clickable only while GameLogic.score is zero or more, rechecked
 * every frame.
 */
using UnityEngine.UI;
public class Disabler  : UnityEngine.MonoBehaviour {
	public virtual void Update()  {
		var buttonObject = gameObject.GetComponent(typeof(Button)) as Button;
		buttonObject.interactable = GameLogic.score >= 0;
	}
} // class Disabler
