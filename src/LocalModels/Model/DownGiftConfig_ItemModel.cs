/*
 * Gives DownGiftConfig_Item records by int id or all at once; both methods pass unchanged to a
 * private DownGiftConfig_ItemModelImpl that each wrapper builds in its field initializer.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class DownGiftConfig_ItemModel{

		private DownGiftConfig_ItemModelImpl modelImpl = new DownGiftConfig_ItemModelImpl();

		public DownGiftConfig_ItemModel()
		{
		}
		
		/**
		 * 获取指定DownGiftConfig_Item对象
		 */
		public DownGiftConfig_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有DownGiftConfig_Item对象
		 */
		public IList<DownGiftConfig_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
