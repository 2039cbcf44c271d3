using UnityEngine;

[System.Serializable]
public class PlaneBaseRotate : MonoBehaviour {
 //dependent on user input, rotates the plane  upon command
	public float baseSpeed = 3f;		//forward speed (probably always on)
	public static float currSpeed;		//fades between input speeds
	public static float speed;			//what input speed takes
	public static float maxSpeed = 30;	//the maximum allowable speed
	public static float pointsBoost;	//boost in speed based on points

	public static float turnSpeed = 60;			//the turning speed

	public GameObject meshObject;		//disable/enable the mesh off the plane

	//location settings of plane upon restoraion when game resets
	public Vector3 startLocationPos;
	public Quaternion startLocationAng;

	// Use this for initialization
	public virtual void Start () {
		//record location/orientation on startup
		startLocationPos = transform.position;
		startLocationAng = transform.rotation;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(GameLogic.inGame && !crash.crashed) {
			//get speed control

			speed = baseSpeed;

			// pointsBoost trails the score at 4 per second, so a score rise gives a temporary
			// boost. Example: score 20 and pointsBoost 10 add 10 to speed, fading over about 2.5
			// s. A pointsBoost above the score lowers speed instead.
			if(pointsBoost < GameLogic.score)
				pointsBoost += 4*Time.deltaTime;

			// The cap is applied before the powerup multiplier, so a boosted speed can exceed
			// maxSpeed.
			speed += GameLogic.score - pointsBoost;		//speedboost

			//cap
			if(speed > maxSpeed)
				speed = maxSpeed;

			//as with initialise, set values first
			speed *= PowerupBoost.boostMod;		//use globals, short circuit

			//get rotation control, left or right
			float dir = GameInput.turnDir * PowerupTurnBoost.mod;


			//set speed
			if(currSpeed != speed)
				currSpeed = Mathf.Lerp(currSpeed, speed, Time.deltaTime*1);

			//redirect to opposite direction aswell
			if(Sensors.bouncing) {//going in the direction of the wall, stop from doing this
				//check specifics on it's heading

				if(Sensors.bd[(int) Sensors.dir.front])
					currSpeed = -1*speed;

				// These replace the lerped currSpeed. A front hit reverses at speed and a back hit
				// drives at six times speed. Left subtracts 2 from dir and right adds 2.
				if(Sensors.bd[(int) Sensors.dir.back])
					currSpeed = 6*speed;
				
				if(Sensors.bd[(int) Sensors.dir.left])
					dir -= 2;
				
				if(Sensors.bd[(int) Sensors.dir.right])
					dir += 2;
			}	

			/* rotate depending on o speed */{
				//switching axis with rotation, same end result
				transform.RotateAround(transform.TransformPoint(Vector3.zero), transform.up, turnSpeed*dir*Time.deltaTime);
				// Both rotations pivot on this object's own origin, so only orientation changes.
				// turnSpeed*dir and currSpeed are in degrees per second.
				transform.RotateAround(transform.TransformPoint(Vector3.zero), -transform.right, currSpeed*Time.deltaTime);
			}
		}else {
			// The mesh stays hidden after a crash until Restart enables it again.
			meshObject.renderer.enabled = false;
		}

		// While out of game the start pose is reapplied every frame.
		if(!GameLogic.inGame)
			MovePlaneAfterCrash();
	}


	public virtual void Restart () {
		//move back to start, reset values
		currSpeed = 0;
		speed = 0;
		turnSpeed = 60;
		meshObject.renderer.enabled = true;
		//reset points boost
		pointsBoost = 0;

		/* l/f/a */{
			gameObject.transform.position = startLocationPos;
			gameObject.transform.rotation = startLocationAng;
		}
	}
	
	public virtual void MovePlaneAfterCrash () {
		//move the plane back to its start location while the game is not running

		/* transformation of plane after collision */{
			gameObject.transform.position = startLocationPos;
			gameObject.transform.rotation = startLocationAng;
			//does not effect the mesh
		}
	}
}
