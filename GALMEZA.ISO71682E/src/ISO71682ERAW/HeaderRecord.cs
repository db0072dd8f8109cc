using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Hlavicka
	/// Dlzka = 10
	/// </summary>
	public class HeaderRecord : Line, IPersistency
	{
		#region Private members
		/// <summary>
		/// Number of Description Block Elements
		/// </summary>
		private int m_NumberOfDescriptionBlock;
		/// <summary>
		/// Number of Data Block Elements
		/// </summary>
		private int m_NumberOfDataBlock;
		#endregion
		/// <summary>
		/// Vytvori novy HeaderRecord
		/// </summary>
		internal HeaderRecord() :
			base(10,
			new int[2, 3] {{0*5,5,2}, // Number of Description Block Elements, 2
						   {1*5,5,2}} // Number of Data Block Elements, 2
			)
		{
		}
		/// <summary>
		/// NumberOfDescriptionBlock
		/// </summary>
		public int NumberOfDescriptionBlock
		{
			get
			{
				return m_NumberOfDescriptionBlock;
			}
			set
			{
				m_NumberOfDescriptionBlock = value;
			}
		}
		/// <summary>
		/// NumberOfDataBlock
		/// </summary>
		public int NumberOfDataBlock
		{
			get
			{
				return m_NumberOfDataBlock;
			}
			set
			{
				m_NumberOfDataBlock = value;
			}
		}
		#region IPersistency Members

		/// <summary>
		/// Nacita z textoveho suboru
		/// </summary>
		public override void Load(StreamReader stream, ref int currentLine)            
		{
			// The counts are parsed from the loaded text, so a field that is blank or not an
			// integer makes the load fail.
			base.Load(stream, ref currentLine);			
			// Number of Description Block Elements
			m_NumberOfDescriptionBlock = GetInt32FromRecord(0);
			// Number of Data Block Elements
			m_NumberOfDataBlock = GetInt32FromRecord(1);
		}
		/// <summary>
		/// Ulozi do textoveho suboru
		/// </summary>
		public override void Save(StreamWriter stream)            
		{
			// Number of Description Block Elements
			SetValueToRecord(0, m_NumberOfDescriptionBlock);
			// Number of Data Block Elements
			SetValueToRecord(1, m_NumberOfDataBlock);
			base.Save(stream);
		}

		#endregion

	}
}
