using System;
using System.IO;
using System.Collections;

namespace GALMEZA.ISO71682ERAW
{
    // ISO Description group
    // ----------------------------------------------------------------------------
    public class DescriptionGroup : IPersistency, IEnumerable
    {
        // atributy
        // --------
        /// <summary>
        /// Reference na nadřazený objekt, potřebuji pro aktualizaci
        /// počtu bloků deskripce v hlavičce.
        /// </summary>
        private ISO71682ERAW  m_ISO71682ERAW;

        /// <summary>
        /// Začátek DescriptionGroup je obsazen bloky DescriptionBlock.
        /// </summary>
        private ArrayList     m_DescriptionBlockColl;


        /// <summary>
        /// Konstructor, objekt nezávisky třída.
        /// </summary>
        /// <param name="iSO71682ERAW"></param>
        internal DescriptionGroup(ISO71682ERAW iSO71682ERAW)
        {
            m_ISO71682ERAW = iSO71682ERAW;
            m_DescriptionBlockColl = new ArrayList(50);
        }

        /// <summary>
        /// Vynuluje DescriptionGroup.
        /// </summary>
        public void Init()
        {
            m_DescriptionBlockColl.Clear();
        }
        public int Count
        {
            get { return (m_DescriptionBlockColl.Count); }
        }

        // Methodes
        // --------

        #region Methodes for original

        // Přidá do sebe další blok
        public DescriptionBlock Add()
        {
            DescriptionBlock newItem = new DescriptionBlock();
            Add(newItem);
            return (newItem);
        }
        // Přidá do sebe další blok
        public DescriptionBlock Add( string measurandCode, string measurandName, string measurandUnit, 
                                                 string measurmendMethod, string samplingHeight, string upperLimit, string lowerLimit)
        {
            DescriptionBlock newItem = new DescriptionBlock(measurandCode, measurandName, measurandUnit, measurmendMethod,
                                                  samplingHeight, upperLimit, lowerLimit);
            Add(newItem);
            return (newItem);
        }

        // Přidá do sebe další blok
        private void Add(DescriptionBlock item)
        {
            m_DescriptionBlockColl.Add(item);
            // Every change to the collection rewrites the header count. Without this, the next
            // Save would write a count that does not match the blocks that follow.
            m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock = m_DescriptionBlockColl.Count;
        }
        // Odebere další blok
        public void Remove(DescriptionBlock item)
        {
            m_DescriptionBlockColl.Remove(item);
            m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock = m_DescriptionBlockColl.Count;
        }
        #endregion
        /// <summary>
        /// Vrátí listu všech DescripcBlok, pokud má measurandCode hodnotu.
        /// </summary>
        /// <param name="measurandCode">Measurand code podle kterého se filtruje. Pokud je prázdný, vrací všechny</param>
        /// <returns>Kolekci DescriptionBlockColl</returns>
        public ArrayList GetDescriptionBlockCollForMeasurandCode(string measurandCode)
        {
            // A null measurandCode throws here. Blank or whitespace-only means no filter, so every
            // block is returned.
            string paramMeasurandCode = measurandCode.Trim();
            bool isFilterMeasurandCode = (paramMeasurandCode.Length > 0);
            ArrayList res = new ArrayList(10);
            foreach (DescriptionBlock item in m_DescriptionBlockColl)
                if (!isFilterMeasurandCode || paramMeasurandCode == item.MeasurandRecord.MeasurandCode.Trim())
                    res.Add(item);
            return (res);
        }

        /// <summary>
        /// Vrátí objekty SiteRecord, které jsou definovány v bloku deskripce a mají 
        /// předanou hodnotu siteCode v sobě definovanou.
        /// </summary>
        /// <param name="siteCode">Hodnota siteCode, pokud je prázdná, vrací všechny SiteRecord deskrpčních bloků.</param>
        public ArrayList GetSiteRecordCollForSiteCode(string siteCode)
        {
            // připraví filtr.
            string paramSiteCode = siteCode.Trim();
            // Empty or whitespace-only returns the site records of every description block.
            // Matching sites from all blocks are collected, so the same site code can appear more
            // than once.
            bool isFilterSite = (paramSiteCode.Length > 0);

            // procházím kolekci bloků deskripce.
            ArrayList resColl = new ArrayList(10);
            foreach (DescriptionBlock blok in m_DescriptionBlockColl)
            {
                // procházíme všechny SiteRecord a hledám.
                foreach (SiteRecord siteRecord in blok)
                {
                    if (!isFilterSite || paramSiteCode == siteRecord.SiteCode.Trim())
                        resColl.Add(siteRecord);
                }
            }
            return (resColl);
        }

        #region IPersistency Members

        /// <summary>
        /// Load, načte kolekci descripcBlok ze streamu.
        /// </summary>
        /// <param name="stream">Stream, ze kterého se načítá.</param>
        /// <param name="currentLine">Kolik řádek už souborem prošlo (od minula prošlo), kvůli výjimce.</param>
        public void Load(StreamReader stream, ref int currentLine)
        {
            // The header must already be loaded; it sets how many blocks are read. Blocks are
            // appended without clearing, so the caller must call Init before loading again.
            for (int i = 1; i <= m_ISO71682ERAW.IdentificationGroup.HeaderRecord.NumberOfDescriptionBlock; i++)
            {
                DescriptionBlock newItem = new DescriptionBlock();
                newItem.Load(stream, ref currentLine);
                // Added straight to the list, not through Add, because the header count is already
                // correct during a load.
                m_DescriptionBlockColl.Add(newItem);
            }
        }
        /// <summary>
        /// Uloží kolekci descripcBlok do streamu.
        /// </summary>
        /// <param name="stream">Stream, do kterého se uložde.</param>
        public void Save(StreamWriter stream)
        {
            foreach (DescriptionBlock item in m_DescriptionBlockColl)
            {
                item.Save(stream);
            }
        }

        #endregion
        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return (m_DescriptionBlockColl.GetEnumerator());
        }

         #endregion

        // indexer
        public DescriptionBlock this[int index]
        {
            get { return (m_DescriptionBlockColl[index] as DescriptionBlock); }
        }

     }
}
