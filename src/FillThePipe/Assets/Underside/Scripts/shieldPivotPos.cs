using UnityEngine;

[System.Serializable]
public class shieldPivotPos : MonoBehaviour {

	//move the pivot point towards the plane
	public Transform pos;

	public Transform plane;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Faces along -pos.up. plane.position is passed as the up hint, so it acts as a direction
		// from the world origin.
		transform.LookAt(transform.position - pos.up, plane.position);
	}
}
