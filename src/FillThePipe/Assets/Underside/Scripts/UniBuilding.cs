using UnityEngine;

[System.Serializable]
public class UniBuilding : FloatingBuilding {

	public UniBuildings UB;		//parent script to get more specifics

	public Transform balloonT;	//location of where the balloons will be added
	public string text;			//text to icnlude in mathscramble
	public string textBelow;	//text to sho below the mathscramble
	public string[]  textBelowList;	//random text to randomly select from
	public float height;
	public float initHeight;	//start height of the multiplication

	public override void Start () {
		/* initialise everything */{
			// textBelowList needs at least one entry.
			textBelow = textBelowList[0];
			initHeight = Vector3.Distance(transform.position, grav.position) + yMod;
		}
		base.Start ();
	}
	public override void Update () {
		// Mathf.Lerp clamps t. floatRate is .5 up to runtime 15, 1.25 at 75 and 2 from 135 on.
		float t = (GameLogic.runTime() -15)/120f;
		floatRate = Mathf.Lerp(.5f, 2, t);
		
		// Normalised: 0 at initHeight and 1 at distance 21. Example: initHeight 11 and distance 16
		// give .5.
		height = (Vector3.Distance(transform.position, grav.position) - initHeight)/(21 - initHeight);

		base.Update ();
	}
	/// <summary>
	/// Does not call the base Die. It sets the sink state and ends the game.
	/// </summary>
	public override void Die() {
		//die, go lower
		state = 3;		//sink condition

		//call sequence to end game
		UniBuildings.BuildingDied();

		//set how long it'th take for it to sink
		dt = Time.time;
	}
	public override void Lift () {
		state = 1;
	}
	public override void ChangeBelowText () {
		//get a random text from the selection
		int x = Random.Range(0,textBelowList.Length);

		textBelow = textBelowList[x];
	}
}//go up slowly, get destoryed faster
