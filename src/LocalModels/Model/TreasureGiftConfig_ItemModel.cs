/*
 * Returns TreasureGiftConfig_Item records by int id or as a complete IList by handing each call to
 * a private TreasureGiftConfig_ItemModelImpl that every wrapper instance creates for itself.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class TreasureGiftConfig_ItemModel{

		private TreasureGiftConfig_ItemModelImpl modelImpl = new TreasureGiftConfig_ItemModelImpl();

		public TreasureGiftConfig_ItemModel()
		{
		}
		
		/**
		 * 获取指定TreasureGiftConfig_Item对象
		 */
		public TreasureGiftConfig_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有TreasureGiftConfig_Item对象
		 */
		public IList<TreasureGiftConfig_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
