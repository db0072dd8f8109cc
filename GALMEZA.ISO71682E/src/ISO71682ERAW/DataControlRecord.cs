/*
 * Describes one fixed-width data control line as a table of eleven fields passed to Line, and
 * exposes each field as a property that reads or writes through Line by field index. The table
 * rows chain, each starting where the previous one ends, from column 0 to column 65. The four time
 * fields at indexes 4 to 7 are ten columns wide, and OperationChangeDateTime relies on that width
 * when it cuts them into two-character parts. Every property is a string except DataNumber, and
 * loading and saving are left entirely to Line.
 */
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Description of DataControlRecord.
	/// </summary>
    public class DataControlRecord : Line, IPersistency
    {
        /// <summary>
        /// Konstructor, objekt nezávisky třída.
        /// </summary>
        internal DataControlRecord()
            : base(67, new int[,] { { 0, 3, 1 }, 
                                              { 3, 5, 1 }, 
                                              { 8, 3, 2 }, 
                                              { 11, 2, 2 }, 
                                              { 13, 10, 2 }, 
                                              { 23, 10, 2 }, 
                                              { 33, 10, 2 }, 
                                              { 43, 10, 2 }, 
                                              { 53, 4, 2 }, 
                                              { 57, 4, 2 }, 
                                              { 61, 5, 2 } } )
        { }

        /// <summary>
        /// Konstructor
        /// </summary>
        internal DataControlRecord(  string  measurandCode, string siteCode, string dataTypeParameter, string dataTypeCode,
                                                string dataStartTime, string dataDuration, string dataTimeInterval,
                                                string samplingTime, string samplesPerTimeInterval, string multiplicationFactorExponent,
                                                int dataNumber)
            :this()
        {
            // The chained this() call has already built the field table, so each assignment here
            // goes through its property setter into its own slot of the record.
            MeasurandCode                   = measurandCode;
            SiteCode                        = siteCode;
            DataTypeParameter               = dataTypeParameter;
            DataTypeCode                    = dataTypeCode;
            DataStartTime                   = dataStartTime;
            DataDuration                    = dataDuration;
            DataTimeInterval                = dataTimeInterval;
            SamplingTime                    = samplingTime;
            SamplesPerTimeInterval          = samplesPerTimeInterval;
            MultiplicationFactorExponent    = multiplicationFactorExponent;
            DataNumber                      = dataNumber;
        }

        // Property
        public string MeasurandCode
        {
            // Index 0 is the first row of the constructor table, and each property below uses the
            // next index, so reordering rows in the table changes which columns a property maps
            // to.
            get { return (GetValueFromRecord(0)); }
            set { SetValueToRecord(0, value); }
        }
        public string SiteCode
        {
            get { return (GetValueFromRecord(1)); }
            set { SetValueToRecord(1, value); }
        }
        public string DataTypeParameter
        {
            get { return (GetValueFromRecord(2)); }
            set { SetValueToRecord(2, value); }
        }
        public string DataTypeCode
        {
            get { return (GetValueFromRecord(3)); }
            set { SetValueToRecord(3, value); }
        }
        public string DataStartTime
        {
            get { return (GetValueFromRecord(4)); }
            set { SetValueToRecord(4, value); }
        }
        public string DataDuration
        {
            get { return (GetValueFromRecord(5)); }
            set { SetValueToRecord(5, value); }
        }
        public string DataTimeInterval
        {
            get { return (GetValueFromRecord(6)); }
            set { SetValueToRecord(6, value); }
        }
        public string SamplingTime
        {
            get { return (GetValueFromRecord(7)); }
            set { SetValueToRecord(7, value); }
        }
        public string SamplesPerTimeInterval
        {
            get { return (GetValueFromRecord(8)); }
            set { SetValueToRecord(8, value); }
        }
        public string MultiplicationFactorExponent
        {
            get { return (GetValueFromRecord(9)); }
            set { SetValueToRecord(9, value); }
        }
        // DataNumber
        public int DataNumber
        {
            // Unlike the other ten fields this one is exposed as an int: it is read with
            // GetInt32FromRecord and written through the int overload of SetValueToRecord.
            get { return (GetInt32FromRecord(10)); }
            set { SetValueToRecord(10, value); }
        }


        /// <summary>
        /// Both overrides only delegate to Line and add no behaviour of their own, so the layout is
        /// changed through the constructor table, not here.
        /// </summary>
        public override void Load(StreamReader stream, ref int currentLine)
        {
            base.Load(stream, ref currentLine);
        }
        public override void Save(StreamWriter stream)
        {
            base.Save(stream);
        }
    }
}
