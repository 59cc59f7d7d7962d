/*
 * Item_Type access: one record by int id or all records, with each call forwarded unchanged to a
 * private Item_TypeModelImpl owned by this instance.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Item_TypeModel{

		private Item_TypeModelImpl modelImpl = new Item_TypeModelImpl();

		public Item_TypeModel()
		{
		}
		
		/**
		 * 获取指定Item_Type对象
		 */
		public Item_Type GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Item_Type对象
		 */
		public IList<Item_Type> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
