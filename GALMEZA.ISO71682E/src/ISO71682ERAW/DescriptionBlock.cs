using System.IO;
using System.Collections;

namespace GALMEZA.ISO71682ERAW
{
	/// <summary>
	/// Description Block
	/// </summary>
	public class DescriptionBlock: IPersistency, IEnumerable
	{
		#region Private members
		/// <summary>
		/// SiteRecord collection
		/// </summary>
		private ArrayList m_SiteRecordColl;
		/// <summary>
		/// MeasurandRecord
		/// </summary>
		private MeasurandRecord m_MeasurandRecord;
		#endregion
		/// <summary>
		/// Vytvori novy DescriptionBlock
		/// </summary>        
		internal DescriptionBlock()
		{
			m_MeasurandRecord = new MeasurandRecord();
			m_SiteRecordColl = new ArrayList(5);
		}
		/// <summary>
		/// Vytvori novy DescriptionBlock
		/// </summary>
		internal DescriptionBlock(string measurandCode, string measurandName, string measurandUnit, string measurmendMethod, string samplingHeight, string upperLimit, string lowerLimit)
		{
			m_MeasurandRecord = new MeasurandRecord(measurandCode, measurandName, measurandUnit, measurmendMethod, samplingHeight, upperLimit, lowerLimit);
			m_SiteRecordColl = new ArrayList(5);
		}

		#region Public members
		/// <summary>
		/// MeasurandRecord
		/// </summary>
		public MeasurandRecord MeasurandRecord
		{
			get
			{
				return m_MeasurandRecord;
			}
		}
        /// <summary>
        /// Prida novy SiteRecord
        /// </summary>
        public SiteRecord Add()
        {
            SiteRecord site = new SiteRecord();
            Add(site);
            return site;
        }
        /// <summary>
        /// Prida novy SiteRecord
        /// </summary>
        public SiteRecord Add(string siteCode, string siteName, string siteTimeMinusUT, string siteLatitude, string siteLongitude, string siteAltitude, string siteScale)
        {
            SiteRecord site = new SiteRecord(siteCode, siteName, siteTimeMinusUT, siteLatitude, siteLongitude, siteAltitude, siteScale);
            Add(site);
            return site;
        }
		/// <summary>
		/// Prida novy SiteRecord
		/// </summary>
		private void Add(SiteRecord item)
		{
			m_SiteRecordColl.Add(item);
			// The measurand's site count follows the list after every add or remove, so a saved
			// file declares as many site lines as follow it.
			m_MeasurandRecord.NumberOfSites = m_SiteRecordColl.Count;            
		}
		/// <summary>
		/// Odtrani SiteRecord
		/// </summary>
		/// <param name="item"></param>
		public void Remove(SiteRecord item)
		{            
			// Removing an item not in the list changes nothing, and the count is simply written
			// back.
			m_SiteRecordColl.Remove(item);
			m_MeasurandRecord.NumberOfSites = m_SiteRecordColl.Count;            
		}
		/// <summary>
		/// Pocet vo vlastPocetVlastnosti
		/// </summary>
		public int Count
		{
			get
			{
				return m_SiteRecordColl.Count;
			}
		}
		#endregion

		#region IPersistency Members

		/// <summary>
		/// Nacita z textoveho suboru
		/// </summary>
		public void Load(StreamReader stream, ref int currentLine)            
		{
			// The measurand line must be read first, because its site count decides how many site
			// lines follow.
			m_MeasurandRecord.Load(stream, ref currentLine);
			// A site count of zero reads no site lines; the list is not cleared, so loading twice
			// into one block appends.
			for (int index=1; index <= m_MeasurandRecord.NumberOfSites; index++)
			{                
				SiteRecord site = new SiteRecord();
				site.Load(stream, ref currentLine);
				m_SiteRecordColl.Add(site);
			}
		}
		/// <summary>
		/// Ulozi do textoveho suboru
		/// </summary>
		public void Save(StreamWriter stream)
		{
			// The measurand is saved with the count kept by Add and Remove, which matches the
			// number of site lines written after it.
			m_MeasurandRecord.Save(stream);
			foreach(SiteRecord site in m_SiteRecordColl)
			{
				site.Save(stream);
			}
			
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Vrati enumerator
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_SiteRecordColl.GetEnumerator();
		}

		#endregion

		#region Indexer
		/// <summary>
		/// Site pre index
		/// </summary>
		public SiteRecord this[int index]
		{
			get
			{
				return m_SiteRecordColl[index] as SiteRecord;
			}
		}
		#endregion
	}
}
