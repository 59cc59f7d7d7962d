/*
 * One row of the shop item table: id, itemID, a firstPrice kept as text, and an integer
 * diamondBuy.
 */
namespace LocalModels.Bean
{
	public class Shop_Item : LocalBean 
	{ 
		public Shop_Item() 
		{
		}
		public int id { get; set; }

		public int itemID { get; set; }

		public string firstPrice { get; set; }

		public int diamondBuy { get; set; }



		public static readonly string data_file = "Shop_Item"; 
		

		/// <summary>
		/// Reads int, int, string, int, in that order, to match the file layout.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.itemID = readInt();
			this.firstPrice = readLocalString();
			this.diamondBuy = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Shop_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
