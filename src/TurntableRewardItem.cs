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
