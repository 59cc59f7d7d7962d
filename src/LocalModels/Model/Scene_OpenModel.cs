/*
 * Fetches Scene_Open records, singly by int id or all together, through a private
 * Scene_OpenModelImpl that is created with each wrapper instance and never replaced.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels.ModelImpl;
using LocalModels;

namespace LocalModels.Model
{
	public class Scene_OpenModel{

		private Scene_OpenModelImpl modelImpl = new Scene_OpenModelImpl();

		public Scene_OpenModel()
		{
		}
		
		/**
		 * 获取指定Scene_Open对象
		 */
		public Scene_Open GetElementById(int id)
		{
			return modelImpl.GetElementById(id);
		}
		
		/**
		 * 获取该节点下的所有Scene_Open对象
		 */
		public IList<Scene_Open> GetAllElements()
		{
			return modelImpl.GetAllElement();
		}
		
	}
}
