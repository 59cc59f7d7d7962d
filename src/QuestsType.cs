/*
 * What a quest counts; the numbers are those of the Quests_Item table's type column.
 */
public enum QuestsType
{
    Video = 1,
    Merge = 2
}
