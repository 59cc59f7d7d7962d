/*
 * One row of the merge item table, the widest row type here, with eighteen columns of ints, floats
 * and local strings.
 */
namespace LocalModels.Bean
{
	public class MergeItem_Item : LocalBean 
	{ 
		public MergeItem_Item() 
		{
		}
		public int id { get; set; }

		public int level { get; set; }

		public string name { get; set; }

		/// <summary>
		/// speed is a float, while speedValue is a separate int column. The two are read
		/// independently.
		/// </summary>
		public float speed { get; set; }

		/// <summary>
		/// giftRound, treasureRound, mergetExp, deleteItemValue and goldSecond are all read as
		/// strings, not numbers.
		/// </summary>
		public string giftRound { get; set; }

		public string treasureRound { get; set; }

		public string mergetExp { get; set; }

		public int unlockLevelByGold { get; set; }

		public int unlockLevelByDiamond { get; set; }

		public int videoGetLevel { get; set; }

		public string cellIconName { get; set; }

		public string runwayIconName { get; set; }

		public string grayIconName { get; set; }

		public string deleteItemValue { get; set; }

		public int speedValue { get; set; }

		public int earningValue { get; set; }

		public string trailingColor { get; set; }

		public string goldSecond { get; set; }



		public static readonly string data_file = "MergeItem_Item"; 
		

		/// <summary>
		/// Makes eighteen reads in column order. The float read for speed and every string read
		/// must line up exactly with the file, because one misplaced read shifts every later field
		/// of the row.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.level = readInt();
			this.name = readLocalString();
			this.speed = readFloat();
			this.giftRound = readLocalString();
			this.treasureRound = readLocalString();
			this.mergetExp = readLocalString();
			this.unlockLevelByGold = readInt();
			this.unlockLevelByDiamond = readInt();
			this.videoGetLevel = readInt();
			this.cellIconName = readLocalString();
			this.runwayIconName = readLocalString();
			this.grayIconName = readLocalString();
			this.deleteItemValue = readLocalString();
			this.speedValue = readInt();
			this.earningValue = readInt();
			this.trailingColor = readLocalString();
			this.goldSecond = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new MergeItem_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
