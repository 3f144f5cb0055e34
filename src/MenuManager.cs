/*
 * Drives the menu scene's buttons and panels. Start sets normal time flow and asks the AdsManager
 * singleton for a bottom banner, and Update keeps the coin label in step with the saved
 * "totalcoins" integer. The public handlers are meant for UI events and switch panels, load the
 * gameplay scene, open URLs, request a rewarded video or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour {

    [SerializeField]
    GameObject MainMenuPanel;

    [SerializeField]
    GameObject HorseSelectionPanel;

    [SerializeField]
    GameObject ShopPanel;

    [SerializeField]
    GameObject ExitPanel;

    [SerializeField]
    GameObject RewardedVideoPanel;

    [SerializeField]
    GameObject GameServicesPanel;

    [SerializeField]
    GameObject InappPanel;

    [SerializeField]
    GameObject SettingPanel;

    [SerializeField]
    GameObject LoadingPanel;

    [SerializeField]
    Text Coinstext;

    void Start ()
    {
        // Time.timeScale carries over between scene loads, so it is reset to 1 here in case an
        // earlier scene changed it.
        Time.timeScale = 1;
        AdsManager.Instance.ShowBannerAtBottom();

    }
    void Update()
    {
        // The label is re-read every frame, so coins changed anywhere show up without a refresh
        // call. A missing key reads as 0.
        Coinstext.text = PlayerPrefs.GetInt("totalcoins").ToString();
    }

    public void Back()   // Horse Selection back handled
    {
        // The horse selection panel is checked first, so Back leaves that screen before it would
        // ever open the exit panel.
        if(HorseSelectionPanel.activeSelf)
        {
            MainMenuPanel.SetActive(true);
            HorseSelectionPanel.SetActive(false);
        }
        else if(MainMenuPanel.activeSelf)
        {
            ExitPanel.SetActive(true);
        }
    }

    public void Play()
    {
        // The loading panel is shown before the asynchronous load starts, so it stays visible
        // while "gameplay" loads.
        LoadingPanel.SetActive(true);
        SceneManager.LoadSceneAsync("gameplay");
    }

    public void Link(string link)
    {
        Application.OpenURL(link);
    }

    public void RewardedAd()
    {
        AdsManager.Instance.UnityAdmobRewardedVideo();
    }

    public void Yes()
    {
        Application.Quit();
    }

    public void MoreLink(string link)
    {
        Application.OpenURL(link);
    }

}
