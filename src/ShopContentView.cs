/*
 * Holds inspector references for one shop section: background, title, item grid and a ShopItem
 * template.
 */
using UnityEngine;

public class ShopContentView : MonoBehaviour
{
    public UISprite bg;
    public UILabel title;
    public UIGrid grid;
    public ShopItem shopItem;
}
