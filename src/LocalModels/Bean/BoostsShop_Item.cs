/*
 * One row of the boosts shop table, read field by field from the file named by data_file.
 */
namespace LocalModels.Bean
{
	public class BoostsShop_Item : LocalBean 
	{ 
		public BoostsShop_Item() 
		{
		}
		public int id { get; set; }

		public string name { get; set; }

		public int diamond { get; set; }

		public string des { get; set; }

		public string multiple { get; set; }



		public static readonly string data_file = "BoostsShop_Item"; 
		

		/// <summary>
		/// The read order fixes the column layout. The multiple column is kept as text, not as a
		/// number.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.name = readLocalString();
			this.diamond = readInt();
			this.des = readLocalString();
			this.multiple = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new BoostsShop_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
