/*
 * Where a new dragon comes from: bought in the shop, or dropped as an egg.
 */
public enum CreateItemType
{
    Buy,
    Down
}
