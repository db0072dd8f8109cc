using System.IO;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Identification Group
	/// </summary>
	public class IdentificationGroup: IPersistency
	{
		#region Private members
		/// <summary>
		/// RNLRecord
		/// </summary>
		private RNLRecord m_RNLRecord;
		/// <summary>
		/// DataSupplierRecord
		/// </summary>
		private DataSupplierRecord m_DataSupplierRecord;
		/// <summary>
		/// HeaderRecord
		/// </summary>
		private HeaderRecord m_HeaderRecord;        
		#endregion

		/// <summary>
		/// Vytvori novy IdentificationGroup
		/// </summary>
		internal IdentificationGroup()
		{
			m_RNLRecord = new RNLRecord();
			m_DataSupplierRecord = new DataSupplierRecord();
			m_HeaderRecord = new HeaderRecord();			
		}

		#region Public members
		/// <summary>
		/// Inicializuje vsetky polia
		/// </summary>
		public void Init()
		{
			m_RNLRecord.Init();
			m_DataSupplierRecord.Init();
			m_HeaderRecord.Init();			
		}
		/// <summary>
		/// RNLRecord
		/// </summary>
		public RNLRecord RNLRecord
		{
			get
			{
				return m_RNLRecord;
			}
		}
		/// <summary>
		/// DataSupplierRecord
		/// </summary>
		public DataSupplierRecord DataSupplierRecord
		{
			get
			{
				return m_DataSupplierRecord;
			}
		}
		/// <summary>
		/// HeaderRecord
		/// </summary>
		public HeaderRecord HeaderRecord
		{
			get
			{
				return m_HeaderRecord;
			}
		}
		#endregion

		#region IPersistency Members

		/// <summary>
		/// Nacita z textoveho suboru
		/// </summary>
		public void Load(StreamReader stream, ref int currentLine)            
		{
			// These three lines are read and written in the same fixed order; changing the order
			// would break files written earlier.
			m_RNLRecord.Load(stream, ref currentLine);
			m_DataSupplierRecord.Load(stream, ref currentLine);
			m_HeaderRecord.Load(stream, ref currentLine);
		}
		/// <summary>
		/// Ulozi do textoveho suboru
		/// </summary>
		public void Save(StreamWriter stream)
		{
			m_RNLRecord.Save(stream);
			m_DataSupplierRecord.Save(stream);
			// The header is written last in the group, after its counts have been refreshed by the
			// caller before Save.
			m_HeaderRecord.Save(stream);
		}
		#endregion
	}
}
