using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Udava pocet poznamkovych polozok
	/// Dlzka = 72
	/// </summary>
	public class CommentControlRecord: Line, IPersistency
	{		
		/// <summary>
		/// Vytvori novy CommentControlRecord
		/// </summary>
		internal CommentControlRecord() :
			base(72, new int[2, 3] {{0, 5, 2},   // Number of comment lines, 2
									{5, 67, 3}}) // Not entry, 3
		{
		}
		/// <summary>
		/// CommentLines
		/// </summary>
		public int CommentLines
		{
			get
			{
				return m_CommentLines;
			}
			set
			{
				m_CommentLines = value;
			}
		}
		private int m_CommentLines;

		#region IPersistency Members

		public override void Load(StreamReader stream, ref int currentLine)            
		{
			base.Load(stream, ref currentLine);
			// The comment count comes from field 0, and the number of comment lines read depends
			// on it.
			m_CommentLines = GetInt32FromRecord(0);
		}

		public override void Save(StreamWriter stream)            
		{
			// The count is written back before saving, kept equal to the comment list by the
			// file-level Save.
			SetValueToRecord(0, m_CommentLines);
			base.Save(stream);
		}
		#endregion
	}
}
