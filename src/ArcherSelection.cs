/*
 * Runs a horse-choosing screen. Each entry in Archers supplies a name, a price and speed and power
 * ratings, shown through text and fill bars, while horsecolor supplies the texture painted on the
 * horse mesh. PlayerPrefs keeps the state between sessions: "HORSEUNLOCKED" plus an index marks a
 * bought horse, "ARCHER" holds the chosen index and "totalcoins" holds the balance. HorseIndex is
 * the entry being viewed; UpdateSpec sets it and then calls UnlockHorse, which picks which of the
 * Buy, Select, Selected and lock objects is shown, and Buy and SelectCurrent call UnlockHorse
 * again after writing PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System.Collections.Generic;



/// <summary>
/// Asset holding one horse's stats; speed and power are divided by 1000 for the fill bars, so
/// values from 0 to 1000 fill 0 to 1.
/// </summary>
[CreateAssetMenu(fileName = "Horse", menuName = "horseSpec" )]
public class Archer : ScriptableObject
{
	public string name;
	public float speed;
	public float power;
	public int Price;
}

public class ArcherSelection : MonoBehaviour
{

	public static ArcherSelection Instance{ get; set; }

	public List<Archer> Archers = new List<Archer> ();

	public Image speed;
	public Image power;

	public Text PriceText;
	public Text NameText;

	public Image[] ButtonSprite;

	public Sprite SelectedSprite;
	public Sprite NormalSprite;

	public int[] GunPrice;
	public string[] GunName;
	public int HorseIndex;
	public int TempIndex;

	public GameObject BuyButton;
	public GameObject SelectButton;
	public GameObject SelectedButton;
	public GameObject LockeImg;

	public Material[] horsecolor;
	public SkinnedMeshRenderer horse;
	public GameObject Archer;
	public GameObject HorseSdle;
	public GameObject Strips;
	public GameObject Reins;
	public GameObject Mask;

	public GameObject NotEnoughCoins;

	// Use this for initialization
	void Start ()
	{
		// Instance is assigned only here, so it stays null until Start has run.
		Instance = this;
		// set horse zero to unlocked
		PlayerPrefs.SetInt ("HORSEUNLOCKED0", 1);
		// GetInt returns 0 when "ARCHER" was never saved, which is the horse just forced unlocked.
		SelectHorse (PlayerPrefs.GetInt ("ARCHER"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Only previews the horse: nothing is saved until SelectCurrent. The index reaches both
	/// horsecolor and, through UpdateSpec, Archers, so it must be valid in both.
	/// </summary>
	public void SelectHorse (int color)
	{
		HorseIndex = color;
		horse.materials [0].mainTexture = horsecolor [color].mainTexture; 
		UpdateSpec (color);
	}

	// For panel button only
	public void OnClickHorseSelection ()
	{
		// Shows the saved horse's stats and hides the Archer, HorseSdle, Strips, Reins and Mask
		// objects, which Back shows again.
		UpdateSpec (PlayerPrefs.GetInt ("ARCHER"));
		Archer.SetActive (false);
		HorseSdle.SetActive (false);
		Strips.SetActive (false);
		Reins.SetActive (false);
		Mask.SetActive (false);
	}

	//for back button
	public void Back ()
	{
		// Restores the saved horse's texture, undoing any preview; HorseIndex and the labels stay
		// on the last entry viewed.
		horse.materials [0].mainTexture = horsecolor [PlayerPrefs.GetInt ("ARCHER")].mainTexture; 
		Archer.SetActive (true);
		HorseSdle.SetActive (true);
		Strips.SetActive (true);
		Reins.SetActive (true);
		Mask.SetActive (true);
	}

	public void SelectCurrent ()
	{
		PlayerPrefs.SetInt ("ARCHER", HorseIndex);
		UnlockHorse ();
	}



	public void Buy ()
	{
		// Example: with 500 coins and a Price of 300, the balance becomes 200 and the horse is
		// marked unlocked.
		if (PlayerPrefs.GetInt ("totalcoins") >= Archers [HorseIndex].Price) {
			PlayerPrefs.SetInt ("totalcoins",
				PlayerPrefs.GetInt ("totalcoins") - Archers [HorseIndex].Price);
			PlayerPrefs.SetInt ("HORSEUNLOCKED" + HorseIndex, 1);
			UnlockHorse ();
			
		} else if (PlayerPrefs.GetInt ("totalcoins") < Archers [HorseIndex].Price) {
			
			NotEnoughCoins.SetActive (true);
			PlayerPrefs.SetInt ("HORSEUNLOCKED" + HorseIndex, 0);
		}
	}

	public void UnlockHorse ()
	{
		// A missing unlock key reads as 0, so it falls into the locked case below. Example:
		// viewing horse 2, owned while horse 0 is chosen, shows only Select.
		if (PlayerPrefs.GetInt ("HORSEUNLOCKED" + HorseIndex) == 1 && PlayerPrefs.GetInt ("ARCHER") != HorseIndex) {
			BuyButton.SetActive (false);
			SelectButton.SetActive (true);
			SelectedButton.SetActive (false);
			LockeImg.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("HORSEUNLOCKED" + HorseIndex) == 1 && PlayerPrefs.GetInt ("ARCHER") == HorseIndex) {
			BuyButton.SetActive (false);
			SelectButton.SetActive (false);
			SelectedButton.SetActive (true);
			LockeImg.SetActive (false);
			PlayerPrefs.SetInt ("ARCHER", HorseIndex);
		}

		if (PlayerPrefs.GetInt ("HORSEUNLOCKED" + HorseIndex) == 0) {
			
			BuyButton.SetActive (true);
			SelectButton.SetActive (false);
			SelectedButton.SetActive (false);
			LockeImg.SetActive (true);
		}

	}

	public void ok ()
	{
		NotEnoughCoins.SetActive (false);
	}

	public void UpdateSpec (int index)
	{
		HorseIndex = index;
		NameText.text = Archers [index].name;
		PriceText.text = Archers [index].Price.ToString ();
		// Example: a speed of 750 gives a fill of 0.75.
		speed.fillAmount = Archers [index].speed / 1000f;
		power.fillAmount = Archers [index].power / 1000f;
		UnlockHorse ();
	}
}
