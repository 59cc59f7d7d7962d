/*
 * LocalModel binding for Shop_Config: each GetBuilder call returns a new Shop_Config, and beans
 * are keyed by their upper-case ID.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Shop_ConfigModelImpl : LocalModel< Shop_Config, int >{
		
		public Shop_ConfigModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Shop_Config();
		}
		
		protected override int GetBeanKey(Shop_Config bean)
		{
			return bean.ID;
		}		

	}
	
}
