/*
 * Runs the score submission form. check opens the terms panel with the submit button disabled,
 * agree enables or disables that button, and back closes the panel. submit validates the initials
 * and the email, then posts both with the score and the whole-second time through the Server on
 * system. After the post it switches to canvas 5 and opens the leaderboard at that score's rank.
 * OnEnable resets the panel and unlocks the inputs each time the form is shown.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System.Text.RegularExpressions;

using System;
public class SubmitForm  : UnityEngine.MonoBehaviour {
	public GameObject checkButton;
	public Button button;
	public InputField nameField;
	public InputField emailField;
	public Button tcbutton;
	public GameObject panel;
	public Toggle toggle;
	public GameObject system;
	public Text submitButtonText;
	public GuiControls gc;
	public Leaderboard lb;
	public string[] bannedWords = new string[] {
		"ass",
		"fuk",
		"sht",
		"cnt",
		"fml",
		"dik",
		"sex",
		"suk",
		"kok",
		"tit",
		"jiz",
		"fag",
		"bch",
		"cum",
		"bum",
		"cok",
		"poo",
		"pis",
		"dic",
		"fuc"
	};
	public virtual void init()  {
		button.interactable = true;
		emailField.interactable = true;
		nameField.interactable = true;
		tcbutton.interactable = true;
		submitButtonText.text = "SUBMIT";
	}
	public virtual void check()  {
		panel.SetActive(true);
		toggle.isOn = false;
		checkButton.SetActive(false);
		button.gameObject.SetActive(true);
		button.interactable = false;
	}
	public virtual void agree(bool agree)  {
		button.interactable = agree;
	}
	public virtual void back()  {
		panel.SetActive(false);
		checkButton.SetActive(true);
		button.gameObject.SetActive(false);
	}
	public virtual void OnEnable()  {
		panel.SetActive(false);
		toggle.isOn = false;
		checkButton.SetActive(true);
		button.gameObject.SetActive(false);
		button.interactable = true;
		emailField.interactable = true;
		nameField.interactable = true;
		tcbutton.interactable = true;
	}
	public virtual void submit()  {
		var n = nameField.text;
		var e = emailField.text;
		var s = GameLogic.score;
		// The time is truncated to whole seconds, so 83.9 becomes 83.
		var t = (int)GameLogic.lastTime;
		var bad = false;
		if (!isValidName(n)) {
			(nameField.placeholder as Text).text = "Please Enter Valid Initials";
			nameField.text = string.Empty;
			bad = true;
		}
		if (!isValidEmail(e)) {
			(emailField.placeholder as Text).text = "Please Enter Valid email address";
			emailField.text = string.Empty;
			bad = true;
		}
		// Both fields are checked before the panel closes, so every invalid field shows its
		// message at the same time.
		if (bad) {
			back();
		}
		else {
			StartCoroutine(SubmitScore(n,s,e,t));
			// The inputs stay locked until init or OnEnable unlocks them.
			button.interactable = false;
			emailField.interactable = false;
			nameField.interactable = false;
			tcbutton.interactable = false;
		}
	}
	public virtual IEnumerator SubmitScore(string n, int s, string e, int t)  {
		var server = system.GetComponent(typeof(Server)) as Server;
		submitButtonText.text = "SUBMITTING..";
		yield return StartCoroutine(server.PostScore(e,n,s,t));
		gc.GoToCanvas(5);
		lb.init(n,s);
	}
	public virtual bool isValidName(String name)  {
		var lowerName = name.ToLower();
		for (int i = 0; i < bannedWords.Length; i++) {
			// Only an exact match of the whole lowercased name is rejected, so a change in case
			// alone does not get past the list.
			if (lowerName.Equals(bannedWords[i])) {
				return false;
			}
		}
		return true;
	}
	public virtual bool isValidEmail(String email)  {
		var m = Regex.Match(email.ToUpper(),"[A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,4}");
		return m.Success;
	}
} // class SubmitForm
