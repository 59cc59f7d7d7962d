/*
 * Runs the game's main loop as a scene singleton. Awake records the app version, copies
 * FunctionsList into FunctionsTable and gives UIRoot to ViewManager. Start sets up the guide,
 * registers the data modules and runs StartGame, which loads player data, opens MainView and
 * starts the repeating timer, merge-item and dragon-queue coroutines. Update drives a gold-label
 * count animation and one merge-item move, tracks touch idle time and triggers idle interstitial
 * ads. Pause, quit and scene switches store per-scene leave times in PlayerPrefs, and
 * CheckSceneQuitTime later turns the elapsed seconds into gold and eggs for that scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LocalModels;
using LocalModels.LocalBean;
using System;
using LocalModels.Bean;
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Handed to ViewManager in Awake as the parent root for opened views.
    /// </summary>
    [SerializeField] Transform UIRoot;

    /// <summary>
    /// While true, CreateMergeItem does not spawn an item into the board's last empty cell.
    /// </summary>
    public static bool isItemLevelUping = false;
    /// <summary>
    /// All four atlas arrays are indexed by SceneID - 1 through the properties below, so scene 1
    /// reads element 0. Each array needs an entry for every scene ID in use, or the getters throw
    /// IndexOutOfRangeException.
    /// </summary>
    public UIAtlas[] atlas_ui_arr;

    public UIAtlas[] atlas_dragon_arr;

    public UIAtlas[] atlas_dragon_gray_arr;
    public UIAtlas[] atlas_dragon_run_arr;

    public int nowDragindex = -1;

    public List<Vector3> listDrogonPos = new List<Vector3>();
    public List<Vector3> listCellDrogonPos = new List<Vector3>();
    public Transform[] runwayPoint;
    public UIAtlas atlas_UI => atlas_ui_arr[PlayerPrefsTool.SceneID - 1];

    public UIAtlas atlas_Dragon => atlas_dragon_arr[PlayerPrefsTool.SceneID - 1];
    public UIAtlas atlas_Dragon_Gray => atlas_dragon_gray_arr[PlayerPrefsTool.SceneID - 1];

    public UIAtlas atlas_Dragon_Run => atlas_dragon_run_arr[PlayerPrefsTool.SceneID - 1];

    /// <summary>
    /// Filled from FunctionsList in Awake. If two list entries share a function, the later one
    /// replaces the earlier one.
    /// </summary>
    public Dictionary<Function, FunctionUnLock> FunctionsTable = new Dictionary<Function, FunctionUnLock>(); //功能组
    [SerializeField] public List<FunctionUnLock> FunctionsList = new List<FunctionUnLock>();

    public AnimationCurve[] TweenArray;
 

    /// <summary>
    /// Returns null for a function that has no entry in FunctionsList, rather than throwing as a
    /// direct indexer would.
    /// </summary>
    public FunctionUnLock GetFunctionUnLock(Function function)
    {
        if (FunctionsTable.ContainsKey(function))
        {
            return FunctionsTable[function];
        }

        return null;
    }
    /// <summary>
    /// Assigned in Awake. The static scene helpers and CheckSceneQuitTime reach the timestamp
    /// methods through it.
    /// </summary>
    public static GameManager Instance;
    public NewUserGuideView guideView;
    public UICamera uicamera;
    public GameObject objLoading;

    public Texture picBg;
    /// <summary>
    /// Counts one-second timer ticks so that CheckVideoReward runs once every five ticks.
    /// </summary>
    int checkVideoRrwardTime = 0;
    /// <summary>
    /// Number of seconds counted by YiledGameTimer, sent with each GameTimer event.
    /// </summary>
    int GameStartTime = 0;

    /// <summary>
    /// Gold-label animation state, set by OnGoldLabelAni and cleared by Update when the shown value
    /// reaches maxGold.
    /// </summary>
    bool isGoldAni = false;
    UILabel lblGold;
    double goldValue;
    double addGold;
    double maxGold;
    /// <summary>
    /// Seconds since the last touch or left mouse press, reported through NoTouchEvent.
    /// </summary>
    float touchTime;
    /// <summary>
    /// Second-resolution timestamps taken on pause and resume, used to charge time spent in the
    /// background against DoubleSpeedTime.
    /// </summary>
    long pauseTime;
    long backTime;
    /// <summary>
    /// Only one merge-item move is tracked at a time. A new PlayMergeItemMoveTween call replaces
    /// the target, destination and callback.
    /// </summary>
    private  Transform moveTransform;
    private Vector3 movePoint;
    private  bool isTransformMove;
    private  System.Action moveCallBack;
    /// <summary>
    /// Writes the version and its UTC date only on first launch or when Application.version differs
    /// from the stored one. NowGameVersionTime therefore keeps the date on which the current
    /// version first ran.
    /// </summary>
    void Awake()
    {
        //版本变化时重设游戏版本时间

        DateTime utcNow = DateTime.Now.ToUniversalTime();
        // Month and day are not zero-padded, and YiledGameTimer builds its quest date string in
        // this same format.
        var time = String.Format("y:{0}_m:{1}_d:{2}", utcNow.Year, utcNow.Month, utcNow.Day);
        if (PlayerPrefsTool.HasKey(PlayerPrefsTool.NowGameVersion))
        {
            var gameVersion = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.NowGameVersion);
            if (!gameVersion.Equals(Application.version))
            {
                PlayerPrefsTool.SaveData(PlayerPrefsTool.NowGameVersion, Application.version);
                PlayerPrefsTool.SaveData(PlayerPrefsTool.NowGameVersionTime, time);
            }
        }
        else
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.NowGameVersion, Application.version);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.NowGameVersionTime, time);
        }
       

        Instance = this;
        for (int i = 0; i < FunctionsList.Count; i++)
        {
            FunctionsTable[FunctionsList[i].function] = FunctionsList[i];
        }
        //开关当前游戏日志，为了节省性能请改为false再打包
        DebugTool.isOpenEditorLog = false;
        DebugTool.isOpenLog = false;
        // A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming
        // while the game runs.
        Screen.sleepTimeout = -1;
        SingletonSelf<ViewManager>.GetSingleton().SetRoot(UIRoot);
    }
    /// <summary>
    /// Runs after every Awake, so ViewManager already has its root before the guide and the views
    /// are set up.
    /// </summary>
    void Start()
    {
        guideView.InitView();
        Register();

        StartCoroutine(StartGame());
    }
    /// <summary>
    /// Each yield defers the next step by one frame. Player data is loaded before MainView opens,
    /// and the dragon-queue checker starts 0.1 s after the timer and spawner coroutines.
    /// </summary>
    IEnumerator StartGame()
    {
        yield return null;
        InitGameData();
        yield return null;
        SingletonSelf<ViewManager>.GetSingleton().OpenView<MainView>("MainView");
        yield return null;


        CoroutineManager.CreateCoroutine(CoroutineManagerType.GmaeTimer, YiledGameTimer());
        CoroutineManager.CreateCoroutine(CoroutineManagerType.CreateMergeItem, YieldCreateMergeItem());
        yield return new WaitForSeconds(0.1f);
        CoroutineManager.CreateCoroutine(CoroutineManagerType.CheckDragonQueue, YildCheckDragonQueue());

        PlaySoundManager.Instance.PlayMusic("BGM");
    }

    /// <summary>
    /// Waits a random float time between the configured min and max, then spawns only once the last
    /// entry of guideView.listGuide reports IsPlay. listGuide must not be empty, because it is
    /// indexed at Count - 1.
    /// </summary>
    IEnumerator YieldCreateMergeItem()
    {
        while (true)
        {
            var time = UnityEngine.Random.Range(GameConfigSelf.CreateItemMinTime, GameConfigSelf.CreateItemMaxTime);
            yield return new WaitForSeconds(time);
            if (guideView.listGuide[guideView.listGuide.Count-1].IsPlay)
            {
                CreateMergeItem();
            }
            
        }
    }


    /// <summary>
    /// Runs once per second. It decrements the boost and cooldown counters down to zero, checks the
    /// treasure reward while its cooldown is zero, raises GameTimer, runs a video-reward check and
    /// refreshes quests and turntable counts.
    /// </summary>
    IEnumerator YiledGameTimer()
    {
        while (true)
        {

            GameStartTime++;

            if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime--;
            }
            if (SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime>0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime--;
            }
            if (videoRewardCd > 0)
            {
                videoRewardCd--;
            }
			
			// Once the cooldown reaches 0, CheckTreasureReward is retried every second until its
			// own conditions pass.
			if (TreasureRewardCD > 0)
            {
                TreasureRewardCD--;
            }
            else
            {
                CheckTreasureReward();
            }
            EventDispatcher.Instance.InvokeTrigger(EventNameList.GameTimer, GameStartTime);

            // checkVideoRrwardTime starts at 0 and is tested before it is incremented. The values
            // seen on ticks 1 to 5 are 0 to 4, and tick 6 sees 5, so it runs the check, resets to
            // 0 and then increments to 1. The first check therefore happens on the sixth tick and
            // every five ticks after that.
            if (checkVideoRrwardTime == 5)
            {
                checkVideoRrwardTime = 0;
                CheckVideoReward();
            }

            checkVideoRrwardTime++;

            #region 任务的刷新
            // The current UTC date string is passed every second. InitQuests and
            // InitTurntableCount receive the same value until the UTC day changes.
            var nowTimeStr = string.Empty;
            DateTime nowTimes = DateTime.Now.ToUniversalTime();
            nowTimeStr = String.Format("y:{0}_m:{1}_d:{2}", nowTimes.Year, nowTimes.Month, nowTimes.Day);
            SingletonSelf<PlayerInfo>.GetSingleton().InitQuests(nowTimeStr);
            //转盘次数刷新
            SingletonSelf<PlayerInfo>.GetSingleton().InitTurntableCount(nowTimeStr);
            #endregion

            yield return new WaitForSeconds(1);
        }
    }
    



    /// <summary>
    /// Polls every 0.2 s and skips the poll while MainView is not open.
    /// </summary>
    IEnumerator YildCheckDragonQueue()
    {

        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            var mv = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView");
            if (mv != null)
            {
                mv.CheckDragonQueue();
            }
        }
    }

   
    /// <summary>
    /// Spawns nothing while either egg queue is non-zero. With exactly one empty cell it also waits
    /// for isItemLevelUping to be false. With zero or several empty cells it raises the spawn event
    /// without that check.
    /// </summary>
    void CreateMergeItem()
    {
        if (SingletonSelf<PlayerInfo>.GetSingleton().DragonEggQueue == 0 && SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue==0)
        {
            if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetNullCellItem().Count == 1)
            {
                if (!isItemLevelUping)
                {
                    EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, new object[] { CreateItemType.Down, DragonEggType.Normal });
                }
            }
            else
            {

                EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, new object[] { CreateItemType.Down, DragonEggType.Normal });
            }
        }


    }
    void Register()
    {
        RegisterAllDataModules();
        var list = new List<int>() { 5, 2, 3, 4, 1 };
        list.Sort((x, y) =>
        {
            if (x > y)
            {
                return 1;
            }
            else if (y > x)
            {
                return -1;
            }
            else { return 0; }
        });
        string str = string.Empty;
        for (int i = 0; i < list.Count; i++)
        {
            str = str + "  " + list[i].ToString();
        }
        Debug.Log(str);

    }

    /// <summary>
    /// Each module is stored under its GetName() key, which the ModuleManager accessors look up.
    /// The OnViewVideo subscription made here is removed in OnDestroy.
    /// </summary>
    void RegisterAllDataModules()
    {
        var instance = SingletonSelf<ModuleManager>.GetSingleton();

        instance.RegisterDataModule(new MergeItemModule());

        instance.RegisterDataModule(new ShopItemModule());

        instance.RegisterDataModule(new DownGiftModule());

        instance.RegisterDataModule(new TreasureGiftModule());

        instance.RegisterDataModule(new TurntableModule());

        instance.RegisterDataModule(new BoostsShopModule());

        instance.RegisterDataModule(new QuestsModule());

        instance.RegisterDataModule(new BuyLevelUpModule());

        instance.RegisterDataModule(new AdditionPropModule());
        //事件
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnViewVideo, OnViewVideo);
    }

    void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnViewVideo, OnViewVideo);
    }

    void InitGameData()
    {
        SingletonSelf<PlayerInfo>.GetSingleton().Init();
    }

    /// <summary>
    /// time is the number of frames in 0.3 s, so add spreads addGold over about 0.3 s. For example,
    /// at a deltaTime of 0.0167 that gives about 18 frames, and an addGold of 900 adds 50 per
    /// frame. The step is clamped to maxGold in the direction given by the sign of addGold, so
    /// goldValue lands exactly on maxGold and the equality test below ends the animation.
    /// </summary>
    void Update()
    {
        if (isGoldAni)
        {
            float time = 0.3f / Time.deltaTime;
            double add = (float)addGold / time;
            if (addGold > 0)
            {
                if (goldValue + add > maxGold)
                {
                    add = maxGold - goldValue;
                }
            }
            else
            {
                if (goldValue + add < maxGold)
                {
                    add = maxGold - goldValue;
                }
            }

            goldValue += add;

            lblGold.text = ViewTools.GoldToString(goldValue);

            if (goldValue == maxGold)
            {
                isGoldAni = false;
                lblGold = null;
                goldValue = 0;
                addGold = 0;
                maxGold = 0;
            }
        }

        // Moves 15 × deltaTime of the remaining distance each frame, then snaps to the target once
        // within 3 units. It then runs the callback once and clears it.
        if (isTransformMove&&moveTransform!=null)
        {
            moveTransform.localPosition = Vector3.Lerp(moveTransform.localPosition, movePoint, 15 * Time.deltaTime);
            if (Vector3.Distance(moveTransform.localPosition, movePoint) < 3)
            {
                moveTransform.localPosition = movePoint;
                isTransformMove = false;
                if (moveCallBack!=null)
                {
                    moveCallBack();
                    moveCallBack = null;
                }
            }
        }
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SingletonSelf<ViewManager>.GetSingleton().OpenView<QuitView>("QuitView");
        }
        // While a touch or press is held, 0.1 is sent in place of the idle time. Otherwise the
        // accumulated idle seconds are sent.
        if (Input.touchCount>0||Input.GetMouseButton(0))
        {
            touchTime = 0;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.NoTouchEvent, 0.1f);
        }
        else
        {
            touchTime += Time.deltaTime;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.NoTouchEvent, touchTime);
        }

        // Idle ads are counted only when no interstitial reward is pending (isGetReward is 0) and
        // the player's top dragon level has reached the configured unlock level.
        if (isGetReward == 0 && SingletonSelf<PlayerInfo>.GetSingleton().maxDragonLvl >= GameConfigSelf.UnlockCheckIdleInteralDragonLvl)
        {
            idleInteralInteralTime += Time.deltaTime;
            CheckIdleInteral();
        }
    }

    /// <summary>
    /// maxGold is the final value shown and the sign of addGold sets the count direction. A new
    /// call replaces any animation still running.
    /// </summary>
    public void OnGoldLabelAni(UILabel label, double startGold, double addGold, double maxGold)
    {
        lblGold = label;
        goldValue = startGold;
        this.addGold = addGold;
        this.maxGold = maxGold;
        isGoldAni = true;
    }


    /// <summary>
    /// On pause it credits the background scenes, then saves the global quit time. On resume it
    /// asks MainView for the offline reward and charges the time spent away against
    /// DoubleSpeedTime.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            OnQuitScene();
            pauseTime = GetTimeForScend();
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Application_Quit_Time, pauseTime.ToString());
        }
        else
        {
            backTime = GetTimeForScend();

            if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView") != null)
            {
                SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OnOffLineReward();
            }
        }


        // pauseTime must be set, so a resume without an earlier pause in this session changes
        // nothing. Example: with DoubleSpeedTime at 100 and 30 s away, it becomes 70. With 200 s
        // away it is clamped to 0.
        if (!pause && backTime > 0 && pauseTime > 0)
        {
            long subTime = backTime - pauseTime;
            if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime -= (int)subTime;
                if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime < 0)
                {
                    SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime = 0;
                }
            }
        }


        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnApplicationPause, pause);
    }

    /// <summary>
    /// Credits the other entered scenes before saving the quit timestamp and raising
    /// OnApplicationQuit.
    /// </summary>
    private void OnApplicationQuit()
    {
        OnQuitScene();

        long quitTime = GetTimeForScend();
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Application_Quit_Time, quitTime.ToString());
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnApplicationQuit);
    }


    //获取毫秒时间戳
    public long GetTime()
    {
        // DateTime ticks are 100 ns each, so dividing the tick difference by 10000 gives
        // milliseconds.
        long timestamp = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000;
        return timestamp;
    }

    //获取秒时间戳
    public long GetTimeForScend()
    {
        // Dividing by 10,000,000 ticks gives whole seconds, with the remainder truncated.
        long timestamp = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
        return timestamp;
    }


    /// <summary>
    /// 播放合成框移动动画
    /// </summary>
    /// <param name="transform">移动的物体</param>
    /// <param name="point">结束点</param>
    /// <param name="callBack">结束回调</param>
    public void PlayMergeItemMoveTween(Transform transform,Vector3 point ,System.Action callBack)
    {
        // Only stores the request. Update performs the movement and invokes the callback when it
        // arrives.
        moveTransform = transform;
        movePoint = point;
        moveCallBack = callBack;
        isTransformMove = true;
        
    }

    /// <summary>
    /// CD倒计时
    /// </summary>
    [HideInInspector]
    public int videoRewardCd = 0;
    /// <summary>
    /// 当前是否有 视频刷新按钮可用
    /// </summary>
    [HideInInspector]
    public bool isVideoReward = false;

    /// <summary>
    /// Starts at the configured value and is decremented once per second by YiledGameTimer.
    /// </summary>
    public int TreasureRewardCD = GameConfigSelf.TreasureRewardStartCD;

    [HideInInspector]
    public bool isTreasureReward = false;

    /// <summary>
    /// 检查视频奖励
    /// </summary>
    void CheckVideoReward()
    {
        // The flag is reset on every run, so the shop title is hidden whenever any condition
        // fails. MainView must be open, because it is told the result at the end regardless of the
        // outcome.
        isVideoReward = false;
        DebugTool.Log("开始检测视频奖励");
        if (CheckNetWork() && guideView.listGuide[guideView.listGuide.Count - 1].IsPlay)
        {
            DebugTool.Log("教程已经过完");
            if (SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel >= GameConfigSelf.GetVideoMaxItemLevel)
            {
                DebugTool.Log("已达到最大等级");
                if (videoRewardCd == 0)
                {
                    DebugTool.Log("CD已满");
                    bool isOK = false;
                    isOK = SDKManager.Instance.IsRewardAdReady();
                    if (isOK)
                    {

                        isVideoReward = true;
                        DebugTool.Log("广告已准备好，提示奖励");
                        EventDispatcher.Instance.InvokeTrigger(EventNameList.RefreshShopItem);
                    }
                }
            }
        }
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShopVideoRewardTitle(isVideoReward);
    }

    void CheckTreasureReward()
    {
        DebugTool.Log("开始检测宝箱奖励======");
        // After isTreasureReward becomes true, later calls do nothing and MainView is not told
        // again.
        if (CheckNetWork()  && !isTreasureReward && guideView.listGuide[guideView.listGuide.Count - 1].IsPlay)
        {
            DebugTool.Log("教程已经过完======");
            if (SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel >= GameConfigSelf.GetTreasureRewardMaxItemLevel)
            {
                if (TreasureRewardCD == 0)
                {
                    DebugTool.Log("CD已满======");
                    bool isOK = true;
                    isOK = SDKManager.Instance.IsRewardAdReady();
                    if (isOK)
                    {
                        isTreasureReward = true;
                        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowTreasureReward(isTreasureReward);
                        DebugTool.Log("广告已准备好，提示奖励======");
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// 检测网络是否可以，剔除网络不可用的情况
    /// </summary>
    /// <returns></returns>
    public bool CheckNetWork()
    {
        // Returns true only for LAN or carrier-data reachability. Any other value counts as no
        // network.
        if (Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
        {
            DebugTool.Log("没有网络");
            return false;
        }
        else if (Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            DebugTool.Log("有网络");
            return true;
        }
        else if (Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            DebugTool.Log("有网络");
            return true;
        }
        DebugTool.Log("没有网络");
        return false;
    }
    #region 日常任务相关
    
    /// <summary>
    /// Merges count toward quests only while the Quests function is unlocked. FunctionsTable must
    /// contain Function.Quests, or the indexer throws.
    /// </summary>
    public void OnMergeItem(object data)
    {
        if (FunctionsTable[Function.Quests].isUnLock)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().MergeCount++;
        }
        
    }
    #endregion

    /// <summary>
    /// 游戏次数计数（插屏）
    /// </summary>
    public void SetGameTimes()
    {
        // Persistent counter of games played since the last interstitial. CheckInterstitial
        // compares it against a threshold that depends on the player's level.
        PlayerPrefsTool.SaveData("GameTimes_Intersti", GetGameTimes_Intersti() + 1);
    }
    int GetGameTimes_Intersti()
    {
        return PlayerPrefsTool.GetDataForInt("GameTimes_Intersti");
    }
    void ClearGameTimes_Intersti()
    {
        PlayerPrefsTool.SaveData("GameTimes_Intersti",0);
    }

    /// <summary>
    /// 设置插屏广告时间
    /// </summary>
    public void SetInteralTime()
    {
        // Stores local DateTime.Now ticks as a string, which IsCanInteral reads back.
        PlayerPrefsTool.SaveData("InteralTime", DateTime.Now.Ticks.ToString());
    }
    /// <summary>
    /// 判断插屏间隔时间
    /// </summary>
    /// <returns></returns>
    public bool IsCanInteral()
    {
        // Returns true when no time has been stored, when the clock has moved backwards, when at
        // least InteralTimes seconds have passed, or when parsing fails. Example: with a stamp 600
        // s old and an InteralTimes of 300, it returns true.
        if (!PlayerPrefsTool.HasKey("InteralTime"))
        {
            return true;
        }

        try
        {
            var str = PlayerPrefsTool.GetDataForString("InteralTime", "0");
            var time = long.Parse(str);
            var currentTime = DateTime.Now.Ticks;
            var offset = currentTime - time;
            if (offset < 0)
            {
                return true;
            }

            var timeSpan = new TimeSpan(offset);
            if (timeSpan.TotalSeconds >= GameConfigSelf.InteralTimes)
            {
                return true;
            }

            return false;
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return true;
        }
    }


    /// <summary>
    /// 检测插屏广告，并显示
    /// </summary>
    public void CheckInterstitial()
    {
        // index counts how many thresholds in GameLevelPoints the level has reached. Example: with
        // points {5, 10} and a level of 7, index is 1, so GameTimesInteral[1] games are required.
        // When index is past the end of GameTimesInteral, no ad is shown.
        var level = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
        int index = 0;
        for (int i = 0; i < GameConfigSelf.GameLevelPoints.Length; i++)
        {

            if (level >= GameConfigSelf.GameLevelPoints[i])
            {
                index++;
            }

        }
        if (index >= GameConfigSelf.GameTimesInteral.Length)
        {
            return;
        }
        var times = GameConfigSelf.GameTimesInteral[index];
        if (GetGameTimes_Intersti() >= times)
        {
            // If the ad is not ready, a load is requested and the counter is kept, so a later call
            // can retry. A shown ad resets both the counter and the interval stamp.
            if (SDKManager.Instance.IsInterstitialAdReady())
            {
                if (IsCanInteral())
                {
                    SetInteralTime();
                    ClearGameTimes_Intersti();
                    SDKManager.Instance.ShowInterstitialAd(false);
                }

            }
            else
            {
                SDKManager.Instance.LoadInterstitialAd();
            }
        }
    }
   
   
    public int GetMaxDragonLevel()
    {
        
        // Returns 20 for scene 2 and 0 for any other scene.
        if (PlayerPrefsTool.SceneID==2)
        {
            return 20;
        }
        return 0;
    }



    public static void ChangeScene()
    {
        PlayerPrefsTool.SaveData(PlayerPrefsTool.ChangeSceneTime,DateTime.Now.Ticks.ToString());
    } 
    
    /// <summary>
    /// The fallback is the current time, so a missing stamp yields 0 seconds, and a parse failure
    /// also returns 0. Elapsed seconds are truncated to an int.
    /// </summary>
    public static int OffsetLevealScene()
    {
        try
        {
            var str = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.ChangeSceneTime, DateTime.Now.Ticks.ToString());
            var time = long.Parse(str);
            var currentTime = DateTime.Now.Ticks;
            var offset = currentTime - time;

            

            var timeSpan = new TimeSpan(offset);
            return (int) timeSpan.TotalSeconds;

            
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Scenes visited during this process. The list is static but never saved, so it starts empty
    /// on each launch.
    /// </summary>
    static List<int> EnteredScene = new List<int>();


    /// <summary>
    /// 领取了大额教程奖励
    /// </summary>
    public static void GetGudieReward()
    {
        PlayerPrefsTool.SaveData(PlayerPrefsTool.GudieRewardTime, DateTime.Now.Ticks.ToString());
    } 
    
    /// <summary>
    /// 领取大额教程奖励后经过的秒数
    /// </summary>
    public static int  GetGudieRewardTime()
    {
        try
        {
            // Same scheme as OffsetLevealScene: an unset stamp counts as 0 seconds and a parse
            // failure returns 0.
            var str = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.GudieRewardTime, DateTime.Now.Ticks.ToString());
            var time = long.Parse(str);
            var currentTime = DateTime.Now.Ticks;
            var offset = currentTime - time;

            var timeSpan = new TimeSpan(offset);
            return (int)timeSpan.TotalSeconds;
        }
        catch (Exception)
        {
            return 0;
        }
    }


    /// <summary>
    /// Measures idle time from the baseline saved by ResetInteralTime. Example: value 50 with
    /// tempIdleTime 20 gives 30 seconds without input.
    /// </summary>
    public void NoneInput(float value)
    {
        realIdleTime = value;
        idleNoneInputTime = realIdleTime - tempIdleTime;
    }
    float idleNoneInputTime = 0;
    float realIdleTime = 0;
    float tempIdleTime = 0;
    float idleInteralInteralTime = 0;
    int isGetReward = 0;
    private bool isFirstReady = true;
    /// <summary>
    /// Triggers when either the no-input time or the running interval reaches its configured limit.
    /// If an ad is ready, it records which limit fired (2 for no input, 1 for interval), which
    /// stops Update from calling this method until SendRewardDiamon_Interal clears it. Otherwise it
    /// resets both timers and requests a load.
    /// </summary>
    public void CheckIdleInteral()
    {
        if (idleNoneInputTime >= GameConfigSelf.InteralTime_None_Input_Interal|| idleInteralInteralTime >= GameConfigSelf.InteralTime_Interal)
        {
            
            if (SDKManager.Instance.IsInterstitialAdReady())
            {
                // After a reset isFirstReady is true, so this toggle passes false to the ad call.
                // After a not-ready attempt it is false, so the next show passes true.
                isFirstReady = !isFirstReady;
                isGetReward = idleNoneInputTime >= GameConfigSelf.InteralTime_None_Input_Interal ? 2 : 1;
                SDKManager.Instance.ShowInterstitialAd(isFirstReady);
                
            }
            else
            {
                ResetInteralTime();
                // Overrides the true that ResetInteralTime just set.
                isFirstReady = false;
                SDKManager.Instance.LoadInterstitialAd();
            }
        }
    }

    /// <summary>
    /// Acts only while an interstitial reward is pending. When Min ≥ Max it gives exactly Min.
    /// Otherwise the integer Random.Range excludes its upper bound, so Max + 1 makes Max reachable;
    /// for example, 5 and 10 give 5 to 10 inclusive.
    /// </summary>
    public void SendRewardDiamon_Interal()
    {
        if (isGetReward != 0)
        {
            isGetReward = 0;
            int diamonds = 0;
            if (GameConfigSelf.RewardDiamon_Interal_Min >= GameConfigSelf.RewardDiamon_Interal_Max)
            {
                diamonds = GameConfigSelf.RewardDiamon_Interal_Min;
            }
            else
            {
                diamonds = UnityEngine.Random.Range(GameConfigSelf.RewardDiamon_Interal_Min, GameConfigSelf.RewardDiamon_Interal_Max + 1);
            }
            ViewTools.DoConsume(ItemType.Diamon, diamonds);
            RewardView.ShowReward("UI_Icon_DA01", GameConfigSelf.Get_Reward_Desc + diamonds, () =>
            {
                ViewTools.GetDiamons();
            });
            ResetInteralTime();
        }
    }

    public void ResetInteralTime()
    {
        
        // Saving realIdleTime as the baseline makes NoneInput count idle time from this moment.
        isFirstReady = true;
        idleNoneInputTime = 0;
        idleInteralInteralTime = 0;
       
        tempIdleTime = realIdleTime;
    }


    public void OnViewVideo(object value)
    {
        // The event payload must be a boxed int, or the cast throws. IDs with no matching case are
        // ignored.
        var id=(int)value;
        

        switch (id)
        {
            case VideoEventName.AD_BuyLevelUp:
                SDKManager.LogEvent("AD_upgrade_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<BuyLevelUpView>("BuyLevelUpView").DoReward();
                break;
            case VideoEventName.AD_DoubleSpeed:
                SDKManager.LogEvent("AD_doublespeed_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<DoubleSpeedView>("DoubleSpeedView").DoReward();
                break;
            case VideoEventName.AD_Offline:
                SDKManager.LogEvent("AD_offline_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<OffLineRewardView>("OffLineRewardView").DoReward();
                break;
            case VideoEventName.AD_ShopBuyDragon:
                SDKManager.LogEvent("AD_getdragon_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<ShopView>("ShopView").DoReward();
                break;
            // Both treasure ad types are routed to the same TreasureBoxView reward call, each with
            // its own analytics event.
            case VideoEventName.AD_Treasure_Egg:
                SDKManager.LogEvent("AD_box_egg_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<TreasureBoxView>("TreasureBoxView").DoReward();
                break;
            case VideoEventName.AD_Treasure_Box:
                SDKManager.LogEvent("AD_box_gold_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<TreasureBoxView>("TreasureBoxView").DoReward();
                break;
            case VideoEventName.AD_TurntableView:
                SDKManager.LogEvent("AD_spin_succeed", string.Empty);
                SingletonSelf<ViewManager>.GetSingleton().GetView<TurntableView>("TurntableView").DoReward();
                break;
        }
        
    }

    public bool  IsUnlockScene(int scene)
    {
        // Scene 1 is always unlocked. Other scenes count as unlocked once their key exists,
        // whatever value it holds.
        if (scene==1)
        {
            return true;
        }
        if (PlayerPrefsTool.HasKey(PlayerPrefsTool.Get_UnLockScene(scene)))
        {
         return true;
        }
        return false;
    }

    /// <summary>
    /// 检擦场景解锁
    /// </summary>
    public void CheckSceneOpen()
    {
        var hasUnlockScene = false;
        // Takes the highest unlocked item level across every scene, with 1 as the minimum.
        int maxDragon = 1;
        for (int i = 0; i < PlayerPrefsTool.Scenes.Length; i++)
        {
            var level = SingletonSelf<PlayerInfo>.GetSingleton().Get_UnLockMaxItemLevel(PlayerPrefsTool.Scenes[i]);
            if (maxDragon<level)
            {
                maxDragon = level;
            }     

        }


        var allscene = SingletonSelf<LocalModelManager>.GetSingleton().GetScene_OpenModelInstance().GetAllElements();
        // Starts at element 1, so the first scene entry is never unlocked here. All locked scenes
        // unlock together once the threshold is met, and the refresh event fires once.
        for (int i = 1; i < allscene.Count; i++)
        {
            if (maxDragon>=GameConfigSelf.UnlockSceneDragonLevel&&!IsUnlockScene(allscene[i].scene))
            {
                PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_UnLockScene(allscene[i].scene), 1);
                hasUnlockScene = true;
                
            }
        }
        if (hasUnlockScene)
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRefreshSceneBtn,true);
        }

        
    }


    /// <summary>
    /// Credits offline gold and eggs up to now for every scene entered this session except the
    /// current one, and restamps their leave times.
    /// </summary>
    public void OnQuitScene() 
    {
        Debug.Log("OnQuitScene");
        for (int i = 0; i < PlayerPrefsTool.Scenes.Length; i++)
        {
            if (PlayerPrefsTool.SceneID!=PlayerPrefsTool.Scenes[i])
            {
                if (EnteredScene.Contains(PlayerPrefsTool.Scenes[i]))
                {
                    CheckSceneQuitTime(PlayerPrefsTool.Scenes[i]);
                }
            }
        }
    }

    /// <summary>
    /// Marks the old scene as entered, switches SceneID and credits the target scene for time spent
    /// away if it was visited before. It then stamps the old scene's leave time before stopping all
    /// coroutines, closing views and resetting per-scene player state.
    /// </summary>
    public void GoToScene(int scene)
    {
        var oldScen = PlayerPrefsTool.SceneID;

        if (!EnteredScene.Contains(oldScen))
        {
            EnteredScene.Add(PlayerPrefsTool.SceneID);
        }
        PlayerPrefsTool.SceneID = scene;


       
        if (EnteredScene.Contains(scene))
        {
            CheckSceneQuitTime(scene);
        }

        RefreshSceneQuitData(oldScen);
        CoroutineManager.DestroyAllCoroutine();
        SingletonSelf<ViewManager>.GetSingleton().ShutAll();
        SingletonSelf<PlayerInfo>.GetSingleton().OnResetScene();

        if (LoadingView.Instance!=null)
        {
            LoadingView.Instance.ResetLoading();
        }
    }

    /// <summary>
    /// 检查离场时间
    /// </summary>
    /// <param name="scene"></param>
    public void CheckSceneQuitTime(int scene)
    {
        // The leave time falls back to the current time and is overwritten with now before
        // crediting, so a second call right away credits about 0 seconds.
        var leaveTime = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Get_Application_Quit_Time(scene), Instance.GetTimeForScend().ToString());
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_Application_Quit_Time(scene), Instance.GetTimeForScend().ToString());

        if (!string.IsNullOrEmpty(leaveTime))
        {
            var backTime = Instance.GetTimeForScend();
            var offTime = backTime - long.Parse(leaveTime);
            // Example: with 100 s away and 2.5 gold per second, 250 gold is credited. With one egg
            // per 35 s, 100 / 35 = 2.86 truncates to 2 eggs.
            double getGold = SingletonSelf<PlayerInfo>.GetSingleton().Get_ScendGold(scene) * offTime;
            if (getGold > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Set_Gold(scene,getGold, true);
                SingletonSelf<PlayerInfo>.GetSingleton().Set_TotalEarnings(scene, getGold, true);
            }
            //蛋生产时间
            float eggTime = 35;
            int getEggNum = (int)(offTime / eggTime);
            if (getEggNum > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Set_DragonEggQueue(scene,getEggNum);
            }
        }
    } 
    public void RefreshSceneQuitData(int scene)
    {
      
        // Stamps now as the scene's leave time for the next CheckSceneQuitTime.
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_Application_Quit_Time(scene), Instance.GetTimeForScend().ToString());
            
    }

}
