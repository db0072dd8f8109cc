using System;
using System.IO;
using System.Collections;

namespace GALMEZA.ISO71682ERAW
{
    // ISO Comment group
    // ----------------------------------------------------------------------------
    public class CommentGroup : IPersistency, IEnumerable
    {
        // atributy
        // --------
        private CommentControlRecord    m_CommentControlRecord;
        private ArrayList               m_CommentRecordColl;

        /// <summary>
        /// Konstructor, objekt nezávisky třída.
        /// </summary>
        internal CommentGroup()
        {
            m_CommentControlRecord = new CommentControlRecord();
            m_CommentRecordColl = new ArrayList(5);
        }
        public CommentControlRecord CommentControlRecord
        {
            get { return (m_CommentControlRecord); }
        }

        /// <summary>
        /// Vynuluje CommentGroup.
        /// </summary>
        public void Init()
        {
            m_CommentRecordColl.Clear();
            m_CommentControlRecord.CommentLines = 0;
         }
        public int Count
        {
            get { return (m_CommentRecordColl.Count); }
        }

        // Methodes
        // --------

        // Přidá do sebe další komentář
        public DescriptionRecord Add(string text)
        {
            DescriptionRecord newItem = new DescriptionRecord();
            newItem.SetValueToRecord(0, text);
            m_CommentRecordColl.Add(newItem);
            // Keeps the control record's line count equal to the number of comments, because Load
            // reads exactly that many lines after the control record.
            m_CommentControlRecord.CommentLines = m_CommentRecordColl.Count;
            return (newItem);
        }

        /// <summary>
        /// Přidá do kolekce další položku s datem a časem a předeným textem.
        /// </summary>
        /// <param name="prefix">Textový prefix který se přidaná před time stamp.</param>
        /// <param name="suffix">Textový suffix který se přidá za time stamp.</param>
        public void AddTimeStamp(string prefix, string suffix)
        {
            // Uses local time, to the second, and the format does not depend on culture.
            Add(prefix + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + suffix);
        }
        public void AddTimeStamp(string prefix)
        {
            AddTimeStamp(prefix, string.Empty);
        }
        public void AddTimeStamp()
        {
            AddTimeStamp(string.Empty, string.Empty);
        }

        /// <summary>
        /// Odebere z kolekce komentařů na určité pozici.
        /// </summary>
        /// <param name="index">Pozice kterou chcete odebrat.</param>
        public void RemoveAt(int index)
        {
            // An index out of range throws and leaves the count unchanged.
            m_CommentRecordColl.RemoveAt(index);
            m_CommentControlRecord.CommentLines = m_CommentRecordColl.Count;
        }

        #region IPersistency Members

        public void Load(StreamReader stream, ref int currentLine)
        {
            m_CommentControlRecord.Load(stream, ref currentLine);
            // The control record is read first because its CommentLines value decides how many
            // comment lines follow. Existing items are not cleared here.
            for (int i = 1; i <= m_CommentControlRecord.CommentLines; i++)
            {
                // Načtu jeden line
                DescriptionRecord newItem = new DescriptionRecord();
                newItem.Load(stream, ref currentLine);

                // Přidám do pole
                m_CommentRecordColl.Add(newItem);
            }
        }
        public void Save(StreamWriter stream)
        {
            m_CommentControlRecord.Save(stream);
            // Items are written as base Line, so any Line subtype stored in the list is accepted.
            foreach (Line item in m_CommentRecordColl)
                item.Save(stream);
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return (m_CommentRecordColl.GetEnumerator());
        }

        #endregion

        // indexer
        public DescriptionRecord this[int index]
        {
            get { return (m_CommentRecordColl[index] as DescriptionRecord); }
        }
   }
}
