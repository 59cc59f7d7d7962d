/*
 * One row of the treasure gift table. TreasureGiftModule wraps each row and finds rows by id or
 * cellCount.
 */
namespace LocalModels.Bean
{
	public class TreasureGiftConfig_Item : LocalBean 
	{ 
		public TreasureGiftConfig_Item() 
		{
		}
		public int id { get; set; }

		public int cellCount { get; set; }

		public int dragonWeight { get; set; }

		public int earningWeight { get; set; }



		public static readonly string data_file = "TreasureGiftConfig_Item"; 
		

		/// <summary>
		/// Reads four ints in the order id, cellCount, dragonWeight, earningWeight. Always returns
		/// true.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.cellCount = readInt();
			this.dragonWeight = readInt();
			this.earningWeight = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new TreasureGiftConfig_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
