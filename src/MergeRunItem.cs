/*
 * Drives a dragon around the runway. SetData loads the runway sprite and starts an endless linear
 * DOTween path through GameManager's runway points, and the item turns to face the next point at
 * each waypoint. RefreshDoubleSpeedTime toggles a trail effect together with double speed. OnBack
 * pauses the path and glides the item to a return point in FixedUpdate, after which MainView
 * deletes it. Touching the RunwayEnd trigger pays gold.
 */
using System.Collections.Generic;
using UnityEngine;    
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

public class MergeRunItem : ItemBase
{
    UISprite picIcon;
    Vector3 targetDir;//跑道移动的前方坐标

    private Transform effect;//尾流特效
    private List<Vector3> point = new List<Vector3>();
    public MergeItemData mData;

    bool isMove = true;
    float speed = 1;
    TweenerCore<Vector3, Path, PathOptions> pathTween;

    protected override void Init()
    {
        base.Init();
        this.picIcon = transform.Find("picIcon").GetComponent<UISprite>();
        this.targetDir = transform.up;
        // The collider plus a kinematic Rigidbody let this object receive OnTriggerEnter from the
        // runway end.
        gameObject.AddComponent<BoxCollider>();
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
    }

    public void RefreshDoubleSpeedTime(bool value)
    {
        if (value)
        {
            // Because of the null check, repeated calls with true double timeScale only once.
            // pathTween must already exist, so SetData has to run first.
            if (effect == null)
            {
                effect= PoolManager.instance.poolEffect.Spwan("Effect_tuowei",transform.parent, transform.localPosition,Quaternion.identity, "Prefab/Game/Effect/");
                effect.GetComponent<Trailing>().target = transform;
                effect.GetComponent<Trailing>().SetRendererColor(mData.Data.trailingColor);
                effect.GetComponent<UIPanelSort>().SetDepth(transform.GetComponent<UIPanel>(), 0);
                pathTween.timeScale *= 2;
            }
        }
        else
        {
            DeSpwanEffect();
        }
    }

    public void DeSpwanEffect()
    {
        if(effect!=null)
        {
            effect.GetComponent<Trailing>().target = null;
            PoolManager.instance.poolEffect.Despwan(effect, true);
            effect = null;
            // Sets the speed back to normal directly, whatever it was scaled to.
            pathTween.timeScale = 1;
        }
    } 

    void OnWaypointChange(int index)
    {        
        // Index 0 is ignored. Index k turns the item along the segment from point[k-1] toward the
        // following point, wrapping from the last point to the first. For example, with 5 points,
        // index 5 becomes 4 and faces toward point[0].
        if (index > 0)
        {
            index -= 1;
            int nextIndex = 0;
            if (index == point.Count - 1)
                nextIndex = 0;
            else
                nextIndex = index + 1;
            if (index >= 0 && index < point.Count && nextIndex >= 0 && nextIndex < point.Count)
            {
                var pos = point[index];
                var nextPos = point[nextIndex];
                Vector3 dir = (nextPos - pos).normalized;
                transform.up = dir;
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(MergeItemData data)
    {
        mData = data;
        this.picIcon.atlas = GameManager.Instance.atlas_Dragon_Run;
        this.picIcon.spriteName = data.Data.runwayIconName;
        speed = 19 * 80 / data.Data.speed;
        isMove = true;
        for (int i = 0; i < GameManager.Instance.runwayPoint.Length; i++)
        {
            point.Add(GameManager.Instance.runwayPoint[i].position);
        }
        // One lap takes data.speed seconds, with a linear path and linear ease, and -1 loops it
        // forever.
        pathTween=transform.DOPath(point.ToArray(), data.Data.speed, PathType.Linear).SetEase(Ease.Linear).SetLoops(-1).OnWaypointChange(OnWaypointChange);
    }

    /// <summary>
    /// 回收物品
    /// </summary>
    public void OnBack(Vector3 backPoint)
    {
        this.picIcon.atlas = GameManager.Instance.atlas_Dragon;
        // Clears the facing that OnWaypointChange applied along the path.
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        this.picIcon.spriteName = mData.Data.cellIconName;
        DeSpwanEffect();
        // Pauses the tweens on this transform so the path stops moving it during the glide below.
        transform.DOPause();
        isMove = false;
        this.backPoint = backPoint;
        isBack = true;
    }

    bool isBack = false;
    Vector3 backPoint;
    private float localRotation;
    private void FixedUpdate()
    {
        if (isBack)
        {
            // Each step covers a fixed fraction of the remaining distance; at a 0.02 s fixed step
            // that is 10%. The glide ends once the item is within 0.1 units of backPoint.
            transform.position = Vector3.Lerp(transform.position, backPoint, Time.deltaTime * 5);
            if (Vector3.Distance(transform.position, backPoint) < .1f)
            {
                isBack = false;
                DeSpwanEffect();
                SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OnDeleteRunwayItem(gameObject);
            }
        }
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        //进入到终点了
        if (other.gameObject.tag == "RunwayEnd")
        {
            PlaySoundManager.Instance.PlayAudio("get_Gold", 1);
            // The payout per lap is the per-second rate times the lap duration, rounded half away
            // from zero. For example, GoldSecond 2.5 and speed 3 give 7.5, which is paid as 8.
            double addGold = System.Math.Round(mData.GoldSecond * mData.Data.speed, 0, System.MidpointRounding.AwayFromZero);
            SingletonSelf<PlayerInfo>.GetSingleton().Gold += addGold;
            SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings += addGold;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRunwayAddGoldPrompt, addGold);
        }
    }
}
