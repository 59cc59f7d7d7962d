/*
 * Thin front over BuyUpLevelConfig_ItemModelImpl. Each instance builds its own impl and sends both
 * the single-id lookup and the full-list request straight through, with no filtering.
 */
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean; 
using LocalModels.ModelImpl; 


namespace LocalModels.Model
{
	public class BuyUpLevelConfig_ItemModel
	{
		
		private BuyUpLevelConfig_ItemModelImpl modelImpl;
		 
		public BuyUpLevelConfig_ItemModel() 
		{
		    modelImpl = new BuyUpLevelConfig_ItemModelImpl();
		} 

		public LocalModels.Bean.BuyUpLevelConfig_Item GetElementById(int id)
		{ 
			return modelImpl.GetElementById(id);
		}
		 
		public IList<LocalModels.Bean.BuyUpLevelConfig_Item> GetAllElements()
		{ 
			return modelImpl.GetAllElement();
		}
		  
 	} 
}
