/*
 * Detects a crash, either from touching a "world" trigger while BubbleBounce is not activated or
 * from the plane's local height falling below 8.4 in game, and half a second later ends the game
 * through GameLogic a single time. Other scripts read the static flags crashed and eg; Restart
 * clears them along with the timer and the once-flag. Pickup, balloon and checkpoint triggers only
 * spawn particle effects at specialFxPoint.
 */
using UnityEngine;

[System.Serializable]
public class crash : MonoBehaviour {

	//listen for a colliision
	
	public static bool eg = false;
	
	public static bool crashing = false;

	public GameObject PlaneObject;
	public GameObject PlaneDirection;

	public bool activateOnce = false;

	public GameObject specialFxPoint;


	public GameObject prefabFX;

	public GameObject deathpfFX;
	public GameObject checkPointfFX;

	public static bool crashed = false;
	/// <summary>
	/// -1 means no crash time has been recorded yet; Update stores Time.time here on the first
	/// crashed frame.
	/// </summary>
	public float crashTimer = -1;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

		/* crash */{
			if(crashed) {
				if(crashTimer == -1) crashTimer = Time.time;

				// crashNow runs on every frame from 0.5 s after the crash onward; activateOnce
				// keeps EndGame to a single call.
				if(Time.time - crashTimer >= .5f) {
					crashNow();
				}
			}
		}

		if(GameLogic.inGame)
			if(PlaneObject.transform.localPosition.y < 8.4f)
				crashed = true;
	}

	public virtual void crashNow () {
		//lose, signal GameLogic (data transfer) by asserting true for the EG
		eg = true;
		if(!activateOnce) {
			((GameLogic) GameObject.Find("System").GetComponent(typeof(GameLogic))).EndGame(true);
			activateOnce = true;
		}
	}

	public virtual void OnTriggerEnter (Collider other) {
		if(!BubbleBounce.activated&&other.tag.Equals("world")) {
			if(deathpfFX != null) {
				// The effect is parented to specialFxPoint so it follows the plane, and
				// Simulate(0, true, true) restarts the system and its children before Play.
				GameObject go = (GameObject) Instantiate(deathpfFX, specialFxPoint.transform.position, Quaternion.identity);
				go.transform.parent = specialFxPoint.transform;
				go.particleSystem.Simulate(0, true, true);
				go.particleSystem.Play(true);

			}
			crashed = true;
		}
		if(other.tag.Equals("Pickup") && prefabFX != null) {
			GameObject go = (GameObject) Instantiate(prefabFX, specialFxPoint.transform.position, Quaternion.identity);
			go.transform.parent = specialFxPoint.transform;
			go.particleSystem.Simulate(0, true, true);
			go.particleSystem.Play(true);
		}
		if(other.tag.Equals("PickUpBalloon") && prefabFX != null) {
			GameObject go = (GameObject) Instantiate(prefabFX, specialFxPoint.transform.position, Quaternion.identity);
			go.transform.parent = specialFxPoint.transform;
			go.particleSystem.Simulate(0, true, true);
			go.particleSystem.Play(true);
		}
		if(other.tag.Equals("randomSpawnBalloons") && prefabFX != null) {
			GameObject go = (GameObject) Instantiate(prefabFX, specialFxPoint.transform.position, Quaternion.identity);
			go.transform.parent = specialFxPoint.transform;
			go.particleSystem.Simulate(0, true, true);
			go.particleSystem.Play(true);
		}

		if(other.tag.Equals("Checkpoint") && checkPointfFX != null) {
			// The checkpoint effect takes PlaneDirection's rotation instead of the identity
			// rotation used by the other effects.
			GameObject go = (GameObject) Instantiate(checkPointfFX, specialFxPoint.transform.position, PlaneDirection.transform.rotation);
			go.transform.parent = specialFxPoint.transform;
			go.particleSystem.Simulate(0, true, true);
			go.particleSystem.Play(true);
		}

	}

	public virtual void Restart () {
		eg = false;
		crashed = false;
		activateOnce = false;
		crashTimer = -1;
	}
}
