/*
 * Creates the prefab once at this object's position when it starts, and parents it here.
 */
using UnityEngine;

[System.Serializable]
public class CreateTarget : MonoBehaviour {

	public GameObject prefab;

    public void Start () {
        GameObject justTarget = Instantiate(prefab,transform.position,Quaternion.identity) as GameObject;
        justTarget.transform.parent = this.transform;
	}
	public void Update () {
		
	}
}
