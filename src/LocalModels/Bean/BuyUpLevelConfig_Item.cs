/*
 * One row of the buy-up-level table: four integer columns read from the file named by data_file.
 */
using System.Runtime.CompilerServices;

namespace LocalModels.Bean
{
	public class BuyUpLevelConfig_Item : LocalBean 
	{ 
		public BuyUpLevelConfig_Item() 
		{
		}
		public int id { get; set; }

		public int LevelDifference { get; set; }

		public int AddProbability { get; set; }

		public int Diamond { get; set; }



		public static readonly string data_file = "BuyUpLevelConfig_Item"; 
		

		/// <summary>
		/// Reads four ints in the order id, LevelDifference, AddProbability, Diamond. If the file's
		/// columns were in another order, the values would land in the wrong fields with no error.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.LevelDifference = readInt();
			this.AddProbability = readInt();
			this.Diamond = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new BuyUpLevelConfig_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
