/*
 * LocalModel binding for Item_Type: a new bean comes from every GetBuilder call, keyed by the
 * upper-case ID field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Item_TypeModelImpl : LocalModel< Item_Type, int >{
		
		public Item_TypeModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Item_Type();
		}
		
		protected override int GetBeanKey(Item_Type bean)
		{
			return bean.ID;
		}		

	}
	
}
