/*
 * Binds Player_Item to LocalModel with a new bean per GetBuilder call, keyed by the leveL field
 * instead of an id.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Player_ItemModelImpl : LocalModel< Player_Item, int >{
		
		public Player_ItemModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Player_Item();
		}
		
		protected override int GetBeanKey(Player_Item bean)
		{
			return bean.leveL;
		}		

	}
	
}
