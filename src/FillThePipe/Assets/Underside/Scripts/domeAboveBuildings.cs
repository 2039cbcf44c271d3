using UnityEngine;

[System.Serializable]
public class domeAboveBuildings : MonoBehaviour {

	public UniBuildings UB;

	public float height;

	public virtual void Start () {
		Vector3 t = transform.localPosition;
		// z is fixed at 21.5, set once.
		t.z = 21.5f;
		transform.localPosition = t;
	}

	public virtual void Update () {
		//does not need the toggling because this mesh has no collider

		//get the height of the current building
		height = UB.getHeight();

		
		//change the alpha of the colour channel
		Color an = mesh.renderer.material.color;
		// Alpha follows the normalised building height: transparent at 0, opaque at 1.
		an.a = height;
		mesh.renderer.material.color = an;
	}
	public GameObject mesh;


}
