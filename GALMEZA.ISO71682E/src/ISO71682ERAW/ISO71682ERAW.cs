using System;
using System.IO;
using System.Collections;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Zdroj dat v kodovanej podobe pre na prienos zdrojov a diskusiu (RAW Reporting)
	/// </summary>
	public partial class ISO71682ERAW
	{
		#region Public members
		/// <summary>
		/// CommentControlRecord
		/// </summary>
		public CommentControlRecord CommentControlRecord
		{
			get
			{
				return m_CommentGroup.CommentControlRecord;
			}
		}
		/// <summary>
		/// Prida novy DescriptionRecord
		/// </summary>
		/// <param name="text">Text riadku</param>
		public DescriptionRecord AddComment(string text)
		{
			return m_CommentGroup.Add(text);
		}
		/// <summary>
		/// Prida novy DescriptionRecord
		/// </summary>
		/// <returns></returns>
		public DescriptionRecord AddComment()
		{
			return m_CommentGroup.Add(string.Empty);
		}
		/// <summary>
		/// Metoda CountComment
		/// </summary>
		public int CountComment
		{
			get
			{
				return m_CommentGroup.Count;
			}
		}
		/// <summary>
		/// Prida novy DescriptionBlock
		/// </summary>
		public DescriptionBlock AddDescriptionBlock()
		{
			return m_DescriptionGroup.Add();
		}
		/// <summary>
		/// Prida novy DescriptionBlock
		/// </summary>
		public DescriptionBlock AddDescriptionBlock(string measurandCode, string measurandName, string measurandUnit, string measurmendMethod, string samplingHeight,string upperLimit, string lowerLimit)
		{
			return m_DescriptionGroup.Add(measurandCode, measurandName, measurandUnit, measurmendMethod, samplingHeight, upperLimit, lowerLimit);
		}
		/// <summary>
		/// Metoda CountDescription
		/// </summary>
		public int CountDescription
		{
			get
			{
				return m_DescriptionGroup.Count;
			}
		}
		/// <summary>
		/// Prida novy DataBlock
		/// </summary>
		public DataBlock AddDataBlock()
		{
			return m_DataGroup.Add();
		}
		/// <summary>
		/// Metoda CountDataBlock
		/// </summary>
		public int CountDataBlock
		{
			get
			{
				return m_DataGroup.Count;
			}
		}

		#endregion
		#region Indexers
		/// <summary>
		/// DescriptionRecord pre index
		/// </summary>
		public DescriptionRecord GetCommentRecord(int index)
		{
			if (index < 0 || index >= m_CommentGroup.Count)
			{
				// The message shows the valid range; with an empty list it reads <0, -1>.
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_CommentGroup.Count-1) + ">");
			}
			return m_CommentGroup[index];
		}
		/// <summary>
		/// DescriptionBlock pre index
		/// </summary>
		public DescriptionBlock GetDescriptionBlock(int index)
		{
			if (index < 0 || index >= m_DescriptionGroup.Count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_DescriptionGroup.Count - 1) + ">");
			}
			return m_DescriptionGroup[index];
		}
		/// <summary>
		/// DataBlock pre index
		/// </summary>
		public DataBlock GetDataBlock(int index)
		{
			if (index < 0 || index >= m_DataGroup.Count)
			{
				throw new ArgumentOutOfRangeException("index", index, "Invalid range <0, " + (m_DataGroup.Count - 1) + ">");
			}
			return m_DataGroup[index];
		}
		#endregion
	}
}
