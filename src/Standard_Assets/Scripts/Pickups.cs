/*
 * Base class for collectibles. The first plane trigger plays the sound unless muted, adds
 * pointValue to the score, and calls the effects and removePickup hooks. By default removePickup
 * destroys the object. A TargetBeam trigger shows a highlight that fades in as the plane gets
 * closer. The highlight lasts for 20 more Update calls after the beam leaves.
 */
using UnityEngine;
[System.Serializable]
public class Pickups : MonoBehaviour {

	public AudioClip pickUpAudio;
	public int pointValue = 100;
	public Transform pos;
	public GameObject plane;
	public FloatingBuilding FB;
	
	public GameObject TargetPolys;
	public Renderer myRenderer;
	
	public bool Initated = false;
	public string tret = "RENAME ME!!!";
	public float transToDist;
	bool used=false;
	public bool waitInitated = true;
	public int timer=0;
	protected GameObject target;
	public void Start () {
		plane = GameObject.Find("planetwo");
		myRenderer = TargetPolys.renderer;
		
		Color color = myRenderer.material.color;
		color.a = 0;
		myRenderer.material.color = color;
	}
	public void Update () {
		if(Initated == true)
		{
			TargetPolys.transform.LookAt(plane.transform.position);
			
			float distance = Vector3.Distance(plane.transform.position, pos.transform.position);
			
			// Alpha rises as the plane gets closer: 0 units gives 2.5 and 2 units gives about
			// 0.83. From about 2.52 units out, the value is held at 0.4.
			transToDist = ((distance/3) - 1) * -2.5f;
			
			if(transToDist < 0.4f)
			{
				transToDist = 0.4f;
			}
			
			Color color = myRenderer.material.color;
			color.a = transToDist;
			myRenderer.material.color = color;
		}
		else
		{
			Color color = myRenderer.material.color;
			color.a = 0;
			myRenderer.material.color = color;
		}
		
		if(waitInitated == true)
		{
			timer++;
			if(timer > 20)
			{
				Initated = false;
			}
		}
	}

		public void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag.Equals("plane") && !used)
		{
				if(FB){
		 		 FB.returnState();}
		 		 Pickup(other.gameObject);
		 		 // used stops a second plane contact from scoring again.
		 		 used = true;
		}
		if(other.tag.Equals("TargetBeam")){
			Initated = true;
			waitInitated = false;
			timer = 0;
		}
		
	}
	public virtual void Pickup(GameObject t){
		if(!GameSettings.mute)
			AudioSource.PlayClipAtPoint(pickUpAudio,GameSettings.soundLoc.transform.position);
		Score.score.addPoints(pointValue);
        target=t;
		effects();
		removePickup();
	}
	public virtual void ShowText(){}
	public void OnTriggerExit (Collider other) {
			if(other.tag.Equals("TargetBeam")){
			waitInitated = true;
			}
		
	}
	public virtual void effects(){}
	public virtual void removePickup(){
		Destroy(this.gameObject);
	}
}
