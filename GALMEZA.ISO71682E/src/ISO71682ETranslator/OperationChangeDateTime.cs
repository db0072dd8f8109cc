/*
 * Rewrites chosen two-character parts of one time field in the data control records of a loaded
 * ISO file, and stores its settings as XML attributes. Operate selects data blocks by measurand
 * and site code, turns the search mask into a regular expression, picks the field named by
 * ChangeTarget and, where the mask matches, rebuilds the value with GetNewValue. GetNewValue cuts
 * the ten-character value into year, month, day, hour and minute pairs and swaps in each pair
 * whose flag is set. Save, Load and Clone carry the same fourteen settings.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using GALMEZA.Library;
using GALMEZA.ISO71682ERAW;

namespace GALMEZA.ISO71682ETranslator
{
    public class OperationChangeDateTime : OperationItem, IXmlPersistency
    {
        // Konstanty pro Persistency.
        private const string attrKeyMeasurandCode = "measurandCode";
        /// <summary>
        /// Attribute names written to the XML node; renaming one stops Load from finding values
        /// saved under the old name.
        /// </summary>
        private const string attrKeySiteCode = "siteCode";
        private const string attrKeySearchMask = "SearchMask";
        private const string attrKeyIsChangeMinute = "isChangeMinute";
        private const string attrKeyIsChangeHour = "isChangeHour";
        private const string attrKeyIsChangeDay = "isChangeDay";
        private const string attrKeyIsChangeMonth = "isChangeMonth";
        private const string attrKeyIsChangeYear = "isChangeYear";
        private const string attrKeyNewMinute = "newMinute";
        private const string attrKeyNewHour = "newHour";
        private const string attrKeyNewDay = "newDay";
        private const string attrKeyNewMonth = "newMonth";
        private const string attrKeyNewYear = "newYear";
        private const string attrKeyChangeTarget = "changeTarget";

        // Atributty
        private bool               m_IsChangeMinute = false;
        private bool               m_IsChangeHour = false;
        private bool               m_IsChangeDay  = false;
        private bool               m_IsChangeMonth = false;
        private bool               m_IsChangeYear = false;
        private string             m_MeasurandCode = String.Empty;
        private string             m_SiteCode      = String.Empty;
        /// <summary>
        /// The ten asterisks become ten dots in Operate, which match any value of at least ten
        /// characters, so by default every selected block is changed.
        /// </summary>
        private string             m_SearchMask = "**********";
        /// <summary>
        /// New parts are kept as text and used as given after trimming and space padding in
        /// GetNewValue, with no numeric or range check in this class.
        /// </summary>
        private string             m_NewMinute = String.Empty;
        private string             m_NewHour   = String.Empty;
        private string             m_NewDay    = String.Empty;
        private string             m_NewMonth  = String.Empty;
        private string             m_NewYear   = String.Empty;
        private ChangeTargetEnum   m_ChangeTarget = ChangeTargetEnum.DataTimeInterval;

        /// <summary>
        /// Each member selects one of the four ten-column time fields of DataControlRecord; Save
        /// stores the member name, so renaming a member breaks loading of settings saved earlier.
        /// </summary>
        public enum ChangeTargetEnum {DataStartTime, DataDuration, DataTimeInterval, SamplingTime}

        // Konstructor
        public OperationChangeDateTime()
        {
            m_Name = "Změnit: Date";
            m_Description = "Modul pro změnu 'Data start time', 'Data duration', 'Date time interval' a 'Sampling time'.";
        }
        // ---- Properties
        public string SiteCode
        {
            set { m_SiteCode = value; }
            get { return (m_SiteCode); }
        }
        public string MeasurandCode
        {
            set { m_MeasurandCode = value; }
            get { return (m_MeasurandCode); }
        }
        public bool IsChangeYear
        {
            get { return m_IsChangeYear; }
            set { m_IsChangeYear = value;}
        }
        public bool IsChangeMonth
        {
            get { return m_IsChangeMonth; }
            set { m_IsChangeMonth = value; }
        }
        public bool IsChangeDay
        {
            get { return m_IsChangeDay; }
            set { m_IsChangeDay = value; }
        }
        public bool IsChangeHour
        {
            get { return m_IsChangeHour; }
            set { m_IsChangeHour = value; }
        }
        public bool IsChangeMinute
        {
            get { return m_IsChangeMinute; }
            set { m_IsChangeMinute = value; }
        }
        public string NewYear
        {
            get { return m_NewYear;  }
            set { m_NewYear = value; }
        }
        public string NewMonth
        {
            get { return m_NewMonth; }
            set { m_NewMonth = value; }
        }
        public string NewDay
        {
            get { return m_NewDay; }
            set { m_NewDay = value; }
        }
        public string NewHour
        {
            get { return m_NewHour; }
            set { m_NewHour = value; }
        }
        public string NewMinute
        {
            get { return m_NewMinute; }
            set { m_NewMinute = value; }
        }
        public string SearchMask
        {
            get { return m_SearchMask; }
            set { m_SearchMask = value; }
        }
        public ChangeTargetEnum ChangeTarget
        {
            get { return (m_ChangeTarget); }
            set { m_ChangeTarget = value; }
        }
        
        // Methods
        public override void Operate(FileItem fileItem)
        {
            // GetDataBlockCollFor trims both codes and treats an empty code as no filter, so with
            // both codes empty every data block is processed.
            System.Collections.ArrayList dataBlockColl = null;

            // Najde bloky ke zpracování
            dataBlockColl = fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollFor(m_MeasurandCode, m_SiteCode);

            // Nastaví a aktivuje masku.
            string searchPattern = m_SearchMask.Replace("*", ".");
            // Only '*' is turned into the regex wildcard '.', and other mask characters keep their
            // regex meaning. The pattern has no ^ or $, so a match may start anywhere in the
            // value: mask "07********" matches any value containing "07" followed by at least
            // eight more characters.
            Regex searchRegex = new Regex(searchPattern);

            // Zpracuje všechny bloky
            DataControlRecord dataControlRecord;
            string oldValue;
            // Blocks are changed in place, because the list from GetDataBlockCollFor holds the
            // same DataBlock objects as the DataGroup.
            foreach (DataBlock dataBlock in dataBlockColl)
            {
                dataControlRecord = dataBlock.DataControlRecord;
                // Only the one field named by ChangeTarget is tested and rewritten per block; the
                // four cases differ only in which DataControlRecord property they read and set.
                switch (m_ChangeTarget)
                {
                    case ChangeTargetEnum.DataStartTime:
                        oldValue = dataControlRecord.DataStartTime;
                        if (searchRegex.IsMatch(oldValue))
                            dataControlRecord.DataStartTime = GetNewValue(oldValue);
                        break;

                    case ChangeTargetEnum.DataDuration:
                        oldValue = dataControlRecord.DataDuration;
                        if (searchRegex.IsMatch(oldValue))
                            dataControlRecord.DataDuration = GetNewValue(oldValue);
                        break;

                    case ChangeTargetEnum.DataTimeInterval:
                        oldValue = dataControlRecord.DataTimeInterval;
                        if (searchRegex.IsMatch(oldValue))
                            dataControlRecord.DataTimeInterval = GetNewValue(oldValue);
                        break;

                    case ChangeTargetEnum.SamplingTime:
                        oldValue = dataControlRecord.SamplingTime;
                        if (searchRegex.IsMatch(oldValue))
                            dataControlRecord.SamplingTime = GetNewValue(oldValue);
                        break;
                }
            }
        }
        /// <summary>
        /// Each part kept from oldValue is cut from a fixed position, so oldValue needs at least
        /// ten characters or Substring throws ArgumentOutOfRangeException. Changed parts are
        /// trimmed and left-padded with spaces to two characters but never shortened, so a
        /// three-character new value makes the result longer. Example: old "0703151230" with only
        /// IsChangeDay set and NewDay "5" gives "07" + "03" + " 5" + "12" + "30" = "0703 51230".
        /// </summary>
        private string GetNewValue(string oldValue)
        {
            string year  = (m_IsChangeYear  ? m_NewYear.Trim().PadLeft(2, ' ')  : oldValue.Substring(0, 2));
            string month = (m_IsChangeMonth ? m_NewMonth.Trim().PadLeft(2, ' ') : oldValue.Substring(2, 2));
            string day   = (m_IsChangeDay   ? m_NewDay.Trim().PadLeft(2, ' ')   : oldValue.Substring(4, 2));
            string hour  = (m_IsChangeHour  ? m_NewHour.Trim().PadLeft(2, ' ')  : oldValue.Substring(6, 2));
            string min   = (m_IsChangeMinute? m_NewMinute.Trim().PadLeft(2, ' '): oldValue.Substring(8, 2));
            return (year + month + day + hour + min);
        }
        /// <summary>
        /// Base settings go first, then each field as an attribute under its constant key; the
        /// booleans are passed as bool and ChangeTarget as its member name.
        /// </summary>
        public override void Save(XmlNode node)
        {
            // Uložím base
            base.Save(node);

            // Uložím sebe.
            MyXml.SetAttribute(node, attrKeyMeasurandCode, m_MeasurandCode);
            MyXml.SetAttribute(node, attrKeySiteCode, m_SiteCode);
            MyXml.SetAttribute(node, attrKeySearchMask, m_SearchMask);
            MyXml.SetAttribute(node, attrKeyIsChangeMinute, m_IsChangeMinute);
            MyXml.SetAttribute(node, attrKeyIsChangeHour, m_IsChangeHour);
            MyXml.SetAttribute(node, attrKeyIsChangeDay, m_IsChangeDay);
            MyXml.SetAttribute(node, attrKeyIsChangeMonth, m_IsChangeMonth);
            MyXml.SetAttribute(node, attrKeyIsChangeYear, m_IsChangeYear);
            MyXml.SetAttribute(node, attrKeyNewMinute, m_NewMinute);
            MyXml.SetAttribute(node, attrKeyNewHour, m_NewHour);
            MyXml.SetAttribute(node, attrKeyNewDay, m_NewDay);
            MyXml.SetAttribute(node, attrKeyNewMonth, m_NewMonth);
            MyXml.SetAttribute(node, attrKeyNewYear, m_NewYear);
            MyXml.SetAttribute(node, attrKeyChangeTarget, m_ChangeTarget.ToString());
        }
        /// <summary>
        /// Base settings are read first, in the same order as Save writes them.
        /// </summary>
        public override void Load(System.Xml.XmlNode node)
        {
            // Načtu base
            base.Load(node);

            // Načtu sebe.
            m_MeasurandCode   = MyXml.GetAttribute(node, attrKeyMeasurandCode, m_MeasurandCode);
            m_SiteCode        = MyXml.GetAttribute(node, attrKeySiteCode, m_SiteCode);
            m_SearchMask      = MyXml.GetAttribute(node, attrKeySearchMask, m_SearchMask);
            m_IsChangeMinute  = MyXml.GetAttribute(node, attrKeyIsChangeMinute, m_IsChangeMinute);
            m_IsChangeHour    = MyXml.GetAttribute(node, attrKeyIsChangeHour, m_IsChangeHour);
            m_IsChangeDay     = MyXml.GetAttribute(node, attrKeyIsChangeDay, m_IsChangeDay);
            m_IsChangeMonth   = MyXml.GetAttribute(node, attrKeyIsChangeMonth, m_IsChangeMonth);
            m_IsChangeYear    = MyXml.GetAttribute(node, attrKeyIsChangeYear, m_IsChangeYear);
            m_NewMinute       = MyXml.GetAttribute(node, attrKeyNewMinute, m_NewMinute);
            m_NewHour         = MyXml.GetAttribute(node, attrKeyNewHour, m_NewHour);
            m_NewDay          = MyXml.GetAttribute(node, attrKeyNewDay, m_NewDay);
            m_NewMonth        = MyXml.GetAttribute(node, attrKeyNewMonth, m_NewMonth);
            m_NewYear         = MyXml.GetAttribute(node, attrKeyNewYear, m_NewYear);
            // Enum.Parse turns the stored member name back into ChangeTargetEnum and throws
            // ArgumentException for a name that is not a member, so a node with an unknown
            // changeTarget fails to load.
            m_ChangeTarget    = (ChangeTargetEnum)Enum.Parse(typeof(ChangeTargetEnum), MyXml.GetAttribute(node, attrKeyChangeTarget, m_ChangeTarget.ToString()));
        }
        /// <summary>
        /// The new instance gets its name and description from its constructor, and the fourteen
        /// settings are copied through the properties; they are all strings, bools or an enum, so
        /// the copy shares no mutable state with the source.
        /// </summary>
        public override object Clone()
        {
            OperationChangeDateTime newObject = new OperationChangeDateTime();
            
            newObject.MeasurandCode = m_MeasurandCode;
            newObject.SiteCode = m_SiteCode;
            newObject.SearchMask = m_SearchMask;
            newObject.IsChangeMinute = m_IsChangeMinute;
            newObject.IsChangeHour = m_IsChangeHour;
            newObject.IsChangeDay = m_IsChangeDay;
            newObject.IsChangeMonth = m_IsChangeMonth;
            newObject.IsChangeYear = m_IsChangeYear;
            newObject.NewMinute = m_NewMinute;
            newObject.NewHour = m_NewHour;
            newObject.NewDay = m_NewDay;
            newObject.NewMonth = m_NewMonth;
            newObject.NewYear = m_NewYear;
            newObject.ChangeTarget = m_ChangeTarget;

            return (newObject);
        }
        public override string ToString()
        {
            // Blank codes are replaced by a placeholder, since GetDataBlockCollFor treats them as
            // no filter.
            string measurandCode = (m_MeasurandCode.Trim().Length == 0) ? "<všechny>" : m_MeasurandCode.Trim();
            string siteCode = (m_SiteCode.Trim().Length == 0) ? "<všechny>" : m_SiteCode.Trim();
            // GetNewValue on ten asterisks shows kept parts as '*' and changed parts as their new
            // values; with only NewDay "5" set this gives "**** 5****".
            string res = string.Format("Pro Measurand code: '{0}', Site code: '{1}', Mask: '{2}' v '{3}' změnit na: '{4}'",
                                                       measurandCode, siteCode, m_SearchMask, m_ChangeTarget, GetNewValue("**********"));
            return (res);
        }
    }
}
