using UnityEngine;

[System.Serializable]
public class CompassScript : MonoBehaviour {

	public Transform target;		//target to point towards

	public UnityEngine.UI.Text textBox;		//box containing the distance to target

	public UniBuildings UB;

	public GameObject compassLocation;

	public int distanceToTarget;
	public int angle;

	public float height;

	public static float time = 1;

	public float trans;

	Transform dum;

	public virtual void Start () {
	
	}

	public bool blinkUP = true;
	
	// Update is called once per frame
	public virtual void Update () {
		// The renderer shows only while in game. target is re-read from UniBuildings.BalloonPos
		// every frame, so it follows whichever building was chosen last.
		if(GameLogic.inGame) {
			renderer.enabled = true;
			target = UniBuildings.BalloonPos;

		compassLocation.transform.LookAt(target);

		/* make compass rotated towards plane always */{		//has a lot of interpolation problems, so we need to do this every frame
			// Zeroing x and then z keeps only the yaw from LookAt, so the arrow never pitches or
			// rolls toward the target.
			Quaternion rotation = compassLocation.transform.localRotation;
			Vector3 o = rotation.eulerAngles;
			o.x = 0;
			rotation.eulerAngles = o;
			compassLocation.transform.localRotation = rotation;
			rotation = compassLocation.transform.localRotation;
			o = rotation.eulerAngles;
			o.z = 0;
			rotation.eulerAngles = o;
			compassLocation.transform.localRotation = rotation;
		}

		//increment timer on arrow
		gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, compassLocation.transform.rotation, (Time.time - time) *0.08f);

		gameObject.transform.position = compassLocation.transform.position;
		
		// Vector3.Angle here compares two position vectors from the world origin. Example: 50
		// degrees gives 50*12/100+1 = 7, shown as "70m".
		angle = (int) (Vector3.Angle(compassLocation.transform.position, target.position) *12/100 + 1);
		textBox.text = angle.ToString() + "0m";

		//mix red and green channel in colour depending on the height
		height = UB.getHeight();
		// Example: height .1 gives r .4, g .6 and trans .8. From height .2 upward r reaches .5 and
		// blink takes over.
		float r = height + .3f;
		float g = 1-r;
		//blink will not have to worry because trans is 1 and invisible object meaning it can blink to it's heart's content

		if(r<.5f) {
			trans = r + .4f;
		} else
			//has to blink
			blink();

		gameObject.renderer.material.color = new Color(r,g,0, trans);
		}else
			renderer.enabled = false;
	}

	/// <summary>
	/// Ramps trans between .4 and 1 by height*.02 per frame, so a higher building blinks faster.
	/// </summary>
	public virtual void blink () {
		//if crossed limit then set it to blink up
		if(trans > 1) {
			trans = 1;
			blinkUP = false;
		}

		//add or increment with a speed, faster the arrow, faster the rotation, or vice-versa
		if(blinkUP)
			trans += height*.02f;
		else
			trans -= height*.02f;

		//change modes when limits reached
		if(trans <= .4f)
			blinkUP = true;
	}
}
