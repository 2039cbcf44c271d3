/*
 * Plays this object's default animation once when it starts.
 */
using UnityEngine;
[System.Serializable]
public class animate : MonoBehaviour {
	public void Start () {
		animation.Play();
	}
	public void Update () {
		
	}
}
