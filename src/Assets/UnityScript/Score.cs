/*
 * Adds points to GameLogic.score and each frame eases the shown displayScore toward it; score
 * holds the last awakened instance.
 */
using UnityEngine;

public class Score  : UnityEngine.MonoBehaviour {
	public static Score score;
	public static int displayScore;
	public virtual void Awake()  {
		score = this;
	}
	public virtual void addPoints(int points)  {
		GameLogic.score += points;
	}
	public virtual void Update()  {
		if (displayScore > GameLogic.score) {
			displayScore = GameLogic.score;
		}
		else if (displayScore < GameLogic.score) {
			// Steps a tenth of the gap, at least 1: going from 0 to 95 it shows 9, then 17, and so
			// on, while a drop is copied at once.
			displayScore += Mathf.Max(1, (GameLogic.score-displayScore)/10);
		}
	}
} // class Score
