/*
 * Loads one of three text assets from Resources into textObj and shows or hides the panel obj.
 * Start fills in the tAndC text and then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class TermsAndConditions  : UnityEngine.MonoBehaviour {
	public string text;
	public Text textObj;
	public GameObject obj;
	public virtual void Start()  {
		tAndC();
		hide();
	}
	public virtual void eula()  {
		text = ((TextAsset)Resources.Load("EULA")).text;
		textObj.text = text;
	}
	public virtual void tAndC()  {
		text = ((TextAsset)Resources.Load("tAndC")).text;
		textObj.text = text;
	}
	public virtual void priv()  {
		text = ((TextAsset)Resources.Load("priv")).text;
		textObj.text = text;
	}
	public virtual void show()  {
		obj.SetActive(true);
	}
	public virtual void hide()  {
		obj.SetActive(false);
	}
} // class TermsAndConditions
