/*
 * Holds shared bubble state: go turns it on, and once bounce is set, Update records the time and
 * pops it a second later. The renderer shows only while the state is active.
 */
using UnityEngine;
[System.Serializable]
public class BubbleBounce : MonoBehaviour {
    [System.NonSerialized]
    public static bool bounce=false;
    [System.NonSerialized]
    public static bool activated=false;
     [System.NonSerialized]
    public static float dyin=-1;
    public static void go(){
       activated = true;
       bounce = false;
       dyin = -1;
    }
    public static void pop(){
        activated = false;
    }
    public void Update(){
        if(activated){
            if(dyin != -1 && Time.time-dyin > 1)
                pop();
            else if(bounce && dyin == -1)
                dyin = Time.time;
        }
        renderer.enabled = activated;
    }
}
