/*
 * Binds AdditionProp_Item to LocalModel with a new bean per GetBuilder call; the key is the Level
 * field, not an id.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class AdditionProp_ItemModelImpl : LocalModel< AdditionProp_Item, int >{
		
		public AdditionProp_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new AdditionProp_Item();
		}
		
		protected override int GetBeanKey(AdditionProp_Item bean)
		{
			return bean.Level;
		}		

	}
	
}
