/*
 * Binds GoldenDragonEggGiftConfig_Item to LocalModel; GetBuilder returns a new bean on every call,
 * and GetBeanKey takes the lower-case id field as the key.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class GoldenDragonEggGiftConfig_ItemModelImpl : LocalModel< GoldenDragonEggGiftConfig_Item, int >{
		
		public GoldenDragonEggGiftConfig_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new GoldenDragonEggGiftConfig_Item();
		}
		
		protected override int GetBeanKey(GoldenDragonEggGiftConfig_Item bean)
		{
			return bean.id;
		}		

	}
	
}
