/*
 * Binds BoostsShop_Item to LocalModel, returning a new bean from each GetBuilder call and keying
 * beans by their lower-case id.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class BoostsShop_ItemModelImpl : LocalModel< BoostsShop_Item, int >{
		
		public BoostsShop_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new BoostsShop_Item();
		}
		
		protected override int GetBeanKey(BoostsShop_Item bean)
		{
			return bean.id;
		}		

	}
	
}
