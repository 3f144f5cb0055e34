/*
 * Runs the horse, arrow and bow selection screens, and all three follow one pattern. An open
 * method shows the screen and the coin and gem counters, and for arrows and bows it also swaps to
 * a dedicated camera and display object. A select method shows one of eight slots and hides the
 * others. A buy method takes 500 from "totalcoins", writes an unlock flag, refreshes the lock
 * overlays and selects the bought item; if coins are short it shows a panel whose dismiss handler
 * restores the back button. Unlocks are stored as PlayerPrefs ints "horseN", "arrowN" and "bowN"
 * with N from 2 to 8. Only the horse choice is saved, under "horseselected".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class mainmenumanager : MonoBehaviour 
{
	/// <summary>
	/// Objects wired in the Inspector. Each screen has its panel, its back button and a
	/// not-enough-coins panel (horsecoinend, arrowcoinend, bowselectioncoinend), and the arrow and
	/// bow screens also have their own camera and display object.
	/// </summary>
	public GameObject  settingspanel,mainmenu, quitpanel,horseselection,arrowselection,shoppanel,mainmenucam,selectioncam,horseselectionbackbutton,gameplaycam,arrowselectionobject,arrowselectionbackbutton,arrowcoinend,arrowselectioncamera,bowselction,bowselectioncamera,bowselectionbackbutton,bowselectioncoinend,bowselectionobject;
	public Text horesedescription, petname;
	/// <summary>
	/// Arrays indexed by slot 0 to 7. The selection loops read eight entries, so horsenames,
	/// horsedescription, arrows, quiver, bows and bowsinhand each need at least eight elements. The
	/// lock arrays are only touched at elements 1 to 7.
	/// </summary>
	public GameObject[] horselock,arrowlock,arrows,bows,bowsinhand,bowlock,quiver,horsenames,horsedescription;
	/// <summary>
	/// Bar values for the shown arrow (upperarrow, lowerslider) and bow (upperbow, lowerbow), set
	/// per slot by the select methods.
	/// </summary>
	public Slider upperarrow,lowerslider,upperbow,lowerbow;
	/// <summary>
	/// Indexed by the same slot as the horse selection, and applied as the main texture of the
	/// horse renderer.
	/// </summary>
	public Texture[] horseimages;
    public GameObject totalcoins,totalgems,horsecoinend;
    /// <summary>
    /// Writing through material rather than sharedMaterial gives this renderer its own material
    /// instance, so other renderers that share the asset are not changed.
    /// </summary>
    public SkinnedMeshRenderer horse;
	void Awake()
	{
		// On first run 0 is stored explicitly, and the saved slot is then applied so names,
		// description and texture match the save before the first frame.
		if(!PlayerPrefs.HasKey("horseselected"))
		{
			PlayerPrefs.SetInt("horseselected",0);
		}
		 clickonhorseselection(PlayerPrefs.GetInt("horseselected"));
	}
	public void clickonhorseselection(int index)
	{
		
		// Shows exactly the slot equal to index and hides the rest. An index outside 0 to 7 hides
		// every entry, and horseimages[index] must still be a valid element.
		for (int i = 0; i <=7 ; i++) 
		{
			if (i==index) 
			{
				horsenames [i].SetActive (true);
                horsedescription [i].SetActive (true);
                // The slot is saved on every call, so the last horse shown, including one just
                // bought, becomes the persisted choice. This method does not check locks.
                PlayerPrefs.SetInt("horseselected",index);
            }
			else 
			{
				horsenames [i].SetActive (false);
                horsedescription[i].SetActive(false);
            }
		}
        horse.material.mainTexture = horseimages[index];
    }
	public void clickonbuyhorsebutton(int index)
	{
		print ("horse bought is"+PlayerPrefs.GetInt("horsebought"));
		// Index here is the 0-based slot, and the key is "horse" plus index+1. For example, index
		// 3 with 1200 coins leaves 700, writes "horse4", which checkhorselock maps to
		// horselock[3], and shows slot 3. Index 0 or anything outside 1 to 7 does nothing.
		if(index==1)
		{
			// The check is >=, so exactly 500 coins is enough and leaves 0. This path never drives
			// the balance negative.
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse2",1);
				// Lock overlays are refreshed before the slot is selected, so the bought horse is
				// already unlocked when it is shown.
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                // Hiding the back button keeps the player on the coin-end panel until
                // clickonhorsecoinsendback restores it.
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
			}
		}
		if(index==2)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse3",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
		if(index==3)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse4",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
		if(index==4)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse5",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
		if(index==5)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse6",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
		if(index==6)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse7",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
		if(index==7)
		{
			if(PlayerPrefs.GetInt("totalcoins")>=500)
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")-500);
				PlayerPrefs.SetInt("horse8",1);
				checkhorselock();
				clickonhorseselection(index);
			}
			else{
                horsecoinend.SetActive(true);
                horseselectionbackbutton.SetActive(false);
            }
		}
	}
    /// <summary>
    /// Re-applies the saved horse before showing the panel, then hides the overlays of unlocked
    /// slots.
    /// </summary>
    public void clickonhorseselectionbutton()
    {
        totalgems.SetActive(true);
        totalcoins.SetActive(true);
        clickonhorseselection(PlayerPrefs.GetInt("horseselected"));
        print(PlayerPrefs.GetInt("horsebought"));
        horseselection.SetActive(true);
        mainmenu.SetActive(false);
        checkhorselock();
    }
    /// <summary>
    /// Unlike the arrow and bow screens, no camera is switched when this screen opens or closes.
    /// </summary>
    public void clickonhorseselectionback()
    {
        totalgems.SetActive(false);
        totalcoins.SetActive(false);
        mainmenu.SetActive(true);
        horseselection.SetActive(false);
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }
    }
    /// <summary>
    /// Undoes the failure state left by clickonhorsecoinsendback's caller, clickonbuyhorsebutton:
    /// the back button returns and the coin-end panel closes.
    /// </summary>
    public void clickonhorsecoinsendback()
    {
        horseselectionbackbutton.SetActive(true);
        horsecoinend.SetActive(false);
    }
    /// <summary>
    /// The menu camera is swapped for the arrow camera, and the screen always opens on slot 0
    /// because arrow choice is not saved.
    /// </summary>
    public void clickonARROWselectionbutton()
    {
        totalgems.SetActive(true);
        totalcoins.SetActive(true);
        mainmenucam.SetActive(false);
        arrowselectioncamera.SetActive(true);
        arrowselectionobject.SetActive(true);
        clickonarrowselection(0);
        arrowselection.SetActive(true);
        mainmenu.SetActive(false);
        checkarrowlock();
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }
    }
    public void clickonarrowselection(int index)
    {
        // Uses the same show-one-hide-rest loop as the horses, with arrows and quiver paired by
        // slot.
        for (int i = 0; i <= 7; i++)
        {
            if (i == index)
            {
                arrows[i].SetActive(true);
                quiver[i].SetActive(true);
            }
            else
            {
                arrows[i].SetActive(false);
                quiver[i].SetActive(false);
            }
        }
        // Both sliders get the same value, rising from 0.2 for slot 0 to 0.7 for slot 6.
        // Slider.value is clamped to each slider's min and max, so the slot 7 value shows at most
        // as the slider's maximum.
        if(index==0)
        {
            upperarrow.value = 0.2f;
            lowerslider.value = 0.2f;
        }
        else if(index==1)
        {
            upperarrow.value = 0.3f;
            lowerslider.value = 0.3f;
        }
        else if (index == 2)
        {
            upperarrow.value = 0.4f;
            lowerslider.value = 0.4f;
        }
        else if (index == 3)
        {
            upperarrow.value = 0.5f;
            lowerslider.value = 0.5f;
        }
        else if (index == 4)
        {
            upperarrow.value = 0.6f;
            lowerslider.value = 0.6f;
        }
        else if (index == 5)
        {
            upperarrow.value = 0.65f;
            lowerslider.value = 0.65f;
        }
        else if (index == 6)
        {
            upperarrow.value = 0.7f;
            lowerslider.value = 0.7f;
        }
        else if (index == 7)
        {
            upperarrow.value = 8.5f;
            lowerslider.value = 8.5f;
        }
    }
    public void clickonbuyarrowbutton(int index)
    {

        // Arrow buttons pass a 1-based index: index N writes "arrowN" and selects slot N-1, and
        // only 2 to 8 do anything. For example, index 5 with 600 coins leaves 100, sets "arrow5",
        // hides arrowlock[4] and shows slot 4 with both sliders at 0.6.
        if (index == 2)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow2", 1);
                checkarrowlock();
                clickonarrowselection(index-1);
            }
            else
            {
                // The back button stays hidden until clickonarrowcoinsendback.
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 3)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow3", 1);
                checkarrowlock();
                clickonarrowselection(index - 1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 4)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow4", 1);
                checkarrowlock();
                clickonarrowselection(index - 1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 5)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow5", 1);
                checkarrowlock();
                clickonarrowselection(index - 1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 6)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow6", 1);
                checkarrowlock();
                clickonarrowselection(index - 1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 7)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow7", 1);
                checkarrowlock();
                clickonarrowselection(index - 1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
        if (index == 8)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("arrow8", 1);
                checkarrowlock();
                clickonarrowselection(index-1);
            }
            else
            {
                arrowcoinend.SetActive(true);
                arrowselectionbackbutton.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Reverses clickonARROWselectionbutton: counters, display object and panel are hidden, and the
    /// menu camera replaces the arrow camera.
    /// </summary>
    public void clickonarrowselectionback()
    {
        totalgems.SetActive(false);
        totalcoins.SetActive(false);
        arrowselectionobject.SetActive(false);
        mainmenu.SetActive(true);
        arrowselection.SetActive(false);
        mainmenucam.SetActive(true);
        arrowselectioncamera.SetActive(false);
    }
    /// <summary>
    /// Clears the failure state of clickonbuyarrowbutton.
    /// </summary>
    public void clickonarrowcoinsendback()
    {
        arrowselectionbackbutton.SetActive(true);
        arrowcoinend.SetActive(false);
    }
    /// <summary>
    /// Same pattern as the arrow screen, with the bow camera and display object. It always starts
    /// on slot 0.
    /// </summary>
    public void clickonbOWselectionbutton()
    {
        totalgems.SetActive(true);
        totalcoins.SetActive(true);
        mainmenucam.SetActive(false);
        bowselectioncamera.SetActive(true);
        bowselectionobject.SetActive(true);
        clickonbowselection(0);
        print(PlayerPrefs.GetInt("bowbought"));
        bowselction.SetActive(true);
        mainmenu.SetActive(false);
        checkbowlock();
        if (PlayerPrefs.GetInt("AdsRemoved") == 0)
        {
        }
    }
    /// <summary>
    /// The bows and bowsinhand entries of one slot are shown together, and all others are hidden.
    /// </summary>
    public void clickonbowselection(int index)
    {
        for (int i = 0; i <= 7; i++)
        {
            if (i == index)
            {
                bows[i].SetActive(true);
                bowsinhand[i].SetActive(true);
            }
            else
            {
                bows[i].SetActive(false);
                bowsinhand[i].SetActive(false);
            }
        }
        // Unlike the arrow sliders, the two bow bars are not always equal. Slot 0 is 0.2/0.3 and
        // slot 2 is 0.3/0.6; the other slots use equal pairs from 0.4 to 0.9.
        if (index == 0)
        {
            upperbow.value = 0.2f;
            lowerbow.value = 0.3f;
        }
        else if (index == 1)
        {
            upperbow.value = 0.4f;
            lowerbow.value = 0.4f;
        }
        else if (index == 2)
        {
            upperbow.value = 0.3f;
            lowerbow.value = 0.6f;
        }
        else if (index == 3)
        {
            upperbow.value = 0.5f;
            lowerbow.value = 0.5f;
        }
        else if (index == 4)
        {
            upperbow.value = 0.6f;
            lowerbow.value = 0.6f;
        }
        else if (index == 5)
        {
            upperbow.value = 0.7f;
            lowerbow.value = 0.7f;
        }
        else if (index == 6)
        {
            upperbow.value = 0.8f;
            lowerbow.value = 0.8f;
        }
        else if (index == 7)
        {
            upperbow.value = 0.9f;
            lowerbow.value = 0.9f;
        }
    }
    public void clickonbuybowbutton(int index)
    {
        print("bow bought is" + PlayerPrefs.GetInt("bowbought"));
        // Uses the same 1-based scheme as the arrows: index N in 2 to 8 costs 500, writes "bowN"
        // and selects slot N-1. For example, index 2 with 500 coins leaves 0 and shows slot 1 with
        // both bars at 0.4.
        if (index == 2)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow2", 1);
                checkbowlock();
                clickonbowselection(index-1);
            }
            else
            {
                // The back button is hidden until clickoBowcoinsendback restores it.
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 3)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow3", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 4)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow4", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 5)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow5", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 6)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow6", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 7)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow7", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
        if (index == 8)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 500)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500);
                PlayerPrefs.SetInt("bow8", 1);
                checkbowlock();
                clickonbowselection(index - 1);
            }
            else
            {
                bowselectionbackbutton.SetActive(false);
                bowselectioncoinend.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Returns to the main menu and the menu camera, and hides the bow display object and counters.
    /// </summary>
    public void clickonbowselectionback()
    {
        totalgems.SetActive(false);
        totalcoins.SetActive(false);
        mainmenucam.SetActive(true);
        bowselectioncamera.SetActive(false);
        bowselectionobject.SetActive(false);
        mainmenu.SetActive(true);
        bowselction.SetActive(false);
    }
    public void clickoBowcoinsendback()
    {
        bowselectionbackbutton.SetActive(true);
        bowselectioncoinend.SetActive(false);
    }
    /// <summary>
    /// Key "arrowN" maps to arrowlock[N-1]. Missing keys read as 0 and leave the lock visible.
    /// These checks only hide locks and never show them, and slot 0 has no key, so its lock entry
    /// is never touched.
    /// </summary>
    public void checkarrowlock()
    {
        if (PlayerPrefs.GetInt("arrow2")==1)
        {
            arrowlock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow3") == 1)
        {
            arrowlock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow4") == 1)
        {
            arrowlock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow5") == 1)
        {
            arrowlock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow6") == 1)
        {
            arrowlock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow7") == 1)
        {
            arrowlock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("arrow8") == 1)
        {
            arrowlock[7].SetActive(false);
        }
    }
    /// <summary>
    /// Uses the same mapping as checkarrowlock: "bowN" hides bowlock[N-1], and bowlock[0] is never
    /// touched.
    /// </summary>
    public void checkbowlock()
    {
        if (PlayerPrefs.GetInt("bow2") == 1)
        {
            bowlock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow3") == 1)
        {
            bowlock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow4") == 1)
        {
            bowlock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow5") == 1)
        {
            bowlock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow6") == 1)
        {
            bowlock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow7") == 1)
        {
            bowlock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("bow8") == 1)
        {
            bowlock[7].SetActive(false);
        }
    }
    /// <summary>
    /// "horseN" hides horselock[N-1]. These keys are written by clickonbuyhorsebutton as index+1,
    /// so they line up with the horse slots.
    /// </summary>
    public void checkhorselock()
    {
        if (PlayerPrefs.GetInt("horse2") == 1)
        {
            horselock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse3") == 1)
        {
            horselock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse4") == 1)
        {
            horselock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse5") == 1)
        {
            horselock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse6") == 1)
        {
            horselock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse7") == 1)
        {
            horselock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("horse8") == 1)
        {
            horselock[7].SetActive(false);
        }
    }
}
