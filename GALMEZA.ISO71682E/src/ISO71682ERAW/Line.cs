using System;
using System.IO;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Jeden riadok
	/// </summary>
	public class Line: IPersistency
	{
		/// <summary>
		/// Text riadka
		/// </summary>
		private string m_Text;
		/// <summary>
		/// Pocatocna dlzka riadka
		/// </summary>
		private int m_InitLength;
		/// <summary>
		/// Dlzka riadka
		/// Index,0 = start position, Index,1 = length, Index,2 = align : (0 = left, 1 = left trim, 2 = right trim, 3 = none)
		/// </summary>
		private int[,] m_Records;

		/// <summary>
		/// Vytvori novy Line
		/// </summary>
		public Line(int initLength, int[,] records)
		{
			// The record table is kept as given, so callers share it; each row is start position,
			// length and align mode.
			m_InitLength = initLength;
			m_Records = records;
			// A table with a single row marks a comment line, which starts empty instead of padded
			// to the initial length.
			if(IsCommentLine)
			{
				m_Text = string.Empty;
			}
			else
			{
				m_Text = string.Empty.PadRight(m_InitLength, ' ');
			}
		}

		#region Public members
		/// <summary>
		/// Text
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		/// <summary>
		/// Nastavi hodnotu do pozadovaneho zaznamu so zarovnanim
		/// </summary>
		/// <param name="index"></param>
		public void SetValueToRecord(int index, string value)
		{
			// Align mode 0 cuts the text at the field start and appends the value, so any fields
			// after this one are dropped from the line. A shorter line is first padded with blanks
			// up to the field start.
			if (m_Records[index, 2] == 0)
			{
				m_Text = m_Text.PadRight(m_Records[index, 0]).Substring(0, m_Records[index, 0]) + value;
				// The line is then cut back to the end of this field, so an overlong value never
				// spills past it.
				if (m_Text.Length > m_Records[index, 0] + m_Records[index, 1])
				{
					m_Text = m_Text.Substring(0, m_Records[index, 0] + m_Records[index, 1]);
				}                    
			}
			else
			{
				string start = string.Empty;
				string stop = string.Empty;
				string middleValue;
				int maxLen = m_Records[index, 1];

				if (index > 0)
				{
					// The text before the field is kept only when the field is not the first one; a
					// shorter line is padded with blanks up to the field start.
					start = m_Text.PadRight(m_Records[index, 0]).Substring(0, m_Records[index, 0]);
				}
				// The text from the next field's start onward is kept, so later fields survive;
				// for the last field, or a line that ends before the next field, nothing is kept.
				if (index < m_Records.GetLength(0) - 1)
				{
					stop = m_Text.PadRight(m_Records[index + 1, 0]).Substring(m_Records[index + 1, 0]);
				}
				switch (m_Records[index, 2])
				{
					case 1:
						// Mode 1 trims the value and left-aligns it, padding or cutting to exactly
						// the field length; for example "  AB " in a width of 5 becomes "AB   ".
						middleValue = value.Trim().PadRight(maxLen, ' ').Substring(0, maxLen);
						break;
					case 2:
						// Mode 2 trims the value and right-aligns it; a value longer than the
						// field keeps only its leftmost characters.
						middleValue = value.Trim().PadLeft(maxLen, ' ').Substring(0, maxLen);
						break;
					case 3:
						// Mode 3 keeps inner and leading blanks as given and only pads or cuts on
						// the right.
						middleValue = value.PadRight(maxLen, ' ').Substring(0, maxLen);
						break;
					default:
						throw new ArgumentOutOfRangeException("Align record");
				}
				m_Text = start + middleValue + stop;
			}
		}
		/// <summary>
		/// Nastavi hodnotu do pozadovaneho zaznamu so zarovnanim
		/// </summary>
		/// <param name="index"></param>
		public void SetValueToRecord(int index, int value)
		{
			SetValueToRecord(index, value.ToString());
		}
		/// <summary>
		/// Vrati hodnotu z pozadovaneho zaznamu
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string GetValueFromRecord(int index)
		{
			int startPosition = m_Records[index, 0];
			int length = m_Records[index, 1];
			// A short line read from a file is clipped at its end instead of throwing, so a
			// missing field comes back shorter or empty.
			if (startPosition + length > m_Text.Length)
			{
				startPosition = Math.Min(startPosition, m_Text.Length);
				length = m_Text.Length - startPosition;
			}
			return m_Text.Substring(startPosition, length);
		}

		/// <summary>
		/// void GetIn32FromRecord
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public int GetInt32FromRecord(int index)
		{
			// Blank or non-numeric text makes Convert throw a FormatException, which the file load
			// wraps with the line number.
			return System.Convert.ToInt32(GetValueFromRecord(index).Trim());
		}

		/// <summary>
		/// Dlzka textu pola
		/// </summary>
		public int Length
		{
			get
			{
				return m_Text.Length;
			}
		}

		/// <summary>
		/// Inicializuje riadok
		/// </summary>
		public virtual void Init()
		{
			if(IsCommentLine)
			{
				m_Text = string.Empty;
			}
			else
			{
				// This resets the text the same way as the constructor, so Init discards whatever
				// was set or loaded.
				m_Text = string.Empty.PadRight(m_InitLength);
			}
		}
		#endregion
		private bool IsCommentLine
		{
			get
			{
				// Only a one-row record table counts as a comment line.
				return (m_Records.GetLength(0) == 1);
			}
		}
		#region IPersistency Members

		/// <summary>
		/// Nacita z textoveho suboru
		/// </summary>
		public virtual void Load(StreamReader stream, ref int currentLine)            
		{
			// The counter rises before the read, so on failure it names the line being read,
			// counting from 1.
			currentLine++;
			// At end of stream ReadLine returns null, and later reads of this line then throw.
			m_Text = stream.ReadLine();
		}
		/// <summary>
		/// Ulozi do textoveho suboru
		/// </summary>
		public virtual void Save(StreamWriter stream)            
		{
			stream.WriteLine(m_Text);
		}

		#endregion
	}
}
