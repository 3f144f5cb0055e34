/*
 * Every spawnTime seconds, starting after one interval, spawns enemy at a randomly chosen spawn
 * point, copying that point's position and rotation.
 */
using UnityEngine;

public class enemymanager : MonoBehaviour {
	public GameObject enemy;
	public Transform[] spawnPoints;            

	public float spawnTime = 3f;

	void Start () {
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}
	
	void Spawn ()
	{
		// The integer Range excludes its upper bound, so the index always stays inside the array.
		int spawnPointIndex = Random.Range (0, spawnPoints.Length);
		
		Instantiate (enemy, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
	}


}
