/*
 * Tells LocalModel to build a new MergeItem_Item on every GetBuilder call and to key each bean by
 * its lower-case id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class MergeItem_ItemModelImpl : LocalModel< MergeItem_Item, int >{
		
		public MergeItem_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new MergeItem_Item();
		}
		
		protected override int GetBeanKey(MergeItem_Item bean)
		{
			return bean.id;
		}		

	}
	
}
