/*
 * Copies planeLocation's world position and rotation onto this object on Restart; Start and Update
 * do nothing.
 */
using UnityEngine;

[System.Serializable]
public class SetBackToParent : MonoBehaviour {
	public Transform planeLocation;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
	
	public virtual void Restart () {
		transform.position = planeLocation.position;
		transform.rotation = planeLocation.rotation;
	}

}
