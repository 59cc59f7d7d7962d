/*
 * Inspector references shared by every shop entry: icon, labels, button, bargain group and
 * currency icon.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel numPriceLabel;
    public UIButton btn;

    public GameObject group_bargain;

    public GameObject objMoneyIcon;
}
