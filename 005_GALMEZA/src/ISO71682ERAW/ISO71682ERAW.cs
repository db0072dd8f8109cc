using System;
using System.IO;
using System.Collections;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Zdroj dat v kodovanej podobe pre na prienos zdrojov a diskusiu (RAW Reporting)
	/// </summary>
	public class ISO71682ERAW
	{
		#region Private members
		/// <summary>
		/// IdentificationGroup
		/// </summary>
		private IdentificationGroup m_IdentificationGroup;
		/// <summary>
		/// CommentControlRecord
		/// </summary>
		private CommentControlRecord m_CommentControlRecord;
		/// <summary>
		/// CommentRecord collection
		/// </summary>
		private ArrayList m_CommentRecordColl;
		/// <summary>
		/// DescriptionBlock collection
		/// </summary>
		private ArrayList m_DescriptionBlockColl;
		/// <summary>
		/// DataBlock collection
		/// </summary>
		private ArrayList m_DataBlockColl;
		#endregion
		
		/// <summary>
		/// Vytvori novy ISO71682ERAW
		/// </summary>
		public ISO71682ERAW()
		{					
			m_IdentificationGroup = new IdentificationGroup();
			m_CommentControlRecord = new CommentControlRecord();
			m_CommentRecordColl = new ArrayList(100);
			m_DescriptionBlockColl = new ArrayList(10);
			m_DataBlockColl = new ArrayList(10);
			// Init also runs in the constructor, so a new object starts with padded empty lines.
			Init();
		}

		#region Public members
		/// <summary>
		/// IdentificationGroup
		/// </summary>
		public IdentificationGroup IdentificationGroup
		{
			get
			{
				return m_IdentificationGroup;
			}
		}
		/// <summary>
		/// CommentControlRecord
		/// </summary>
		public CommentControlRecord CommentControlRecord
		{
			get
			{
				return m_CommentControlRecord;
			}
		}
		/// <summary>
		/// Prida novy CommentRecord
		/// </summary>
		/// <param name="text">Text riadku</param>
		public CommentRecord AddComment(string text)
		{
			CommentRecord comment = new CommentRecord();
			m_CommentRecordColl.Add(comment);
			comment.Text = text;
			return comment;
		}
		/// <summary>
		/// Prida novy CommentRecord
		/// </summary>
		/// <returns></returns>
		public CommentRecord AddComment()
		{
			CommentRecord comment = new CommentRecord();
			m_CommentRecordColl.Add(comment);            
			return comment;
		}
		/// <summary>
		/// Metoda CountComment
		/// </summary>
		public int CountComment
		{
			get
			{
				return m_CommentRecordColl.Count;
			}
		}
		/// <summary>
		/// Prida novy DescriptionBlock
		/// </summary>
		public DescriptionBlock AddDescriptionBlock()
		{
			DescriptionBlock block = new DescriptionBlock();
			m_DescriptionBlockColl.Add(block);
			m_IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock = m_DescriptionBlockColl.Count;
			return block;
		}
		/// <summary>
		/// Prida novy DescriptionBlock
		/// </summary>
		public DescriptionBlock AddDescriptionBlock(string measurandCode, string measurandName, string measurandUnit, string measurmendMethod, string samplingHeight,string upperLimit, string lowerLimit)
		{
			DescriptionBlock block = new DescriptionBlock(measurandCode, measurandName, measurandUnit, measurmendMethod, samplingHeight, upperLimit, lowerLimit);
			m_DescriptionBlockColl.Add(block);
			m_IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock = m_DescriptionBlockColl.Count;
			return block;
		}
		/// <summary>
		/// Metoda CountDescription
		/// </summary>
		public int CountDescription
		{
			get
			{
				return m_DescriptionBlockColl.Count;
			}
		}
		/// <summary>
		/// Prida novy DataBlock
		/// </summary>
		public DataBlock AddDataBlock()
		{
			DataBlock block = new DataBlock();
			m_DataBlockColl.Add(block);
			m_IdentificationGroup.HeaderRecord.NumberOfDataBlock = m_DataBlockColl.Count;
			return block;
		}
		/// <summary>
		/// Metoda CountDataBlock
		/// </summary>
		public int CountDataBlock
		{
			get
			{
				return m_DataBlockColl.Count;
			}
		}

		/// <summary>
		/// Nacita OOI zo suboru fileNameRAW
		/// </summary>
		public void Load(string fileNameRAW)            
		{                        
			StreamReader stream = new StreamReader(fileNameRAW);
			int currentLine = 0;
			try
			{
				// Init clears any earlier content, so a load replaces what was there rather than
				// adding to it.
				Init();
				m_IdentificationGroup.Load(stream, ref currentLine);
				m_CommentControlRecord.Load(stream, ref currentLine);
				// Comment lines must be read before the blocks, because the file stores them in
				// this order.
				for (int index=1; index <= m_CommentControlRecord.CommentLines; index++)
				{                
					CommentRecord comment = new CommentRecord();
					comment.Load(stream, ref currentLine);
					m_CommentRecordColl.Add(comment);
				}
				// The blocks are read by the counts in the header, so a wrong count misaligns
				// every line that follows.
				for (int index=1; index <= m_IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock; index++)
				{                
					DescriptionBlock block = new DescriptionBlock();
					block.Load(stream, ref currentLine);
					m_DescriptionBlockColl.Add(block);                    
				}
				for (int index=1; index <= m_IdentificationGroup.HeaderRecord.NumberOfDataBlock; index++)
				{                
					DataBlock block = new DataBlock();
					block.Load(stream, ref currentLine);
					m_DataBlockColl.Add(block);
				}
			}
			catch (Exception ex)
			{
				// Every failure is rethrown as IOException with the last line read, keeping the
				// original as the inner exception.
				throw new IOException(ex.Message + @"(current line: " + currentLine.ToString() + ")", ex);
			}
			finally
			{
				stream.Close();
			}
		}
		/// <summary>
		/// Ulozi OOI do suboru fileNameRAW
		/// </summary>
		public void Save(string fileNameRAW)
		{
			// The counts are refreshed from the collections before writing, so blocks added
			// directly are always declared correctly.
			m_CommentControlRecord.CommentLines= m_CommentRecordColl.Count;
			m_IdentificationGroup.HeaderRecord.NumberOfDataBlock = m_DataBlockColl.Count;
			m_IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock = m_DescriptionBlockColl.Count;
			// The file is created or overwritten before anything is written; a failed save leaves
			// a partial file.
			StreamWriter stream = new StreamWriter(fileNameRAW);
			try
			{
				m_IdentificationGroup.Save(stream);
				m_CommentControlRecord.Save(stream);
				foreach (CommentRecord comment in m_CommentRecordColl)
				{
					comment.Save(stream);
				}
				foreach (DescriptionBlock block in m_DescriptionBlockColl)
				{
					block.Save(stream);
				}
				foreach (DataBlock block in m_DataBlockColl)
				{
					block.Save(stream);
				}
				stream.Close();
			}
			catch (Exception ex)
			{
				throw new IOException(ex.Message, ex);
			}
			finally
			{
				stream.Close();
			}
		}
		/// <summary>
		/// Inicializuje triedu OOI
		/// </summary>
		public void Init()
		{
			m_IdentificationGroup.Init();
			m_CommentControlRecord.Init();
			// Clearing only the collections leaves the header counts untouched until the next save
			// refreshes them.
			m_CommentRecordColl.Clear();
			m_DescriptionBlockColl.Clear();
			m_DataBlockColl.Clear();
		}        
		#endregion
		#region Indexers
		/// <summary>
		/// CommentRecord pre index
		/// </summary>
		public CommentRecord GetCommentRecord(int index)
		{
			if (index < 0 || index >= m_CommentRecordColl.Count)
			{
				// The message shows the valid range; with an empty list it reads <0, -1>.
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_CommentRecordColl.Count-1) + ">");
			}
			return m_CommentRecordColl[index] as CommentRecord;
		}
		/// <summary>
		/// DescriptionBlock pre index
		/// </summary>
		public DescriptionBlock GetDescriptionBlock(int index)
		{
			if (index < 0 || index >= m_DescriptionBlockColl.Count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_DescriptionBlockColl.Count - 1) + ">");
			}
			return m_DescriptionBlockColl[index] as DescriptionBlock;
		}
		/// <summary>
		/// DataBlock pre index
		/// </summary>
		public DataBlock GetDataBlock(int index)
		{
			if (index < 0 || index >= m_DataBlockColl.Count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_DataBlockColl.Count - 1) + ">");
			}
			return m_DataBlockColl[index] as DataBlock;
		}
		#endregion
	}
}
