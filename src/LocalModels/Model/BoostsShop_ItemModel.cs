/*
 * Thin front over BoostsShop_ItemModelImpl. Each instance creates its own impl and passes id
 * lookups and whole-table requests to it unchanged, with no extra checks.
 */
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean; 
using LocalModels.ModelImpl; 


namespace LocalModels.Model
{
	public class BoostsShop_ItemModel
	{
		
		private BoostsShop_ItemModelImpl modelImpl;
		 
		public BoostsShop_ItemModel() 
		{
		    modelImpl = new BoostsShop_ItemModelImpl();
		} 

		public LocalModels.Bean.BoostsShop_Item GetElementById(int id)
		{ 
			return modelImpl.GetElementById(id);
		}
		 
		public IList<LocalModels.Bean.BoostsShop_Item> GetAllElements()
		{ 
			return modelImpl.GetAllElement();
		}
		  
 	} 
}
