/*
 * One row of the shop configuration table: thirteen columns read from the file named by data_file.
 */
namespace LocalModels.Bean
{
	public class Shop_Config : LocalBean 
	{ 
		public Shop_Config() 
		{
		}
		public enum ItemType { ADBLOCK = 1, GIFT = 2, DIAMON = 3, ROMADNOMGIFT = 4, stationRaceGold = 5, stationRaceDiamond = 6 }

		public enum BuyType { BuyByPayment = 1, BuyByRuby = 2, AD = 3 }

		public int ID { get; set; }

		public string describe { get; set; }

		public int nameIndex { get; set; }

		public string desc { get; set; }

		public int descIndex { get; set; }

		public int type { get; set; }

		public int getWay { get; set; }

		/// <summary>
		/// cost is read as a float, while the other numeric columns in this row are ints.
		/// </summary>
		public float cost { get; set; }

		public int pointID { get; set; }

		/// <summary>
		/// rewardID is read as a string, even though pointID just before it is an int.
		/// </summary>
		public string rewardID { get; set; }

		public int sortIndex { get; set; }

		public string icon { get; set; }

		public int isSuper { get; set; }



		public static readonly string data_file = "Shop_Config"; 
		

		/// <summary>
		/// Makes thirteen reads in a fixed order. isSuper is read as an int, not a bool. A single
		/// misread would shift every field after it.
		/// </summary>
		protected override bool readImpl()
		{
			this.ID = readInt();
			this.describe = readLocalString();
			this.nameIndex = readInt();
			this.desc = readLocalString();
			this.descIndex = readInt();
			this.type = readInt();
			this.getWay = readInt();
			this.cost = readFloat();
			this.pointID = readInt();
			this.rewardID = readLocalString();
			this.sortIndex = readInt();
			this.icon = readLocalString();
			this.isSuper = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Shop_Config();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
