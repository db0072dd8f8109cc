/*
 * Holds one free-text line as a single 72-character field, and having only one field makes Line
 * start its text as an empty string rather than 72 blanks.
 */
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Description
	/// Dlzka = 72
	/// </summary>
	public class DescriptionRecord: Line, IPersistency
	{
		/// <summary>
		/// Vytvori novy DescriptionRecord
		/// </summary>
		public DescriptionRecord() :
			base(72, new int[1, 3] {{0, 72, 0}}) // Text, 0
		{
		}
		#region IPersistency Members

		public override void Load(StreamReader stream, ref int currentLine)            
		{
			// Reads the next text line unchanged and adds one to currentLine.
			base.Load(stream, ref currentLine);
		}

		public override void Save(StreamWriter stream)            
		{
			base.Save(stream);
		}
		#endregion
	}
}
