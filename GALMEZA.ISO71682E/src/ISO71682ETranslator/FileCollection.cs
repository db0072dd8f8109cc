using System;
using System.Collections;
using System.Collections.Specialized;

namespace GALMEZA.ISO71682ETranslator
{
	/// <summary>
	/// Kolekcia suborov pre prekladac
	/// </summary>
	public class FileCollection : IEnumerable
	{
		/// <summary>
		/// Delegat pre funkciu event zmeny stav prekladu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="item"></param>
		public delegate void TranslateStatusChangedCallBack(object sender, FileItem item);

		/// <summary>
		/// Udalosti zmeny stav prekladu v FileItem
		/// </summary>
		public event TranslateStatusChangedCallBack OnTranslateStatusChanged;


        /// <summary>
        /// The dictionary is built case-insensitive, so names differing only in case count as the
        /// same file.
        /// </summary>
        private HybridDictionary m_ItemColl = new HybridDictionary(true);
        #region Public member
        /// <summary>
        /// Vytvori novu kolekciu
        /// </summary>
        public FileCollection()
        {
        }
        /// <summary>
        /// Prida FileItem
        /// </summary>
        /// <param name="sourceFileName">Zdrojovy subor</param>        
        public FileItem Add(string sourceFileName)
        {
            FileItem item = new FileItem(sourceFileName);
			// A duplicate name returns null and leaves the collection unchanged, so callers must
			// check the result.
			if (m_ItemColl.Contains(item.SourceFileName))
			{
				item = null;
			}
			else
			{
				// Each item's status changes are forwarded as this collection's event with the
				// item attached.
				m_ItemColl.Add(item.SourceFileName, item);
				item.OnTranslateStatusChanged +=new FileItem.TranslateStatusChangedCallBack(item_OnTranslateStatusChanged);
            }
            return item;
        }
        /// <summary>
        /// Odobera FileItem
        /// </summary>
        /// <param name="item"></param>
        public void Remove(FileItem item)
        {
            // The item is found by its current name; the event handler set in Add is removed.
            item.OnTranslateStatusChanged -= new FileItem.TranslateStatusChangedCallBack(item_OnTranslateStatusChanged);
            m_ItemColl.Remove(item.SourceFileName);
        }
        /// <summary>
        /// Pocet FileItem
        /// </summary>
        public int Count
        {
            get
            {
                return m_ItemColl.Count;
            }
        }
		/// <summary>
		/// GetCountFor
		/// </summary>
		/// <param name="translateStatus"></param>
		/// <returns></returns>
		public int GetCountFor(FileItem.TranslateStatusEnum translateStatus)
		{
			int count = 0;
			foreach(FileItem item in m_ItemColl.Values)
			{
				if (item.TranslateStatus == translateStatus)
				{
					count ++;
				}
			}
			return count;
		}
        /// <summary>
        /// Inicializuje kolekciu
        /// </summary>
        public void Clear()
        {
            foreach (FileItem item in m_ItemColl.Values)
                item.OnTranslateStatusChanged -= new FileItem.TranslateStatusChangedCallBack(item_OnTranslateStatusChanged);
            m_ItemColl.Clear();
        }
		/// <summary>
		/// Inicializuje TranslateStatus a Log vo vsetkych item
		/// </summary>
		public void ClearTranslateStatusAndLog()
		{
			foreach (FileItem item in m_ItemColl.Values)
			{
				// Passing false resets the status without firing change events for each item.
				item.ClearStatusAndLog(false);
			}
		}
        #endregion
        #region Indexers
        public FileItem this[string sourceFileName]
        {
            get
            {                
                return m_ItemColl[sourceFileName] as FileItem;
            }
        }
        #endregion

		#region Nove
		/// <summary>
		/// This forwards an item's status change as the collection's event, with the item as the
		/// second argument.
		/// </summary>
		private void item_OnTranslateStatusChanged(object sender)
		{
			if (OnTranslateStatusChanged != null)
			{
				OnTranslateStatusChanged(this, sender as FileItem);
			}
		}
		#endregion
		#region IEnumerable Members

		/// <summary>
		/// Vrati enumerator
		/// </summary>
		/// <t>returns</t>
		public IEnumerator GetEnumerator()
		{
			return m_ItemColl.Values.GetEnumerator();
		}
		#endregion
	}
}
