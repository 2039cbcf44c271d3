/*
 * Shows a highscore list from HS five rows per page and can highlight one rank. init either asks
 * HS for a rank first or starts at rank 0; initBoard then fetches the scores into all and draws
 * the page that holds curr. up, down, top and self move curr and redraw. Update sets the paging
 * buttons from curr, all and selected, and disables all four while all is null.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Leaderboard  : UnityEngine.MonoBehaviour {
	public Server HS;
	public Text[] places;
	public Text[] inits;
	public Text[] scores;
	public Image[] backs;
	public Sprite selectedBack;
	public Sprite greenBack;
	public Sprite limeBack;
	private Highscore[] all;
	private int curr;
	/// <summary>
	/// A value of -1 means there is no rank to highlight, and it keeps the my-rank button disabled.
	/// </summary>
	private int selected = -1;
	private bool error;
	public Button topButt;
	public Button myButt;
	public Button upButt;
	public Button downButt;
	public virtual void Update()  {
		if (all != null) {
			if (curr < 5) {
				upButt.interactable = false;
				topButt.interactable = false;
			}
			else {
				upButt.interactable = true;
				topButt.interactable = true;
			}
			// With 12 entries nearestStart gives 10, so down is disabled once curr is 9 or more.
			if (curr >= nearestStart(all.Length)-1) {
				downButt.interactable = false;
			}
			else {
				downButt.interactable = true;
			}
			if (selected == -1) {
				myButt.interactable = false;
			}
			else {
				myButt.interactable = true;
			}
		}
		else {
			upButt.interactable = false;
			topButt.interactable = false;
			downButt.interactable = false;
			myButt.interactable = false;
		}
	}
	public virtual void init(String nick, int score)  {
		curr = 0;
		error = false;
		all = null;
		StartCoroutine(initBoard(nick,score));
	}
	public virtual void init()  {
		curr = 0;
		error = false;
		all = null;
		selected = -1;
		StartCoroutine(initBoard(0));
	}
	public virtual IEnumerator initBoard(string nick, int score)  {
		yield return StartCoroutine(HS.getRank(nick,score));
		selected = HS.rank;
		StartCoroutine(initBoard(HS.rank));
	}
	public virtual IEnumerator initBoard(int index)  {
		curr = index;
		clearBoard();
		yield return StartCoroutine(HS.GetScores());
		all = HS.highscores;
		// A null list sets error, and updateBoard then draws nothing until a later fetch succeeds.
		if (null == all) {
			inits[0].text = "Unable to access leaderboard info";
			error = true;
		}
		else {
			error = false;
			updateBoard();
		}
	}
	public virtual void clearBoard()  {
		for (int i = 0; i < 5; i++) {
			places[i].text = String.Empty;
			inits[i].text = String.Empty;
			scores[i].text = String.Empty;
			// Rows alternate green and lime backgrounds, and this reset is what removes the
			// previous highlight before updateBoard redraws.
			backs[i].sprite = i%2==0?greenBack:limeBack;
		}
	}
	public virtual void up()  {
		curr-=5;
		updateBoard();
	}
	public virtual void down()  {
		curr+=5;
		updateBoard();
	}
	public virtual void self()  {
		StartCoroutine(findSelf());
	}
	public virtual IEnumerator findSelf()  {
		yield return StartCoroutine(HS.getRank());
		curr = HS.rank;
		selected = HS.rank;
		updateBoard();
	}
	public virtual void top()  {
		curr=0;
		updateBoard();
	}
	public virtual void updateBoard()  {
		if (!error) {
			clearBoard();
			if (curr<0) {
				curr=0;
			}
			// An empty list leaves curr at -1 here, which nearestStart maps to 0, and the loop
			// below exits at once.
			if (curr>=all.Length) {
				curr=all.Length-1;
			}
			var start = nearestStart(curr);
			for (int i = 0; i < 5; i++) {
				var entry = i+start;
				if (entry>=all.Length) {
					break;
				}
				if (entry==selected) {
					backs[i].sprite = selectedBack;
				}
				places[i].text = "#"+(entry+1).ToString();
				inits[i].text = all[entry].username;
				scores[i].text = all[entry].score.ToString();
			}
		}
	}
	public virtual int nearestStart(int pos)  {
		// Rounds down to a multiple of five: 13 gives 10, 4 gives 0, and -1 gives 0.
		return (pos != -1)?(pos/5)*5:0;
	}
	public virtual void exitBoard()  {
		all = null;
	}
} // class Leaderboard
