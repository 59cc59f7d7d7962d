/*
 * Serves Quests_Item records by int id and as a full IList, with both calls passing directly to a
 * private Quests_ItemModelImpl held per wrapper.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Quests_ItemModel{

		private Quests_ItemModelImpl modelImpl = new Quests_ItemModelImpl();

		public Quests_ItemModel()
		{
		}
		
		/**
		 * 获取指定Quests_Item对象
		 */
		public Quests_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Quests_Item对象
		 */
		public IList<Quests_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
