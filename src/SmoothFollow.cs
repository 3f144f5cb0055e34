using UnityEngine;

/// <summary>
/// Trails the target at a set distance and height, damping only the yaw and the height.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10;		//How far behind the target does the camera have to be
	public float height = 5;		//How high the camera has to be
	public float heightDamping = 2; //Damps the spring velocity
	public float rotationDamping = 3;	//Rate (Higher rate, the higher the rotation.

	void  LateUpdate ()
	{
		if (!target){
			return;
		}

		// target's y-rotation and target's elevation in that order.
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		// Current's y-rotation and height in that order.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Placing the camera from the damped yaw means the distance is exact every frame and only
		// the angle lags; with distance 10 and yaw 0 the camera sits 10 units along -z from the
		// target.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}
}
