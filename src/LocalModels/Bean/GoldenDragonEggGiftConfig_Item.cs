/*
 * One row of the golden dragon egg gift table. TreasureGiftModule wraps each row and looks rows up
 * by itemID or ItemLevel.
 */
namespace LocalModels.Bean
{
	public class GoldenDragonEggGiftConfig_Item : LocalBean 
	{ 
		public GoldenDragonEggGiftConfig_Item() 
		{
		}
		public int id { get; set; }

		public int itemID { get; set; }

		public int ItemLevel { get; set; }

		public int weight { get; set; }



		public static readonly string data_file = "GoldenDragonEggGiftConfig_Item"; 
		

		/// <summary>
		/// Reads id, itemID, ItemLevel and weight as ints, in that order, to match the file's
		/// column layout.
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
		    return new GoldenDragonEggGiftConfig_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
