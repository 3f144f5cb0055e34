using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	/// <summary>
	/// The runner example's scene: the world moves along moveVector at speed, a chunk that falls behind
	/// goes to the front of the row, and a destroyed car is replaced by a new one, which places itself
	/// ahead.
	/// </summary>
	[AddComponentMenu("VacuumShaders/Curved World/Example/Runner/Scene Manager")]
    public class Runner_SceneManager : MonoBehaviour 
	{
		public static Runner_SceneManager get;
		public static Vector3 moveVector = new Vector3(0, 0, -1);

		public float speed = 10;
		public Runner_Chunk[] chunks;
		public float chunkLength = 100;
		public GameObject car;
		public int carCount = 3;

		void Awake () 
		{
			get = this;
		}

		void Start () 
		{
			for (int i = 0; i < carCount; i++)
				Instantiate(car);
		}

		public void DestroyChunk (Runner_Chunk chunk) 
		{
			chunk.transform.position = chunk.transform.position - moveVector * chunkLength * chunks.Length;
		}

		public void DestroyCar (Runner_Car runnerCar) 
		{
			Destroy(runnerCar.gameObject);
			Instantiate(car);
		}
	}
}
