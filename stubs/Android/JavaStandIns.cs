// Stand-in for the Android Java side the game reaches by class name (Unity player activity, Stark ad SDK, splash cloud control).
using System;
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
            // Android runs the runnable at once only when called on the UI thread and otherwise
            // queues it there; here it always runs inline, before runOnUiThread returns.
            runnable();
        }

        public JavaApplication getApplication()
        {
            // Android returns the app's Application; this object has no methods, so any call on it
            // finds none and is only logged.
            return application;
        }
    }

    /// <summary>android.app.Application</summary>
    public class JavaApplication
    {
    }

    /// <summary>org.saturn.stark.game.openapi.StarkGameAdSDK</summary>
    public static class StarkGameAdSDK
    {
        public static void initADSDK(object application)
        {
            Debug.Log("StarkGameAdSDK: initADSDK");
        }
    }

    /// <summary>
    /// One ad placement, T its stand-in class. loadAd readies an ad (none when GAME_NO_ADS=1) and tells the load listener;
    /// showAd spends the ready ad at once and calls the ad listener's callbacks by name, in order.
    /// </summary>
    public abstract class AdUnit<T> where T : AdUnit<T>, new()
    {
        private static readonly AdUnit<T> Unit = new T();
        private readonly string name;
        private readonly string[] showCallbacks;
        private bool ready;
        private AndroidJavaProxy loadListener;
        private AndroidJavaProxy adListener;

        protected AdUnit(string name, params string[] showCallbacks)
        {
            this.name = name;
            this.showCallbacks = showCallbacks;
        }

        public static void setAdLoadStatusListener(AndroidJavaProxy listener) => Unit.loadListener = listener;
        public static void loadAd() => Unit.Load();
        public static bool isAdReady() => Unit.ready;
        public static void setAdListener(AndroidJavaProxy listener) => Unit.adListener = listener;
        public static void showAd() => Unit.Show();

        private void Load()
        {
            ready = Environment.GetEnvironmentVariable("GAME_NO_ADS") != "1";
            Debug.Log("Ad " + name + ": load " + (ready ? "ok" : "no fill"));
            if (loadListener == null)
            {
                return;
            }
            if (ready)
            {
                loadListener.Invoke("onAdLoadSuccess");
            }
            else
            {
                loadListener.Invoke("onAdFail", "no fill");
            }
        }

        private void Show()
        {
            if (!ready)
            {
                Debug.Log("Ad " + name + ": show refused, no ad ready");
                return;
            }
            ready = false;
            Debug.Log("Ad " + name + ": shown");
            foreach (string callback in showCallbacks)
            {
                if (adListener != null)
                {
                    adListener.Invoke(callback);
                }
            }
        }
    }

    /// <summary>org.saturn.stark.game.openapi.InterstitialAd</summary>
    public class InterstitialAd : AdUnit<InterstitialAd>
    {
        public InterstitialAd() : base("interstitial", "onAdImpressed", "onAdClosed")
        {
        }
    }

    /// <summary>org.saturn.stark.game.openapi.RewardVideoAd (listener: ...ads.listener.GameRewardVideoAdListener)</summary>
    public class RewardVideoAd : AdUnit<RewardVideoAd>
    {
        public RewardVideoAd() : base("reward", "onAdImpressed", "onAdReward", "onAdClosed")
        {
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
