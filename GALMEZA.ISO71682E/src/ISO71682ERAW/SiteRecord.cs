/*
 * Describes one site line inside a description block as a seven-field table passed to Line, and
 * exposes each field as a string property that reads or writes by field index. The rows chain from
 * column 0, each starting where the previous one ends, up to column 60, and SiteName is the widest
 * at twenty columns. Load and Save only delegate to Line.
 */
using System.IO;

namespace GALMEZA.ISO71682ERAW
{
    /// <summary>
    /// Popisuje jeden site record v description bloku
    /// </summary>
    public class SiteRecord : Line, IPersistency
    {
        // nastavím si formát, rozmezí atributu
        internal SiteRecord()
            : base(60, new int[,] { { 0, 5, 1 }, { 5, 20, 1 }, { 25, 4, 2 }, {29, 10, 1}, {39, 11, 1}, {50, 5, 2}, {55, 5, 2} } )
        {}

        // Konstructor
        internal SiteRecord( string siteCode, string siteName, string siteTimeMinusUT, string siteLatitude, string siteLongitude,
                                          string siteAltitude, string siteScale )
            :this()
        {
             // this() has already built the field table, so these setters fill its slots;
             // DescriptionGroup.GetSiteRecordCollForSiteCode later compares the trimmed SiteCode
             // against its filter.
             SiteCode         = siteCode;
             SiteName         = siteName;
             SiteTimeMinusUT  = siteTimeMinusUT;
             SiteLatitude     = siteLatitude;
             SiteLongitude    = siteLongitude;
             SiteAltitude     = siteAltitude;
             SiteScale        = siteScale; 
        }

        /// <summary>
        /// Property
        /// </summary>
        public string SiteCode
        {
            // Indexes 0 to 6 follow the row order of the constructor table, so reordering a row
            // moves a property to other columns.
            get { return (GetValueFromRecord(0)); }
            set { SetValueToRecord(0, value);     }
        }
        public string SiteName
        {
            get { return (GetValueFromRecord(1)); }
            set { SetValueToRecord(1, value);     }
        }
        public string SiteTimeMinusUT
        {
            get { return (GetValueFromRecord(2)); }
            set { SetValueToRecord(2, value);     }
        }
        public string SiteLatitude
        {
            get { return (GetValueFromRecord(3)); }
            set { SetValueToRecord(3, value);     }
        }
        public string SiteLongitude
        {
            get { return (GetValueFromRecord(4)); }
            set { SetValueToRecord(4, value);     }
        }
        public string SiteAltitude
        {
            get { return (GetValueFromRecord(5)); }
            set { SetValueToRecord(5, value);     }
        }
        public string SiteScale
        {
            get { return (GetValueFromRecord(6)); }
            set { SetValueToRecord(6, value);     }
        }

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
