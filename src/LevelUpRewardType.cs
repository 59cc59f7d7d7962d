/*
 * What a level-up hands out; the default value (0) is no unlock, as level-up leaves unset slots at it.
 */
public enum LevelUpRewardType
{
    Gold,
    Diamond,
    CellUnLock,
    RunwayUnLock
}
