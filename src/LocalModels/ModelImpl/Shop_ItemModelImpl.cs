/*
 * Binds Shop_Item to LocalModel: GetBuilder creates a new Shop_Item each time, and the int key is
 * its id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Shop_ItemModelImpl : LocalModel< Shop_Item, int >{
		
		public Shop_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Shop_Item();
		}
		
		protected override int GetBeanKey(Shop_Item bean)
		{
			return bean.id;
		}		

	}
	
}
