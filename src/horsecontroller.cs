/*
 * Controls the player rider in an endless runner. Each frame it moves a CharacterController
 * forward at the shared static speed, applies gravity and jumps, and eases the x position toward
 * one of three lanes. Lane changes, jumps and shots come from arrow keys or EasyTouch swipes, and
 * each one sets Animator bools that delayed Invoke calls clear again. Triggers at the end of a
 * track section hide the sections behind, move the next one into place, raise speed and spawn its
 * enemies and coins. When the static death.bound flag is set, deathfunction stops scoring,
 * switches cameras and shows the final panel five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

using HedgehogTeam.EasyTouch;

public class horsecontroller: MonoBehaviour
{

    public float xaxis;
    /// <summary>
    /// Static and shared: Start copies horsespeed into it, each section trigger adds to it, and
    /// decreasespeed sets it to zero after death.
    /// </summary>
    public static float speed = 1f;
    int previousplayerpos;
    /// <summary>
    /// Lane index: -1 left, 0 middle, 1 right, starting at 0; each lane step moves xaxis by 6.
    /// </summary>
    int playerPosInt;
    Vector3 targetPosition;

    public CharacterController controller;
    private Vector2 fp; // First finger position
    private Vector2 lp; // Last finger position
    private bool oneMove = false;

    public Animator horse;
    public Animator man;

    public GameObject player;
    public Transform quiver;
    public Transform[] arrows;
    private Vector3[] arrowsQuiverPosition;
    private Vector3[] arrowsQuiverRotation;
    private int currentArrow= 0;
    private bool arrowGrabbed = false;
    public Transform rightHand;
    private bool hideArrows;
    public static bool isShooting = false;
    private string currentShootAnimation;

    public Transform archer;
    public Transform sword;
    public Transform bow;

    public GameObject horsesadle;

    public float horsespeed;

    //track layouts
    public GameObject trackone;
    public GameObject tracktwo;
    public GameObject trackthree;

    public GameObject track4;

    public Transform trackfourpos;
    public Transform tracktwopos;
    public Transform trackthreepos;
    public Transform trackonepos;

    //random skybox from three textures

    public Material skybox1;
    public Material skybox2;
    public Material skybox3;

    //arrow particles
    public GameObject arrowdummy;
    public GameObject arrow;

    public Transform arrowinspos;

    private float lastTimeShooted;
    public int ShootIntervalInSeconds = 1;

    //shake imaplement
    public GameObject cameracube;

    public GameObject gameplaycam;
    public GameObject deathcam;
    public GameObject finaldeath;

    public Transform instantiatepoint;


    //spawn enemies;

    public GameObject enemy;

    public Transform[] trackoneenemies;
    public Transform[] tracktwoenemies;

    public Transform[] trackthreeenemies;

    public Transform[] trackfourenemies;



    //tracks coins
    public Transform trackonecoins;
    public Transform tracktwocoins;
    public Transform trackthreecoins;

    public Transform trackfourcoins;




    //copy coin from
    public Transform[] onecoin;
    public Transform[] twocoin;
    public Transform[] threecoin;
    public Transform[] fourcoin;

    //ragdoll broken horse
    public GameObject ghora;
    public GameObject ragdoll;

    /// <summary>
    /// Read by gamemanager.scorefun; while it is true the score does not count up.
    /// </summary>
    public static bool scorepause;


    //DeathCoin UI Text
    public Text coins;

    //final death panel DistanceTravelled Text
    public Text distance;


    //sounds
    public AudioSource horsesound;

    public AudioClip horseturn;

    public Text highestdistance;

    public float jumpSpeed = 5f;

    public float gravity = 20f;

    /// <summary>
    /// Only On_SwipeEnd checks this, so when it is true swipes are ignored while the arrow keys
    /// still work.
    /// </summary>
    public static bool paused;

    /// <summary>
    /// Input sets this only when grounded; the next grounded frame in Update consumes it and gives
    /// moveDirection an upward speed of jumpSpeed.
    /// </summary>
    public bool isjump;

    public GameObject coin;

    public float smoothtime = 0.2f;


    private Vector3 velocity = Vector3.zero;

    private Vector3 moveDirection = Vector3.zero;

    private void OnEnable()
    {
        // The swipe handler is added here and removed in OnDestroy.
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }
    private void OnDestroy()
    {
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    void Start()
    {
        paused = false;

        GetComponent<AudioSource>().enabled = true;
        scorepause = false;
        initializearrrays();
        speed = horsespeed;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        arrowsQuiverPosition = new Vector3[arrows.Length];
        arrowsQuiverRotation = new Vector3[arrows.Length];
        // 994 is the centre lane for playerPosInt 0, so the lanes sit at 988, 994 and 1000, the
        // same range the clamp in Update enforces.
        xaxis = 994f;

        // controller is fetched again 0.5 s later through getcontroller; until then Update uses
        // the value assigned in the scene.
        Invoke("getcontroller", 0.5f);

    }

    void Update()
    {
        // deathfunction clears death.bound, so it runs once for each time the flag is set.
        if (death.bound == true)
        {
            deathfunction();
        }

        // Horizontal motion is recomputed only on the ground: 10 units on local z, turned into
        // world space and scaled by speed, so at speed 1.2 the rider moves 12 units a second. In
        // the air the last ground vector keeps its x and z, and only y changes.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(0, 0, 10);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (isjump == true)
            {
                moveDirection.y = jumpSpeed;
                isjump = false;
            }
            // The attached AudioSource plays only while grounded, so it goes quiet during jumps.
            GetComponent<AudioSource>().enabled = true;

        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }


        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            turnleft();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            turnright();
        }

        // Up sets isjump only when grounded, but jump still starts the jump animations either way.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (controller.isGrounded)
            {
                isjump = true;
            }
            jump();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            shoot();
        }

        // Gravity applies on every frame, grounded ones included; grounded frames first reset y to
        // zero or to jumpSpeed, which keeps the controller pressed to the ground.
        moveDirection.y -= gravity * Time.deltaTime;

        controller.Move(moveDirection * Time.deltaTime);
        // The target copies the current y and z, so SmoothDamp below eases only x toward xaxis,
        // over about smoothtime seconds.
        targetPosition = new Vector3(xaxis, transform.position.y, transform.position.z);


        //   Move smoothly and organically
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothtime);
        //Clamp xaxis within specific limits
        xaxis = Mathf.Clamp(xaxis, 988, 1000);

    }


    void LateUpdate()
    {


    }

    void On_SwipeEnd(Gesture gesture)
    {
        if (!paused)
        {
            // All three upward swipe directions act like Up and Down shoots; other directions do
            // nothing.
            switch (gesture.swipe)
            {
                case EasyTouch.SwipeDirection.Left:
                    turnleft();
                    break;

                case EasyTouch.SwipeDirection.Right:
                    turnright();
                    break;

                case EasyTouch.SwipeDirection.Up:
                    if (controller.isGrounded)
                    {
                        isjump = true;
                    }
                    jump();
                    break;

                case EasyTouch.SwipeDirection.UpLeft:
                    if (controller.isGrounded)
                    {
                        isjump = true;
                    }
                    jump();
                    break;

                case EasyTouch.SwipeDirection.UpRight:
                    if (controller.isGrounded)
                    {
                        isjump = true;
                    }
                    jump();
                    break;

                case EasyTouch.SwipeDirection.Down:
                    shoot();
                    break;

            }
        }
    }


    public void jumpfalse()
    {
        man.SetBool("jump", false);
        horse.SetBool("jump", false);
    }

    public void shootfalse()
    {
        man.SetBool("shoot", false);
    }

    /// <summary>
    /// turnr and turnl run 0.25 s after a turn to undo its 15-degree saddle tilt and clear the turn
    /// bool, so every tilt in turnright and turnleft must stay paired with one of these calls.
    /// </summary>
    public void turnr()
    {
        man.SetBool("right", false);
        horsesadle.transform.rotation *= Quaternion.Euler(0, -15, 0);
    }
    public void turnl()
    {
        horsesadle.transform.rotation *= Quaternion.Euler(0, 15, 0);
        man.SetBool("left", false);
    }
    /// <summary>
    /// From lane -1 or 0 it moves xaxis 6 to the right, tilts the saddle and schedules turnr; in
    /// lane 1 the turn is refused and the camera shakes for 0.2 s instead. Example: at 994 in lane
    /// 0, xaxis becomes 1000 and playerPosInt becomes 1. The turn sound plays in every case.
    /// </summary>
    public void turnright()
    {
        horsesound.PlayOneShot(horseturn, 1f);
        previousplayerpos = playerPosInt;
        if (playerPosInt == -1)
        {
            xaxis = xaxis + 6.0f;
            horsesadle.transform.rotation *= Quaternion.Euler(0, 15, 0);
            Invoke("turnr", 0.25f);
            playerPosInt = 0;
        }

        else if (playerPosInt == 0)
        {
            xaxis = xaxis + 6.0f;
            horsesadle.transform.rotation *= Quaternion.Euler(0, 15, 0);
            man.SetBool("right", true);
            Invoke("turnr", 0.25f);
            playerPosInt = 1;
        }

        else
        {
            gameplaycam.GetComponent<camerashake>().enabled = true;
            camerashake.shouldshake = true;
            Invoke("camshakefalse", 0.2f);
        }


    }

    public void camshakefalse()
    {
        gameplaycam.GetComponent<camerashake>().enabled = false;
    }
    /// <summary>
    /// Mirror of turnright: lanes 1 and 0 step 6 to the left, and lane -1 shakes the camera.
    /// </summary>
    public void turnleft()
    {
        horsesound.PlayOneShot(horseturn, 1f);
        previousplayerpos = playerPosInt;
        if (playerPosInt == 1)
        {
            horsesadle.transform.rotation *= Quaternion.Euler(0, -15, 0);
            man.SetBool("left", true);
            Invoke("turnl", 0.25f);

            xaxis = xaxis - 6.0f;

            playerPosInt = 0;
        }
        else if (playerPosInt == 0)
        {
            horsesadle.transform.rotation *= Quaternion.Euler(0, -15, 0);
            man.SetBool("left", true);
            Invoke("turnl", 0.25f);

            xaxis = xaxis - 6.0f;

            playerPosInt = -1;
        }
        else
        {
            gameplaycam.GetComponent<camerashake>().enabled = true;
            camerashake.shouldshake = true;
            Invoke("camshakefalse", 0.2f);
        }

    }
    /// <summary>
    /// Sets the jump bool on both animators and clears it after 0.5 s; the physical lift comes only
    /// from isjump in Update.
    /// </summary>
    public void jump()
    {
        horse.SetBool("jump", true);
        man.SetBool("jump", true);


        Invoke("jumpfalse", 0.5f);



    }

    public void shoot()
    {

        // A new shot starts only when the rider's base layer is not already in the
        // idleHorseBowShoot state; the shoot bool is cleared again after 0.5 s.
        if (man.GetCurrentAnimatorStateInfo(0).IsName("idleHorseBowShoot") != true)
        {
            man.SetBool("shoot", true);
            Invoke("shootfalse", 0.5f);
            isShooting = true;
        }

    }


    public void deathfunction()
    {

        scorepause = true;

        // timeScale is forced to 1 so that the delayed Invoke calls below run even if time had
        // been stopped by a pause.
        Time.timeScale = 1.0f;

        death.bound = false;
        man.SetBool("death", true);

        // The rider drops to y -0.5 and moves 1 unit along x, then is unparented so the horse no
        // longer carries it; the player itself is pushed 3.5 units back.
        Vector3 posmanpos = man.gameObject.transform.position;
        posmanpos.y = -0.5f;
        posmanpos.x = posmanpos.x + 1.0f;
        man.gameObject.transform.position = posmanpos;

        Vector3 posback = gameObject.transform.position;
        posback.z = posback.z - 3.5f;
        gameObject.transform.position = posback;
        man.gameObject.transform.parent = null;


        deathcam.SetActive(true);
        gameplaycam.SetActive(false);
        // Speed falls to zero after 0.041 s, and the final panel appears after 5 s.
        Invoke("decreasespeed", 0.041f);
        horse.SetBool("death", true);
        Invoke("displaypanel", 5.0f);

        // Panel texts are filled now: the saved coin total, gamemanager.score as the distance, and
        // the stored highest score.
        coins.text = PlayerPrefs.GetInt("totalcoins").ToString();

        distance.text = gamemanager.score.ToString();
        highestdistance.text = PlayerPrefs.GetInt("heighestscore").ToString();
    }

    public void displaypanel()
    {
        finaldeath.SetActive(true);


        print("here we go");
    }


    public void decreasespeed()
    {
        speed = 0.0f;
    }

    public void getcontroller()
    {
        controller = GetComponent<CharacterController>();
    }

    /// <summary>
    /// Sections cycle in the order one, three, two, four, one. Each end tag activates the next
    /// section at its marker, hides the sections behind and spawns the next section's enemies and
    /// coins. Speed rises by 0.2 after track one and 0.1 otherwise, so one full cycle adds 0.5,
    /// taking speed from 1 to 1.5. Tags are compared exactly, so trakcthreefalse must match the
    /// scene's tag spelling.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "trackonefalse")
        {
            speed = speed + 0.2f;
            trackone.SetActive(false);
            track4.SetActive(false);

            trackthree.SetActive(true);
            trackthree.transform.position = trackthreepos.position;
            //spawn enemies


            threeenemies();
            activatecointhree();

        }
        else if (other.gameObject.tag == "tracktwofalse")
        {
            speed = speed + 0.1f;
            tracktwo.SetActive(false);
            trackone.SetActive(false);
            track4.SetActive(true);
            track4.transform.position = trackfourpos.position;

            //spawn enemies


            fourenemies();
            activatecoinfour();

        }
        else if (other.gameObject.tag == "trakcthreefalse")
        {
            speed = speed + 0.1f;
            tracktwo.transform.position = tracktwopos.position;

            trackthree.SetActive(false);
            tracktwo.SetActive(true);

            //spawn enemies


            twoenemies();
            track4.SetActive(false);
            activatecoin2();

        }
        else if (other.gameObject.tag == "trackfourfalse")
        {
            speed = speed + 0.1f;
            trackone.SetActive(true);
            trackone.transform.position = trackonepos.position;

            trackthree.SetActive(false);
            tracktwo.SetActive(false);

            //spawn enemies


            oneenemies();
            activatecoin1();
        }

    }

    //instantiate the track enemies
    public void oneenemies()
    {
        // The same spawning as in gamemanager, using this class's own marker arrays: one enemy for
        // each marker.
        for (int i = 0; i < trackoneenemies.Length; i++)
        {
            Instantiate(enemy, trackoneenemies[i].position, trackoneenemies[i].rotation);
        }
    }

    public void twoenemies()
    {
        print(tracktwoenemies.Length);
        for (int i = 0; i < tracktwoenemies.Length; i++)
        {
            Instantiate(enemy, tracktwoenemies[i].position, tracktwoenemies[i].rotation);
        }
    }

    public void threeenemies()
    {
        for (int i = 0; i < trackthreeenemies.Length; i++)
        {
            Instantiate(enemy, trackthreeenemies[i].position, trackthreeenemies[i].rotation);
        }
    }

    public void fourenemies()
    {
        for (int i = 0; i < trackfourenemies.Length; i++)
        {
            Instantiate(enemy, trackfourenemies[i].position, trackfourenemies[i].rotation);
        }

    }


    /// <summary>
    /// Start calls this before any section trigger can call an activatecoin method, which index
    /// these arrays.
    /// </summary>
    public void initializearrrays()
    {

        onecoin = new Transform[trackonecoins.childCount];
        for (int i = 0; i < trackonecoins.childCount; i++)
        {
            onecoin[i] = trackonecoins.GetChild(i).gameObject.transform;
        }

        twocoin = new Transform[tracktwocoins.childCount];
        for (int i = 0; i < tracktwocoins.childCount; i++)
        {
            twocoin[i] = tracktwocoins.GetChild(i).gameObject.transform;
        }

        threecoin = new Transform[trackthreecoins.childCount];
        for (int i = 0; i < trackthreecoins.childCount; i++)
        {
            threecoin[i] = trackthreecoins.GetChild(i).gameObject.transform;
        }

        fourcoin = new Transform[trackfourcoins.childCount];
        for (int i = 0; i < trackfourcoins.childCount; i++)
        {
            fourcoin[i] = trackfourcoins.GetChild(i).gameObject.transform;
        }
    }

    public void activatecoin1()
    {
        // Bounded by the root's current child count, which must still match the array built in
        // initializearrrays.
        for (int i = 0; i < trackonecoins.childCount; i++)
        {
            Instantiate(coin, onecoin[i].gameObject.transform.position, onecoin[i].gameObject.transform.rotation);
        }

    }

    public void activatecoin2()
    {
        for (int i = 0; i < tracktwocoins.childCount; i++)
        {
            Instantiate(coin, twocoin[i].gameObject.transform.position, twocoin[i].gameObject.transform.rotation);
        }

    }

    public void activatecointhree()
    {
        for (int i = 0; i < trackthreecoins.childCount; i++)
        {
            Instantiate(coin, threecoin[i].gameObject.transform.position, threecoin[i].gameObject.transform.rotation);
        }
    }

    public void activatecoinfour()
    {
        for (int i = 0; i < trackfourcoins.childCount; i++)
        {
            Instantiate(coin, fourcoin[i].gameObject.transform.position, fourcoin[i].gameObject.transform.rotation);
        }

    }


}
