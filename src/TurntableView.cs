/*
 * Runs a prize-wheel screen: a spin starts from a gem payment or from DoReward, picks a weighted
 * reward id, animates the wheel, then grants the reward when the player confirms it in a popup.
 * InitView finds every UI node and groups the 24 rim lights in two ways. OnOpen starts an idle
 * chase-light loop. StartRotate arms a per-frame state machine in Update (Start, Normal, Location,
 * End). When the wheel stops, Update blinks the lights and opens the reward popup, whose callback
 * pays out and restores the idle lights. Shared fields (rewardID, lightTime, lightIndex and the
 * coroutine handles) carry state between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the speed values below as degrees per frame. Only the End phase takes Time.deltaTime into
/// account.
/// </summary>
public class TurntableView:ViewBase
{
    /// <summary>
    /// 初始速度
    /// </summary>
    [Tooltip("初始速度")] public float roundStartSpeedConfig = 1f;

    /// <summary>
    /// 递增速度
    /// </summary>
    [Tooltip("递增速度")]public float roundAddSpeedConfig = 0.5f;

    /// <summary>
    /// 最快速度
    /// </summary>
    [Tooltip("最快速度")] public float roundSpeedConfig = 15f;

    /// <summary>
    /// 结束速度
    /// </summary>
    [Tooltip("结束速度")]public float roundEndSpeedConfig = 5f;

    /// <summary>
    /// 递减速度
    /// </summary>
    [Tooltip("递减速度")] public float roundMinusSpeedConfig = 0.5f;

    /// <summary>
    /// Per-spin working copies of the inspector values. StartRotate copies them before every spin
    /// because Update raises roundStartSpeed while the wheel accelerates.
    /// </summary>
    private float roundStartSpeed;
    private float roundAddSpeed;
    private float roundSpeed;
    private float roundEndSpeed;
    private float roundMinusSpeed;

    //角度
    private float angle = 0;


    //奖励数据
    private int rewardID;
    //旋转时间
    private float rotateTime = 0;
    //转动转盘标记
    private bool isRotate;
    //转盘状态
    private RotateState rotateState = RotateState.None;
    private enum RotateState
    {
        Start,
        Normal,
        Location,
        End,
        Stop,
        None
    }
    //手动控制转盘的角度
    private float allAngle = 720;

    //奖励转盘
    private bool isOpen;
    private GameObject groupRotate;
    private UIButton btnDiamond;
    private UIButton btnVideo;
    private UILabel lblCount;
    private TweenAlpha twnSelect;
    private UIButton btnAddDiamond;
    private UILabel lblGoldValue;
    private UILabel lblDiamondValue;
    private UIButton btnClose;
    [HideInInspector]
    public GameObject groupTurntable;
    //转盘灯
    //转动时灯切换时间间隔
     [Tooltip("转盘转动时灯切换的时间间隔")]
    public float rotateLightTime = 0.2f;
    //静止时灯切换时间间隔
     [Tooltip("转盘静止时灯切换的时间间隔")]
    public float noRotateLightTime = 1f;
    /// <summary>
    /// Also selects the light grouping: when it equals rotateLightTime, YieldLightTween uses the
    /// spinning groups (list 1); any other value uses list 2.
    /// </summary>
    private float lightTime = 1;

    //转盘灯第一个队列的灯数量（按圆的弧度位置）
    public int pointCount1 = 4;
    //转盘灯第二个队列的灯数量
    public int pointCount2 = 4;
    private Coroutine lightCoroutine;
    private AddCurrencyTween addGoldTween;
    private AddCurrencyTween addDiamondTween;
    /// <summary>
    /// Caches UI references by fixed hierarchy paths, so renaming a node breaks the Find calls
    /// here. It fills the six reward slots and builds the two light groupings.
    /// </summary>
    protected override void InitView()
    {
        groupRotate = transform.Find("GroupTurntable/GroupRotate").gameObject;
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        lblCount = transform.Find("lblCount").GetComponent<UILabel>();
        twnSelect = transform.Find("GroupTurntable/picSelectLight").GetComponent<TweenAlpha>();
        groupTurntable = transform.Find("GroupTurntable").gameObject;
        btnAddDiamond = transform.Find("GroupUp/btnAddDiamond").GetComponent<UIButton>();
        lblGoldValue = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamondValue = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        addGoldTween = transform.Find("GroupTween/AddGoldTween").GetComponent<AddCurrencyTween>();
        addDiamondTween = transform.Find("GroupTween/AddDiamondTween").GetComponent<AddCurrencyTween>();
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
        // turntableRewards has six slots, so the prefab must contain RewardItem1 to RewardItem6.
        for (int i = 0; i < turntableRewards.Length; i++)
        {
            turntableRewards[i]=transform.Find(string.Format("GroupTurntable/GroupRotate/GroupReward/RewardItem{0}", i + 1)).GetComponent<TurntableRewardItem>();
        }
        List<TurntablePoint> turntablePoints = null;
        TurntablePoint turntablePoint = null;
        // Splits PointItem1 to PointItem24 into consecutive groups of pointCount1. A group is
        // added to the list only when it becomes exactly full. With 4 this gives six groups of
        // four; with 5 it gives four groups, and the last four lights belong to no group.
        for (int i = 0; i < 24; i++)
        {
            if (turntablePoints == null || turntablePoints.Count >= pointCount1) {
                turntablePoints = new List<TurntablePoint>(); 
            }
            turntablePoint = new TurntablePoint();
            turntablePoint.gameObj = transform.Find(string.Format("GroupTurntable/GroupPoint/PointItem{0}", i + 1)).gameObject;
            turntablePoint.point = turntablePoint.gameObj.transform.Find("point/picPoint").gameObject;
            turntablePoint.light = turntablePoint.gameObj.transform.Find("point/picLignt").gameObject;
            turntablePoint.IsLight = false;
            turntablePoints.Add(turntablePoint);
            if (turntablePoints.Count == pointCount1) {
                turntablePointList1.Add(turntablePoints);
            }
        }

        // Builds a second set of TurntablePoint wrappers over the same 24 scene objects, grouped
        // by pointCount2, starting from a fresh list rather than the first loop's last group.
        turntablePoints = null;
        for (int i = 0; i < 24; i++)
        {

            if (turntablePoints == null || turntablePoints.Count >= pointCount2) {
                turntablePoints = new List<TurntablePoint>(); 
            }
            turntablePoint = new TurntablePoint();
            turntablePoint.gameObj = transform.Find(string.Format("GroupTurntable/GroupPoint/PointItem{0}", i + 1)).gameObject;
            turntablePoint.point = turntablePoint.gameObj.transform.Find("point/picPoint").gameObject;
            turntablePoint.light = turntablePoint.gameObj.transform.Find("point/picLignt").gameObject;
            turntablePoint.IsLight = false;
            turntablePoints.Add(turntablePoint);
            if (turntablePoints.Count == pointCount2) {
                turntablePointList2.Add(turntablePoints);
            }
        }
        // Shows the gem price; the same 5 is checked and deducted in OnBtnDiamondClick.
        btnDiamond.GetComponentInChildren<UILabel>().text = 5.ToString();
        base.InitView();
    }

    /// <summary>
    /// Data entries and reward slots match by index, so the module's list must not hold more than
    /// six entries.
    /// </summary>
    private void RefreshReward()
    {
        for (int i = 0; i < ModuleManager.GetTurntableModule().listTurntableData.Count; i++)
        {
            turntableRewards[i].RefreshItem(ModuleManager.GetTurntableModule().listTurntableData[i]);
        }
    }

    /// <summary>
    /// Paired with OnCancelEvent, which clears the same four click lists.
    /// </summary>
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnAddDiamond.onClick.Add(new EventDelegate(OnBtnAddDiamondClick));
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnDiamond.onClick.Clear();
        btnVideo.onClick.Clear();
        btnAddDiamond.onClick.Clear();
        btnClose.onClick.Clear();
    }

    /// <summary>
    /// Subscribes to currency changes and shows the current balances. It stops any running chase
    /// before starting a new one, so two loops never share lightIndex. The video button is enabled
    /// only while spins remain, shown as "remaining/5".
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange,OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange,OnDiamondsChange);
        lblGoldValue.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        lblDiamondValue.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        lightTime = noRotateLightTime;
        RefreshReward();
        if (lightCoroutine != null) {
            StopCoroutine(lightCoroutine);
        }
        lightCoroutine=StartCoroutine(YieldLightTween());
        btnVideo.isEnabled = SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount > 0;
        lblCount.text = string.Format("{0}/{1}", SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount, GameConfigSelf.TurntableCount);
    }

    /// <summary>
    /// Stops only the chase-light loop tracked in lightCoroutine.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        if (lightCoroutine != null) {
            StopCoroutine(lightCoroutine);
        }
    }

    /// <summary>
    /// Gems are deducted before the reward is chosen, so a spin is already paid for once the wheel
    /// moves.
    /// </summary>
    private void OnBtnDiamondClick()
    {
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= 5)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= 5;
            rewardID = GetRewardID(false);
            StartRotate();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }

    /// <summary>
    /// Only requests the rewarded ad; no spin starts here. The video spin begins only when DoReward
    /// is called.
    /// </summary>
    private void OnBtnVideoClick()
    {
        if (SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount <= 0) {
            return;
        }
        SDKManager.Instance.ShowRewardAd(VideoEventName.AD_TurntableView);
    }

    /// <summary>
    /// Public entry point for a video spin. It uses the video weights and uses up one of the
    /// remaining video spins.
    /// </summary>
    public void DoReward()
    {
        rewardID = GetRewardID(true);
        StartRotate();
    }

    /// <summary>
    /// Disables UI camera input until YildOpenGroupReward enables it again, so nothing can be
    /// tapped during the spin. On the very first spin ever (no saved key) the result is always id
    /// 4. Otherwise each entry's id is added as many times as its weight. For example, weights 3
    /// and 1 give [a,a,a,b], so a wins 3 times in 4. Shuffling does not change these odds. At least
    /// one weight must be positive: with an empty list, index 0 is out of range.
    /// </summary>
    private int GetRewardID(bool isVideo)
    {
        GameManager.Instance.uicamera.enabled = false;
        int id = 0;
        if (PlayerPrefsTool.HasKey(PlayerPrefsTool.PlayerInfo_First_Turntable))
        {
            List<int> rewardIDs = new List<int>();
            //生成奖励名单
            for (int i = 0; i < ModuleManager.GetTurntableModule().listTurntableData.Count; i++)
            {
                int weight = 0;
                if (isVideo)
                {
                    weight = ModuleManager.GetTurntableModule().listTurntableData[i].Data.VideoProbability;
                }
                else
                {
                    weight = ModuleManager.GetTurntableModule().listTurntableData[i].Data.DiamondProbability;
                }
                for (int n = 0; n < weight; n++)
                {
                    rewardIDs.Add(ModuleManager.GetTurntableModule().listTurntableData[i].Data.id);
                }
            }
            rewardIDs = ViewTools.RandomList(rewardIDs);
            int randomIndex = UnityEngine.Random.Range(0, rewardIDs.Count);
            id = rewardIDs[randomIndex];
            // Stores the pending reward id; OnBtnRewardClick resets it to 0 after paying out.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Turntable_RewardID, id);
        }
        else
        {
            id = 4;
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_First_Turntable, 1);
        }
        // The video count drops even on the fixed first-spin path.
        if (isVideo)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount--;
            lblCount.text = string.Format("{0}/{1}", SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount, GameConfigSelf.TurntableCount);
            btnVideo.isEnabled = SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount > 0;
        }

        return id;
    }

    /// <summary>
    /// Resets every per-spin value so a new spin never carries over speed or remaining angle.
    /// twnSelect is reset so the highlight from the previous result is hidden.
    /// </summary>
    private void StartRotate()
    {
        twnSelect.ResetToBeginning();
        angle = 0;
        allAngle = 720;
        roundStartSpeed = roundStartSpeedConfig;
        roundSpeed = roundSpeedConfig;
        roundAddSpeed = roundAddSpeedConfig;
        roundEndSpeed = roundEndSpeedConfig;
        roundMinusSpeed = roundMinusSpeedConfig;
        groupRotate.transform.localRotation = AxialEuler(Quaternion.Euler(new Vector3(0, 0, -angle)));
        rotateState = RotateState.Start;
        rotateTime = 0f;
        isRotate = true;
        PlaySoundManager.Instance.PlayAudio("spin_Start");
    }

    /// <summary>
    /// State machine, one step per frame. The wheel accelerates until roundStartSpeed reaches
    /// roundSpeed, then spins at full speed in Normal while rotateTime counts past one second. Next
    /// it enters Location and keeps turning until its z angle falls inside the target item's stop
    /// window, then moves to End and slows down.
    /// </summary>
    private void Update()
    {
        //转盘转动
        if (isRotate)
        {
            //加速
            if (roundStartSpeed < roundSpeed)
            {
                // True only on the first spin frame, because roundStartSpeed has not been raised
                // yet. This starts the light flash exactly once per spin.
                if (roundStartSpeed == roundStartSpeedConfig)
                {
                    if (lightCoroutine != null) {
                        StopCoroutine(lightCoroutine);
                    }
                    StartCoroutine(YieldShowLightShan());
                }
                rotateState = RotateState.Start;
            }
            else
            {
                // rotateTime grows only during Normal. Once it passes one second, the next frame
                // moves from Normal to Location.
                if (rotateTime > 1)
                {
                    if (rotateState == RotateState.Normal)
                    {
                        rotateState = RotateState.Location;
                    } else if (rotateState == RotateState.Location)
                    {
                        // eulerAngles.z lies in 0 to 360, so stopAngleMin and stopAngleMax must be
                        // given in that range.
                        if (groupRotate.transform.localRotation.eulerAngles.z >= GetTurntableRewardItem(rewardID).stopAngleMin)
                        {
                            if (groupRotate.transform.localRotation.eulerAngles.z <= GetTurntableRewardItem(rewardID).stopAngleMax)
                            {
                                //赋予一个正确的值
                                groupRotate.transform.localRotation = AxialEuler(Quaternion.Euler(new Vector3(0, 0, GetTurntableRewardItem(rewardID).stopAngleMin)));
                                rotateState = RotateState.End;
                            }
                        }
                    }
                }
                else
                {
                    rotateState = RotateState.Normal;
                }
              
            }

            switch (rotateState)
            {
                case RotateState.Start:
                    angle += roundStartSpeed;
                    //加速慢慢增加
                    roundStartSpeed += roundAddSpeed;
                   
                    break;
                case RotateState.Normal:
                    angle += roundSpeed;
                    break;
                case RotateState.Location:
                    angle += roundSpeed;
                    break;
                // Each frame spreads the remaining angle over half a second's worth of frames. At
                // 60 fps, lastFrame is 30: the first step is 720/30 = 24 degrees, which leaves
                // 696, so the next step is 23.2. The steps shrink geometrically, and the 0.2 floor
                // makes sure allAngle reaches zero.
                case RotateState.End:
                    //半秒
                    float lastFrame = 0.5f / Time.deltaTime;
                    //平均每一帧减少的角度=剩余角度/还有多少帧
                    float rotateSpeed = allAngle / lastFrame;
                    //计算精度
                    rotateSpeed = (float)Math.Round(rotateSpeed, 2, MidpointRounding.AwayFromZero);
                    if (rotateSpeed < 0.2f) {
                        rotateSpeed = 0.2f;
                    }
                    allAngle-= rotateSpeed;
                    angle += rotateSpeed;
                   
                    break;
            }
            // The 9.6 degree offset lines up the drawn wheel with the pointer. This line
            // overwrites the rotation every frame.
            groupRotate.transform.localRotation = (AxialEuler(Quaternion.Euler(new Vector3(0, 0, -angle - 9.6f))));
         
            if (rotateState == RotateState.Normal)
            {
                rotateTime += Time.deltaTime;
            }
            else if(rotateState == RotateState.End&&  allAngle <= 0)
            {
                isRotate = false;
                PlaySoundManager.Instance.PlayAudio("spin_Finish");
                twnSelect.ResetToBeginning();
                twnSelect.PlayForward();
                rotateState = RotateState.None;
                if (lightCoroutine != null) {
                    StopCoroutine(lightCoroutine);
                    lightCoroutine = null;
                }
                lightShanCoroutine = StartCoroutine(ShowLightShan());
                StartCoroutine(YildOpenGroupReward());
            }
        }
    }

	
	//闪烁的协程对象
	Coroutine lightShanCoroutine;
	/// <summary>
	/// Kept between runs, so a new blink starts from whatever phase the last one stopped at.
	/// </summary>
	bool isLight = false;
	/// <summary>
	/// Toggles every light of list 1 every 0.1 seconds until OnBtnRewardClick stops it.
	/// </summary>
	IEnumerator ShowLightShan () {
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			for (int i = 0; i < turntablePointList1.Count; i++)
			{
				for (int j = 0; j < turntablePointList1[i].Count; j++)
				{
					turntablePointList1[i][j].IsLight = isLight;
				}
			}
			isLight = !isLight;
		}
	}

	/// <summary>
	/// Waits for the highlight tween to finish plus 1.2 seconds before enabling input again and
	/// showing the popup. GetTurntableRewardItem returns null for an unknown id.
	/// </summary>
	IEnumerator YildOpenGroupReward () {
		yield return new WaitForSeconds(twnSelect.duration + 1.2f);
		GameManager.Instance.uicamera.enabled = true;
        RewardView.ShowReward(GetTurntableRewardItem(rewardID).Data.Data.icon,GetTurntableRewardItem(rewardID).Data.Data.name,OnBtnRewardClick);
	}

    /// <summary>
    /// Pays out rewardID. Ids 5 and 6 share the gold formula: the item at the highest merged level
    /// has its GoldSecond multiplied by boost-shop entry 2 (for id 5) or entry 1 (for id 6). For
    /// example, 100 × 30 gives 3000 gold.
    /// </summary>
    private void OnBtnRewardClick()
    {
        if (lightShanCoroutine != null) {
			StopCoroutine(lightShanCoroutine);
            // The new chase runs its first step at once, while lightTime still holds the spinning
            // interval. Only the later steps use the idle timing set at the end of this method.
            lightCoroutine = StartCoroutine(YieldLightTween());
		}

        switch (rewardID)
        {
            case 1:
                SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime += GameConfigSelf.DoubleTime;
                break;
            case 2:
                SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime += GameConfigSelf.FiveEarningTime;
                SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenFiveEarningTween();
                break;
            case 3:
                SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue += 4;
                SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenGoldenDragonTween();
                break;
            case 4:
                SingletonSelf<PlayerInfo>.GetSingleton().Diamonds += 20;
                    ShowAddCurrencyTween(AddCurrencyTween.Currency.Diamond,btnClose);
                break;
            //币获得，按照公式计算出多少金币
            case 5:
                
            case 6:
                int level = ViewTools.GetAllCellMaxLevel();
                ///获取等级对应的物品
                MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(level);
                int boostID = 0;
                if (rewardID == 5)
                {
                    boostID = 2;
                }
                else
                {
                    boostID = 1;
                }
                double gold=data.GoldSecond* ModuleManager.GetBoostsShopModule().GetDataByID(boostID).Multiple;
                SingletonSelf<PlayerInfo>.GetSingleton().Gold +=gold;
                ShowAddCurrencyTween(AddCurrencyTween.Currency.Gold,btnClose);
                break;
        }
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Turntable_RewardID,0);
        lightTime = noRotateLightTime;
    }



    /// <summary>
    /// 灯光切换
    /// </summary>
    /// <returns></returns>
    IEnumerator YieldLightTween()
    {
        while (true)
        {
            List<List<TurntablePoint>> list = new List<List<TurntablePoint>>();
            int count = 0;
            if (lightTime == rotateLightTime)
            {
                count = pointCount1;
                list = turntablePointList1;
            }
            else
            {
                count = pointCount2;
                list = turntablePointList2;
            }

            // Wraps the index back to 0 once it reaches the group size.
            if (lightIndex >= count)
            {
                lightIndex = 0;
            }
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < list[i].Count; j++)
                {
                    if (j == lightIndex)
                    {
                        list[i][j].IsLight = true;
                    }
                    else
                    {
                        list[i][j].IsLight = false;
                    }
                }
            }

            lightIndex++;
            yield return new WaitForSeconds(lightTime);
        }
    }

    //灯闪烁的下标
    private int lightIndex = 0;
    /// <summary>
    /// Start-of-spin flourish: all list-1 lights flash on, off, on, off at 0.1 second steps. It
    /// then switches lightTime to the spinning interval and, after 0.2 seconds, restarts the chase.
    /// This new chase is stored in lightCoroutine so it can be stopped later.
    /// </summary>
    IEnumerator YieldShowLightShan()
    {
        for (int i = 0; i < turntablePointList1.Count; i++)
        {
            for (int j = 0; j < turntablePointList1[i].Count; j++)
            {
                turntablePointList1[i][j].IsLight = true;
            }
        }


        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < turntablePointList1.Count; i++)
        {
            for (int j = 0; j < turntablePointList1[i].Count; j++)
            {
                turntablePointList1[i][j].IsLight = false;
            }
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < turntablePointList1.Count; i++)
        {
            for (int j = 0; j < turntablePointList1[i].Count; j++)
            {
                turntablePointList1[i][j].IsLight = true;
            }
        }

        yield return new WaitForSeconds(0.1f);

        lightTime = rotateLightTime;
        for (int i = 0; i < turntablePointList1.Count; i++)
        {
            for (int j = 0; j < turntablePointList1[i].Count; j++)
            {
                turntablePointList1[i][j].IsLight = false;
            }
        }


        yield return new WaitForSeconds(0.2f);

        lightCoroutine = StartCoroutine(YieldLightTween());

    }

    private List<List<TurntablePoint>> turntablePointList1 = new List<List<TurntablePoint>>();
    private List<List<TurntablePoint>> turntablePointList2 = new List<List<TurntablePoint>>();
    /// <summary>
    /// Filled in InitView in RewardItem order.
    /// </summary>
    private TurntableRewardItem[] turntableRewards = new TurntableRewardItem[6];

    /// <summary>
    /// Extra rotation applied after every wheel rotation; with all zeros, AxialEuler returns its
    /// input unchanged.
    /// </summary>
    private Vector3 m_axial = new Vector3(0, 0, 0);
    private Quaternion AxialEuler(Quaternion rotation)
    {
        return rotation * Quaternion.Euler(m_axial);
    }

    /// <summary>
    /// Linear search by data id; returns null when no slot holds that id.
    /// </summary>
    private TurntableRewardItem GetTurntableRewardItem(int id)
    {
        for (int i = 0; i < turntableRewards.Length; i++)
        {
            if (turntableRewards[i].Data.Data.id == id)
            {
                return turntableRewards[i];
            }
        }

        return null;
    }

    /// <summary>
    /// For the two timed boosts (ids 1 and 2), replays the matching main-view tween. It then clears
    /// rewardID and closes the view.
    /// </summary>
    private void OnBtnCloseClick() {
            switch (rewardID)
            {
                case 1:
                    SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenDoubleSpeedTween();
                    break;
                case 2:
                    SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenFiveEarningTween();
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }
            rewardID = 0;
            OnClose();
    }
    
    private void OnBtnAddDiamondClick()
    {
        
    }

    /// <summary>
    /// The payload must be an object array of three doubles: old value, change and new value. Any
    /// other shape throws on the casts.
    /// </summary>
    private void OnGoldChange(object value)
    {
        object[] args = (object[])value;
        double oldGold = (double)args[0];
        double addGold = (double)args[1];
        double newGold = (double)args[2];
        GameManager.Instance.OnGoldLabelAni(lblGoldValue,oldGold,addGold,newGold);
    }

    /// <summary>
    /// The payload must be a boxed int holding the new gem total.
    /// </summary>
    private void OnDiamondsChange(object value)
    {
        var diamonds = (int)value;
        lblDiamondValue.text = diamonds.ToString();
    }
    
    /// <summary>
    /// 显示增加奖励动画
    /// </summary>
    /// <param name="type"></param>
    /// <param name="btn"></param>
    public void ShowAddCurrencyTween(AddCurrencyTween.Currency type, UIButton btn)
    {
        if (type==AddCurrencyTween.Currency.Diamond)
        {
            addDiamondTween.Show(type,transform.GetComponent<UIPanel>().depth+9,btn);
        }
        else
        {
            addGoldTween.Show(type,transform.GetComponent<UIPanel>().depth+9,btn);            
        }

    }
}
