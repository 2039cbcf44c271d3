using UnityEngine;

[System.Serializable]
public class Gravity : MonoBehaviour {
	

	public float diveRate = 5;
	public float climbRate = 5;
	//how fast should the plane rotate if given a command to do so

	public static float height;

	float t;			//start time for currennt height change
	int hLast;			//change in height, look for a change to reset the timer

	float rate = 0;

	public Vector3 startLocationPos;
	public Quaternion startLocationAng;

	public virtual void Start () {

		//record location/orientation on startup
		startLocationPos = transform.position;
		startLocationAng = transform.rotation;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// Read from the transform every frame, even outside the game, so TurnTilt sees the current
		// height.
		height = transform.localPosition.y;

		//get movement control
		if(GameLogic.inGame && !crash.crashed) {
			//dive or climb if readings verify that is the ise

			float hCurr = GameInput.vertChange;

			// hLast holds the previous input as an int. Any change of input restarts the lerp
			// clock t.
			if(hCurr != hLast) {//change in direction and currently being passed from
				t = Time.time;		//start new lerp
			}

			if(Sensors.bouncing) {//going in the direction of the wall, stop from doing this
				//check specifics on it's heading, do not have to check whether transform.back is true

				if(Sensors.bd[(int) Sensors.dir.top])
					height -= diveRate*Time.deltaTime;

				// A bounce off the bottom climbs only while below 20.
				if(Sensors.bd[(int) Sensors.dir.bottom])
					if(transform.localPosition.y < 20)
						height += climbRate*Time.deltaTime;
			} else {
				// The target rate scales with speed as a fraction of maxSpeed: at speed 15 of 30
				// it is 2/30*15*5 = 5, and double at full speed. The lerp factor reaches 1 half a
				// second after input changes.
				if(hCurr == -1)	//down arrow or A key
					rate = Mathf.Lerp(rate, -(2/PlaneBaseRotate.maxSpeed)*PlaneBaseRotate.speed*diveRate, (Time.time - t)*2);
				else if(hCurr == 1)
					rate = Mathf.Lerp(rate, 2/PlaneBaseRotate.maxSpeed*PlaneBaseRotate.speed*climbRate, (Time.time - t)*2);
				else
					rate = Mathf.Lerp(rate, 0, (Time.time - t)*2);
				height += rate*Time.deltaTime;
			}
			

			//add control for a cap on the game
			float max = 22;	//out of 30
			// Clamped to 8.6..22 after every change above, bounces included.
			if(height > max)
				height = max;

			float min = 8.6f;//keep it a certain distance above the buildings, out of 30
			if(height < min)
				height = min;

			//set last direction
			hLast = (int) hCurr;

			/* do this operation last so it doesn't modify the location too early */{
				Vector3 v = transform.localPosition;
				v.y = height;
				transform.localPosition = v;
			}
			} 
		
		}

	/// <summary>
	/// Only the transform is restored; rate, t and hLast keep their values.
	/// </summary>
	public virtual void Restart () {
		//move back to start, reset values
		/* l/f/a */{
			gameObject.transform.position = startLocationPos;
			gameObject.transform.rotation = startLocationAng;
		}
	}
}
