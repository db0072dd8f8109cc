using System;
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Informacie o pollutant merania
	/// </summary>
	public class MeasurandRecord: Line, IPersistency
	{
		#region Private members
		/// <summary>
		/// Number of Sites
		/// </summary>
		private int m_NumberOfSites;
		#endregion
		/// <summary>
		/// Vytvori novy MeasurandRecord
		/// </summary>
		internal MeasurandRecord() :
			base(72, 
				// Position, Length, Align : (0 = left, 1 = left trim, 2 = right trim, 3 = none)
				new int[9, 3] {{0, 3 ,2}, // Number of Sites, 2
							   {3, 3, 1}, // Measurand code string, 1
							   {6, 16, 1}, // Measurand name string, 1
							   {22, 10, 1}, // Measurand unit string, 1
							   {32, 18, 1}, // Measurand mmeasurment method string, 1
							   {50, 5, 2}, // Sampling Height numeric, 2
							   {55, 5, 0}, // No Entry 0, 0
							   {60, 6, 2}, // Upper Limit numeric, 2
							   {66, 6, 2}}) // Lower Limit numeric, 2
		{
			// The site count is held in a field and only written into the text on save.
			m_NumberOfSites = 0;
		}
		/// <summary>
		/// Vytvori novy MeasurandRecord
		/// </summary>
		internal MeasurandRecord(string measurandCode, string measurandName, string measurandUnit, string measurmendMethod, string samplingHeight, string upperLimit, string lowerLimit) : this()
		{
			// Every argument is trimmed, so a null argument throws NullReferenceException.
			this.MeasurandCode = measurandCode.Trim();
			this.MeasurandName = measurandName.Trim();
			this.MeasurandUnit = measurandUnit.Trim();
			this.MeasurmendMethod = measurmendMethod.Trim();
			this.SamplingHeight = samplingHeight.Trim();
			this.UpperLimit = upperLimit.Trim();
			this.LowerLimit = lowerLimit.Trim();
		}
		#region Public members
		/// <summary>
		/// NumberOfSites
		/// </summary>
		public int NumberOfSites
		{
			get
			{
				return m_NumberOfSites;
			}
			set
			{
				// The limit of 999 matches the three-character width of the site count field.
				if (value < 0 || value > 999)
				{
					throw new ArgumentOutOfRangeException("NumberOfSites", value, "Valid range: <0; 999>.");
				}
				m_NumberOfSites = value;
			}
		}
		/// <summary>
		/// MeasurandCode
		/// </summary>
		public string MeasurandCode
		{
			get
			{
				return GetValueFromRecord(1);
			}
			set
			{
				// Mode 1 left-aligns the code and cuts it to 3 characters.
				SetValueToRecord(1, value);
			}
		}
		/// <summary>
		/// MeasurandName
		/// </summary>
		public string MeasurandName
		{
			get
			{
				return GetValueFromRecord(2);
			}
			set
			{
				SetValueToRecord(2, value);
			}
		}
		/// <summary>
		/// MeasurandUnit
		/// </summary>
		public string MeasurandUnit
		{
			get
			{
				return GetValueFromRecord(3);
			}
			set
			{
				SetValueToRecord(3, value);
			}
		}
		/// <summary>
		/// MeasurmendMethod
		/// </summary>
		public string MeasurmendMethod
		{
			get
			{
				return GetValueFromRecord(4);
			}
			set
			{
				SetValueToRecord(4, value);
			}
		}
		/// <summary>
		/// SamplingHeight
		/// </summary>
		public string SamplingHeight
		{
			get
			{
				return GetValueFromRecord(5);
			}
			set
			{
				SetValueToRecord(5, value);
			}
		}
		/// <summary>
		/// NoEntry
		/// </summary>
		public string NoEntry
		{
			get
			{
				return GetValueFromRecord(6);
			}
			set
			{
				// Field 6 uses mode 0, so setting it drops all text after position 60, including
				// both limits.
				SetValueToRecord(6, value);
			}
		}
		/// <summary>
		/// UpperLimit
		/// </summary>
		public string UpperLimit
		{
			get
			{
				return GetValueFromRecord(7);
			}
			set
			{
				SetValueToRecord(7, value);
			}
		}
		/// <summary>
		/// LowerLimit
		/// </summary>
		public string LowerLimit
		{
			get
			{
				return GetValueFromRecord(8);
			}
			set
			{
				SetValueToRecord(8, value);
			}
		}		
		#endregion
		#region IPersistency Members
		public override void Load(StreamReader stream, ref int currentLine)            
		{
			base.Load(stream, ref currentLine);
			// 1. Number of Sites
			m_NumberOfSites = GetInt32FromRecord(0);
		}
		public override void Save(StreamWriter stream)            
		{
			// The count is written right-aligned into the first 3 characters just before the line
			// is saved.
			SetValueToRecord(0, m_NumberOfSites);
			base.Save(stream);
		}
		#endregion
	}
}
