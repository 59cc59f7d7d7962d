/*
 * Reads TurntableConfig_Item records, one by int id or all as an IList, by delegating to a private
 * TurntableConfig_ItemModelImpl; each wrapper constructs its own impl, so two wrappers never share
 * one.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class TurntableConfig_ItemModel{

		private TurntableConfig_ItemModelImpl modelImpl = new TurntableConfig_ItemModelImpl();

		public TurntableConfig_ItemModel()
		{
		}
		
		/**
		 * 获取指定TurntableConfig_Item对象
		 */
		public TurntableConfig_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有TurntableConfig_Item对象
		 */
		public IList<TurntableConfig_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
