/*
 * Gives each rewarded-video ad placement a fixed integer code, 1001 through 1007; the values are
 * written out, so reordering these lines changes none of them.
 */
using UnityEngine;

/// <summary>
/// 视频事件名
/// </summary>
public static  class VideoEventName
{
    public const int AD_DoubleSpeed = 1001;//2倍加速
    public const int AD_ShopBuyDragon = 1002;//商店购买一颗2级龙（按商店对应的格子数量分别制作2，3，4级龙）（点击龙来源图标）
    public const int AD_BuyLevelUp = 1003;//商店合并龙升级按钮进度满后免费升级（右边升级按钮下方点击来源）
    public const int AD_TurntableView = 1004;//轮盘界面
    public const int AD_Offline = 1005;//离线收益
    public const int AD_Treasure_Egg = 1006;//龙蛋
    public const int AD_Treasure_Box = 1007;//宝箱
}
