/*
 * One entry in the level-up reward list. RefreshItem picks one of two layouts by reward type. Cell
 * and runway unlocks show the title bar with "+value" and the park or runway icon. Diamond and
 * gold rewards hide the title and show the amount beside picIconGold, which gets a sprite per
 * type. Init must run first, because RefreshItem uses the widgets it finds.
 */
using UnityEngine;


public class LevelUpRewardItem : ItemBase
{
    UILabel lblTitle;
    UILabel lblRewardValue;

    UISprite picIconGold;
    UISprite picIconPark;
    UISprite picIconRunway;
    UISprite picTitle;

    public bool isRefresh = false;

    protected override void Init()
    {
        base.Init();
        // Paths are fixed relative to this transform. The three icons share the picBg parent, and
        // lblTitle sits inside picTitle.
        lblTitle = transform.Find("picTitle/lblTitle").GetComponent<UILabel>();
        lblRewardValue = transform.Find("lblRewardValue").GetComponent<UILabel>();

        picIconGold = transform.Find("picBg/picRewardIconGold").GetComponent<UISprite>();
        picIconPark = transform.Find("picBg/picRewardIconPark").GetComponent<UISprite>();
        picIconRunway = transform.Find("picBg/picRewardIconRunway").GetComponent<UISprite>();

        picTitle = transform.Find("picTitle").GetComponent<UISprite>();
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
    }
    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    public void RefreshItem(LevelUpRewardType type, int value)
    {
        // isRefresh becomes true on every call, even for types that reach the default branch and
        // change no widget.
        isRefresh = true;
        switch (type)
        {
            // For example, a value of 2 shows the title "+2" with the park icon and sets its
            // sprite.
            case LevelUpRewardType.CellUnLock:
                picTitle.gameObject.SetActive(true);
                lblTitle.gameObject.SetActive(true);
                lblRewardValue.gameObject.SetActive(false);

                picIconPark.gameObject.SetActive(true);
                picIconGold.gameObject.SetActive(false);
                picIconRunway.gameObject.SetActive(false);

                picIconPark.spriteName = "UI_Icon_13";

                lblTitle.text = "+" + value;
                break;
            case LevelUpRewardType.Diamond:
                picTitle.gameObject.SetActive(false);
                lblTitle.gameObject.SetActive(false);
                lblRewardValue.gameObject.SetActive(true);

                picIconPark.gameObject.SetActive(false);
                picIconGold.gameObject.SetActive(true);
                picIconRunway.gameObject.SetActive(false);

                // Diamond reuses picIconGold with its own sprite name and shows the value as a
                // plain integer.
                picIconGold.spriteName = "UI_Icon_02";

                lblRewardValue.text = value.ToString();
                break;
            case LevelUpRewardType.Gold:
                picTitle.gameObject.SetActive(false);
                lblTitle.gameObject.SetActive(false);
                lblRewardValue.gameObject.SetActive(true);

                picIconPark.gameObject.SetActive(false);
                picIconGold.gameObject.SetActive(true);
                picIconRunway.gameObject.SetActive(false);

                picIconGold.spriteName = "UI_Icon_01";

                // The int is widened to double and formatted. For example, 2500000 shows as
                // "2,500K".
                lblRewardValue.text = ViewTools.GoldToString(value);
                break;
            case LevelUpRewardType.RunwayUnLock:
                picTitle.gameObject.SetActive(true);
                lblTitle.gameObject.SetActive(true);
                lblRewardValue.gameObject.SetActive(false);

                picIconPark.gameObject.SetActive(false);
                picIconGold.gameObject.SetActive(false);
                picIconRunway.gameObject.SetActive(true);

                // The runway icon's sprite is not set here, so it keeps whatever sprite it already
                // had.
                lblTitle.text = "+" + value;
                break;
            default:
                break;
        }
    }

}
