/*
 * One row of the scene open table, linking a scene number to a dragonLevel, a name and an icon.
 */
namespace LocalModels.Bean
{
	public class Scene_Open : LocalBean 
	{ 
		public Scene_Open() 
		{
		}
		public int ID { get; set; }

		public string describe { get; set; }

		public int scene { get; set; }

		public string name { get; set; }

		public int dragonLevel { get; set; }

		public string icon { get; set; }



		public static readonly string data_file = "Scene_Open"; 
		

		/// <summary>
		/// Follows an int, string, int, string, int, string pattern. The reads must follow the
		/// file's column order exactly.
		/// </summary>
		protected override bool readImpl()
		{
			this.ID = readInt();
			this.describe = readLocalString();
			this.scene = readInt();
			this.name = readLocalString();
			this.dragonLevel = readInt();
			this.icon = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Scene_Open();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
