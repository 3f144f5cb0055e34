using UnityEngine;

public class camerashake : MonoBehaviour
{
    public Transform cam;
    public static bool shouldshake = false;
    private Vector3 startposition;
    private float initialduration;

    public float power = 0.1f;
    public float duration = 0.1f;
    public float slowdownamount = 1f;


    // Start is called before the first frame update
    void Start()
    {
        // cam must be assigned before Start runs.
        startposition = cam.position;
        initialduration = duration;

        
    }

    // Update is called once per frame
    void Update()
    {
        // Offsets add to the current position, not startposition, so each frame moves up to power
        // units (0.1) and the movement accumulates.
        cam.position = cam.position + Random.insideUnitSphere * power;

       
    }
}
