/*
 * Keeps the input to at most three uppercase characters, so abcd becomes ABC.
 */
using System;
using UnityEngine.UI;

public class initialInput  : UnityEngine.MonoBehaviour {
	public InputField text;
	public virtual void input(String str)  {
		str = str.ToUpper();
		str = str.Substring(0,Math.Min(3,str.Length));
		text.text = str;
	}
} // class initialInput
