/*
 * A star shop entry, adding a label for the amount gained.
 */
using UnityEngine;

public class Shop_Star_Item : ShopItem
{
    public UILabel numGetLabel;
}
