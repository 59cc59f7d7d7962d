/*
 * Defines the C# proxies that implement the SDK's Java listener interfaces: one each for load
 * results, interstitial events, reward video events and banner events. AndroidBridge creates one
 * per listener setter and hands it to Java. Unity's AndroidJavaProxy then routes each Java
 * callback to the public method of the same name. Each method passes its delegate to
 * Loom.Instance.ExecuteOnMainThread instead of calling it, so game code is handed off from the
 * SDK's callback thread for main-thread execution.
 */
using System;
using UnityEngine;

/// <summary>
/// 所有广告回调都会执行在工作线程中
/// 如果接入到Unity层的代码都需要在主线程执行那么则需要分发
/// If the callback code is executed in Unity must be executed in the main thread so you need to dispatcher
/// </summary>
/// 
namespace Stark.Library
{
    public class LoadListener : AndroidJavaProxy
    {
        readonly Action _onSuccess;
        readonly Action<String> _onFail;

        public LoadListener(Action onSuccess, Action<String> onFail)
            : base("org.saturn.stark.game.ads.listener.AdLoadListener")
        {
            _onSuccess = onSuccess;
            _onFail = onFail;
        }

        public void onAdFail(String errorMsg)
        {
            // The error text is captured in a closure because this delegate takes an argument,
            // while the parameterless delegates elsewhere are passed as they are.
            Loom.Instance.ExecuteOnMainThread(() => { _onFail(errorMsg); });
        }

        public void onAdLoadSuccess()
        {
            Loom.Instance.ExecuteOnMainThread(_onSuccess);
        }
    }

    public class InterstitialListener : AndroidJavaProxy
    {
        readonly Action _onShow;
        readonly Action _onClick;
        readonly Action _onClose;

        public InterstitialListener(Action onClose, Action onClick, Action onShow)
            : base("org.saturn.stark.game.ads.listener.GameInterstitialAdListener")
        {
            _onShow = onShow;
            _onClick = onClick;
            _onClose = onClose;
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        /// <summary>
        /// The Java impression event is what drives the delegate stored as the show callback.
        /// </summary>
        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClosed()
        {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }
    }

    public class RewardListener : AndroidJavaProxy
    {
        readonly Action _onShow;
        readonly Action _onClick;
        readonly Action _onClose;
        readonly Action _onReward;

        public RewardListener(Action onShow, Action onClick, Action onClose, Action onReward)
            : base("org.saturn.stark.game.ads.listener.GameRewardVideoAdListener")
        {
            _onShow = onShow;
            _onClick = onClick;
            _onClose = onClose;
            _onReward = onReward;
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }

        public void onAdClosed()
        {
            Loom.Instance.ExecuteOnMainThread(_onClose);
        }

        public void onAdReward()
        {
            // The reward delegate runs only when Java calls this method, independently of
            // onAdClosed.
            Loom.Instance.ExecuteOnMainThread(_onReward);
        }
    }

    public class BannerListener : AndroidJavaProxy
    {
        readonly Action _onShow;
        readonly Action _onClick;

        public BannerListener(Action onShow, Action onClick)
            : base("org.saturn.stark.game.ads.listener.GameBannerAdListener")
        {
            _onShow = onShow;
            _onClick = onClick;
        }

        public void onAdImpressed()
        {
            Loom.Instance.ExecuteOnMainThread(_onShow);
        }

        public void onAdClicked()
        {
            Loom.Instance.ExecuteOnMainThread(_onClick);
        }
    }
}
