/*
 * Keeps the bubble object active only while BubbleBounce.activated is true.
 */
using UnityEngine;
[System.Serializable]
public class BubbleCore : MonoBehaviour {
    public GameObject bubble;
    public void Update(){
    	bubble.SetActive(BubbleBounce.activated);
    }
}
