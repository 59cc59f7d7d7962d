using System;
using UnityEngine;

/// <summary>
/// 转盘点
/// </summary>
internal class TurntablePoint
{
    /// <summary>
    /// 物体
    /// </summary>
    public GameObject gameObj;
    /// <summary>
    /// 亮
    /// </summary>
    public GameObject light;
    /// <summary>
    /// 点
    /// </summary>
    public GameObject point;

    /// <summary>
    /// 是否亮
    /// </summary>
    private bool isLight;
    /// <summary>
    /// 是否亮
    /// </summary>
    public bool IsLight
    {
        //取值
        get => isLight;
        //赋值
        set
        {
            isLight = value;
            point.SetActive(!isLight);
            light.SetActive(isLight);
            if (isLight)
            {
                var colorIndex = UnityEngine.Random.Range(0, GameConfigSelf.TurntableColorList.Count);
                light.transform.GetComponentInChildren<UITexture>().color = GameConfigSelf.TurntableColorList[colorIndex];
            }
        }
    }
}
