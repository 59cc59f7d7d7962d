/*
 * One row of the shop point table, holding per-platform id strings and price values read from the
 * file named by data_file.
 */
namespace LocalModels.Bean
{
	public class Shop_Point : LocalBean 
	{ 
		public Shop_Point() 
		{
		}
		public int ID { get; set; }

		public string describe { get; set; }

		public string androidIDs { get; set; }

		public string iosIDs { get; set; }

		public float price { get; set; }

		public string pricename { get; set; }

		public int priceIndex { get; set; }

		public float priceAll { get; set; }



		public static readonly string data_file = "Shop_Point"; 
		

		/// <summary>
		/// androidIDs and iosIDs are read as strings. price and priceAll are floats with a string
		/// and an int between them, so the reads must follow the columns exactly.
		/// </summary>
		protected override bool readImpl()
		{
			this.ID = readInt();
			this.describe = readLocalString();
			this.androidIDs = readLocalString();
			this.iosIDs = readLocalString();
			this.price = readFloat();
			this.pricename = readLocalString();
			this.priceIndex = readInt();
			this.priceAll = readFloat();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Shop_Point();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
