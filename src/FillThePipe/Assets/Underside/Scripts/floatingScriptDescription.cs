using UnityEngine;

/// <summary>
/// Copies UniBuildings.textBelow every frame, so the label changes whenever a new building is
/// chosen.
/// </summary>
[System.Serializable]
public class floatingScriptDescription : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		((TextMesh) GetComponent(typeof(TextMesh))).text = UniBuildings.textBelow;
	}
}
