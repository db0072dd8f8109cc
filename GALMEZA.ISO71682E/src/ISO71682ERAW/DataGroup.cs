using System;
using System.IO;
using System.Collections;

namespace GALMEZA.ISO71682ERAW
{
    /// <summary>
    /// ISO data group, předepsaný formát záznamu.
    /// </summary>
    public class DataGroup : IPersistency, IEnumerable
    {
        // atributy
        // --------
        private ArrayList     m_DataBlockColl;

        // jen pro update global infa
        private ISO71682ERAW  m_ISO71682ERAW;

        // Konstructor, protože u někho se nachazím.
        internal DataGroup(ISO71682ERAW iSO71682ERAW)
        {
            m_DataBlockColl = new ArrayList();
            m_ISO71682ERAW = iSO71682ERAW;
        }

        /// <summary>
        /// Vynuluje DataGroup.
        /// </summary>
        public void Init()
        {
            m_DataBlockColl.Clear();
        }
        public int Count
        {
            get { return (m_DataBlockColl.Count); }
        }

        #region Methodes for work data group

        /// <summary>
        /// Přidá datový  blok do kolekce.
        /// </summary>
        /// <param name="item">Data blok na přidání.</param>
        public void Add(DataBlock item)
        {
            m_DataBlockColl.Add(item);
            // Every change to the collection rewrites the header count, so Save and a later Load
            // stay consistent.
            m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDataBlock = m_DataBlockColl.Count;
        }

        /// <summary>
        /// Přidá data blok do kolekce a vrací ho.
        /// </summary>
        public DataBlock Add()
        {
            DataBlock dataBlock = new DataBlock();
            Add(dataBlock);
            return (dataBlock);
        }

        /// <summary>
        /// Odebere datový blok z kolekce.
        /// </summary>
        /// <param name="item">Data blok na jebrání.</param>
        public void Remove(DataBlock item)
        {
            m_DataBlockColl.Remove(item);
            m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDataBlock = m_DataBlockColl.Count;
        }

        /// <summary>
        /// Indexer kolekce.
        /// </summary>
        public DataBlock this[int index]
        {
            get { return ( m_DataBlockColl[index] as DataBlock); }
        }

        /// <summary>
        /// Vrátí kolekci dat bloků se zadaným filtrem (v MeasurandCode nebo v Site Code).
        /// </summary>
        /// <param name="measurandCode">Measurand Code, pokud je prázdný, nefiltruje na něj.</param>
        /// <param name="siteCode">Site Code, pokud je prázdný, nefiltruje na něj.</param>
        /// <returns>Kolekce datových bloků.</returns>
        public ArrayList GetDataBlockCollFor(string measurandCode, string siteCode)
        {
            // připraví filtry
            string paramMeasurandCode = measurandCode.Trim();
            bool isFilterMeasurandCode = (paramMeasurandCode.Length > 0);
            string paramSiteCode = siteCode.Trim();
            bool isFilterSite = (paramSiteCode.Length > 0);

            // Prohledává pole datových bloků.
            ArrayList resColl = new ArrayList(20);
            foreach (DataBlock item in m_DataBlockColl)
            {
                // Both filters must pass, and both compare trimmed values because the fields are
                // stored padded.
                if (!isFilterMeasurandCode || (item.DataControlRecord.MeasurandCode.Trim() == paramMeasurandCode))
                    if (!isFilterSite || (item.DataControlRecord.SiteCode.Trim() == paramSiteCode))
                        resColl.Add(item);
            }
            return (resColl);
        }

        /// <summary>
        /// Vrátí kolekci dat bloků se zadaným filtrem v MeasurandCode.
        /// </summary>
        /// <returns>Kolekce datových bloků.</returns>
        public ArrayList GetDataBlockCollForMeasurandCode(string measurandCode)
        {
            return( GetDataBlockCollFor(measurandCode, string.Empty));
        }

        /// <summary>
        /// Vrátí kolekci dat bloků se zadaným filtrem.v SiteCode
        /// </summary>
        /// <returns>Kolekce datových bloků.</returns>
        public ArrayList GetDataBlockCollForSiteCode(string siteCode)
        {
            return (GetDataBlockCollFor(string.Empty, siteCode));
        }

        #endregion

        #region IPersistency Members

        public void Load(StreamReader stream, ref int currentLine)
        {
            // The loop count comes from the header, which must already be loaded. Blocks are
            // appended, so Init must be called before loading again.
            for (int i = 1; i <= m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDataBlock; i++)
            {
                DataBlock newDataBlock = new DataBlock();
                newDataBlock.Load(stream, ref currentLine);
                m_DataBlockColl.Add(newDataBlock);
            }
        }

        public void Save(StreamWriter stream)
        {
            foreach (DataBlock item in m_DataBlockColl)
            {
                item.Save(stream);
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return (m_DataBlockColl.GetEnumerator());
        }

        #endregion
    }

}
