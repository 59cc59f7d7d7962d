/*
 * One row of the award item table, mixing integer and local string columns, read from the file
 * named by data_file.
 */
namespace LocalModels.Bean
{
	public class Item_Award : LocalBean 
	{ 
		public Item_Award() 
		{
		}
		public int ID { get; set; }

		public string describe { get; set; }

		public int type { get; set; }

		public string name { get; set; }

		public int nameIndex { get; set; }

		public string icon { get; set; }



		public static readonly string data_file = "Item_Award"; 
		

		/// <summary>
		/// Ints and strings alternate in the read sequence, so swapping any two lines would misread
		/// the rest of the row.
		/// </summary>
		protected override bool readImpl()
		{
			this.ID = readInt();
			this.describe = readLocalString();
			this.type = readInt();
			this.name = readLocalString();
			this.nameIndex = readInt();
			this.icon = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Item_Award();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
