/*
 * Forwards Item_Award lookup by int id, and the request for all records, to a private
 * Item_AwardModelImpl that each instance creates for itself.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Item_AwardModel{

		private Item_AwardModelImpl modelImpl = new Item_AwardModelImpl();

		public Item_AwardModel()
		{
		}
		
		/**
		 * 获取指定Item_Award对象
		 */
		public Item_Award GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Item_Award对象
		 */
		public IList<Item_Award> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
