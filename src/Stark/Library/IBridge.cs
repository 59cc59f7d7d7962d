using System;

namespace Stark.Library
{
    /// <summary>
    /// The ad SDK's calls as the game side sees them; AndroidBridge forwards them to Java.
    /// </summary>
    public interface IBridge
    {
        void Init();

        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);
        void LoadInterstitialAd();
        bool IsInterstitialAdReady();
        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);
        void ShowInterstitialAd();

        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);
        void LoadRewardAd();
        bool IsRewardAdReady();
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);
        void ShowRewardAd();
    }
}
