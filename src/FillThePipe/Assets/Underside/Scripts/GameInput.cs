using UnityEngine;

[System.Serializable]
public class GameInput : MonoBehaviour {
	//turns the keys into the values the flight scripts read
	public static float turnDir;		//-1 left, 1 right
	public static float vertChange;		//1 climb, -1 dive

	public virtual void Update () {
		turnDir = 0;
		if(Input.GetKey(KeyCode.LeftArrow))
			turnDir -= 1;
		if(Input.GetKey(KeyCode.RightArrow))
			turnDir += 1;

		vertChange = 0;
		if(Input.GetKey(KeyCode.UpArrow))
			vertChange = 1;
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.A))
			vertChange = -1;
	}
}
