/*
 * One row of the quest table, with integer type and count columns and a reward kept as text.
 */
namespace LocalModels.Bean
{
	public class Quests_Item : LocalBean 
	{ 
		public Quests_Item() 
		{
		}
		public int id { get; set; }

		public string des { get; set; }

		public int type { get; set; }

		public int count { get; set; }

		public string reward { get; set; }

		public string note { get; set; }



		public static readonly string data_file = "Quests_Item"; 
		

		/// <summary>
		/// Reads columns in the order id, des, type, count, reward, note. Always returns true.
		/// </summary>
		protected override bool readImpl()
		{
			this.id = readInt();
			this.des = readLocalString();
			this.type = readInt();
			this.count = readInt();
			this.reward = readLocalString();
			this.note = readLocalString();
			return true;
		}
		
		public override LocalBean createBean()
		{
		    return new Quests_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
