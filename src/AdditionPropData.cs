/*
 * Holds one additional-prop config row together with its owned and unlocked flags, which are kept
 * in PlayerPrefs under keys built from the row's type and level. The constructor loads the saved
 * flags and then forces defaults for the starting rows. Setting IsHave saves the flag, marks the
 * next level of the same type as unlocked through the addition-prop module, and raises
 * OnAdditionPropChange. Setting IsUnlock only saves its flag.
 */
using LocalModels.Bean;

/// <summary>
/// 附加道具数据
/// </summary>
public class AdditionPropData : ItemDataBase
{
    private LocalModels.Bean.AdditionProp_Item data;
    //附加道具类型
    private AdditionPropType type;
    //是否已拥有
    private bool isHave;
    //是否已解锁
    private bool isUnlock;

    public AdditionPropData(LocalModels.Bean.AdditionProp_Item data)
    {
        // Both keys include the type and the level, so each row has its own pair of saved flags.
        isHaveKey = PlayerPrefsTool.AdditionPropData + "IsHaveKey_" + data.AdditionType + "_" + data.Level + "_";
        isUnlockKey = PlayerPrefsTool.AdditionPropData + "IsUnlockKey_" + data.AdditionType + "_" + data.Level + "_";

        this.Data = data;
        this.Type = (AdditionPropType)data.AdditionType;
        isHave = PlayerPrefsTool.GetDataForBool(isHaveKey, false);
        isUnlock = PlayerPrefsTool.GetDataForBool(isUnlockKey, false);

        // Level 1 Earning is always owned and unlocked, and level 2 Earning and level 1 Discount
        // are always unlocked, whatever was saved. These overrides are not written back to
        // PlayerPrefs.
        if(Data.Level == 1 && Type == AdditionPropType.Earning)
        {
            isUnlock = true;
            isHave = true;
        }

        if(data.Level == 2 && Type == AdditionPropType.Earning)
        {
            isUnlock = true;
        }

        if(Data.Level == 1 && Type == AdditionPropType.Discount)
        {
            isUnlock = true;
        }
    }

   private string isHaveKey = string.Empty;
   private string isUnlockKey = string.Empty;
    #region Propertys

    public AdditionProp_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public AdditionPropType Type
    {
        get { return type; }
        set { type = value; }
    }

    public bool IsHave
    {
        get { return isHave; }
        set 
        { 
            isHave = value;
            // When the lookup finds no next level and returns null, only this row's flag changes.
            AdditionPropData nextLevelData = ModuleManager.GetAdditionPropModule().GetDataByLevel(data.Level + 1, Type);
            if(nextLevelData != null)
            {
                nextLevelData.IsUnlock = true;
            }
            PlayerPrefsTool.SaveData(isHaveKey, isHave);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnAdditionPropChange, null);
        }
    }

    public bool IsUnlock
    {
        get { return isUnlock; }
        set 
        { 
            isUnlock = value;
            PlayerPrefsTool.SaveData(isUnlockKey, isUnlock);
        }
    }

    #endregion
}
