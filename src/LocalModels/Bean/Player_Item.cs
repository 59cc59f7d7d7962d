/*
 * One row of the player table, read from the file named by data_file.
 */
namespace LocalModels.Bean
{
	public class Player_Item : LocalBean 
	{ 
		public Player_Item() 
		{
		}
		public int leveL { get; set; }

		/// <summary>
		/// exp is read as a string, while the other five columns are ints.
		/// </summary>
		public string exp { get; set; }

		public int runwayCount { get; set; }

		public int cellCount { get; set; }

		public int rewardGold { get; set; }

		public int rewardDiamond { get; set; }



		public static readonly string data_file = "Player_Item"; 
		

		/// <summary>
		/// Reads six columns in order. The only string is second, between leveL and runwayCount.
		/// </summary>
		protected override bool readImpl()
		{
			this.leveL = readInt();
			this.exp = readLocalString();
			this.runwayCount = readInt();
			this.cellCount = readInt();
			this.rewardGold = readInt();
			this.rewardDiamond = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Player_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
