/*
 * Looks up one MergeItem_Item record by int id or lists them all, forwarding both calls to a
 * private MergeItem_ItemModelImpl that each instance owns.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class MergeItem_ItemModel{

		private MergeItem_ItemModelImpl modelImpl = new MergeItem_ItemModelImpl();

		public MergeItem_ItemModel()
		{
		}
		
		/**
		 * 获取指定MergeItem_Item对象
		 */
		public MergeItem_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有MergeItem_Item对象
		 */
		public IList<MergeItem_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
