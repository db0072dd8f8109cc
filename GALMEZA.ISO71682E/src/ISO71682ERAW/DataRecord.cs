using System;
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// DataRecord
	/// Dlzka = 72 (6 * 12)
	/// A hodnota v kazdom zaznamove na 6 pozicii
	/// 1 pozicia = priznak (data qualifier)
	/// 5 pozicii = hodnota zarovnana vlavo, biele znaky B
	/// Priklad: B98765
	/// </summary>
	public class DataRecord: Line, IPersistency
	{
		/// <summary>
		/// Vytvori novy DataRecord
		/// </summary>
		internal DataRecord() :
			base(72,
			// Position, Length, Align : (0 = left, 1 = left trim, 2 = right trim, 3 = none)
			new int[12, 3] {{0*6, 6, 3},
							{1*6, 6, 3},
							{2*6, 6, 3},
							{3*6, 6, 3},
							{4*6, 6, 3},
							{5*6, 6, 3},
							{6*6, 6, 3},
							{7*6, 6, 3},
							{8*6, 6, 3},
							{9*6, 6, 3},
							{10*6, 6, 3},
							{11*6, 6, 3}}
			)
		{            
		}
		#region Public members

		/// <summary>
		/// Nastavi value a dataQualifier do zadaneho indexu
		/// </summary>
		/// <param name="index">Zadany index</param>
		/// <param name="value">Value hodnota</param>
		/// <param name="dataQualifier">DataQualifier hodnota</param>
		public void SetValue(int index, string value, string dataQualifier)
		{
			// The qualifier must be exactly one character, so the 1 + 5 layout of each 6-character
			// cell holds.
			if (dataQualifier.Length != 1)
			{
				throw new ArgumentException(@"Invalid length. Correct is only 1.", dataQualifier);
			}
			string val = value.Trim();
			// Five characters is the width of the value part; a signed code such as -12345 is 6
			// characters and is rejected.
			if (val.Length > 5)
			{
				throw new ArgumentException(@"Invalid length. Correct is less than or equal to 5.", value);
			}
			// The value is right-aligned in 5 places after the qualifier; "B" and 42 give "B
			// 42".
			SetValueToRecord(index, dataQualifier + val.Trim().PadLeft(5, ' '));
		}
		/// <summary>
		/// Nastavi value a dataQualifier do zadaneho indexu
		/// </summary>
		/// <param name="index">Zadany index</param>
		/// <param name="value">Value hodnota</param>
		/// <param name="dataQualifier">DataQualifier hodnota</param>
		public void SetValue(int index, int value, string dataQualifier)
		{
			SetValue(index, System.Convert.ToString(value), dataQualifier);
		}
		/// <summary>
		/// Nastavi value a dataQualifier do zadaneho indexu
		/// </summary>
		/// <param name="index">Zadany index</param>
		/// <param name="value">Value hodnota</param>
		/// <param name="dataQualifier">DataQualifier hodnota</param>
		/// <param name="multiplicationFactorExponent">Exponent vynasobneho faktora</param>
		public void SetValue(int index, double value, string dataQualifier, int multiplicationFactorExponent)
		{
			int code = ISO71682ESafe.ISO71682ESupport.CodeByMultiplicationFactorExponent(value, multiplicationFactorExponent);
			SetValue(index, System.Convert.ToString(code), dataQualifier);
		}
		/// <summary>
		/// Vrati value a dataQualifier z zadaneho indexu
		/// </summary>
		/// <param name="index">Zadany index</param>
		/// <param name="dataQualifier">DataQualifier hodnota</param>
		/// <returns>Value hodnota</returns>
		public string GetValue(int index, out string dataQualifier)
		{
			string text = GetValueFromRecord(index);
			// The first character is the qualifier and the rest is the value; an empty cell makes
			// Substring throw.
			string value = text.Substring(1).Trim();
			dataQualifier = text.Substring(0, 1);
			return value;
		}
		/// <summary>
		/// String = string.Empty, int = 0 ak hodnota nie je integer
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="dataQualifier">DataQualifier</param>
		/// <param name="isCorrect">Uspesnost konvertovania</param>
		/// <returns>int</returns>
		public int GetValue(int index, out string dataQualifier, out bool isCorrect)
		{
			int value = 0;
			try
			{
				dataQualifier = string.Empty;
				// An empty or non-numeric value is reported through isCorrect = false instead of
				// throwing.
				value = System.Convert.ToInt32(GetValue(index, out dataQualifier));
				isCorrect = true;
			}
			catch
			{
				dataQualifier = string.Empty;
				value = 0;
				isCorrect = false;
			}
			return value;
		}
		/// <summary>
		/// String = string.Empty, int = 0 ak hodnota nie je value
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="dataQualifier">DataQualifier</param>
		/// <param name="isCorrect">Uspesnost konvertovania</param>
		/// <param name="multiplicationFactorExponent">Exponent vynasobneho faktora</param>
		/// <returns>double</returns>
		public double GetValue(int index, out string dataQualifier, out bool isCorrect, int multiplicationFactorExponent)
		{
			double value = 0;
			try
			{
				// The result is decoded as code × 10^exponent; a code of 1234 with exponent -2
				// gives 12.34.
				value = ISO71682ESafe.ISO71682ESupport.DecodeByMultiplicationFactorExponent(GetValue(index, out dataQualifier, out isCorrect), multiplicationFactorExponent);
			}
			catch
			{
				dataQualifier = string.Empty;
				value = 0;
				isCorrect = false;
			}
			return value;
		}
		/// <summary>
		/// Pocet hodnot
		/// </summary>
		public int Count
		{
			get
			{
				// This counts only whole 6-character cells; a 70-character line gives 11.
				return System.Convert.ToInt32(Math.Floor(this.Text.Length / 6f));
			}
		}
		/// <summary>
		/// Vrati text riadku
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Text;
		}
		#endregion
		#region IPersistency Members
		public override void Load(StreamReader stream, ref int currentLine)            
		{
			base.Load(stream, ref currentLine);
		}
		public override void Save(StreamWriter stream)            
		{
			base.Save(stream);
		}
		#endregion
	}
}
