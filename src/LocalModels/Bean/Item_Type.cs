/*
 * One row of the item type table: an ID, a description string and two integer columns.
 */
namespace LocalModels.Bean
{
	public class Item_Type : LocalBean 
	{ 
		public Item_Type() 
		{
		}
		public int ID { get; set; }

		public string describe { get; set; }

		public int AwardType { get; set; }

		public int descIndex { get; set; }



		public static readonly string data_file = "Item_Type"; 
		

		/// <summary>
		/// The order of these reads decides how each record in the data file is split into fields.
		/// Always returns true.
		/// </summary>
		protected override bool readImpl()
		{
			this.ID = readInt();
			this.describe = readLocalString();
			this.AwardType = readInt();
			this.descIndex = readInt();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Item_Type();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
