using UnityEngine;

[System.Serializable]
public class getHeight : MonoBehaviour {
	//get height information from the gameobject tha uniBulding is attached to
	public UniBuildings UB;



	UnityEngine.UI.Slider slide;

	// Use this for initialization
	public virtual void Start () {
		slide = (UnityEngine.UI.Slider) GetComponent(typeof(UnityEngine.UI.Slider));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Slider.value is clamped to the slider's range, so heights outside it show at the ends.
		slide.value = UB.getHeight();
	}
}
