/*
 * Moves this object 5 units along local negative Z each frame, a distance that depends on frame
 * rate rather than time.
 */
using UnityEngine;

public class envirnoment : MonoBehaviour {

	void Start () {
	}

	void Update () 
	{
		transform.Translate (0 , 0, -5f);
	}
}
