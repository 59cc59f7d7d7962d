/*
 * An award's currency; the numbers are those of the Item_Award table's type column.
 */
public enum ItemType
{
    Diamon = 2
}
