/*
 * Each physics step, moves a car toward the player along the shared move vector, scaled by the
 * manager's speed and its own random speed, and hands it back once it falls below y -10.
 */
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example/Runner/Car")]
    public class Runner_Car : MonoBehaviour 
	{
		private Rigidbody rigidBody;
		
		public float speed = 1;
		
		// Use this for initialization
		void Start () 
		{
			rigidBody = GetComponent<Rigidbody>();
			
			// Spawns ahead of the player on a random lane (x -3.5 to 3.5) and distance (z 140 to
			// 240).
			transform.position = new Vector3( Random.Range(-3.5f,3.5f), 1, Random.Range(140, 240) );
			
			speed = Random.Range(2f, 6f);
		}
		
		void FixedUpdate () 
		{
			rigidBody.MovePosition( transform.position + Runner_SceneManager.moveVector* Runner_SceneManager.get.speed * Time.deltaTime * speed );
			
			//destroy
			if(transform.position.y < -10)
				Runner_SceneManager.get.DestroyCar(this);
		}
	}
}
