/*
 * Sets up and runs one game scene. On load it picks one of four tracks at random, moves the player
 * to that track's spawn point and instantiates the enemy and coin prefabs laid out for it. Start
 * then begins the run at once, picks a skybox, writes default PlayerPrefs values on first launch
 * and shows a banner ad. Each frame Update copies the saved coin and gem totals and the static
 * score into the UI, handles Escape for the quit panel, and drains the coin boost through static
 * fields of death. The other public methods are UI button handlers that swap panels, pause by
 * zeroing Time.timeScale, reload scenes and toggle sound.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class gamemanager : MonoBehaviour
{
    public Animator horse;
    public Animator man;
    public GameObject player;
    public GameObject mainmenucamera;
    public GameObject gameplaycamera;

    public GameObject mainmenu;
    public GameObject gameplay;
    public GameObject pausepanel;
    public Text totalcoins;

    public Text totalgems;

    public Text scoretext;
    public Text StuckPanelGems;

    //spawn enemies;

    public GameObject settingspanel;
    public GameObject enemy;

    private int interval = 8;


    public Transform[] trackoneenemies;
    public Transform[] tracktwoenemies;

    public Transform[] trackthreeenemies;

    public Transform[] trackfourenemies;



    public Text gameplaycoins;

    /// <summary>
    /// Shared with horsecontroller, which shows it as the distance on the death panel; scorefun
    /// adds one every 0.1 s while horsecontroller.scorepause is false, so it grows by about ten a
    /// second.
    /// </summary>
    public static int score = 0;

    public Text distance;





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

    public static bool menubool;


    public GameObject quitpanel;

    //skybox
    public Material skybox1;
    public Material skybox2;

    public Material skybox3;

    //coin boost bar
    public Image coinbar;

    public GameObject coinboost;

    //inapoos panel
    public GameObject inappspanel;


    //Sound on off ion settings
    public GameObject soundonbutton;

    public GameObject soundoffbutton;

    //total coins anu gems
    public GameObject totalcoinss;

    public GameObject totalgemss;

    //start game sound
    public AudioSource go;

    public AudioClip bossgo;

    //help panel
    public GameObject helppanel;

    //coin object
    public GameObject coin;




    //at awake we are setting 60 fps in mobile
    void Awake()
    {
        Application.targetFrameRate = 60;
        // Must run before any activatecoin call, because those methods index the onecoin to
        // fourcoin arrays that this fills.
        initializearrrays();

        // Random.Range with int arguments excludes the upper bound, so spawnpoint is 0 to 3 and
        // exactly one of the four branches below runs.
        int spawnpoint = UnityEngine.Random.Range(0, 4);

        if (spawnpoint == 0)
        {
            // Each branch fills only the chosen track with enemies and coins; horsecontroller
            // spawns the following sections as the player reaches their trigger tags.
            player.transform.position = SpawnPoint1.transform.position;
            oneenemies();
            activatecoin1();
        }
        else if (spawnpoint == 1)
        {
            player.transform.position = SpawnPoint2.transform.position;
            twoenemies();
            activatecoin2();
        }
        else if (spawnpoint == 2)
        {
            player.transform.position = SpawnPoint3.transform.position;
            threeenemies();
            activatecointhree();

        }
        else if (spawnpoint == 3)
        {
            player.transform.position = SpawnPoint4.transform.position;
            fourenemies();
            activatecoinfour();
        }
        DynamicGI.UpdateEnvironment();


    }

    // Use this for initialization
    void Start()
    {
        // The run starts as soon as the scene loads: clickonstart resets score and death.coins,
        // starts the score timer and switches from the menu camera and UI to gameplay.
        clickonstart();
        env();

        // isttime marks a first launch, so the defaults below are written only once and later
        // launches keep the saved values, including the three starting gems.
        if (!PlayerPrefs.HasKey("isttime"))
        {
            PlayerPrefs.SetInt("magnetduration", 0);
            PlayerPrefs.SetInt("boosttime", 0);
            PlayerPrefs.SetInt("sheildtime", 0);
            PlayerPrefs.SetInt("isttime", 2);
            PlayerPrefs.SetInt("totalgems", 3);
            PlayerPrefs.SetInt("totalcoins", 0);

            PlayerPrefs.SetInt("arrowbought", 0);
            PlayerPrefs.SetInt("bowbought", 0);
            PlayerPrefs.SetInt("horsebought", 0);
            PlayerPrefs.SetInt("arrowselected", 0);
            PlayerPrefs.SetInt("bowselected", 0);
            PlayerPrefs.SetInt("showcap", 0);
            PlayerPrefs.SetInt("AdsRemoved", 0);
            PlayerPrefs.GetInt("heighestscore", 0);

        }

        AdsManager.Instance.ShowBannerAtBottom();

    }
    //SpawnPoints
    public GameObject SpawnPoint1;
    public GameObject SpawnPoint2;
    public GameObject SpawnPoint3;
    public GameObject SpawnPoint4;


    // Update is called once per frame
    void Update()
    {

        // Escape on the main menu toggles between the menu and the quit panel; outside the menu it
        // only closes an open quit panel, through clickonquitno, which also shows the main menu
        // again.
        if (mainmenu.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (quitpanel.activeSelf == false)
                {
                    quitpanel.SetActive(true);
                    mainmenu.SetActive(false);
                }
                else
                {
                    mainmenu.SetActive(true);
                    quitpanel.SetActive(false);
                }
            }
        }
        else
        {
            if (quitpanel.activeInHierarchy)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    clickonquitno();
                }
            }
        }

        // Totals are read back from PlayerPrefs every frame instead of being cached, so coins
        // added anywhere, including by the boost below, appear on the next frame.
        gameplaycoins.text = PlayerPrefs.GetInt("totalcoins").ToString();

        totalcoins.text = PlayerPrefs.GetInt("totalcoins").ToString();
        totalgems.text = PlayerPrefs.GetInt("totalgems").ToString();

        StuckPanelGems.text = PlayerPrefs.GetInt("totalgems").ToString();
        scoretext.text = score.ToString();

        // The bar copies death.fillamount every frame, so it shows the shared value even on frames
        // where no boost tick happens.
        coinbar.fillAmount = death.fillamount;
        // The boost ticks only on every 8th frame, and not while paused. At 60 fps that is 7.5 ticks
        // a second, so a full bar of 1.0 lasts 50 ticks (about 6.7 s) and pays 50 coins.
        if (Time.frameCount % interval == 0 && Time.timeScale > 0)
        {

            // The boost runs only while death.coinboost is set; once fillamount reaches zero or
            // below, the flag is cleared and the indicator is hidden, so nothing more is paid
            // until the flag is set again.
            if (death.coinboost == true)
            {
                print("here");
                if (death.fillamount > 0)
                {
                    coinboost.SetActive(true);
                    print("there");
                    // Both values drop by the same step so that the bar and the shared fill stay
                    // equal.
                    coinbar.fillAmount -= 0.02f;
                    death.fillamount -= 0.02f;
                    PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 1);

                }
                else
                {
                    death.coinboost = false;
                    coinboost.SetActive(false);
                }
            }


        }


    }


    public void clickonstart()
    {

        score = 0;
        death.coins = 0;

        // scorefun reschedules itself with Invoke every 0.1 s, so this one call starts a loop that
        // keeps running for the rest of the scene.
        scorefun();

        horsecontroller.scorepause = false;

        //animation back to horse
        mainmenucamera.SetActive(false);
        gameplaycamera.SetActive(true);
        horse.SetBool("start", true);
        mainmenu.SetActive(false);
        gameplay.SetActive(true);

        man.SetBool("start", true);
        // The horsecontroller component is enabled 0.15 s later, through activate, after the start
        // animations have been triggered.
        Invoke("activate", 0.15f);

        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }

    }

    public void activate()
    {
        player.GetComponent<horsecontroller>().enabled = true;
    }
    public void clickonpause()
    {
        // scorepause stops scorefun from counting, and a timeScale of zero halts scaled time,
        // which also stops the coin boost because its tick checks timeScale.
        horsecontroller.scorepause = true;
        pausepanel.SetActive(true);
        gameplay.SetActive(false);
        Time.timeScale = 0f;
    }

    public void showupper()
    {
    }

    public void clickonresume()
    {
        horsecontroller.scorepause = false;
        Time.timeScale = 1f;
        pausepanel.SetActive(false);
        gameplay.SetActive(true);
    }

    public void MainMenu()
    {

        // The Menu scene loads asynchronously, and the ad is requested without waiting for the
        // load to finish.
        SceneManager.LoadSceneAsync("Menu");

        AdsManager.Instance.ShowUnityAdd();
    }

    public void showtop()
    {
    }

    public void scorefun()
    {
        if (!horsecontroller.scorepause)
        {
            score++;

        }

        Invoke("scorefun", 0.1f);
    }
    public void clickonrestart()
    {
        // Time.timeScale is global and survives a scene reload, so it is reset first; a restart
        // from the pause panel would otherwise load a frozen scene.
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);

        AdsManager.Instance.ShowUnityAdd();
    }

    public void clickonrateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.horsearcher");
    }

    public void clickonsettingsbutton()
    {
        settingspanel.SetActive(true);
        mainmenu.SetActive(false);
    }
    public void settingsclose()
    {
        settingspanel.SetActive(false);
        mainmenu.SetActive(true);
    }

    /// <summary>
    /// One copy of the enemy prefab is instantiated at each marker transform, with that marker's
    /// position and rotation; an empty array spawns nothing. The three methods below do the same
    /// for the other tracks.
    /// </summary>
    public void oneenemies()
    {
        for (int i = 0; i < trackoneenemies.Length; i++)
        {
            Instantiate(enemy, trackoneenemies[i].position, trackoneenemies[i].rotation);
        }
    }

    public void twoenemies()
    {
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
    /// Caches the direct children of each coin root as spawn markers; deeper descendants are not
    /// collected.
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

    /// <summary>
    /// Loops to trackonecoins.childCount rather than to onecoin.Length, so the root's child count
    /// must not grow after initializearrrays has run.
    /// </summary>
    public void activatecoin1()
    {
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

    public void clickonquityes()
    {
        Application.Quit();
    }

    public void clickonquitno()
    {
        mainmenu.SetActive(true);
        quitpanel.SetActive(false);
    }


    public void env()
    {
        // One of the three skyboxes at random for each run.
        Material[] skyboxes = { skybox1, skybox2, skybox3 };
        RenderSettings.skybox = skyboxes[UnityEngine.Random.Range(0, skyboxes.Length)];
    }


    public void showinapps()
    {
        inappspanel.SetActive(true);
    }
    public void hideinapp()
    {
        inappspanel.SetActive(false);
    }

    public void removeads()
    {

    }



    /// <summary>
    /// Mutes the game: shows the sound-off button and sets the global listener volume to zero;
    /// clickonsoundoff below does the reverse.
    /// </summary>
    public void clickonsoundon()
    {
        soundonbutton.SetActive(false);
        soundoffbutton.SetActive(true);
        AudioListener.volume = 0;
    }

    public void clickonsoundoff()
    {
        soundonbutton.SetActive(true);
        soundoffbutton.SetActive(false);
        AudioListener.volume = 1;
    }


    /// <summary>
    /// helpbutton and helpanel open and close the help panel, each time swapping it with the main
    /// menu.
    /// </summary>
    public void helpbutton()
    {
        helppanel.SetActive(true);
        mainmenu.SetActive(false);
    }
    public void helpanel()
    {
        helppanel.SetActive(false);
        mainmenu.SetActive(true);
    }

}
