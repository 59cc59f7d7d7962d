/*
 * A gift-bundle shop entry with a child-slot grid and template, featured reward icons and labels,
 * and a timer label.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shop_Gift_Item : ShopItem
{
    public UIGrid itemGrid;
    public Shop_Gift_Child_Item childItem;
    public UISprite picBg;
    public UISprite picRoleIconBg;
    public UISprite picSuperIcon;
    public UILabel lblSuperLabel;
    public UISprite picFirstItemIcon;
    public UILabel lblFirstItemCount;
    public UILabel lblSuperLabelNum;
    public UILabel timerLabel;
    
    /// <summary>
    /// Starts empty and holds the created child slots.
    /// </summary>
    public List<Shop_Gift_Child_Item> childItemList = new List<Shop_Gift_Child_Item>();
}
