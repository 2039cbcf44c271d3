/*
 * Plays the screens sprites as a slideshow, holding each one for 1.5 seconds and fading it over
 * 0.5 seconds, then leaves through skip. skip opens endCanvas and starts the game only when
 * endCanvas is 2.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class Tutorial  : UnityEngine.MonoBehaviour {
	public Image image;
	public Image image2;
	public Sprite[] screens;
	public int endCanvas = 2;
	public GuiControls gc;
	public GameLogic gl;
	public virtual void go()  {
		StartCoroutine(beginTutorial());
	}
	public virtual void skip()  {
		gc.GoToCanvas(endCanvas);
		if (endCanvas==2) {
			gl.StartGame();
		}
	}
	public virtual IEnumerator beginTutorial()  {
		var i = 0;
		image.enabled = true;
		image2.enabled = true;
		// image2 holds the current screen and image holds the next one, and image is turned off on
		// the last screen.
		while (i<screens.Length) {
			image2.sprite = screens[i];
			image2.enabled = true;
			if (i<screens.Length-1) {
				image.sprite = screens[i+1];
			}
			else {
				image.enabled = false;
			}
			yield return this.StartCoroutine(this.Wait(i==(screens.Length-1)));
			i++;
		}
	}
	public virtual IEnumerator Wait(bool last)  {
		var startTime = Time.time;
		while (Time.time-startTime<=1.5f) {
			yield return null;
		}
		startTime = Time.time;
		if (last) {
			skip();
			yield break;
		}
		while (Time.time-startTime<=0.5f) {
			var faded = image2.color;
			// Alpha drops from 1 to 0 over 0.5 seconds, so at 0.25 seconds it is 0.5. It is
			// restored to 1 afterward so the next screen starts opaque.
			faded.a = 1-((Time.time-startTime)*2);
			image2.color = faded;
			yield return null;
		}
		image2.enabled = false;
		var newalpha = image2.color;
		newalpha.a = 1;
		image2.color = newalpha;
	}
} // class Tutorial
