/*
 * Keeps one coin at this spawn point during a game. When the current coin is gone, it waits
 * respawnRate seconds and then creates a new one as a child at the point's own position and
 * rotation. Outside a game the current coin is destroyed. Start hides the marker renderer and
 * turns it away from Grav.
 */
using UnityEngine;
[System.Serializable]
public class CoinSpawn : MonoBehaviour {
	enum animTypes{Spinning, None};
    animTypes animType=animTypes.None;
    public float SpinRate=15;
    public Transform Grav;
    GameObject current;
    public GameObject Coin;
    float LastSpawn=-1;
    public float respawnRate=10;
    public void Start () {
        renderer.enabled = false;
        transform.up = transform.localPosition - Grav.localPosition;
        LastSpawn=-respawnRate;
    }
     public void Update () {
         if(GameLogic.inGame){
            if(!current){
                // -1 means no wait is running, so the first frame without a coin starts the timer.
                if(LastSpawn==-1)
                    LastSpawn = Time.time;
                else if(Time.time - LastSpawn > respawnRate){

                current = Instantiate(Coin) as GameObject;
                current.transform.parent=transform;
                current.transform.localPosition=Vector3.zero;
                current.transform.localRotation=Quaternion.identity;

                LastSpawn=-1;
                }
            } else if(animType == animTypes.Spinning)
                Spin();
          }else
             Destroy(current);
     }
     public void Spin() {
        Vector3 euler = current.rigidbody.rotation.eulerAngles;
        euler.y += SpinRate * Time.deltaTime;
        current.rigidbody.rotation = Quaternion.Euler(euler);
    }
    public void Restart () {
        Destroy(current);
        LastSpawn=-respawnRate;
    }
}
