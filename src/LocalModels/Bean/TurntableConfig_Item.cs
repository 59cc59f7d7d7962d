/*
 * One row of the turntable table. TurntableModule wraps each row and looks it up by id.
 */
namespace LocalModels.Bean
{
	public class TurntableConfig_Item : LocalBean 
	{ 
		public TurntableConfig_Item() 
		{
		}
		public int id { get; set; }

		public string name { get; set; }

		public string icon { get; set; }

		public int DiamondProbability { get; set; }

		public int VideoProbability { get; set; }

		public string note { get; set; }



		public static readonly string data_file = "TurntableConfig_Item"; 
		

		/// <summary>
		/// Reads id, name and icon, then the two integer probability columns, then note.
		/// DiamondProbability and VideoProbability are plain ints with no range check here.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.name = readLocalString();
			this.icon = readLocalString();
			this.DiamondProbability = readInt();
			this.VideoProbability = readInt();
			this.note = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new TurntableConfig_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
