/*
 * Provides GoldenDragonEggGiftConfig_Item records by int id and as a full IList, both answered by
 * a private GoldenDragonEggGiftConfig_ItemModelImpl; the field initializer builds that impl before
 * the empty constructor body runs.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class GoldenDragonEggGiftConfig_ItemModel{

		private GoldenDragonEggGiftConfig_ItemModelImpl modelImpl = new GoldenDragonEggGiftConfig_ItemModelImpl();

		public GoldenDragonEggGiftConfig_ItemModel()
		{
		}
		
		/**
		 * 获取指定GoldenDragonEggGiftConfig_Item对象
		 */
		public GoldenDragonEggGiftConfig_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有GoldenDragonEggGiftConfig_Item对象
		 */
		public IList<GoldenDragonEggGiftConfig_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
