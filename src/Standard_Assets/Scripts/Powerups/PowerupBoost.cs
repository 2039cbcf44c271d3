/*
 * Sets the shared boostMod to amount, and on revert eases it linearly back to 1 over one second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PowerupBoost : Powerups {
	public float amount=1.5f;
	[System.NonSerialized]
	public static float boostMod= 1f;
    public override  void addEffect () {
      boostMod = amount;
    }
     public override IEnumerator revertEffect () {
      float t= Time.time;
      while(Time.time-t<1){
      	boostMod = Mathf.Lerp(amount,1,(Time.time-t));
      	yield return null;
      }
      boostMod = 1f;
    }
}
