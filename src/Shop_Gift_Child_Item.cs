/*
 * Inspector references for one reward slot in a gift bundle: icon, count and two backgrounds.
 */
using UnityEngine;

public class Shop_Gift_Child_Item : MonoBehaviour
{
    public UISprite icon;
    public UILabel numLabel;
    public UISprite picBg;
    public UISprite smallBG;
}
