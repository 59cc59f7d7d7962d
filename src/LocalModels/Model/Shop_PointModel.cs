/*
 * Looks up Shop_Point records by int id or lists them all, delegating both to a
 * Shop_PointModelImpl field that no other instance shares.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Shop_PointModel{

		private Shop_PointModelImpl modelImpl = new Shop_PointModelImpl();

		public Shop_PointModel()
		{
		}
		
		/**
		 * 获取指定Shop_Point对象
		 */
		public Shop_Point GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Shop_Point对象
		 */
		public IList<Shop_Point> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
