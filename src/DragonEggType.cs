/*
 * The kind of a dropped egg: normal eggs hatch from the gift table, golden ones from the golden table.
 */
public enum DragonEggType
{
    Normal,
    Golden
}
