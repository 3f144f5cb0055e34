using UnityEngine;

/// <summary>
/// Spins the coin, and while magnet is on (death sets it for a magnet pick-up) draws it towards the
/// player.
/// </summary>
public class coinrotate : MonoBehaviour
{
	public static bool magnet;
	public float rotatespeed = 90f;
	public float magnetspeed = 5f;
	Transform player;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void Update ()
	{
		transform.rotation *= Quaternion.Euler (0, rotatespeed * Time.deltaTime, 0);
		if (magnet)
		{
			transform.position = Vector3.Lerp (transform.position, player.position, magnetspeed * Time.deltaTime);
		}
	}
}
