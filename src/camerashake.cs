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
        startposition = cam.localPosition;
        initialduration = duration;

        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame of a shake puts cam up to power units (0.1) from startposition; once duration
        // has run out, cam goes back there and the shake ends.
        if (shouldshake)
        {
            if (duration > 0)
            {
                cam.localPosition = startposition + Random.insideUnitSphere * power;
                duration -= Time.deltaTime * slowdownamount;
            }
            else
            {
                shouldshake = false;
                duration = initialduration;
                cam.localPosition = startposition;
            }
        }

       
    }
}
