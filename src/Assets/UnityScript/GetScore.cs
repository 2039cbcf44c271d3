/*
 * Writes a score into this object's Text every frame: Score.displayScore when display is set,
 * otherwise GameLogic.score.
 */
using UnityEngine.UI;

public class GetScore  : UnityEngine.MonoBehaviour {
	private Text t;
	public bool display;
	public virtual void Start()  {
		t = GetComponent(typeof(Text)) as Text;
	}
	public virtual void Update()  {
		t.text = display ? Score.displayScore.ToString() : GameLogic.score.ToString();
	}
} // class GetScore
