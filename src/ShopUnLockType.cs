/*
 * How a shop row may be bought now.
 */
public enum ShopUnLockType
{
    None,
    Gold,
    Diamonds,
    Ads,
    Lock
}
