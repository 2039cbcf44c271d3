using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameLogic : MonoBehaviour {
	//starts and ends a run, keeps its score and time

	public static bool inGame = false;
	public static int score;
	public static float lastTime;		//length of the last run

	static float startTime;

	public GuiControls gc;
	public int gameOverCanvas = 3;
	public float crashTime = 1.7f;		//let the crash view and its panel play out first
	bool ending;

	public static float runTime () {
		return inGame ? Time.time - startTime : lastTime;
	}

	public virtual void StartGame () {
		//every part of the scene goes back to its start
		foreach(GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);

		score = 0;
		startTime = Time.time;
		ending = false;
		inGame = true;
	}

	public virtual void EndGame (bool crashed) {
		if(!inGame || ending)
			return;
		ending = true;
		StartCoroutine(End(crashed ? crashTime : 0));
	}

	IEnumerator End (float wait) {
		float t = Time.time;
		while(Time.time - t < wait)
			yield return null;

		lastTime = runTime();
		inGame = false;
		gc.GoToCanvas(gameOverCanvas);
	}
}
