using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace GALMEZA.ISO71682ESafe
{
	/// <summary>
	/// Zoznam metod na podporu pri praci ISO71682E
	/// </summary>
	public class ISO71682ESupport
	{
		/// <summary>
		/// Vytvori novy ISO71682ESupport, nie je mozy, vsetke funkcie s static
		/// </summary>
		private ISO71682ESupport()
		{
		}
		/// <summary>
		/// Vrati zoznam miestnych kodov polutantov vo formate DataTable
		///  + ISOcode
		///  + formula
		///  + nameOfPollutant
		///  + unitsOfMeasurement
		///  + averageOver        
		/// </summary>
		/// <returns></returns>
		public static DataTable GetMeasurandCodes()
		{
			// The resource name must match the embedded file exactly, otherwise no stream is found
			// and loading fails.
			XmlDocument doc = GetXMLFromResource("GALMEZA.ISO71682E.ISO71682ESafe.Components.xml");

			DataTable measurandCodes = new DataTable("MeasurandCodes");
			measurandCodes.BeginInit();
			measurandCodes.Columns.Add("ISOcode", typeof(string));
			measurandCodes.Columns.Add("Formula", typeof(string));
			measurandCodes.Columns.Add("NameOfPollutant", typeof(string));
			measurandCodes.Columns.Add("UnitsOfMeasurement", typeof(string));
			measurandCodes.Columns.Add("AverageOver", typeof(string));

			XmlNodeList pollutantNodeColl = doc.SelectNodes("Components/Component");
			foreach (XmlNode pollutantNode in pollutantNodeColl)
			{
				// Each component node must have all five attributes; a missing one throws
				// NullReferenceException.
				measurandCodes.Rows.Add(new object[] {pollutantNode.Attributes["iSOCode"].Value, pollutantNode.Attributes["formula"].Value, pollutantNode.Attributes["nameOfPollutant"].Value, pollutantNode.Attributes["unitsOfMeasurement"].Value, pollutantNode.Attributes["averageOver"].Value});              
			}
			measurandCodes.EndInit();
			return measurandCodes;
		}
		/// <summary>
		/// Vrati zoznam kratkych nazvov a kodov krajin vo formate DataTable (pre vsetky kontinenty)
		/// Polia nasledovne 
		/// OfficialNameInEnglish, ISOCode
		/// </summary>
		/// <returns></returns>
		public static DataTable GetShortNamesAndCodesOfCountries()
		{
			return GetShortNamesAndCodesOfCountries(null);
		}
		/// <summary>
		/// Vrati zoznam kratkych nazvov a kodov krajin vo formate DataTable
		/// Polia nasledovne 
		/// OfficialNameInEnglish, ISOCode, Continent
		/// </summary>
        /// <param name="continent">Pokial nie je null, filtruje sa podla kontinentu</param>
		/// <returns></returns>
		public static DataTable GetShortNamesAndCodesOfCountries(string continent)
		{
			XmlDocument doc = GetXMLFromResource("GALMEZA.ISO71682E.ISO71682ESafe.Countries.xml");

			DataTable countryCodes = new DataTable("Countries");
			countryCodes.BeginInit();
			countryCodes.Columns.Add("OfficialNameInEnglish", typeof(string));
			countryCodes.Columns.Add("Alpha2Code", typeof(string));
			countryCodes.Columns.Add("Continent", typeof(string));

			XmlNodeList nodeColl = doc.SelectNodes("Countries/Country");
			foreach (XmlNode node in nodeColl)
			{
				// A null continent returns every country; otherwise the match is exact and
				// case-sensitive.
				if (continent == null || continent == node.Attributes["continent"].Value)
				{
					countryCodes.Rows.Add(new object[] { node.Attributes["name"].Value, node.Attributes["iso2"].Value, node.Attributes["continent"].Value });
				}
			}
			countryCodes.EndInit();
			return countryCodes;
		}
		/// <summary>
		/// Vrati zoznam skal lokalit vo formate DataTable
		///  + Scale
		///  + Description
		/// </summary>
		public static DataTable GetSiteScales()
		{
			XmlDocument doc = GetXMLFromResource("GALMEZA.ISO71682E.ISO71682ESafe.SiteScales.xml");

			DataTable siteScaleCodes = new DataTable("SiteScales");
			siteScaleCodes.BeginInit();
			siteScaleCodes.Columns.Add("Scale", typeof(int));
			siteScaleCodes.Columns.Add("Description", typeof(string));

			XmlNodeList siteScaleNodeColl = doc.SelectNodes("SiteScales/SiteScale");
			foreach (XmlNode siteScaleNode in siteScaleNodeColl)
			{
				// The scale attribute must be an integer, since the column is typed int.
				siteScaleCodes.Rows.Add(new object[] { System.Convert.ToInt32(siteScaleNode.Attributes["scale"].Value), siteScaleNode.Attributes["description"].Value});
			}
			siteScaleCodes.EndInit();
			return siteScaleCodes;
		}
		/// <summary>
		/// Vrati zoznam kodov datoveho typu vo formate DataTable
		/// Polia nasledovne
		/// Code, DataType
		/// </summary>
		public static DataTable GetDataTypeCodes()
		{
			XmlDocument doc = GetXMLFromResource("GALMEZA.ISO71682E.ISO71682ESafe.DataTypeCodes.xml");

			DataTable typeCodes = new DataTable("DataTypeCodes");
			typeCodes.BeginInit();
			typeCodes.Columns.Add("Code", typeof(int));
			typeCodes.Columns.Add("DataType", typeof(string));

			XmlNodeList dataTypesNodes = doc.SelectNodes("DataTypes/DataType");
			foreach (XmlNode node in dataTypesNodes)
			{
				typeCodes.Rows.Add(new object[] {System.Convert.ToInt32(node.Attributes["code"].Value), node.Attributes["dataType"].Value});
			}
			typeCodes.EndInit();
			return typeCodes;
		}
		/// <summary>
		/// Vrati zoznam definicie pre jednotky DataQualifierValues vo formate DataTable
		/// Polia nasledovne
		/// Code, Value
		/// </summary>
		public static DataTable GetDataQualifierValues()
		{
			XmlDocument doc = GetXMLFromResource("GALMEZA.ISO71682E.ISO71682ESafe.DataQualifierValues.xml");

			DataTable dataQualifierValues = new DataTable("DataQualifierValues");
			dataQualifierValues.BeginInit();
			dataQualifierValues.Columns.Add("Value", typeof(string));
			dataQualifierValues.Columns.Add("DataQualifier", typeof(string));

			XmlNodeList nodes = doc.SelectNodes("DataQualifiers/DataQualifier");
			foreach (XmlNode node in nodes)
			{
				dataQualifierValues.Rows.Add(new object[] {node.Attributes["value"].Value, node.Attributes["dataQualifier"].Value});
			}
			dataQualifierValues.EndInit();
			return dataQualifierValues;
		}

		/// <summary>
		/// Nahra XML subor, ktory je v Resources, do premennej XmlDocument
		/// </summary>
		/// <param name="resourcefileName"></param>
		/// <returns></returns>
		private static XmlDocument GetXMLFromResource(string resourcefileName)
		{
			Assembly thisExe = Assembly.GetExecutingAssembly();
			XmlDocument xmlDocument = new XmlDocument();
			using (Stream file = thisExe.GetManifestResourceStream(resourcefileName))
				xmlDocument.Load(file);
			return xmlDocument;
		}
		/// <summary>
		/// Zisti pocet cifier cisla od desatinheho bodu (napr. 355 vrati 3, 3,55 vrati 1, 0,455 vrati 1 (0 sa zaratava), 0 ecte vrati 1)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int GetCountOfDigit(double value)
		{
			double countOfDigit;
			if (value == 0.0)
			{
				countOfDigit = 1.0;
			}
			else
			{
				// This counts the digits before the decimal point; 355 gives 3, and below one the 0
				// counts, so 0.455 gives 1.
				countOfDigit = Math.Max(1.0, Math.Floor(Math.Log10(Math.Abs(value))) + 1.0);
			}
			// A negative value gets one more place for the sign; -355 gives 4.
			return System.Convert.ToInt32(countOfDigit) + (value < 0 ? 1 : 0);        
		}
		/// <summary>
		/// Vrati exponent vynasobneho faktora, aby value malo zadany maxCountOfDigit
		/// (napr. 12,3; 2) vrati -1
		/// (napr. 1234; 2) vrati 2
		/// </summary>
		/// <param name="value"></param>
		/// <param name="maxCountOfDigit"></param>
		/// <returns></returns>
		public static int GetMultiplicationFactorExponent(double value, int maxCountOfDigit)
		{
			// The exponent is the surplus of digits; 1234 with 2 allowed gives 2, and 12.3 with 2
			// allowed gives 0.
			return GetCountOfDigit(value) - maxCountOfDigit;
		}        
		/// <summary>
		/// Optimalizne value by multiplicationFactorExponent
		/// </summary> 
		/// <param name="value"></param>
		/// <param name="multiplicationFactorExponent"></param>
		/// <returns>Ak je value vacsie ako integer vrati -1</returns>
		public static int CodeByMultiplicationFactorExponent(double value, int multiplicationFactorExponent)
		{
			// The scaled magnitude is rounded down toward zero, so -12.39 with exponent -1 gives
			// -123; it is first rounded to six decimals, so that 0.29 with exponent -2 (28.999...
			// in binary) gives 29 again. A result beyond the Int32 range throws OverflowException.
			return System.Convert.ToInt32(Math.Sign(value) * Math.Floor(Math.Round(Math.Abs(value) * Math.Pow(10, -multiplicationFactorExponent), 6)));
		}
		/// <summary>
		/// Vrati skutocnu hodnotu reprezentovanu value a multiplicationFactorExponent
		/// je to inverzna funkcia k funkcii CodeByMultiplicationFactorExponent
		/// </summary>
		/// <param name="value"></param>
		/// <param name="multiplicationFactorExponent"></param>
		/// <returns></returns>
		public static double DecodeByMultiplicationFactorExponent(int value, int multiplicationFactorExponent)
		{
			// This is the inverse apart from the truncation above; 1234 with exponent -2 gives
			// 12.34.
			return System.Convert.ToDouble(value) * Math.Pow(10, multiplicationFactorExponent);
		}
		/// <summary>
		/// Prevedie formt tvaru
		/// +12 16,53 na +12°16.8
		/// </summary>
		/// <param name="degree"></param>
		/// <param name="minute"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		public static string DMS2GeographicalAngle(int degree, int minute, float second)
		{
			// Degrees of 100 and over get three sign-padded digits, and the seconds lose one
			// decimal place to keep the width.
			string format = ((Math.Abs(degree) < 100) ? "{0:+00;-00;+00}{1:00}{2:00.00}" : "{0:+000;-000;+000}{1:00}{2:00.0}");
			// The invariant culture keeps a dot as the decimal separator on any system locale.
			return string.Format(NumberFormatInfo.InvariantInfo, format, degree, minute, second);
		}
		/// <summary>
		/// Prevedie čas cez parametre na tvar roktsmrd hhmm, napr. 9608230945
		/// </summary>
		/// <param name="year">rok</param>
		/// <param name="month">mesiac</param>
		/// <param name="day">den</param>
		/// <param name="hour">hodina</param>
		/// <param name="minute">minuta</param>
		/// <returns></returns>
		public static string Interval2String(int year, int month, int day, int hour, int minute)
		{
			// Each part is zero-padded to two digits, so a four-digit year gives a longer string.
			return string.Format("{0:00}{1:00}{2:00}{3:00}{4:00}", year, month, day, hour, minute);
		}        
	}
}
