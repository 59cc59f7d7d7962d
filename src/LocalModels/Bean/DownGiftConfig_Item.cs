/*
 * One row of the down gift table: four integer columns read from the file named by data_file.
 */
namespace LocalModels.Bean
{
	public class DownGiftConfig_Item : LocalBean 
	{ 
		public DownGiftConfig_Item() 
		{
		}
		public int id { get; set; }

		public int itemID { get; set; }

		public int ItemLevel { get; set; }

		public int weight { get; set; }



		public static readonly string data_file = "DownGiftConfig_Item"; 
		

		/// <summary>
		/// Uses the same four-int layout as the golden dragon egg gift row. Values are assigned in
		/// read order, and the method always returns true.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.itemID = readInt();
			this.ItemLevel = readInt();
			this.weight = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new DownGiftConfig_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
