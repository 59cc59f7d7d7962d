/*
 * LocalModel binding for Shop_Point: GetBuilder creates a new Shop_Point on each call, and
 * GetBeanKey returns its upper-case ID.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Shop_PointModelImpl : LocalModel< Shop_Point, int >{
		
		public Shop_PointModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Shop_Point();
		}
		
		protected override int GetBeanKey(Shop_Point bean)
		{
			return bean.ID;
		}		

	}
	
}
