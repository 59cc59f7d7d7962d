/*
 * Binds DownGiftConfig_Item to LocalModel; every GetBuilder call yields a new DownGiftConfig_Item,
 * and beans are keyed by the lower-case id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class DownGiftConfig_ItemModelImpl : LocalModel< DownGiftConfig_Item, int >{
		
		public DownGiftConfig_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new DownGiftConfig_Item();
		}
		
		protected override int GetBeanKey(DownGiftConfig_Item bean)
		{
			return bean.id;
		}		

	}
	
}
