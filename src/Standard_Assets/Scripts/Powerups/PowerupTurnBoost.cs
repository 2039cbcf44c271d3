/*
 * Adding the effect sets the shared static mod to amount; reverting it sets mod back to 1.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PowerupTurnBoost : Powerups {
	public float amount=2f;
	[System.NonSerialized]
	public static float mod= 1f;
    public override  void addEffect () {
      mod = amount;
    }
    public override IEnumerator revertEffect () {
      mod = 1f;
      yield break;
    }
}
