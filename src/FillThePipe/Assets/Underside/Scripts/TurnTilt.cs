/*
 * Tilts the object by roll toward the turn input and by pitch toward the vertical input, easing
 * each angle every frame and adding it to the local angles recorded at Start.
 */
using UnityEngine;

[System.Serializable]
public class TurnTilt : MonoBehaviour {

	float defaultZ;
	float defaultX;

	float currAngZ;
	float currAngX;

	public float tiltAngle = 1;


	public virtual void Start () {
		defaultZ = transform.localRotation.eulerAngles.z;
		defaultX = transform.localRotation.eulerAngles.x;
	}

	public virtual void Update () {
		float dir = GameInput.turnDir * tiltAngle;
		currAngZ = Mathf.Lerp(currAngZ, dir, Time.deltaTime);

		{
			Quaternion r = transform.localRotation;
			Vector3 o = r.eulerAngles;
			o.z = defaultZ + currAngZ;
			r.eulerAngles = o;
			transform.localRotation = r;
		}
		dir = GameInput.vertChange * tiltAngle;//if it is going up then do the opposite interpolation

		// Pitch eases back to the default once height reaches 22, the cap Gravity enforces.
		if(Gravity.height >= 22)
			dir = 0;

		currAngX = Mathf.Lerp(currAngX, dir, Time.deltaTime);

		{
		Quaternion r = transform.localRotation;
		Vector3 o = r.eulerAngles;
			o.x = defaultX + currAngX;
		r.eulerAngles = o;
		transform.localRotation = r;
		}
	}
}
