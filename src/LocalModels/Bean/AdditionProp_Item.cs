/*
 * Holds one row of the addition prop table, filled from the binary data file named by data_file.
 */
using System.Runtime.CompilerServices;

namespace LocalModels.Bean
{
	public class AdditionProp_Item : LocalBean 
	{ 
		public AdditionProp_Item() 
		{
		}
		public int Level { get; set; }

		public string Name { get; set; }

		public string Icon { get; set; }

		public int UnlockSpend { get; set; }

		public string Des { get; set; }

		public int AdditionType { get; set; }

		public float Addition { get; set; }

		public string Color { get; set; }



		public static readonly string data_file = "AdditionProp_Item"; 
		

		/// <summary>
		/// Reads ints, local strings and one float in a fixed sequence that has to match the file's
		/// column order. Moving any line shifts every later value. Always returns true.
		/// </summary>
		protected override bool readImpl()
		{
			this.Level = readInt();
			this.Name = readLocalString();
			this.Icon = readLocalString();
			this.UnlockSpend = readInt();
			this.Des = readLocalString();
			this.AdditionType = readInt();
			this.Addition = readFloat();
			this.Color = readLocalString();
			return true;
		}
		
		/// <summary>
		/// Returns a new empty row whose fields keep their defaults until readImpl fills them.
		/// </summary>
		public override LocalBean createBean()
		{
		    return new AdditionProp_Item();
		}
		public override string GetFilename()
		{
		    return data_file;
		}
		
		
	} 
}
