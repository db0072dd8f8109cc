using System;
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Replacement Name List
	/// Dlzka 30 (6 * 5)
	/// </summary>
	public partial class RNLRecord: Line, IPersistency
	{
		/// <summary>
		/// Vytvori novy RNLRecord
		/// </summary>
		internal RNLRecord() :
			base(6 * 5, 
				// Position, Length, Align : (0 = left, 1 = left trim, 2 = right trim, 3 = none)
				new int[6, 3] {{0 * 5, 5, 2}, // Record Code, 2
							   {1 * 5, 5, 3}, // Replacement for "Data for", 3
							   {2 * 5, 5, 3}, // Replacement for "Period for", 3
							   {3 * 5, 5, 3}, // Replacement for "Site Code", 3
							   {4 * 5, 5, 3}, // Replacement for "Measurand Code", 3
							   {5 * 5, 5, 3}} // Replacement for "Measurand Definition String", 3
			)
		{
		}
		#region Public members
		/// <summary>
		/// RecordCode = 88888
		/// </summary>
		public string RecordCode
		{
			get
			{
				return GetValueFromRecord(0);
			}
			set
			{
				// Mode 2 right-aligns the code in five characters.
				SetValueToRecord(0, value);
			}
		}
		/// <summary>
		/// DataFor, NotEntry
		/// </summary>
		public string DataFor
		{
			get
			{
				return GetValueFromRecord(1);
			}
			set
			{
				// Mode 3 keeps blanks and only pads or cuts on the right, so a replacement name
				// keeps its exact spacing.
				SetValueToRecord(1, value);
			}
		}
		/// <summary>
		/// PeriodFor, NotEntry
		/// </summary>
		public string PeriodFor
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
		/// SiteCode, NotEntry
		/// </summary>
		public string SiteCode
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
		/// MeasurandCode, NotEntry
		/// </summary>
		public string MeasurandCode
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
		/// MeasurandDefinitionString, NoEntry
		/// </summary>
		public string MeasurandDefinitionString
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
		#endregion
	}
}
