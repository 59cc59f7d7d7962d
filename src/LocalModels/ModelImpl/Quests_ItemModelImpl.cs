/*
 * Binds Quests_Item to LocalModel, creating a new bean on every GetBuilder call and keying each
 * one by its id field.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Quests_ItemModelImpl : LocalModel< Quests_Item, int >{
		
		public Quests_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Quests_Item();
		}
		
		protected override int GetBeanKey(Quests_Item bean)
		{
			return bean.id;
		}		

	}
	
}
