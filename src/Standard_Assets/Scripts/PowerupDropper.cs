/*
 * Keeps one power-up at this point. When none is present, it waits respawnRate seconds and then
 * creates an entry of types as a child at the local origin with no local rotation. Start hides
 * this object's renderer if it has one and turns its up axis away from Grav. Unlike CoinSpawn, it
 * never checks GameLogic.inGame.
 */
using UnityEngine;
[System.Serializable]
public class PowerupDropper : MonoBehaviour {
    enum animTypes{Spinning, None};
    animTypes animType=animTypes.None;
    public float SpinRate=15;
    public float BobRate=1;
    public float BobAmp=1;

    enum powerUpTypes{Boost,Grow,Shrink,TurnBoost,Bubble,None};
    powerUpTypes dedicatedType=powerUpTypes.None;
    GameObject current;
    float LastSpawn=-1;
    public float respawnRate=15;
    public Transform Grav;
    public GameObject[] types;
    public void Start () {
        if(renderer)
            renderer.enabled=false;
        transform.up = transform.localPosition - Grav.localPosition;
        LastSpawn=-respawnRate;
    }
     public void Update () {
        if(!current){
            if(LastSpawn==-1)
                LastSpawn = Time.time;
            else if(Time.time - LastSpawn >respawnRate){
                // A dedicated type indexes types by enum order, so types must list Boost, Grow,
                // Shrink, TurnBoost and Bubble in that order.
                if(dedicatedType != powerUpTypes.None)
                  current=Instantiate(types[(int)dedicatedType]) as GameObject;        
                else 
                  current=Instantiate(types[Random.Range(0,types.Length)]) as GameObject;
                current.transform.parent=transform;
            current.transform.localPosition=Vector3.zero;
            current.transform.localRotation=Quaternion.identity;
                LastSpawn=-1;
            }
        } else if(animType == animTypes.Spinning)
            Spin();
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
