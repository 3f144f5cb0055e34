/*
 * Moves a horse between three lanes and handles jumps and ducks, from touch swipes or arrow keys.
 * playerPosInt tracks the lane (-1, 0 or 1), and each lane is a fixed z at x 99 and ground height
 * 15.85. Input changes only targetPosition and animator bools, and every frame SmoothDamp moves
 * the horse toward that target while cameracube follows it. Timed Invoke callbacks clear the
 * animator flags and bring y back to the ground after each move. platformBackSpeed is a static
 * value stepped by buttons and keys, and previousplayerpos lets a collision with a "rola" object
 * send the horse back to the lane it came from.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class horsecontroller2 : MonoBehaviour {
    
    Animator anim;
    AudioSource aud;
    /// <summary>
    /// x always stays 99, y is 15.85 on the ground or raised by a jump, and z picks the lane:
    /// -64.18 for -1, -64.5 for 0 and -64.784 for 1.
    /// </summary>
    Vector3 targetPosition;
    public GameObject horsecollider;
    /// <summary>
    /// Left moves decrease this and right moves increase it, within -1 to 1.
    /// </summary>
    private int playerPosInt;
    /// <summary>
    /// Lane held before the latest lane change; reverseposition reads it.
    /// </summary>
    private int previousplayerpos;
   
    public static int platformSelect = 0;
    /// <summary>
    /// Touch start and end positions; a swipe is judged from their difference.
    /// </summary>
    Vector2 fp;
    Vector2 lp;
    /// <summary>
    /// Static, so one value is shared by every instance; Start resets it to 2.5, and each step
    /// changes it by 0.5 with no bounds.
    /// </summary>
    public static float platformBackSpeed;          

    bool  oneMove;
    public GameObject cameracube;
   
    /// <summary>
    /// Set to 1 in Start together with anim.speed.
    /// </summary>
    public static float animspeed;

    Vector3 cameracubetarget;
    public AudioClip turn;
    public AudioClip jump;
    public AudioClip down;
    AudioSource audiocomponent;
    void Start () {
        audiocomponent = GetComponent<AudioSource>();
        cameracubetarget = Vector3.zero;
        platformBackSpeed = 2.5f;
        playerPosInt = 0;

        anim = GetComponent<Animator>();
        anim.speed = animspeed = 1f;
        // Begins in the middle lane on the ground.
        targetPosition = new Vector3 (99f, 15.85f, -64.5f);
        oneMove = false;
        previousplayerpos = 0;
    }
    /// <summary>
    /// SmoothDamp takes roughly this many seconds to reach the target, so lane changes and jumps
    /// glide rather than snap.
    /// </summary>
    public float smoothTime = 2f;
    Vector3 velocity = Vector3.zero;
    // Update is called once per frame
    void Update() {
        // A swipe is classified only at Ended, by comparing its end point with where the touch
        // Began.
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                fp = touch.position;
                lp = touch.position;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                lp = touch.position;

                // Needs more than 80 px leftward and more horizontal than vertical travel.
                // Example: from (500,300) to (400,320), dx is 100 and dy is 20, so it counts as a
                // left swipe.
                if (fp.x - lp.x > 80f && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y))//left swipe
                {
                    if (!death.bound)
                    {
                        audiocomponent.PlayOneShot(turn, 1f);



                        // turnlfalse clears turnl 0.3 s later; "temp" stays set.
                        anim.SetBool("temp", true);
                        Invoke("turnlfalse", 0.3f);
                        // In the far lane (-1), return leaves Update for this frame, so later
                        // touches, key checks and the movement step are skipped; the sound and the
                        // turnlfalse call are already under way.
                        if (playerPosInt == 1)
                        {
                            targetPosition = new Vector3(99f, 15.85f, -64.5f);
                            previousplayerpos = playerPosInt;
                            playerPosInt = 0;
                        }
                        else if (playerPosInt == 0)
                        {
                            targetPosition = new Vector3(99f, 15.85f, -64.18f);
                            previousplayerpos = playerPosInt;
                            playerPosInt = -1;
                        }
                        else
                        {
                            return;
                        }

                        // Turning out of a duck cancels it. During a jump turnl stays false, so
                        // the jump animation carries on while the lane still changes.
                        if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                        {
                            anim.SetBool("turnl", true);
                            anim.SetBool("down", false);
                        }
                        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                        {
                            anim.SetBool("turnl", false);
                        }
                        else
                        {

                            anim.SetBool("turnl", true);
                        }
                    }
                   
                }
                else if (fp.x - lp.x < -80f && Mathf.Abs(fp.x - lp.x) > Mathf.Abs(fp.y - lp.y))//right swipe
                {
                    if (!death.bound)
                    {
                        audiocomponent.PlayOneShot(turn, 1f);


                        anim.SetBool("temp", true);
                        Invoke("turnrfalse", 0.3f);
                        // Mirror of the left swipe: from lane 1 the return skips the rest of this
                        // frame.
                        if (playerPosInt == -1)
                        {
                            targetPosition = new Vector3(99f, 15.85f, -64.5f);
                            previousplayerpos = playerPosInt;
                            playerPosInt = 0;
                        }
                        else if (playerPosInt == 0)
                        {
                            targetPosition = new Vector3(99f, 15.85f, -64.784f);
                            previousplayerpos = playerPosInt;
                            playerPosInt = 1;
                        }
                        else
                        {
                            return;
                        }
                        if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                        {
                            anim.SetBool("turnr", true);
                            anim.SetBool("down", false);
                        }
                        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                        {
                            anim.SetBool("turnr", false);
                        }
                        else
                        {

                            anim.SetBool("turnr", true);
                        }
                    }

                }
                else if (fp.y - lp.y > 50f)// down swipe
                {


                    audiocomponent.PlayOneShot(down, 1f);
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                    {
                        return;
                    }
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                    {
                        anim.SetBool("running", false);
                        anim.SetBool("jump", false);
                        anim.SetBool("down", true);
                        // fall drops the target back to ground height, so ducking mid-jump ends
                        // the lift; downfalse restores running 0.75 s later.
                        fall();

                        Invoke("downfalse", 0.75f);
                    }
                    else
                    {
                        anim.SetBool("down", true);
                        anim.SetBool("running", false);
                        anim.SetBool("jump", false);
                        fall();

                        Invoke("downfalse", 0.75f);
                    }
                }
                else if (fp.y - lp.y < -60f )//up swipe
                {
                    if (!death.bound)
                    {
                        anim.speed = 1f;
                        // A jump already playing blocks a new one, so lifts don't stack.
                        if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                        {
                            return;
                        }
                        if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                        {
                            // From a duck the lift is 0.18 rather than 0.16, so a target of 15.85
                            // becomes 16.03 instead of 16.01.
                            targetPosition = targetPosition + new Vector3(0f, 0.18f, 0f);
                            anim.SetBool("running", false);
                            anim.SetBool("jump", true);
                            anim.SetBool("down", false);
                            // run clears the jump bool after 0.1 s and sets running again.
                            Invoke("run", .1f);
                        }
                        else
                        {
                            targetPosition = targetPosition + new Vector3(0f, 0.16f, 0f);
                            anim.SetBool("running", false);
                            anim.SetBool("jump", true);
                            Invoke("run", .1f);
                        }
                        // The lift lasts 0.6 s, then fall resets y to 15.85.
                        Invoke("fall", .6f);
                        audiocomponent.PlayOneShot(jump, 0.7f);
                    }
                      
                }

                oneMove = false;

            }
        }

        // Arrow keys repeat the swipe logic; the same return in the far lane also skips this
        // frame's movement step.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (!death.bound)
            {
                audiocomponent.PlayOneShot(turn, 1f);
                anim.SetBool("temp", true);
                Invoke("turnlfalse", 0.3f);
                if (playerPosInt == 1)
                {
                    targetPosition = new Vector3(99f, 15.85f, -64.5f);
                    previousplayerpos = playerPosInt;
                    playerPosInt = 0;
                }
                else if (playerPosInt == 0)
                {
                    targetPosition = new Vector3(99f, 15.85f, -64.18f);
                    previousplayerpos = playerPosInt;
                    playerPosInt = -1;
                }
                else
                {
                    return;
                }

                if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                {
                    anim.SetBool("turnl", true);
                    anim.SetBool("down", false);
                }
                else if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                {
                    anim.SetBool("turnl", false);
                }
                else
                {

                    anim.SetBool("turnl", true);
                }
            }
                
        }
        
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (!death.bound)
            {
                audiocomponent.PlayOneShot(turn, 1f);


                anim.SetBool("temp", true);
                Invoke("turnrfalse", 0.3f);
                if (playerPosInt == -1)
                {
                    targetPosition = new Vector3(99f, 15.85f, -64.5f);
                    previousplayerpos = playerPosInt;
                    playerPosInt = 0;
                }
                else if (playerPosInt == 0)
                {
                    targetPosition = new Vector3(99f, 15.85f, -64.784f);
                    previousplayerpos = playerPosInt;
                    playerPosInt = 1;
                }
                else
                {
                    return;
                }
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
                {
                    anim.SetBool("turnr", true);
                    anim.SetBool("down", false);
                }
                else if (anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
                {
                    anim.SetBool("turnr", false);
                }
                else
                {

                    anim.SetBool("turnr", true);
                }
            }
            
        }
        // Unlike the up swipe, nothing checks for a jump already playing, so each press adds 0.16
        // to the target y until a pending fall resets it.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            anim.SetBool("temp", false);
            if (!death.bound)
            {
                audiocomponent.PlayOneShot(jump, 0.7f);
                anim.speed = 1f;
                targetPosition = targetPosition + new Vector3(0f, 0.16f, 0f);
                anim.SetBool("running", false);
                anim.SetBool("jump", true);
                Invoke("run", .1f);
                Invoke("fall", .6f);
            }
                

        }

        // F and B step the shared speed just like clickonaccelerate and clickonbrake.
        if (Input.GetKeyDown(KeyCode.F))
        {
            platformBackSpeed += 0.5f;
        }


        // Plays the turnr animation without changing lane; turnf restores running after 0.2 s.
        if (Input.GetKeyDown(KeyCode.A))
        {
            anim.SetBool("turnr", true);
            anim.SetBool("running", false);
            Invoke("turnf", .2f);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            platformBackSpeed -= 0.5f;
        }

            
        // velocity is a field so SmoothDamp keeps its momentum across frames.
        transform.position =  Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
        // The cube first takes the horse's x and z and keeps its own y, then moves 20% of the rest
        // of the gap. Example: a cube y of 20 with a horse y of 15.85 becomes 19.17.
        cameracube.transform.position = new Vector3(transform.position.x, cameracube.transform.position.y, transform.position.z);

        cameracube.transform.position = Vector3.Lerp(cameracube.transform.position, transform.position,0.2f);
       
    }
    
    public void clickonaccelerate() {
        platformBackSpeed += 0.5f;
    }

    public void clickonbrake()
    {
        platformBackSpeed -= 0.5f;
    }
    
    public void run() {
        anim.SetBool("running", true);
        anim.SetBool("jump", false);
    }
    public void downfalse()
    {
        anim.SetBool("down", false);
        anim.SetBool("running", true);
    }
    public void turnf()
    {
        anim.SetBool("turnr", false);
        anim.SetBool("running", true);
    }
    /// <summary>
    /// Keeps the lane and only returns y to ground height.
    /// </summary>
    public void fall() {
        targetPosition = new Vector3(targetPosition.x, 15.85f, targetPosition.z);
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "rola")
        {
                reverseposition();
        }
    }

    /// <summary>
    /// Any previousplayerpos other than 0 or -1 maps to lane 1. It is not updated here, so repeated
    /// hits keep returning to the same lane, always at ground height.
    /// </summary>
    public void reverseposition()
    {
        if (previousplayerpos == 0)
        {
            targetPosition = new Vector3(99f, 15.85f, -64.5f);
            playerPosInt = 0;
        }
        else if (previousplayerpos == -1)
        {
            targetPosition = new Vector3(99f, 15.85f, -64.18f);
            playerPosInt = -1;
        }
        else
        {
            targetPosition = new Vector3(99f, 15.85f, -64.784f);
            playerPosInt = 1;
        }
    }


 

    /// <summary>
    /// Only turnl is cleared; "temp" stays as it was.
    /// </summary>
    public void turnlfalse()
    {
        
            anim.SetBool("turnl", false);

    }
    public void turnrfalse()
    {

        anim.SetBool("turnr", false);

    }

 
}
