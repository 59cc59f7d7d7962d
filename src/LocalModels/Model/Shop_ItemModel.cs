/*
 * Passes Shop_Item lookup by int id and the listing of all records straight through to its own
 * private Shop_ItemModelImpl, made when the wrapper is constructed.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Shop_ItemModel{

		private Shop_ItemModelImpl modelImpl = new Shop_ItemModelImpl();

		public Shop_ItemModel()
		{
		}
		
		/**
		 * 获取指定Shop_Item对象
		 */
		public Shop_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Shop_Item对象
		 */
		public IList<Shop_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
