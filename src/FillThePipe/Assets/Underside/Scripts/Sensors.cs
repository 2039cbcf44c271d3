using UnityEngine;

[System.Serializable]
public partial class Sensors : MonoBehaviour {
	//sensors, 4 for each direction, they will all bounce it back
	//false = no bouncing, true = bouncing back

	public static bool bouncing = false;		//whether to stop or not

	/// <summary>
	/// Indexed by the dir enum, so the enum order fixes each direction's slot.
	/// </summary>
	public static bool[] bd = new bool[6];//bounce directions, corresponding to each direction
	[System.Serializable] //this code is for sizing the bounce direction array
	public enum dir {
		front, back, left, right, top, bottom
	}
	//previous bouncing state, check who those guys are
	public static bool[] OV = new bool[6];
 //objects to check, such as the star object and the roll object for overlap
	bool trig;
	public Sensors () {
		Position = dir.front;
	}

	float down = -1;		//the object is moving down the terrain
	public virtual void Update () {
		/* proje */{//initial and we reset
			// All sensors share the static arrays, and each writes only its own slot.
			if(trig || OV[(int) Position]) {
				bouncing = true;
				bd[(int) Position] = true;
			} else if(bd[(int) Position]) {		//currently bouncing towards this position
				bd[(int) Position] = false;

				/* check all the other values */{
					bool q = false;
					// Only front, back, left and right are counted, so a top or bottom flag alone
					// does not keep bouncing set.
					for(int i=0; i<4; i++)
						if(bd[i]){
							q = true;
							break;
						}
					bouncing = q;
				}
			}
		}

		// Cleared every frame, so a contact counts only until OnTriggerStay raises it again.
		trig = false;
		OV[(int) Position] = false;
	}
	
	public virtual void OnTriggerStay (Collider other) {
		if(crash.eg)//data is not loaded from the textfile yet, so ignore OnTrigger
			return;

		// With BubbleBounce active every sensor reacts to world contact; otherwise only left and
		// right do.
		if(other.tag == "world")//got to check it's tag, don't want leaf things or whatever else
			if(BubbleBounce.activated) {
				trig = true;
				BubbleBounce.bounce = true;//do the process in other script for blinking
			} else
				if(Position == dir.right || Position== dir.left)
					trig = true;
	}
}
