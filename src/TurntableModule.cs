/*
 * Wraps every turntable config row in a TurntableData object once, at construction, reading the
 * rows through the LocalModelManager singleton. Callers can then find a row by its id.
 */
using LocalModels;
using LocalModels.Bean;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TurntableData:ItemDataBase
{
    LocalModels.Bean.TurntableConfig_Item data;
    public TurntableData(LocalModels.Bean.TurntableConfig_Item mData)
    {
        this.Data = mData;
    }

    public TurntableConfig_Item Data
    {
        get
        {
            return data;
        }

        set
        {
            data = value;
        }
    }
}
public class TurntableModule:DataModule
{
    public List<TurntableData> listTurntableData = new List<TurntableData>();
    private IList<LocalModels.Bean.TurntableConfig_Item> list;
    public TurntableModule()
    {
        list= SingletonSelf<LocalModelManager>.GetSingleton().GetTurntableConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            TurntableData data = new TurntableData(list[i]);
            listTurntableData.Add(data);
        }
    }
    public string GetName()
    {
        return "TurntableData";
    }
    /// <summary>
    /// Compares the argument with the row's id field, whatever the parameter is called. It returns
    /// the first match in table order, or null when no row has that id.
    /// </summary>
    public TurntableData GetDataByID(int id)
    {
        for (int i = 0; i < listTurntableData.Count; i++)
        {
            if(id==listTurntableData[i].Data.id)
            {
                return listTurntableData[i];
            }
        }
        return null;
    }
}
