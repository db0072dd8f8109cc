using System;
using System.IO;
using System.Collections;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Data Block
	/// </summary>
	public class DataBlock: IPersistency, IEnumerable
	{
		#region Private members
		/// <summary>
		/// DataControlRecord
		/// </summary>
		private DataControlRecord m_DataControlRecord;
		/// <summary>
		/// DataRecord collection
		/// </summary>
		private ArrayList m_DataRecordColl;
		#endregion

		/// <summary>
		/// Vytvor novy DataBlock
		/// </summary>
		public DataBlock()
		{
			m_DataControlRecord = new DataControlRecord();
			m_DataRecordColl = new ArrayList(20);            
		}

		#region Public members
		/// <summary>
		/// DataControlRecord
		/// </summary>
		public DataControlRecord DataControlRecord
		{
			get
			{
				return m_DataControlRecord;
			}
		}
		/// <summary>
		/// Prida novy DataRecord
		/// </summary>
		public DataRecord Add()
		{
			DataRecord data = new DataRecord();
			m_DataRecordColl.Add(data);
			return data;
		}
		/// <summary>
		/// Prida data riadky
		/// </summary>
		/// <param name="dataNumber">Pocet blokov</param>
		/// <returns>Poncet pridanych riadkov</returns>
		public int AddSpecial(int dataNumber)
		{
			// Twelve values fit in one data line, so lines are only added and never removed;
			// existing lines stay as they are.
			int lineCount = GetLineCount(dataNumber);
			int count = 0; 
			while (m_DataRecordColl.Count < lineCount)
			{
				Add();
				count ++;
			}
			return count;
		}
		/// <summary>
		/// Pocet prvkov
		/// </summary>
		public int Count
		{
			get
			{
				return m_DataRecordColl.Count;
			}
		}
		/// <summary>
		/// Specialna nastavenie hodnoty daneho indexu
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="value">Hodnota</param>
		/// <param name="dataQualifier">Priznak</param>
		public void SetValueSpecial(int index, string value, string dataQualifier)
		{
			// Enough lines are created first so that the row for this index exists; index 12 needs
			// 2 lines.
			AddSpecial(index + 1);
			DataRecord rec = m_DataRecordColl[GetRowIndex(index)] as DataRecord;
			rec.SetValue(GetColumnIndex(index), value, dataQualifier);
		}
		/// <summary>
		/// Specialna nastavenie hodnoty daneho indexu
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="value">Hodnota</param>
		/// <param name="dataQualifier">Priznak</param>
		public void SetValueSpecial(int index, int value, string dataQualifier)
		{
			SetValueSpecial(index, System.Convert.ToString(value), dataQualifier);
		}
		/// <summary>
		/// Specialna nastavenie hodnoty daneho indexu
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="value">Hodnota</param>
		/// <param name="dataQualifier">Priznak</param>
		/// <param name="multiplicationFactorExponent">Exponent vynasobneho faktora</param>
		public void SetValueSpecial(int index, double value, string dataQualifier, int multiplicationFactorExponent)
		{
			// The value is scaled to an integer code by the exponent before it is written; 12.34
			// with exponent -2 gives 1234.
			int code = ISO71682ESupport.CodeByMultiplicationFactorExponent(value, multiplicationFactorExponent);
			SetValueSpecial(index, System.Convert.ToString(code), dataQualifier);
		}
		#endregion
		#region Static methods
		/// <summary>
		/// Vrati pocet riadkov v DataBlock, pre zadany DataNumber
		/// </summary>
		/// <param name="dataNumber">Pocet datovych prvkov</param>
		/// <returns></returns>
		public static int GetLineCount(int dataNumber)
		{
			// The result is the ceiling of dataNumber / 12; for example 12 gives 1, 13 gives 2,
			// and zero or a negative number gives 0.
			if (dataNumber > 0)
			{
				return (dataNumber - 1) / 12 + 1;
			}
			return 0;
		}
		/// <summary>
		/// Vrati index DataRow kde je data v zadanom indexu
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Index DataRow</returns>
		public static int GetRowIndex(int index)
		{
			// This gives the zero-based row; index 11 is row 0 and index 12 is row 1.
			return GetLineCount(index + 1) - 1;
		}
		/// <summary>
		/// Vrati index DataRow kde je data v zadanom indexu
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>Index DataRow</returns>
		public static int GetColumnIndex(int index)
		{
			// This gives the column within the row, from 0 to 11; index 13 is column 1.
			return index % 12;
		}
		#endregion

		#region IPersistency Members

		/// <summary>
		/// Nacita z textoveho suboru
		/// </summary>
		public void Load(StreamReader stream, ref int currentLine)            
		{
			// The control record must be read first, since its DataNumber sets how many data lines
			// follow.
			m_DataControlRecord.Load(stream, ref currentLine);
			// The number of lines read is derived from the value count, so a file whose line count
			// disagrees gets out of step with the following blocks.
			int lineCount = GetLineCount(m_DataControlRecord.DataNumber);
			for (int index=1; index <= lineCount; index++)
			{                
				DataRecord data = new DataRecord();
				data.Load(stream, ref currentLine);
				m_DataRecordColl.Add(data);
			}
		}

		/// <summary>
		/// Ulozi do textoveho suboru
		/// </summary>
		public void Save(StreamWriter stream)
		{
			m_DataControlRecord.Save(stream);
			foreach (DataRecord data in m_DataRecordColl)
			{
				data.Save(stream);
			}
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Vrati enumerator
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_DataRecordColl.GetEnumerator();
		}

		#endregion


		#region Indexer
		/// <summary>
		/// Site pre index
		/// </summary>
		public DataRecord this[int index]
		{
			get
			{
				return m_DataRecordColl[index] as DataRecord;
			}
		}
		#endregion

	}
}
