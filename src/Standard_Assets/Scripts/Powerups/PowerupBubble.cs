/*
 * Power-up whose effect starts BubbleBounce and whose revert pops it at once.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PowerupBubble : Powerups {
    public override void addEffect () {
      BubbleBounce.go();
    }
    public override IEnumerator revertEffect () {
            BubbleBounce.pop();
      yield break;
    }
}
