/*
 * LocalModel binding for Item_Award: a new bean comes from every GetBuilder call, and it is keyed
 * by its upper-case ID field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Item_AwardModelImpl : LocalModel< Item_Award, int >{
		
		public Item_AwardModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Item_Award();
		}
		
		protected override int GetBeanKey(Item_Award bean)
		{
			return bean.ID;
		}		

	}
	
}
