/*
 * The game's side of the ad SDK and of analytics. Instance is made on first use and then starts
 * the SDK: it registers the ad listeners and loads a rewarded and an interstitial ad. A rewarded
 * ad pays through the OnViewVideo event with the placement id it was shown for, and counts the
 * view for the video quests; a closed interstitial lets GameManager pay its idle reward. SDK
 * callbacks arrive through Loom on the main thread. Analytics events go to the log.
 */
using Stark.Library;
using UnityEngine;

public class SDKManager
{
    private static SDKManager instance;
    private int rewardAdId;

    public static SDKManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SDKManager();
                instance.Init();
            }
            return instance;
        }
    }

    public void Init()
    {
        IBridge bridge = AndroidBridge.Instance;
        bridge.Init();
        bridge.SetLoadRewardAdListener(null, OnLoadFail);
        bridge.SetShowRewardAdListener(null, null, OnRewardAdClosed, OnRewardAdReward);
        bridge.SetLoadInterstitialAdListener(null, OnLoadFail);
        bridge.SetShowInterstitialAdListener(null, null, OnInterstitialAdClosed);
        bridge.LoadRewardAd();
        bridge.LoadInterstitialAd();
    }

    public bool IsRewardAdReady()
    {
        return AndroidBridge.Instance.IsRewardAdReady();
    }

    public void ShowRewardAd(int id)
    {
        if (IsRewardAdReady())
        {
            rewardAdId = id;
            AndroidBridge.Instance.ShowRewardAd();
        }
        else
        {
            ViewTools.ShowNoAD();
            AndroidBridge.Instance.LoadRewardAd();
        }
    }

    public bool IsInterstitialAdReady()
    {
        return AndroidBridge.Instance.IsInterstitialAdReady();
    }

    public void ShowInterstitialAd(bool isFirstReady)
    {
        AndroidBridge.Instance.ShowInterstitialAd();
    }

    public void LoadInterstitialAd()
    {
        AndroidBridge.Instance.LoadInterstitialAd();
    }

    private void OnLoadFail(string error)
    {
        Debug.Log("SDKManager ad load failed: " + error);
    }

    private void OnRewardAdReward()
    {
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnViewVideo, rewardAdId);
        SingletonSelf<PlayerInfo>.GetSingleton().VideoCount++;
    }

    private void OnRewardAdClosed()
    {
        AndroidBridge.Instance.LoadRewardAd();
    }

    private void OnInterstitialAdClosed()
    {
        AndroidBridge.Instance.LoadInterstitialAd();
        GameManager.Instance.SendRewardDiamon_Interal();
    }

    public static void LogEvent(string name, string value = "")
    {
        Debug.Log("LogEvent " + name + (string.IsNullOrEmpty(value) ? string.Empty : " " + value));
    }

    public static void LogGdprAgree()
    {
        Debug.Log("LogEvent Gdpr_Agree");
    }

    public static void LogGdprPageShow()
    {
        Debug.Log("LogEvent Gdpr_Page_Show");
    }
}
