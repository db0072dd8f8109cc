using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Data Supplier
	/// Dlzka = 72
	/// </summary>
	public class DataSupplierRecord: Line, IPersistency
	{
		#region IPersistency Members

		public override void Load(StreamReader stream, ref int currentLine)            
		{
			// The line is kept as raw text with no fields parsed.
			base.Load(stream, ref currentLine);
		}

		public override void Save(StreamWriter stream)            
		{
			base.Save(stream);
		}
		#endregion
	}
}
