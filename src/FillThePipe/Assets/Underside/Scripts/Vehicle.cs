using UnityEngine;

[System.Serializable]
public class Vehicle : MonoBehaviour {
	//move the vehicle around the obstacle course
	
	public PathingNode InitialNode;
	public float Speed = .8f;			//transportation speed
	private PathingNode currNode;		//currnode as being referred to by the current transformation
	private PathingNode nextNode;
	private Vector3 dir;				//the direciton that we should be heading forward
	public float PauseTime = 3;			//pause time
	public GameObject grav;				//gravity object for look at

	private float threshold = .01f;		//distance threshold considered equal proximity
	private Quaternion nextRot;		//the rotation towards the new target
	private Quaternion lastRot;		//the rotation towards the previous target
	private float d;			//distance between current and next nodes
	private float t;			//start time of movement
	private float start;		//start time of sustaining pause
	private bool paused = false;	//pause the plane at a given node
	/// <summary>
	/// Places the vehicle on InitialNode. getNextNode then makes InitialNode currNode and picks a
	/// random neighbour as nextNode.
	/// </summary>
	public virtual void Start () {
		//vehicle references its initial node, go to next one and set the values, then set the location to this one
		transform.localPosition = InitialNode.gameObject.transform.localPosition;
		
		nextNode = InitialNode;

		getNextNode();

		//run starting capabilities load

		UpdateAngle();//face initial node

		//look with direction and up axis, behave similarly to the planet gravity object
		//look at course
		transform.forward = dir;
		//up after forward has been fixed
		transform.up = transform.localPosition - grav.transform.localPosition;
	}

	/// <summary>
	/// d turns Speed into a lerp fraction: with d 4 and Speed .8 a segment takes 4/.8 = 5 s.
	/// </summary>
	public virtual void getNextNode () {
		//dereference the current node and point it towards the next node, which will again call itself
		//reference nextNode, point to a new node and then set that node
		//just set the currNode as nextNode then go onto the next ones
		currNode = nextNode;
		// Every node reached needs at least one neighbour.
		nextNode = currNode.next();

		//get new distance for this segment
		d = Vector3.Distance(currNode.transform.localPosition, nextNode.transform.localPosition);

		//start rotation towards the vicinity stuff
		UpdateAngle();
	}

	public virtual void UpdateAngle () {
		//the first statement is the same for all cases, so just do here
		dir = nextNode.gameObject.transform.localPosition - gameObject.transform.localPosition;
		dir.Normalize();

		//Rotate the model to face the targeted positions
		Vector3 upDir = gameObject.transform.localPosition - grav.transform.localPosition;//up based on gravity
		upDir.Normalize();
		// Faces dir with up pointing away from grav. lastRot is the orientation at the moment of
		// the call, so the pause turn starts from wherever the vehicle faces now.
		nextRot = Quaternion.LookRotation(dir, upDir);
		//wait till it has reached the end point of the lerp before calling this function again, so that it will be based on the angle pre-rotation
		lastRot = gameObject.transform.localRotation;
	}

	/// <summary>
	/// Moves along the segment until within threshold of nextNode, then picks the next node and
	/// pauses PauseTime seconds while turning. Vector3.Lerp clamps its fraction at 1, so movement
	/// stops at nextNode's position.
	/// </summary>
	public virtual void Update () {		//quaternions can cause flipping
		//move the object towards the target, when it has reached the target, get the next node to set as the new target
		//asserted in the pausing or transition logic blocks
		//get node when the threshold has been reached, don't tnecessarily want to reach the exact distance for maximum control
		//over the timing of other sounds and whatnot

		if(paused) {
			//sustain the value
			if(Time.time - start > PauseTime) {
				//bring its local position in line with that of the transformation it's trying to head towards
				UpdateAngle();
				
				// When the pause ends, direction is recomputed from the current position and the
				// rotation is snapped to it. t restarts so the next segment lerps from 0.
				gameObject.transform.rotation = nextRot;
				paused = false;

				t = Time.time;//reset start time
			} else {
				//do the slerp to rotate towards direction based on pauseTime
				gameObject.transform.rotation = Quaternion.Lerp(lastRot, nextRot, (Time.time - start)/PauseTime);//between the start and final, must be normalized
			}
		}
		//make sure it's not paused, then look
		else if(Vector3.Distance(gameObject.transform.localPosition, nextNode.gameObject.transform.localPosition) > threshold) {
			//track/update position
			//use a lerp to move between the two, in respect both for the start
			gameObject.transform.position = Vector3.Lerp(currNode.transform.localPosition, nextNode.transform.localPosition, Speed*(Time.time - t)/d);
		}
		else {	//threshold satisfied
			//knows the target, start working towards it, check out the threshold value to see if we are there
			getNextNode();

			//jump to the pausing state
			paused = true;
			// The pause timer starts here. getNextNode above already set lastRot and nextRot for
			// the turn toward the new target.
			start = Time.time;
		}
	}
}
