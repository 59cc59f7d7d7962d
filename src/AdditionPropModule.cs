/*
 * Wraps each configured item in an AdditionPropData, keeps all of them in listData and also files
 * Discount and Earning items into per-kind lists. GetNowAdditionPropData takes the highest level
 * that is both unlocked and owned within a kind, then fetches that item through GetDataByLevel.
 * Each OnAdditionPropChange event re-sorts listData and raises OnAdditionPropRefresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;

public class AdditionPropModule : DataModule
{
	private IList<AdditionProp_Item> list;
	public List<AdditionPropData> listEarningData = new List<AdditionPropData>();
	public List<AdditionPropData> listDiscountData = new List<AdditionPropData>();
	/// <summary>
	/// Holds every item; the per-kind lists share the same objects.
	/// </summary>
	public List<AdditionPropData> listData = new List<AdditionPropData>();

	public AdditionPropModule()
	{
		this.list = SingletonSelf<LocalModelManager>.GetSingleton().GetAdditionProp_ItemModelInstance().GetAllElements();
		for (int i = 0; i < this.list.Count; i++)
		{
			AdditionPropData additionPropData = new AdditionPropData(this.list[i]);
			if (additionPropData.Type == AdditionPropType.Discount)
			{
				this.listDiscountData.Add(additionPropData);
			}
			else if (additionPropData.Type == AdditionPropType.Earning)
			{
				this.listEarningData.Add(additionPropData);
			}
			this.listData.Add(additionPropData);
		}
		// Sorts once before the listener is added, so listData starts ordered.
		this.OnAdditionPropChange(null);
		EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnAdditionPropChange, new EventDispatcher.EventHandler(this.OnAdditionPropChange));
	}

	public AdditionPropData GetDataByLevel(int level, AdditionPropType type)
	{
		List<AdditionPropData> list = this.GetList(type);
		if (list == null)
		{
			return null;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].Data.Level == level)
			{
				return list[i];
			}
		}
		return null;
	}

	public AdditionPropData GetNowAdditionPropData(AdditionPropType type)
	{
		List<AdditionPropData> list = this.GetList(type);
		// Stays 0 when nothing qualifies, so the result is a level-0 item if one exists, else
		// null.
		int maxLevel = 0;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].IsUnlock && list[i].IsHave && list[i].Data.Level > maxLevel)
			{
				maxLevel = list[i].Data.Level;
			}
		}
		return this.GetDataByLevel(maxLevel, type);
	}

	private List<AdditionPropData> GetList(AdditionPropType type)
	{
		List<AdditionPropData> result = null;
		if (type == AdditionPropType.Discount)
		{
			result = this.listDiscountData;
		}
		else if (type == AdditionPropType.Earning)
		{
			result = this.listEarningData;
		}
		if (result == null)
		{
			return null;
		}
		return result;
	}

	private void OnAdditionPropChange(object value)
	{
		// Orders by descending score: 1000 if unlocked, plus 100 if not owned, plus 10 if Earning,
		// minus level. An unlocked owned Discount item at level 3 scores 997 and sorts before a
		// locked owned Earning item at level 1, which scores 9.
		this.listData.Sort(delegate(AdditionPropData x, AdditionPropData y)
		{
			int xScore = 0;
			if (x.IsUnlock)
			{
				xScore += 1000;
			}
			if (!x.IsHave)
			{
				xScore += 100;
			}
			if (x.Type == AdditionPropType.Earning)
			{
				xScore += 10;
			}
			xScore -= x.Data.Level;
			int yScore = 0;
			if (y.IsUnlock)
			{
				yScore += 1000;
			}
			if (!y.IsHave)
			{
				yScore += 100;
			}
			if (y.Type == AdditionPropType.Earning)
			{
				yScore += 10;
			}
			yScore -= y.Data.Level;
			if (xScore > yScore)
			{
				return -1;
			}
			if (xScore < yScore)
			{
				return 1;
			}
			return 0;
		});
		EventDispatcher.Instance.InvokeTrigger(EventNameList.OnAdditionPropRefresh, null);
	}

	public string GetName()
	{
		return "AdditionPropModule";
	}
}
