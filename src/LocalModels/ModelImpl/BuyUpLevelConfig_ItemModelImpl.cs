/*
 * Binds BuyUpLevelConfig_Item to LocalModel; GetBuilder returns a new bean on each call, and
 * GetBeanKey takes its lower-case id as the key.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class BuyUpLevelConfig_ItemModelImpl : LocalModel< BuyUpLevelConfig_Item, int >{
		
		public BuyUpLevelConfig_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new BuyUpLevelConfig_Item();
		}
		
		protected override int GetBeanKey(BuyUpLevelConfig_Item bean)
		{
			return bean.id;
		}		

	}
	
}
