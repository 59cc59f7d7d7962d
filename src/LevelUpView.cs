/*
 * Level-up popup that shows the new level, up to two rewards gained since the previous level, and
 * a progress bar toward the next diamond-reward milestones. InitData groups the diamond-reward
 * levels from PlayerInfo.listPlayerTemp into threes, once per InitView. RefreshUI picks the group
 * that the current level falls in, places that group's markers and fills the bar by level span.
 * Closing passes the reward types and values to MainView and fires MainView's pending unlock tween
 * once. At a set level, closing also starts guide 9, which DoubleSpeedView continues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using UnityEngine;

public class LevelUpView : ViewBase
{
    /// <summary>
    /// One milestone marker on the bar. A level of 0 means the marker is hidden and skipped when
    /// markers are positioned.
    /// </summary>
    class SliderReward
    {
        public UISprite picIcon;
        public UILabel lblLevel;
        public GameObject parent;
        public int level;
    }
    UILabel lblLevel;
    UIButton btnClose;
    UILabel lblSliderStartLeve;
    UISprite picSliderBg;
    UISprite expSlider;
    GameObject effectCaiDai;
    /// <summary>
    /// There are two reward slots. The type and values arrays mirror what each slot shows and are
    /// handed to MainView on close.
    /// </summary>
    LevelUpRewardItem[] levelUpRewardItems = new LevelUpRewardItem[2];
    LevelUpView.SliderReward[] sliderRewards = new LevelUpView.SliderReward[3];

    List<int[]> listLevelGroup = new List<int[]>();
    LevelUpRewardType[] type = new LevelUpRewardType[2];
    int[] values = new int[2];

    protected override void InitView()
    {
        base.InitView();
        lblLevel = transform.Find("GroupLevel/picBg/lblLevel").GetComponent<UILabel>();
        levelUpRewardItems[0] = transform.Find("GroupReward/RewardItem1").GetComponent<LevelUpRewardItem>();
        levelUpRewardItems[1] = transform.Find("GroupReward/RewardItem2").GetComponent<LevelUpRewardItem>();

        sliderRewards[0] = new SliderReward();
        sliderRewards[0].lblLevel = transform.Find("GroupSlider/Reward1/lblLevel").GetComponent<UILabel>();
        sliderRewards[0].picIcon = transform.Find("GroupSlider/Reward1/picIcon").GetComponent<UISprite>();
        sliderRewards[0].parent= transform.Find("GroupSlider/Reward1").gameObject;
        sliderRewards[1] = new SliderReward();
        sliderRewards[1].lblLevel = transform.Find("GroupSlider/Reward2/lblLevel").GetComponent<UILabel>();
        sliderRewards[1].picIcon = transform.Find("GroupSlider/Reward2/picIcon").GetComponent<UISprite>();
        sliderRewards[1].parent = transform.Find("GroupSlider/Reward2").gameObject;
        sliderRewards[2] = new SliderReward();
        sliderRewards[2].lblLevel = transform.Find("GroupSlider/Reward3/lblLevel").GetComponent<UILabel>();
        sliderRewards[2].picIcon = transform.Find("GroupSlider/Reward3/picIcon").GetComponent<UISprite>();
        sliderRewards[2].parent = transform.Find("GroupSlider/Reward3").gameObject;
        btnClose= transform.Find("btnClose").GetComponent<UIButton>();
        lblSliderStartLeve = transform.Find("GroupSlider/lblSliderStartLeve").GetComponent<UILabel>();
        picSliderBg = transform.Find("GroupSlider/Slider/picBg").GetComponent<UISprite>();
        expSlider = transform.Find("GroupSlider/Slider/picFg").GetComponent<UISprite>();
        effectCaiDai = transform.Find("Effect_caidai").gameObject;
        InitData();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
    }
    public override void OnOpen()
    {
        base.OnOpen();
        // RefreshUI runs before the isRefresh flags are cleared below, so its slot choice reads
        // whatever isRefresh values the items hold at that moment.
        RefreshUI();
        // Deactivating and then reactivating the effect runs its OnEnable again, which restarts it
        // even if it was still active.
        effectCaiDai.SetActive(false);
        effectCaiDai.SetActive(true);
        levelUpRewardItems[0].isRefresh = false;
        levelUpRewardItems[1].isRefresh = false;
        PlaySoundManager.Instance.PlayAudio("player_LevelUp", 1);
    }
    IEnumerator YieldCloseEffectCaiDai()
    {
        yield return new WaitForSeconds(2);
        effectCaiDai.SetActive(false);
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        // Only levels with a diamond reward become milestones. For example, diamond levels 5, 10,
        // 15 and 20 give the groups [5,10,15] and [20,0,0], so only the last group can hold zero
        // padding.
        List<int> listInt = new List<int>();
        for (int i = 0; i < SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp.Count; i++)
        {
            if (SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[i].rewardDiamond>0)
            {
                listInt.Add(SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[i].leveL);
            }
        }
        for (int i = 0; i < listInt.Count; i+=3)
        {
            int[] intLevels = new int[3];
            intLevels[0] = listInt[i];
            if (i+1< listInt.Count) {
                intLevels[1] = listInt[i + 1];
            }
            if (i+2<listInt.Count)
            {
                intLevels[2] = listInt[i + 2];
            }
            listLevelGroup.Add(intLevels);
        }
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    void RefreshUI()
    {
        int[] levelGroup = null;
        // listLevelGroup must not be empty. If no group qualifies below, the first group and start
        // level 1 are kept.
        levelGroup = listLevelGroup[0];
        int startLevel = 1;
        int groupEndLevel = 0;
        for (int i = 0; i < listLevelGroup.Count; i++)
        {
            for (int j = 0; j < listLevelGroup[i].Length; j++)
            {
                // groupEndLevel ends up as the last non-zero level in group i, for example 20 for
                // [20,0,0].
                if (listLevelGroup[i][j] > 0)
                {
                    groupEndLevel = listLevelGroup[i][j];
                }
            }
            // At the final level in listPlayerTemp, the last group is always shown, starting from
            // the final level of the second-to-last group. This path needs at least two groups.
            if (SingletonSelf<PlayerInfo>.GetSingleton().Level == SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp[SingletonSelf<PlayerInfo>.GetSingleton().listPlayerTemp.Count - 1].leveL)
            {
                startLevel = listLevelGroup[listLevelGroup.Count - 2][listLevelGroup[listLevelGroup.Count - 2].Length - 1];
                levelGroup = listLevelGroup[listLevelGroup.Count - 1];
                break;
            }
            else
            {
                // Picks the first group whose highest milestone is above the current level. At
                // level 17 with the groups above, group 0 ends at 15 and group 1 ends at 20, so
                // the bar runs from LV.15 toward 20.
                if (SingletonSelf<PlayerInfo>.GetSingleton().Level < groupEndLevel)
                {
                    if (i > 0)
                    {
                        startLevel = listLevelGroup[i - 1][listLevelGroup[i - 1].Length - 1];
                    }
                    levelGroup = listLevelGroup[i];
                    break;
                }
            }
        }
        lblSliderStartLeve.text = string.Format("LV.{0}", startLevel);
        if (levelGroup != null && levelGroup.Length > 0)
        {
            // Zero-padded slots are hidden and marked level 0 so the positioning loop skips them.
            for (int i = levelGroup.Length - 1; i >= 0; i--)
            {
                if (levelGroup[i] == 0)
                {
                    sliderRewards[i].parent.SetActive(false);
                    sliderRewards[i].level = 0;
                }
                else {
                    sliderRewards[i].level = levelGroup[i];
                    sliderRewards[i].parent.SetActive(true);
                    sliderRewards[i].picIcon.spriteName = "UI_Icon_02";
                    sliderRewards[i].lblLevel.text = "LV."+levelGroup[i].ToString();

                }
            }
            int sliderWidth = picSliderBg.width;
            int endMaxLevel = 0;//最大等级
            for (int i = 0; i < levelGroup.Length; i++)
            {
                if (levelGroup[i] > 0)
                {
                    endMaxLevel = levelGroup[i];
                }
            }
            // length is the span of leveL values between the start row and the row of the group's
            // last milestone. With 15 and 20 the span is 5.
            long length = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(endMaxLevel).leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL;
            for (int i = 0; i < sliderRewards.Length; i++)
            {
                if (sliderRewards[i].level > 0)
                {
                    Player_Item player_item = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(levelGroup[i]);
                    long chang = player_item.leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL;
                    // Markers sit proportionally along the bar width, always at y 45. A milestone
                    // at 20 in a 15 to 20 span sits at fraction 1, the right end.
                    float curlength =(float) chang / length;
                    float positionX = curlength * sliderWidth;
                    sliderRewards[i].parent.transform.localPosition = new Vector3(positionX, 45, 0);
                }
            }
            long expLength = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level).leveL - SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(startLevel).leveL;
            // The experience fill uses the same span: level 17 in a 15 to 20 span gives 2/5 = 0.4.
            expSlider.fillAmount = (float)expLength / length;
        }
        lblLevel.text = SingletonSelf<PlayerInfo>.GetSingleton().Level.ToString();
        Player_Item data = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level);
        Player_Item dataDa = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level - 1);
        // Gains are measured against the previous level's row, checking cells, runways, diamonds
        // and gold in that order. Each gain goes to slot 0 if its isRefresh is false, otherwise to
        // slot 1 if that slot is free, otherwise it is not shown. A slot left empty hands on no reward.
        type = new LevelUpRewardType[2];
        values = new int[2];
        if (data.cellCount > dataDa.cellCount)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                // For unlocks, values holds the increase: cellCount 6 after 4 stores 2. For
                // diamond and gold rewards it stores 0, and only the item shows the amount.
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.CellUnLock, data.cellCount - dataDa.cellCount);
                type[0] = LevelUpRewardType.CellUnLock;
                values[0] = data.cellCount - dataDa.cellCount;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.CellUnLock, data.cellCount - dataDa.cellCount);
                type[1] = LevelUpRewardType.CellUnLock;
                values[1] = data.cellCount - dataDa.cellCount;
            }
        }
        if (data.runwayCount > dataDa.runwayCount)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.RunwayUnLock, data.runwayCount - dataDa.runwayCount);
                type[0] = LevelUpRewardType.RunwayUnLock;
                values[0] = data.runwayCount - dataDa.runwayCount;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.RunwayUnLock, data.runwayCount - dataDa.runwayCount);
                type[1] = LevelUpRewardType.RunwayUnLock;
                values[1] = data.runwayCount - dataDa.runwayCount;
            }
        }
        if (data.rewardDiamond > 0)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.Diamond, data.rewardDiamond);
                type[0] = LevelUpRewardType.Diamond;
                values[0] = 0;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.Diamond, data.rewardDiamond);
                type[1] = LevelUpRewardType.Diamond;
                values[1] = 0;
            }
        }
        if (data.rewardGold > 0)
        {
            if (!levelUpRewardItems[0].isRefresh)
            {
                levelUpRewardItems[0].RefreshItem(LevelUpRewardType.Gold, data.rewardGold);
                type[0] = LevelUpRewardType.Gold;
                values[0] = 0;
            }
            else if (!levelUpRewardItems[1].isRefresh)
            {
                levelUpRewardItems[1].RefreshItem(LevelUpRewardType.Gold, data.rewardGold);
                type[1] = LevelUpRewardType.Gold;
                values[1] = 0;
            }
        }
    }
    void OnBtnCloseClick()
    {
        // Closes via OnClose first, then passes the slot types and values to MainView.
        OnClose();
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).SetLevelUpRewardItem(type, values);
        // ShowFunctionUnLockTweenEvent is one-shot: it is invoked once and then cleared, so a
        // later close does not replay it.
        if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).ShowFunctionUnLockTweenEvent != null)
        {
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).ShowFunctionUnLockTweenEvent();
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).ShowFunctionUnLockTweenEvent=null;
        }
    }
    public override void OnClose()
    {
        base.OnClose();
        GameManager.Instance.guideView.CloseGuide(8);
        //播放引导
        if (SingletonSelf<PlayerInfo>.GetSingleton().Level == GameConfigSelf.Player_Level_Reward)
        {
            UserGuide gouDouble = GameManager.Instance.guideView.GetUserGuide(9);
            // Guide 9 starts only at level GameConfigSelf.Player_Level_Reward, and only if that
            // guide exists and has not played yet.
            if (gouDouble != null && !gouDouble.IsPlay)
            {
               
                GameManager.Instance.guideView.StartGuide(9);
            }
        }
    }
    public override string GetViewName()
    {
        return ViewName.LevelUpView;
    }
}
