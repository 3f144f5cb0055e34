/*
 * Wraps the AdMob plugin and Unity Ads behind a static Instance that is assigned in Start, which
 * then calls LoadAds to initialise both networks. A finished rewarded ad from either network gives
 * a reward that depends on the active scene. In "Menu" it adds 20 to the "totalcoins" PlayerPrefs
 * value, and in "gameplay" it calls death.instance.rewardedvideo() to continue the run. Every
 * AdMob interstitial that reports onAdLoaded is shown at once, so any interstitial load ends in a
 * display. Instance is null until this object's Start has run.
 */
using System;
using UnityEngine;
using admob;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{ 
    /// <summary>
    /// Set in the Inspector. BannerID and IntID go to initAdmob, AdmobRewardedID to
    /// loadRewardedVideo, and UnityID to Advertisement.Initialize.
    /// </summary>
    [SerializeField]
    private string BannerID, IntID,AdmobRewardedID,UnityID;
    /// <summary>
    /// Assigned only in initAdmob. The rewarded-video methods dereference it, so LoadAds must have
    /// run before they are called.
    /// </summary>
    private admob.Admob ad;
    public static AdsManager Instance
    {
        get;
        set;
    }
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        Instance = this;
        LoadAds();
    }
    public void LoadAds()
    {
        initAdmob();
        InitUnityadd(UnityID);
    }
    public void Update() { }

    #region OnAdmob

    void initAdmob()
    {
        // The handlers are added on the first call only, so that calling this again, e.g. from
        // Loading through LoadAds, does not run each event twice.
        if (ad == null)
        {
            ad = admob.Admob.Instance();

            ad.bannerEventHandler += onBannerEvent;
            ad.interstitialEventHandler += onInterstitialEvent;
            ad.rewardedVideoEventHandler += onRewardedVideoEvent;
            ad.nativeBannerEventHandler += onNativeBannerEvent;
        }
        // Unlike the handler subscription, initialisation runs again on every LoadAds call.
        ad.initAdmob(BannerID, IntID);
        ad.setGender(AdmobGender.MALE);
        string[] adk = new String[] { "game", "crash", "male game" };

        Debug.Log("admob inited -------------");
    }
    private void onBannerEvent(string eventName, string msg)
    {
    }

    private void onRewardedVideoEvent(string eventName, string msg)
    {
        // Only onRewarded grants anything. In any scene other than "Menu" or "gameplay" the reward
        // is dropped.
        if (eventName == AdmobEvent.onRewarded)
        {
            if (SceneManager.GetActiveScene().name == "Menu"){
                // GetInt returns 0 for a missing key, so the first reward stores 20, and 100 coins
                // become 120.
                PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")+20);
            }else if (SceneManager.GetActiveScene().name == "gameplay")
            {
                death.instance.rewardedvideo();
            }
        }
    }

    private void onInterstitialEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
        // This also shows interstitials requested by LoadInterstitial and by the not-ready branch
        // of ShowInterstitial, as soon as they finish loading.
        if (eventName == AdmobEvent.onAdLoaded)
        {
            admob.Admob.Instance().showInterstitial();
        }
    }

    private void onNativeBannerEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);
    }


    #endregion
    #region OnUnityAdd

    public void InitUnityadd(string _unityid)
    {
        // The guard keeps a repeat LoadAds call from initialising Unity Ads a second time.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(_unityid);
        }

    }
    public void ShowUnityAdd()
    {
        // If no ad is ready, nothing is shown and nothing is loaded.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void ShowUnityAddAndAdmob()
    {
        // Uses the rewarded placement with HandleShowResult and falls back to an AdMob
        // interstitial when Unity Ads has nothing ready.
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(zoneId, options);
        }
        else
        {
            ShowInterstitial();
        }
        
    }
    /// <summary>
    /// Only Finished pays out, with the same scene rules as onRewardedVideoEvent. Skipped and
    /// Failed give nothing.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (SceneManager.GetActiveScene().name == "Menu"){
                    PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")+20);
                }else if (SceneManager.GetActiveScene().name == "gameplay")
                {
                    death.instance.rewardedvideo();
                }
                break;
            case ShowResult.Skipped:

                break;
            case ShowResult.Failed:

                break;
        }
    }
    /// <summary>
    /// Unity Ads placement used by both rewarded show paths.
    /// </summary>
    string zoneId = "rewardedVideo";


    #endregion

    #region Ads

    public void LoadInterstitial()
    {
        admob.Admob.Instance().loadInterstitial();
    }


    // Show interstitial ads
    public void ShowInterstitial()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {
            // The load completes later, and onInterstitialEvent then shows the ad without another
            // call.
            admob.Admob.Instance().loadInterstitial();
        }
    }


    // show admob reward ads, or load one if it is not ready
    public void ShowAdmobRewardedVideo()
    {
        if (ad.isRewardedVideoReady())
        {
            ad.showRewardedVideo();
        }
        else
        {
            // A loaded rewarded video is not shown automatically, so the caller must call again
            // once it is ready.
            ad.loadRewardedVideo(AdmobRewardedID);
        }
    }

    // show banner
    public void ShowSmartBannerAtBottom()
    {
        // Every banner shares the name "defaultBanner", which is the name HideBanner removes.
        admob.Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }
    public void ShowSmartBannerAtTop()
    {
        admob.Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0, "defaultBanner");
    }

    // show banner 
    public void ShowBannerAtBottom()
    {
        admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }
    public void ShowBannerAtTopRight()
    {
        admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
    }
    public void ShowBannerAtTopCenter()
    {
        admob.Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
    }

    // show rect small banner
    public void ShowRectBannerAtMiddleRight()
    {
        admob.Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0, "defaultBanner");
    }

    // hide banner
    public void HideBanner()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    // show admob rewarded video, or unity ads if reward is not ready, else load the admob reward
    public void UnityAdmobRewardedVideo()
    {
        // Tries AdMob first and Unity Ads second. When neither is ready it only starts an AdMob
        // load for a later call.
        if (ad.isRewardedVideoReady())
        {
            ad.showRewardedVideo();
        }
        else if(Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(zoneId, options);
        }
        else
        {
            ad.loadRewardedVideo(AdmobRewardedID);
        }
    }
    #endregion
}
