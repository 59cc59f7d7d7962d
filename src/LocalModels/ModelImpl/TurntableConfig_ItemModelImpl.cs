/*
 * Binds TurntableConfig_Item to LocalModel, building a new bean on every GetBuilder call and
 * keying beans by the lower-case id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class TurntableConfig_ItemModelImpl : LocalModel< TurntableConfig_Item, int >{
		
		public TurntableConfig_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new TurntableConfig_Item();
		}
		
		protected override int GetBeanKey(TurntableConfig_Item bean)
		{
			return bean.id;
		}		

	}
	
}
