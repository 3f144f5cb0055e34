/*
 * Runs a shop where coins saved in PlayerPrefs buy upgrade levels for magnet, boost and shield.
 * Each level costs 500 coins, and the three levels stop at 4. Each purchase writes the new totals
 * back to PlayerPrefs and calls unlock, which turns on one star per owned level and disables a buy
 * button once its level reaches 4. A shortage of coins opens coinsendpanel instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class powerups : MonoBehaviour
{
	public GameObject mainmenu;
	public GameObject shop;
	public GameObject[] booststars;
	public GameObject [] magnetstars;
	public GameObject [] sheildstar;
	public GameObject buymagnetbutton;
	public GameObject buyboostbutton;
	public GameObject buyshieldbutton;
	public GameObject coinsendpanel;

	public void clickonshopbutton ()
	{
		unlock ();
		shop.SetActive (true);
		if (PlayerPrefs.GetInt ("AdsRemoved") == 0) {
		} 

	}
	public void clickonbackfromshoping (){
		shop.SetActive (false);
		mainmenu.SetActive (true);
	}
	/// <summary>
	/// Stars are only switched on and never off, so each star array needs at least as many entries
	/// as the highest level, 4.
	/// </summary>
	public void unlock ()
	{
		print (PlayerPrefs.GetInt ("boosttime"));
		// Unset keys read as 0, so a new player gets no stars and all buttons stay usable.
		for (int i = 0; i < PlayerPrefs.GetInt ("magnetduration"); i++) {
			magnetstars [i].SetActive (true);
		}
		for (int i = 0; i < PlayerPrefs.GetInt ("boosttime"); i++) {
			booststars [i].SetActive (true);
		}
		for (int i = 0; i < PlayerPrefs.GetInt ("sheildtime"); i++) {
			sheildstar [i].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("boosttime") >= 4) {
			print ("here");
			buyboostbutton.GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.GetInt ("magnetduration") >= 4) {
			buymagnetbutton.GetComponent<Button> ().interactable = false;
		}
		if (PlayerPrefs.GetInt ("sheildtime") >= 4) {
			buyshieldbutton.GetComponent<Button> ().interactable = false;
		}

	}	
	public void clickonbuymagnet ()
	{ 
		// A level of 3 or less still allows a purchase, so the level peaks at 4. With 1200 coins
		// and level 1, a purchase leaves 700 coins and level 2.
		if (PlayerPrefs.GetInt ("magnetduration") <= 3) {
			if (PlayerPrefs.GetInt ("totalcoins")>=500) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins")-500);
				PlayerPrefs.SetInt ("magnetduration", PlayerPrefs.GetInt ("magnetduration") + 1);
				// The separate magnetdurations key grows by 3 per magnet purchase: 3 after the
				// first, then 6, 9 and 12.
				if (!PlayerPrefs.HasKey ("magnetdurations")) {
					PlayerPrefs.SetInt ("magnetdurations", 3);
				} else {
					PlayerPrefs.SetInt ("magnetdurations", PlayerPrefs.GetInt ("magnetdurations") + 3);
				}
			unlock ();
			} else {
				coinsendpanel.SetActive (true);
			}
		} else {
			// Reaching this branch means the level is already 4, so the button is disabled as
			// unlock would do.
			buymagnetbutton.GetComponent<Button> ().interactable = false;

		}

	}
	public void clickonbuyboost (){
		if (PlayerPrefs.GetInt ("boosttime") <= 3) {
			if (PlayerPrefs.GetInt ("totalcoins")>=500) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins")-500);
				PlayerPrefs.SetInt ("boosttime", PlayerPrefs.GetInt ("boosttime") + 1);
				unlock ();
			}else {
				coinsendpanel.SetActive (true);
			}
		} else {
			print ("there");
			buyboostbutton.GetComponent<Button> ().interactable = false;
		}
	}


	public void clickonbuyshield(){
		if (PlayerPrefs.GetInt ("sheildtime") <= 3) {
			if (PlayerPrefs.GetInt ("totalcoins")>=500) {
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins")-500);
				PlayerPrefs.SetInt ("sheildtime", PlayerPrefs.GetInt ("sheildtime") + 1);
				unlock ();
			}
			else {
				coinsendpanel.SetActive (true);
			}
		} else {
			buyshieldbutton.GetComponent<Button> ().interactable = false;
		}

	}
	public void clickonwxitfromcoinsend ()
	{
		coinsendpanel.SetActive (false);
	}
}
