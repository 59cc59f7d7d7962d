/*
 * Wraps the Java ad SDK's static classes behind IBridge for Unity on Android, keeping one shared
 * instance. The constructor resolves four Java classes and the current Unity activity once, and
 * every later call goes through those handles. Most setters, loaders and show calls go through
 * RunOnUiThread, so they are queued on the activity's UI thread and return before the Java side
 * runs. The readiness and consent getters instead call Java directly and return its answer.
 * Listener setters hand Java a proxy from JavaObject.cs that routes each Java callback to the
 * delegates given here. Because setters and load calls are queued in the same way, a listener set
 * before a load call reaches Java before that load starts.
 */
using System;
using UnityEngine;

namespace Stark.Library
{
    internal class AndroidBridge : IBridge
    {
        private const string PackageName = "org.saturn.stark.game.openapi.";

        private const string StarkGameAdSdkClassName = "org.saturn.stark.game.openapi.StarkGameAdSDK";
        private const string InterstitialClassName = "org.saturn.stark.game.openapi.InterstitialAd";
        private const string RewardClassName = "org.saturn.stark.game.openapi.RewardVideoAd";
        private const string BannerClassName = "org.saturn.stark.game.openapi.BannerAd";

        /// <summary>
        /// Set by the static constructor when the type is first used, so the Java lookups in the
        /// private constructor run at that moment and only once.
        /// </summary>
        public static readonly IBridge Instance;

        private readonly AndroidJavaClass _interstitialJavaClass;
        private readonly AndroidJavaClass _rewardJavaClass;
        private readonly AndroidJavaClass _bannerJavaClass;
        private readonly AndroidJavaClass _starkGameAdSdkClass;
        /// <summary>
        /// Unity's current Android activity, captured once. RunOnUiThread skips its work if this is
        /// null.
        /// </summary>
        private readonly AndroidJavaObject _currentActivity;

        static AndroidBridge()
        {
            Instance = new AndroidBridge();
        }


        private AndroidBridge()
        {
            _interstitialJavaClass = new AndroidJavaClass(InterstitialClassName);
            _rewardJavaClass = new AndroidJavaClass(RewardClassName);
            _starkGameAdSdkClass = new AndroidJavaClass(StarkGameAdSdkClassName);
            _bannerJavaClass = new AndroidJavaClass(BannerClassName);

            // UnityPlayer.currentActivity is the activity hosting the Unity view. It is read only
            // here into a readonly field, so a later change of activity is not seen.
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            _currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        /// <summary>
        /// Wraps the action in an AndroidJavaRunnable and passes it to Activity.runOnUiThread. The
        /// caller does not wait for it, and when no activity was found the action is dropped
        /// without error.
        /// </summary>
        private void RunOnUiThread(Action ation)
        {
            if (_currentActivity != null)
            {
                _currentActivity.Call("runOnUiThread",
                    new AndroidJavaRunnable(ation));
            }
        }

        public void Init()
        {
            // The Application object is fetched on the calling thread and captured by the lambda,
            // so the queued SDK init receives the application rather than the activity.
            var androidApplication = _currentActivity.Call<AndroidJavaObject>("getApplication");
            if (_starkGameAdSdkClass != null)
            {
                RunOnUiThread(() => { _starkGameAdSdkClass.CallStatic("initADSDK", new object[] {androidApplication}); });
            }
        }

        public void SetStarkConsentEnable(bool enable)
        {
            if (_starkGameAdSdkClass != null)
            {
                RunOnUiThread(() =>
                {
                    // Unlike Init, this passes the activity itself together with the flag.
                    _starkGameAdSdkClass.CallStatic("setStarkConsentEnable", new object[] {_currentActivity, enable});
                });
            }
        }

        public bool GetStarkConsentEnable()
        {
            if (_starkGameAdSdkClass != null)
            {
                // Read synchronously on the calling thread, so a value set through
                // SetStarkConsentEnable may not be visible yet if its queued UI-thread call has
                // not run.
                return _starkGameAdSdkClass.CallStatic<bool>("isStarkConsentEnable");
            }

            return false;
        }


        public void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    // Each call creates a new LoadListener proxy and registers it with Java as the
                    // load status listener, so later load results reach these delegates on the
                    // main thread.
                    _interstitialJavaClass.CallStatic("setAdLoadStatusListener",
                        new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadInterstitialAd()
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() => { _interstitialJavaClass.CallStatic("loadAd"); });
            }
        }

        public bool IsInterstitialAdReady()
        {
            // Short-circuits to false when the class handle is null; otherwise it asks Java
            // synchronously, so a load queued just before may not be reflected yet.
            return _interstitialJavaClass != null && _interstitialJavaClass.CallStatic<bool>("isAdReady");
        }

        public void SetShowInterstitialAdListener(Action onAdShowed,
            Action onAdClicked,
            Action onAdClosed)
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    // InterstitialListener takes its delegates in the order close, click, show,
                    // which is the reverse of this method's parameters, so this argument order
                    // keeps each delegate on its matching event.
                    _interstitialJavaClass.CallStatic("setAdListener",
                        new InterstitialListener(onAdClosed, onAdClicked, onAdShowed));
                });
            }
        }

        public void ShowInterstitialAd()
        {
            if (_interstitialJavaClass != null)
            {
                RunOnUiThread(() => { _interstitialJavaClass.CallStatic("showAd"); });
            }
        }

        public void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _rewardJavaClass.CallStatic("setAdLoadStatusListener",
                        new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadRewardAd()
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() => { _rewardJavaClass.CallStatic("loadAd"); });
            }
        }

        public bool IsRewardAdReady()
        {
            return _rewardJavaClass != null && _rewardJavaClass.CallStatic<bool>("isAdReady");
        }

        public void SetShowRewardAdListener(Action onAdShowed,
            Action onAdClicked,
            Action onAdClosed,
            Action onAdReward)
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    // RewardListener's constructor order matches this method's parameters, so they
                    // pass straight through, with the reward delegate wired to its own Java
                    // callback apart from close.
                    _rewardJavaClass.CallStatic("setAdListener",
                        new RewardListener(onAdShowed, onAdClicked, onAdClosed, onAdReward));
                });
            }
        }

        public void ShowRewardAd()
        {
            if (_rewardJavaClass != null)
            {
                RunOnUiThread(() => { _rewardJavaClass.CallStatic("showAd"); });
            }
        }


        public void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail)
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    _bannerJavaClass.CallStatic("setAdLoadStatusListener",
                        new LoadListener(onSuccess, onFail));
                });
            }
        }

        public void LoadBannerAd()
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() => { _bannerJavaClass.CallStatic("loadAd"); });
            }
        }

        public bool IsBannerAdRready()
        {
            return _bannerJavaClass != null && _bannerJavaClass.CallStatic<bool>("isAdReady");
        }

        public void SetShowBannerAdListener(Action onAdImpressed,
            Action onAdClicked)
        {
            if (_bannerJavaClass != null)
            {
                // This registration runs directly on the caller's thread rather than being queued
                // through RunOnUiThread.
                _bannerJavaClass.CallStatic("setAdListener",
                    new BannerListener(onAdImpressed, onAdClicked));
            }
        }

        public void ShowBannerAd(BannerAdPosition bannerAdPosition)
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() =>
                {
                    // The enum is converted to the SDK's one-letter code inside the queued action
                    // and passed as showAd's single argument.
                    var position = VerifyBannerType(bannerAdPosition);
                    _bannerJavaClass.CallStatic("showAd", position);
                });
            }
        }

        public void HideBannerAd()
        {
            if (_bannerJavaClass != null)
            {
                RunOnUiThread(() => { _bannerJavaClass.CallStatic("hideBannerAd"); });
            }
        }

        /// <summary>
        /// Maps TOP to "t" and BOTTOM to "b". Any other value, such as an integer cast to the enum,
        /// also falls back to "b", so showAd always receives one of these two codes.
        /// </summary>
        private static string VerifyBannerType(BannerAdPosition bannerAdPosition)
        {
            switch (bannerAdPosition)
            {
                case BannerAdPosition.TOP:
                    return "t";
                case BannerAdPosition.BOTTOM:
                    return "b";
                default:
                    return "b";
            }
        }

        public void Destroy()
        {
            if (_starkGameAdSdkClass != null)
            {
                // Invoked with no UI-thread dispatch, and the Java class handles held by this
                // object are not released here.
                _starkGameAdSdkClass.CallStatic("onDestory");
            }
        }
    }
}
