/*
 * Moves a spawned arrow along its negative up axis at 150 units per second with a slight downward
 * offset. Each frame it turns the arrow to face the motion, tilts it by -90 degrees on X, and
 * destroys it five seconds after Start.
 */
using UnityEngine;

public class arrowscript : MonoBehaviour {
	Vector3 velocity;
	bool setSpeed = false;
    public static bool goBackToQuiver = false;
    Vector3 quiverLocalPosition;
    Vector3 quiverLocalRotation;
    public static arrowscript instance;
    float life = 2;
    float shootTime = 0.5f;
    Transform quiver;

	void Start () {
        Destroy(this.gameObject, 5f);
}


	void Update () {


        // Velocity is rebuilt every frame, so the 8 * deltaTime drop never accumulates into a
        // falling curve.
        velocity =transform.up *-150f;
        shootTime = Time.time;

        velocity.y -= 8f * Time.deltaTime;

        transform.position += velocity * Time.deltaTime;
        transform.LookAt(transform.position + velocity);
        Vector3 rotation = transform.localRotation.eulerAngles;
        rotation.Set(transform.localRotation.eulerAngles.x - 90f, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
        transform.localRotation = Quaternion.Euler(rotation);
    }
    static bool disabled = true;
	
}
