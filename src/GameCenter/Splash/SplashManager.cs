/*
 * Decides at startup whether to show a sponsored splash screen, and if so shows it before handing
 * over to scene 1. Awake reads every setting through static calls on one Android Java class and
 * queues image downloads. It then runs a chain of checks: consent, install age, enable flag and
 * stay time, show interval, daily cap, and whether the image is present. The first check that
 * fails loads scene 1 at once and returns. Start begins loading scene 1 in the background with
 * activation held back, then runs the countdown. The countdown end, the skip button and a click on
 * the ad all release that same held load, stored in _async.
 * A failed check leaves the behaviour disabled, so Start never runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Globalization;
using GameCenter.Util;
using GameCenter.Video;

namespace GameCenter.Splash
{
    /// <summary>
    /// 开屏广告管理器
    /// </summary>
    public class SplashManager : MonoBehaviour
    {
        /// <summary>
        /// 引导图片(上半部分)
        /// </summary>
        public RawImage SplashImage;
        /// <summary>
        /// 引导图片(下半部分)
        /// </summary>
        public RawImage ButtomImage;
        /// <summary>
        /// 倒计时文本框
        /// </summary>
        public Text CountdownText;
        /// <summary>
        /// 赞助商文本框
        /// </summary>
        public Text sponsoredText;
        /// <summary>
        /// 上半部分名称
        /// </summary>
        private string _splashName = "splash.png";
        /// <summary>
        /// 下半部分名称
        /// </summary>
        private string _buttonName = "button.png";
        /// <summary>
        /// 开屏图片是否下载中
        /// </summary>
        private bool _splashImageIsDownloading = false;
        /// <summary>
        /// Background load of scene 1, created by LoadMainScene in Start and null until then.
        /// Setting its allowSceneActivation to true lets the loaded scene replace this one.
        /// </summary>
        private AsyncOperation _async = null;
        /// <summary>
        /// 开屏广告每天显示次数(本地保存时一定要注意玩家改时间的情况！！)
        /// </summary>
        private const string SplashShowTimesKey = "splash_show_times";
        /// <summary>
        /// 开屏广告上次显示的时间
        /// </summary>
        private const string SplashLastShowTimeKey = "splash_last_show_time";
        /// <summary>
        /// 开屏广告停留时间
        /// </summary>
        private int _stayTime = 0;

        /// <summary>
        /// GDPR在PlayerPrefs中记录的key
        /// </summary>
        private const string GdprKey = "agree_gdpr";

        /// <summary>
        /// 新用户保护参数(个数)
        /// </summary>
        private const int newUserProtectionNumber = 1;

        /// <summary>
        /// Handle to the Java class that supplies all remote splash settings. It is created first
        /// in Awake, because every getter below calls through it.
        /// </summary>
        private AndroidJavaClass _splashCloudControl;
        private const string SplashCloudControlName = "org.galtenor.recommend.cloudv5.SplashCloudControl";

        private void Awake()
        {
            // Off until every check below has passed, so Start runs only when the splash shows.
            enabled = false;
            _splashCloudControl = new AndroidJavaClass(SplashCloudControlName);
            // Turns both file names into full paths under persistent storage, so the download and
            // the later load use the same location and cached images last between launches.
            _splashName = Path.Combine(Application.persistentDataPath, _splashName);
            _buttonName = Path.Combine(Application.persistentDataPath, _buttonName);

            // Each string is split at '&'. Part 0 is the download URL, and part 1 is passed with
            // the path to DownLoadManager.FileExists, so each string must contain '&' for index 1
            // to exist.
            string[] slpashInfo = SplashImageUrl().Split('&');
            string[] buttonInfo = ButtonImageUrl().Split('&');
            // Images are fetched only when remote loading is on and the advertised package is not
            // installed. A file that FileExists rejects is queued for download in the background.
            if (GetSplashLoadEnable() && !GameCenterAndroidUtil.IsInstalled(GetPackageName()))
            {
                if (!DownLoadManager.FileExists(_splashName, slpashInfo[1]))
                {
                    // Marks the splash image as pending, so the check further down skips the ad
                    // this launch instead of using a file still being fetched.
                    _splashImageIsDownloading = true;
                    DownloadPicture(_splashName, slpashInfo[0]);
                }

                if (!DownLoadManager.FileExists(_buttonName, buttonInfo[1]))
                {
                    DownloadPicture(_buttonName, buttonInfo[0]);
                }
            }

            VideoManager.GetVideo();

            //欧盟规范
            if (!PlayerPrefs.HasKey(GdprKey))
            {
                if (ObdetecSDK.IsEurope() && !ObdetecSDK.IsPersonalizedAdAgree())
                {
                    SceneManager.LoadScene(1);
                    return;
                }

                PlayerPrefs.SetInt(GdprKey, 1);
            }

            //新用户保护
            var installTime = GameCenterAndroidUtil.GetFirstInstallTime();
            // With newUserProtectionNumber at 1, an install less than a day old skips the ad. For
            // example, installed 10 hours ago gives TotalDays of about 0.42, which is below 1.
            if ((DateTime.Now - installTime).TotalDays < newUserProtectionNumber)
            {
                SceneManager.LoadScene(1);
                return;
            }

            // _stayTime is also the starting value of the countdown in C_Countdown; zero or less
            // means no splash.
            _stayTime = GetStayTime();
            if (!GetSplashShowEnable() || _stayTime <= 0)
            {
                SceneManager.LoadScene(1);
                return;
            }

            int showInterval = GetShowInterval();
            // With showInterval 30 and a last show 20 minutes ago, 20 < 30, so the ad is skipped.
            // A value of 0 or less turns this rule off.
            if (PlayerPrefs.HasKey(SplashLastShowTimeKey))
            {
                var lastShowTimeStr = PlayerPrefs.GetString(SplashLastShowTimeKey);
                // Start writes this value with the invariant culture, so it is parsed with the
                // same culture to read back the same time.
                var lastShowTime = Convert.ToDateTime(lastShowTimeStr, CultureInfo.InvariantCulture);

                var interval = DateTime.Now - lastShowTime;
                if (showInterval > 0 && interval.TotalMinutes < showInterval)
                {
                    //达到上次广告展现间隔，广告直接不显示
                    SceneManager.LoadScene(1);
                    return;
                }

                // The counter resets when the calendar date differs from the last show's date,
                // which is what limits the cap to one day.
                if (DateTime.Now.Date != lastShowTime.Date)
                {
                    PlayerPrefs.SetInt(SplashShowTimesKey, 0);
                }
            }

            int maxShowTimes = GetMaxShowTimes();
            // With maxShowTimes 3 and a stored count of 3, the ad is skipped; 0 or less means no
            // cap.
            if (maxShowTimes > 0 && PlayerPrefs.GetInt(SplashShowTimesKey, 0) >= maxShowTimes)
            {
                SceneManager.LoadScene(1);
                return;
            }

            //没有网或者网络极差，开屏广告不显示，直接跳过进入下一个场景
            const string logId = "gc_30001";
            var ext = GetPackageName();
            // Logged once every check up to here has passed, before image availability is known.
            ClickHelper.LogEvent(logId, null, ext, null);

            // The ad shows only if the splash image was already on disk at launch; an image
            // downloaded during this launch is used next time.
            if (_splashImageIsDownloading || !DownLoadManager.FileExists(_splashName, slpashInfo[1]))
            {
                SceneManager.LoadScene(1);
                return;
            }

            try
            {
                // SetImage only starts a coroutine, so this catch sees failures raised while
                // starting it; the texture is assigned later, inside the coroutine.
                SetImage(SplashImage, _splashName);
            }
            catch (Exception)
            {
                SceneManager.LoadScene(1);
                return;
            }


            // The ad image needs a Button component; clicking it runs OnClick.
            SplashImage.GetComponent<Button>().onClick.AddListener(OnClick);
            if (DownLoadManager.FileExists(_buttonName, buttonInfo[1]))
            {
                var rectTransform = ButtomImage.GetComponent<RectTransform>();
                // The vertical offset comes from the remote setting and is applied in the
                // RectTransform's anchored units.
                rectTransform.anchoredPosition = new Vector2(0, GetButtonMarginBottom()); //显示在屏幕下方偏上一点

                // Native size keeps the bottom image at its pixel dimensions.
                SetImage(ButtomImage, _buttonName, true);
            }
            else
            {
                // When the bottom image is missing or rejected, its element is hidden rather than
                // shown empty.
                ButtomImage.gameObject.SetActive(false);
            }
            enabled = true;
        }


        /// <summary>
        /// Logs a view, starts the held scene load and the countdown, then counts this show and
        /// stores its time for Awake's interval and daily-cap checks on later launches.
        /// </summary>
        void Start()
        {
            sponsoredText.text = Application.productName + " Family";

            const string logId = "gc_30002";
            var ext = GetPackageName();
            ClickHelper.LogEvent(logId, null, ext, null);

            // The load must start before the countdown, because C_Countdown and its skip handler
            // set allowSceneActivation on _async.
            LoadMainScene();
            StartCoroutine(C_Countdown());

            //记录开屏广告显示次数
            PlayerPrefs.SetInt(SplashShowTimesKey, PlayerPrefs.GetInt(SplashShowTimesKey, 0) + 1);
            //记录开屏广告上次显示时间
            PlayerPrefs.SetString(SplashLastShowTimeKey, DateTime.Now.ToString(CultureInfo.InvariantCulture));
        }

        private void DownloadPicture(string path, string url)
        {
            // Hands the task to DownLoadManager without waiting for it to finish.
            var task = new DownloadTask(path, url, string.Empty, null);
            DownLoadManager.GetInstance().DownLoadFile(task);
        }

        /// <summary>
        /// 将本地图片加载到Image上
        /// </summary>
        /// <param name="image">图片控件</param>
        /// <param name="path">图片路径</param>
        /// <param name="setNativeSize">是否适应图片大小</param>
        private void SetImage(RawImage image, string path, bool setNativeSize = false)
        {
            StartCoroutine(C_LoadImage(image, path, setNativeSize));
        }

        private IEnumerator C_LoadImage(RawImage image, string path, bool setNativeSize)
        {
            var imageRequest = new WWW("file://" + path);
            yield return imageRequest;

            image.texture = imageRequest.texture;
            if (setNativeSize)
                image.SetNativeSize();
        }

        /// <summary>
        /// 开始倒计时/加载场景，倒计时未结束时点击仍将跳过
        /// </summary>
        private IEnumerator C_Countdown()
        {
            // The skip button is the Button in the countdown text's parents; pressing it logs a
            // skip and releases the held scene load at once.
            CountdownText.GetComponentInParent<Button>().onClick.AddListener(delegate
            {
                const string logId = "gc_30004";
                var ext = GetPackageName();
                ClickHelper.LogEvent(logId, null, ext, null);

                _async.allowSceneActivation = true;
            });

            // Ticks once per second. A stay time of 5 shows 5, 4, 3, 2, 1 and then 0, about five
            // seconds in all.
            while (_stayTime > 0)
            {
                CountdownText.text = _stayTime.ToString();
                yield return new WaitForSeconds(1);
                _stayTime--;
            }

            CountdownText.text = "0";

            // Releases the load only if a click has not already done so.
            if (!_async.allowSceneActivation)
            {
                _async.allowSceneActivation = true;
            }
        }

        public void LoadMainScene()
        {
            // Loads scene 1 in the background but holds activation, so the splash stays up until
            // the countdown ends, skip is pressed or the ad is clicked.
            _async = SceneManager.LoadSceneAsync(1);
            _async.allowSceneActivation = false;
        }

        private void OnClick()
        {
            var url = GetClickLink(); //获取所要链接的URL 

            // With an empty link the click does nothing: no log, no URL, and the countdown carries
            // on.
            if (!string.IsNullOrEmpty(url))
            {
                var appName = GetPackageName();
                const string logId = "gc_30003";
                ClickHelper.LogEvent(logId, null, appName, null);

                GameCenterAndroidUtil.OpenUrl(url); //打开所要链接的URL
                // Releases the held scene load right after opening the link, which ends the splash
                // early.
                _async.allowSceneActivation = true;

                // Stores the click time for this package under the Splash type in ClickHelper.
                ClickHelper.RecordClickTime(appName, ClickHelper.ParamType.Splash);
            }
        }

        /// <summary>
        /// A remote flag for downloading images, separate from the show flag, so images can be
        /// fetched while showing is off.
        /// </summary>
        private bool GetSplashLoadEnable()
        {
            return _splashCloudControl.CallStatic<bool>("getSplashLoadEnable");
        }

        /// <summary>
        /// 是否启用开屏
        /// </summary>
        private bool GetSplashShowEnable()
        {
            return _splashCloudControl.CallStatic<bool>("getSplashShowEnable");
        }

        /// <summary>
        /// 获取开屏停留时间
        /// </summary>
        /// <returns></returns>
        private int GetStayTime()
        {
            return _splashCloudControl.CallStatic<int>("getStayTime");
        }

        /// <summary>
        /// 获取开屏图片url
        /// </summary>
        /// <returns></returns>
        private string SplashImageUrl()
        {
            // Screen width is passed as the only argument.
            return _splashCloudControl.CallStatic<string>("splashImageUrl", Screen.width);
        }

        /// <summary>
        /// 获取按钮图片url
        /// </summary>
        /// <returns></returns>
        private string ButtonImageUrl()
        {
            return _splashCloudControl.CallStatic<string>("buttonImageUrl");
        }

        /// <summary>
        /// 获取点击开屏跳转的链接
        /// </summary>
        string GetClickLink()
        {
            return _splashCloudControl.CallStatic<string>("getClickLink");
        }

        /// <summary>
        /// 获取开屏广告信息中的packageName
        /// </summary>
        private string GetPackageName()
        {
            return _splashCloudControl.CallStatic<string>("getPackageName");
        }

        /// <summary>
        /// 开屏广告显示间隔(分钟)
        /// </summary>
        private int GetShowInterval()
        {
            return _splashCloudControl.CallStatic<int>("getShowInterval");
        }

        /// <summary>
        /// 获取开屏广告每天最大可显示次数
        /// </summary>
        private int GetMaxShowTimes()
        {
            return _splashCloudControl.CallStatic<int>("getMaxShowTimes");
        }

        /// <summary>
        /// 获取按钮marginBottom参数
        /// </summary>
        private int GetButtonMarginBottom()
        {
            return _splashCloudControl.CallStatic<int>("getButtonMarginBottom");
        }
    }
}
