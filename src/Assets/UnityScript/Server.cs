/*
 * Posts and fetches highscores over HTTP at url plus "scores", as coroutines to run with
 * StartCoroutine. Posting also remembers the name and score sent, which the argument-free getRank
 * reuses. getRank first waits for a fresh score list, then takes the index of the first matching
 * entry as rank, keeping -1 when none matches or the fetch failed.
 */
using System;
using System.Collections;
using UnityEngine;

public class Server  : UnityEngine.MonoBehaviour {
	public string url = "http://127.0.0.1:5080/";
	public Highscore[] highscores;
	public int rank = -1;
	private string lastName;
	private int lastScore;
	public virtual IEnumerator PostScore(string email, string name, int score, int time)  {
		var form = new WWWForm();
		form.AddField("email", email);
		form.AddField("name", name);
		form.AddField("score", score);
		form.AddField("time", time);
		lastName = name;
		lastScore = score;
		yield return new WWW(url+"scores", form);
	}
	public virtual IEnumerator GetScores()  {
		var www = new WWW(url+"scores");
		yield return www;
		if (www.error != null) {
			highscores = null;
			yield break;
		}
		// Each nonempty line reads name, tab, score: "ann\t120" gives username ann and score 120;
		// a line lacking either part throws and ends the coroutine.
		var lines = www.text.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		highscores = new Highscore[lines.Length];
		for (int i = 0; i < lines.Length; i++) {
			var fields = lines[i].Split('\t');
			highscores[i] = new Highscore();
			highscores[i].username = fields[0];
			highscores[i].score = int.Parse(fields[1]);
		}
	}
	public virtual IEnumerator getRank(string name, int score)  {
		yield return StartCoroutine(GetScores());
		rank = -1;
		for (int i = 0; highscores != null && i < highscores.Length; i++) {
			if (highscores[i].username == name && highscores[i].score == score) {
				rank = i;
				break;
			}
		}
	}
	public virtual IEnumerator getRank()  {
		return getRank(lastName, lastScore);
	}
} // class Server
