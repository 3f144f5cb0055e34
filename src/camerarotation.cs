/*
 * Orbits this object around target's position about world up at 20 degrees per second.
 */
using UnityEngine;

public class camerarotation : MonoBehaviour {
	public Transform target;

	

	void Start () {
	}
	
	
	void Update () 
	{
		transform.RotateAround(target.position,Vector3.up,20*Time.deltaTime);

	}
}
