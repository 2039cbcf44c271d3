using UnityEngine;
using System.Collections;
[System.Serializable]
public class Powerups : Pickups {
    [System.NonSerialized]
    public static NameDropper thing;
    public Sprite icon;
    public float time=5;
    public override void ShowText(){
      thing.Name(tret,icon);
    }
    public override void effects(){
      ShowText();
      addEffect();
      //the pickup is removed at once, so the wait runs on the score keeper
      Score.score.StartCoroutine(wait());
    }
    IEnumerator wait(){
      float t= Time.time;
      while(Time.time-t<time)
        yield return null;
      Score.score.StartCoroutine(revertEffect());
    }
    public virtual void addEffect(){}
    public virtual IEnumerator revertEffect(){
      yield break;
    }
}
