// Stand-in for the Android Java side the game reaches by class name (Unity player activity, java.util.HashMap, Stark ad SDK, splash cloud control).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace JavaStandIns
{
    /// <summary>com.unity3d.player.UnityPlayer</summary>
    public static class UnityPlayer
    {
        public static readonly Activity currentActivity = new Activity();
    }

    /// <summary>The player's Activity: the UI thread is the caller's thread, so a posted runnable runs at once.</summary>
    public class Activity
    {
        private readonly JavaApplication application = new JavaApplication();

        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public JavaApplication getApplication()
        {
            return application;
        }
    }

    /// <summary>android.app.Application</summary>
    public class JavaApplication
    {
    }

    /// <summary>java.util.HashMap</summary>
    public class HashMap
    {
        public readonly Dictionary<object, object> Entries = new Dictionary<object, object>();

        public object put(object key, object value)
        {
            Entries.TryGetValue(key, out object previous);
            Entries[key] = value;
            return previous;
        }
    }

    /// <summary>org.saturn.stark.game.openapi.StarkGameAdSDK</summary>
    public static class StarkGameAdSDK
    {
        public static bool Initialized;
        public static bool ConsentEnabled;

        public static void initADSDK(object application)
        {
            Initialized = true;
            Debug.Log("StarkGameAdSDK: initADSDK");
        }

        public static void setStarkConsentEnable(object activity, bool enable)
        {
            ConsentEnabled = enable;
            Debug.Log("StarkGameAdSDK: setStarkConsentEnable " + enable);
        }

        public static bool isStarkConsentEnable()
        {
            return ConsentEnabled;
        }

        public static void onDestory()
        {
            Initialized = false;
        }
    }

    /// <summary>
    /// One ad placement. loadAd readies an ad (none when GAME_NO_ADS=1) and tells the load listener;
    /// showAd spends the ready ad at once and calls the ad listener's callbacks by name, in order.
    /// </summary>
    public class AdUnit
    {
        public readonly string Name;
        public bool Ready;
        public bool Visible;
        public string Position = "";
        public int Shows;
        public AndroidJavaProxy LoadListener;
        public AndroidJavaProxy AdListener;
        private readonly string[] showCallbacks;

        public AdUnit(string name, params string[] showCallbacks)
        {
            Name = name;
            this.showCallbacks = showCallbacks;
        }

        public void Load()
        {
            Ready = Environment.GetEnvironmentVariable("GAME_NO_ADS") != "1";
            Debug.Log("Ad " + Name + ": load " + (Ready ? "ok" : "no fill"));
            if (LoadListener == null)
            {
                return;
            }
            if (Ready)
            {
                LoadListener.Invoke("onAdLoadSuccess");
            }
            else
            {
                LoadListener.Invoke("onAdFail", "no fill");
            }
        }

        public void Show(string position)
        {
            if (!Ready)
            {
                Debug.Log("Ad " + Name + ": show refused, no ad ready");
                return;
            }
            Ready = false;
            Visible = true;
            Position = position;
            Shows++;
            Debug.Log("Ad " + Name + ": shown" + (position.Length > 0 ? " at " + position : ""));
            foreach (string callback in showCallbacks)
            {
                if (AdListener != null)
                {
                    AdListener.Invoke(callback);
                }
            }
        }
    }

    /// <summary>org.saturn.stark.game.openapi.InterstitialAd</summary>
    public static class InterstitialAd
    {
        public static readonly AdUnit Unit = new AdUnit("interstitial", "onAdImpressed", "onAdClosed");

        public static void setAdLoadStatusListener(AndroidJavaProxy listener) => Unit.LoadListener = listener;
        public static void loadAd() => Unit.Load();
        public static bool isAdReady() => Unit.Ready;
        public static void setAdListener(AndroidJavaProxy listener) => Unit.AdListener = listener;
        public static void showAd() => Unit.Show("");
    }

    /// <summary>org.saturn.stark.game.openapi.RewardVideoAd (listener: ...ads.listener.GameRewardVideoAdListener)</summary>
    public static class RewardVideoAd
    {
        public static readonly AdUnit Unit = new AdUnit("reward", "onAdImpressed", "onAdReward", "onAdClosed");

        public static void setAdLoadStatusListener(AndroidJavaProxy listener) => Unit.LoadListener = listener;
        public static void loadAd() => Unit.Load();
        public static bool isAdReady() => Unit.Ready;
        public static void setAdListener(AndroidJavaProxy listener) => Unit.AdListener = listener;
        public static void showAd() => Unit.Show("");
    }

    /// <summary>org.saturn.stark.game.openapi.BannerAd (listener: ...ads.listener.GameBannerAdListener)</summary>
    public static class BannerAd
    {
        public static readonly AdUnit Unit = new AdUnit("banner", "onAdImpressed");

        public static void setAdLoadStatusListener(AndroidJavaProxy listener) => Unit.LoadListener = listener;
        public static void loadAd() => Unit.Load();
        public static bool isAdReady() => Unit.Ready;
        public static void setAdListener(AndroidJavaProxy listener) => Unit.AdListener = listener;
        public static void showAd(string position) => Unit.Show(position ?? "b");

        public static void hideBannerAd()
        {
            Unit.Visible = false;
        }
    }

    /// <summary>
    /// org.galtenor.recommend.cloudv5.SplashCloudControl: the remote splash settings, read from the key=value
    /// file named by GAME_SPLASH (no file: splash off). Image urls come back as "url&amp;check".
    /// </summary>
    public static class SplashCloudControl
    {
        private static string Text(string key)
        {
            string path = Environment.GetEnvironmentVariable("GAME_SPLASH");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return "";
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim() == key)
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }

        private static int Number(string key)
        {
            int.TryParse(Text(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        private static bool Flag(string key)
        {
            string value = Text(key).ToLowerInvariant();
            return value == "true" || value == "1";
        }

        private static string UrlAndCheck(string key)
        {
            string value = Text(key);
            return value.Contains("&") ? value : value + "&";
        }

        public static bool getSplashLoadEnable() => Flag("loadEnable");
        public static bool getSplashShowEnable() => Flag("showEnable");
        public static int getStayTime() => Number("stayTime");
        public static string splashImageUrl(int screenWidth) => UrlAndCheck("splashImageUrl");
        public static string buttonImageUrl() => UrlAndCheck("buttonImageUrl");
        public static string getClickLink() => Text("clickLink");
        public static string getPackageName() => Text("packageName");
        public static int getShowInterval() => Number("showInterval");
        public static int getMaxShowTimes() => Number("maxShowTimes");
        public static int getButtonMarginBottom() => Number("buttonMarginBottom");
    }
}
