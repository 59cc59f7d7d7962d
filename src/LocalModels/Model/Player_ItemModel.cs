/*
 * Forwards Player_Item lookup by int id, and the full listing, to a private Player_ItemModelImpl
 * whose GetBeanKey reports each record's leveL field as its key.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Player_ItemModel{

		private Player_ItemModelImpl modelImpl = new Player_ItemModelImpl();

		public Player_ItemModel()
		{
		}
		
		/**
		 * 获取指定Player_Item对象
		 */
		public Player_Item GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Player_Item对象
		 */
		public IList<Player_Item> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
