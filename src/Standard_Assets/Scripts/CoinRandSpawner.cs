/*
 * While a game is running, spawns at most one coin every respawnRate seconds into the first free
 * slot of a fixed pool. Each live coin drifts outward along its own random direction. Restart
 * destroys every coin and resets the pool.
 */
using UnityEngine;
[System.Serializable]
public class CoinRandSpawner : MonoBehaviour {
	public int max=30;
	public Transform Grav;
	int index;
	float LastSpawn=-1;
	public float respawnRate=1;
	GameObject[] coins;
	Vector3[] dir;
	public float speed=1;
	public GameObject Coin;

	public void Start () {
		coins=new GameObject[max];
		dir = new Vector3[max];
		LastSpawn=-respawnRate;
	}
	public void Update () {
		if(GameLogic.inGame){
		if(Time.time-LastSpawn>respawnRate){
			for(int i=0;i<max;i++){
				if(!coins[i]){
					coins[i]=Instantiate(Coin) as GameObject;
					dir[i]=Random.onUnitSphere;
					coins[i].transform.parent=transform;
					coins[i].transform.localPosition=dir[i]*6;
					// Points the coin's up axis away from this object's center.
					coins[i].transform.up=coins[i].transform.position-transform.position;
					coins[i].tag = "randomSpawnBalloons";
					LastSpawn=Time.time;
					break;
				}
			}
		}

		for(int i=0;i<max;i++){
			if(coins[i]){
				coins[i].transform.localPosition+=Time.deltaTime*speed*dir[i];
				// A coin more than 15 local units out is destroyed, which frees its slot for
				// reuse.
				if(Vector3.Distance(Vector3.zero,coins[i].transform.localPosition)>15)
					Destroy(coins[i]);
			}
		}
		}
	}
	public void Restart () {
		for(int i=0;i<max;i++)
				Destroy(coins[i]);
		coins=new GameObject[max];
		dir = new Vector3[max];
		LastSpawn=-respawnRate;
	}
}
