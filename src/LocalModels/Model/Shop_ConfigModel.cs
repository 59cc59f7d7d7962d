/*
 * Shop_Config access layer: single records by int id and the full list both come from a private
 * Shop_ConfigModelImpl created with each wrapper instance.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Shop_ConfigModel{

		private Shop_ConfigModelImpl modelImpl = new Shop_ConfigModelImpl();

		public Shop_ConfigModel()
		{
		}
		
		/**
		 * 获取指定Shop_Config对象
		 */
		public Shop_Config GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Shop_Config对象
		 */
		public IList<Shop_Config> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
