/*
 * One reward slot on a spin wheel. It shows a TurntableData entry's icon and name and holds the
 * angle range in which the wheel stops on this slot.
 */
using UnityEngine;

public class TurntableRewardItem : ItemBase
{
    private UISprite picIcon;
    private UILabel lblName;
    private TurntableData data;
    // 转盘转动停止角度最小值
    public float stopAngleMin;
    // 转盘转动停止角度最大值
    public float stopAngleMax;

    protected override void Init()
    {
        base.Init();
        picIcon = transform.Find("picItemIcon").GetComponent<UISprite>();
        lblName = transform.Find("lblItemNum").GetComponent<UILabel>();
        // Inspector values: RewardItem<k> stops inside its own 60-degree sector of the wheel.
        stopAngleMin = (name[name.Length - 1] - '1') * 60f + 5f;
        stopAngleMax = stopAngleMin + 50f;
    }

    public TurntableData Data
    {
        get
        {
            return data;
        }

        set
        {
            data = value;
        }
    }

    public void RefreshItem(TurntableData data)
    {
        Data = data;
        picIcon.spriteName = data.Data.icon;
        lblName.text = data.Data.name;
    }

}
