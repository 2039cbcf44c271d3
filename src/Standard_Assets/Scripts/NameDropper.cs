/*
 * Shows a name and a sprite, then clears both 1.5 seconds later. Awake registers this instance as
 * Powerups.thing.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class NameDropper : MonoBehaviour {
     public Text Text;
     public Image Image; 
     /// <summary>
     /// -1 means nothing is on display.
     /// </summary>
     float t=-1;
     public void Awake(){
        Powerups.thing = this;
     }
     public void Name(string name,Sprite sprite){
        Text.text=name;
        Image.sprite=sprite;
        Image.enabled = true;
        t=Time.time;
     }
     public void Update(){
        if(t!=-1){
            if(Time.time-t>1.5f){
               Text.text = string.Empty;
               Image.enabled = false;
                t=-1;
            }
        }
     }
}
