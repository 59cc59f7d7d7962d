/*
 * Thin front over AdditionProp_ItemModelImpl. It creates its own impl when constructed and passes
 * id lookups and whole-table requests straight to it, adding no caching or checks of its own.
 */
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean; 
using LocalModels.ModelImpl; 


namespace LocalModels.Model
{
	public class AdditionProp_ItemModel
	{
		
		private AdditionProp_ItemModelImpl modelImpl;
		 
		public AdditionProp_ItemModel() 
		{
		    modelImpl = new AdditionProp_ItemModelImpl();
		} 

		public LocalModels.Bean.AdditionProp_Item GetElementById(int id)
		{ 
			return modelImpl.GetElementById(id);
		}
		 
		public IList<LocalModels.Bean.AdditionProp_Item> GetAllElements()
		{ 
			return modelImpl.GetAllElement();
		}
		  
 	} 
}
