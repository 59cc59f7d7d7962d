/*
 * A feature that opens at a player level; key of GameManager.FunctionsTable, set per entry in the Inspector.
 */
public enum Function
{
    Boosts,
    Spin,
    Quests,
    NewScene
}
