/*
 * A diamond shop entry, adding a label for the amount gained and a super object.
 */
using UnityEngine;

public class Shop_Diamon_Item : ShopItem
{
    public UILabel numGetLabel;
    public GameObject super;
}
