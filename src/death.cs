/*
 * Handles the player's trigger contacts during a run, plus the death, continue and game-over flow.
 * Coins add to "totalcoins" and a boost meter. Magnet, gem, current and quad pickups are hidden,
 * then restored or reverted by timed Invoke calls. Any other trigger kills the player unless
 * boostt is set. boostt is also the invulnerability flag: it is set during a boost, after death,
 * and during the shield that follows a continue, which comes from spending a gem or from a
 * rewarded ad that AdsManager routes back here through the static instance.
 */
using UnityEngine;

public class death : MonoBehaviour {

	public GameObject deathpanel;

	public static bool bound;
	public GameObject finalcollider;
	public GameObject gameplay;
	public GameObject sheildparticle;
	public static int coins;
	public GameObject coinpickparticle;
	public Transform coinpickpos;
	public AudioSource sound;
	public AudioClip coinclip;
	public AudioClip deathsound;
	public AudioSource running;
	public GameObject magnet;
	GameObject gemtemp;
	GameObject currenttemp;
	public GameObject boostparticel;
	public static bool boostt;
	public static float fillamount;
	public static bool coinboost;
	GameObject tempquad;
	public GameObject totalcoins;
	public GameObject totalgems;
	public AudioClip pickable;
	public AudioClip pickable2;
	public Animator horse;
	public Animator ArcherAnim;
	public static death instance;

	void Start () {
		instance = this;
		fillamount = 0;
		boostt = false;
	}

	void OnTriggerEnter(Collider col)
	{
		
		if (col.tag=="coin") 
		{
			
			sound.PlayOneShot (coinclip);
			Destroy(Instantiate (coinpickparticle,coinpickpos.position,coinpickpos.rotation),1f);
					PlayerPrefs.SetInt ("totalcoins",PlayerPrefs.GetInt("totalcoins")+1);
            Destroy(col.gameObject);
            // At 0.02 per coin the meter reaches about 1 after roughly 50 coins, and each coin
            // after that sets coinboost.
            if (fillamount < 1)
            {
                fillamount += 0.02f;
            }
            else {
                coinboost = true;
            }
        }
        else if (col.tag == "magnet")
        {
            sound.PlayOneShot(pickable2, 1f);
            coinrotate.magnet = true;
            magnet = col.gameObject;
            magnet.GetComponent<MeshRenderer>().enabled = false;
            // Duration is the stored upgrade value plus 3 seconds; a stored 2 gives 5 seconds.
            Invoke("magnetfalse", PlayerPrefs.GetInt("magnetdurations") + 3);
        }
        else if (col.tag == "gem")
        {
            sound.PlayOneShot(pickable2, 1f);
            PlayerPrefs.SetInt("totalgems", PlayerPrefs.GetInt("totalgems") + 1);
            gemtemp = col.gameObject;
            gemtemp.GetComponent<MeshRenderer>().enabled = false;
            // The gem is only hidden, not destroyed, so it can be collected again after it
            // reappears 4 seconds later.
            Invoke("enabledgem", 4);
        }
        else if (col.tag == "current")
        {
            sound.PlayOneShot(pickable2, 1f);
            currenttemp = col.gameObject;
            currenttemp.GetComponent<MeshRenderer>().enabled = false;
            // The speed boost starts half a second after pickup, and boost re-shows the hidden
            // mesh.
            Invoke("boost", .5f);
        }
        else if (col.tag == "quad") {
            tempquad = col.gameObject;
            tempquad.SetActive(false);
            Invoke("activatequad", 2f);
        }else if (!boostt)
        {
            decision();
        }
	}
	public void activatequad()
	{
		tempquad.SetActive(true);
	}
    public void boost() {
        // endboost subtracts the same 5, so each boost cancels out on its own schedule.
        horsecontroller.speed += 5f;
        boostparticel.SetActive(true);
        currenttemp.GetComponent<MeshRenderer>().enabled = true;
        boostt = true;
        Invoke("endboost", PlayerPrefs.GetInt("boosttime") + 3);
    }
    public void endboost() {
        horsecontroller.speed -= 5f;
        boostparticel.SetActive(false);
        // Invulnerability lasts 2 seconds past the end of the speed boost.
        Invoke("chal", 2f);
    }
    public void chal()
    {
        boostt = false;
    }
    public void enablecurrent() {
        currenttemp.GetComponent<MeshRenderer>().enabled = false;
    }
    public void enabledgem() {
        gemtemp.GetComponent<MeshRenderer>().enabled = true;
    }
    public void magnetfalse() {
        magnet.GetComponent<MeshRenderer>().enabled = true;
        coinrotate.magnet = false;
    }

    public void decision()
    {
		running.enabled =false;
		// Setting boostt after death stops further triggers from calling decision again.
		boostt = true;
		deathpanel.SetActive(true);
		gameplay.SetActive(false);
		horse.SetBool("death",true);
		ArcherAnim.SetBool("death",true);
		horse.SetBool("health",false);
		ArcherAnim.SetBool("health",false);
		sound.PlayOneShot(deathsound,1f);
		horsecontroller.speed = 0;
	}
	public void showbanner()
	{
		Time.timeScale = 0;
	}
	public void gameover()
	{
		horse.SetBool("death",true);
		horsecontroller.scorepause =true;
		deathpanel.SetActive(false);
		gameplay.SetActive(false);
		Time.timeScale = 1;
		bound = true;
		// A score equal to the best score also rewrites the stored value.
		if (gamemanager.score>=PlayerPrefs.GetInt("heighestscore"))
		{
			PlayerPrefs.SetInt("heighestscore",gamemanager.score);
		}
		AdsManager.Instance.ShowInterstitial();
	}
	public void clickonreward()
	{
        // With no gems this does nothing; otherwise it spends one gem and resumes like
        // rewardedvideo.
        if (PlayerPrefs.GetInt("totalgems") > 0)
        {
            PlayerPrefs.SetInt("totalgems", PlayerPrefs.GetInt("totalgems") - 1);
            running.enabled = true;
            sheildparticle.SetActive(true);
            horsecontroller.scorepause = false;
            gameplay.SetActive(true);
            Time.timeScale = 1;
            deathpanel.SetActive(false);
            boostt = true;
            Invoke("activatecollider", PlayerPrefs.GetInt("sheildtime") + 3);
            horse.SetBool("health", true);
            ArcherAnim.SetBool("health", true);
            horse.SetBool("death", false);
            ArcherAnim.SetBool("death", false);
            horsecontroller.speed = 2.5f;
        }
    }
	public void gameplaybanner()
	{
		if (PlayerPrefs.GetInt ("AdsRemoved") == 0) {
		}
	}
    public void ShowRewardedAd() {
        AdsManager.Instance.UnityAdmobRewardedVideo();
    }
    public void rewardedvideo()
    {
        running.enabled = true;
        sheildparticle.SetActive(true);
        horsecontroller.scorepause = false;
        gameplay.SetActive(true);
        Time.timeScale = 1;
        deathpanel.SetActive(false);
        boostt = true;
        // The shield lasts the stored "sheildtime" plus 3 seconds, after which activatecollider
        // clears boostt and hides the shield.
        Invoke("activatecollider", PlayerPrefs.GetInt("sheildtime") + 3);
        horse.SetBool("health", true);
        ArcherAnim.SetBool("health", true);
        horse.SetBool("death", false);
        ArcherAnim.SetBool("death", false);
        // Speed resumes at 2.5 whatever it was before death.
        horsecontroller.speed = 2.5f;
    }
    public void activatecollider()
    {
        boostt = false;
        sheildparticle.SetActive(false);
    }
}
