/*
 * Binds TreasureGiftConfig_Item to LocalModel: each GetBuilder call makes a new bean, and
 * GetBeanKey uses the lower-case id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class TreasureGiftConfig_ItemModelImpl : LocalModel< TreasureGiftConfig_Item, int >{
		
		public TreasureGiftConfig_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new TreasureGiftConfig_Item();
		}
		
		protected override int GetBeanKey(TreasureGiftConfig_Item bean)
		{
			return bean.id;
		}		

	}
	
}
