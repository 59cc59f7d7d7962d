/*
 * Marks an item's data class.
 */
public interface IItemData
{
}
