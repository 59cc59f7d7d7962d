/*
 * LocalModel binding for Scene_Open: GetBuilder makes a new Scene_Open on each call, and
 * GetBeanKey returns its upper-case ID.
 */
using LocalModels.Bean;
using LocalModels;

namespace LocalModels.ModelImpl
{
	public class Scene_OpenModelImpl : LocalModel< Scene_Open, int >{
		
		public Scene_OpenModelImpl()
		{
		}
		
		protected override BeanBuilder GetBuilder()
		{
			return new Scene_Open();
		}
		
		protected override int GetBeanKey(Scene_Open bean)
		{
			return bean.ID;
		}		

	}
	
}
