using UnityEngine;

[System.Serializable]
public class FloatingBuilding : MonoBehaviour {
	//a building that floats up on its balloons, 0 sitting, 1 lifting, 2 falling, 3 sinking

	public Transform grav;			//centre of the planet
	public float yMod;
	public float floatRate = .5f;	//lifting speed
	public float fallRate = 4;		//falling speed
	public int state;
	public float dt;				//time the sinking started

	Vector3 startPos;
	float startDist;

	public virtual void Start () {
		startPos = transform.position;
		startDist = Vector3.Distance(startPos, grav.position);
	}

	public virtual void Update () {
		Vector3 up = (transform.position - grav.position).normalized;
		float dist = Vector3.Distance(transform.position, grav.position);

		if(state == 1) {
			transform.position += up*floatRate*Time.deltaTime;
			if(dist >= 21)		//reached the top
				Die();
		} else if(state == 2 || state == 3) {
			//sinking goes faster the longer it sinks
			float rate = state == 3 ? fallRate*(1 + Time.time - dt) : fallRate;
			transform.position -= up*rate*Time.deltaTime;
			if(dist - rate*Time.deltaTime <= startDist)
				Sit();
		}
	}

	public virtual void Die () {
	}

	public virtual void Lift () {
		state = 1;
	}

	public virtual void ChangeBelowText () {
	}

	public virtual void Fall () {
		state = 2;
	}

	public virtual void Sit () {
		state = 0;
		transform.position = startPos;
	}

	public virtual void returnState () {
		//balloon taken, back down
		Fall();
	}
}
