using UnityEngine;

[System.Serializable]
public class MultiDimensionalInt {
 public int[] intArray;
}

[System.Serializable]
public class UniBuildings : MonoBehaviour {
	//holds a collection of UniBuilding scripts
	public UniBuilding[] ef;

	/// <summary>
	/// adjacencies[i].intArray lists the ef indices that may follow building i.
	/// </summary>
	public MultiDimensionalInt[] adjacencies;
	//determines which buildings gets selects next, location 0 is burger

	//use globals to communicate from UniBuilding

	public static Transform BalloonPos;		//location where the balloons should be added from
	
	//pass in values from UniBuilding which is instantiated UBs
	public static string text = "Me And My Cat";
	public static string textBelow = "catz";

	float last;	//last time system chose new system
	int curr;	//index of the current building

	public static int numDead = 0;

	public bool gameRunOnce;

	public virtual void Start () {

	}

	public virtual float getHeight () {
		//pass the height back to domeAboveBuildings
		return ef[curr].height;
	}

	public virtual void Fall () {
		ef[curr].Fall();

		Score.score.addPoints(100);

		PlaneBaseRotate.pointsBoost += 90;
	}

	public virtual void Update () {
		if(GameLogic.inGame) {
			// A new building is chosen whenever the current one is not in state 1. After Restart
			// the first choice is always index 0.
			if(ef[curr].state != 1){//choose
				if(!gameRunOnce) {
					curr = 0;
					gameRunOnce = true;
				} else
					curr = SelectNext();
				UniBuilding b = ef[curr];

				/* sequence UB */{
					// Lift sets state 1, which stops a new choice on the next frame.
					b.Sit();
					b.Lift();
					
					BalloonPos = b.balloonT;
					text = b.text;
					b.ChangeBelowText();	
					textBelow = b.textBelow;
				}
				
				last = Time.time;
			}}
	}
					
	/// <summary>
	/// Scans from a random offset and wraps. Example: list {2,5,7} with j 1 checks 5, 7, then 2,
	/// and the first in state 0 wins. If none is, the first entry is returned. An empty list has no
	/// valid index.
	/// </summary>
	public virtual int SelectNext () {
		//uses weighted selection

		//choose a random starting point from the list of adjacent locations
		//check the condition, if it is not in the condition that you want then advance once and try again
		int j = Random.Range(0, adjacencies[curr].intArray.Length);
		int s;

		for(int i=0; i<adjacencies[curr].intArray.Length; i++) {//will check all the elements
			int k = (j + i) % adjacencies[curr].intArray.Length;
			if(ef[adjacencies[curr].intArray[k]].state == 0) {
				s = adjacencies[curr].intArray[k];//select this one
				return s;
			}
		}//if we made it through the entire loop then it's because all locations were of state that we don't want, so we got to return a value
		
		s = adjacencies[curr].intArray[0];

		return s;
	}
	
	/// <summary>
	/// Finds the object named "System" on every call. Passes false to EndGame, where crash passes
	/// true.
	/// </summary>
	public static void BuildingDied() {
		((GameLogic) GameObject.Find("System").GetComponent(typeof(GameLogic))).EndGame(false);
	}

	public virtual void Restart () {
		//called from GameLogic
		
		numDead = 0;
		// curr is left as is; clearing gameRunOnce makes the next choice index 0.
		gameRunOnce = false;
	}
}
