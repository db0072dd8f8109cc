using System;
using System.Collections;
using System.Xml;
using System.IO;
using GALMEZA.Library;

namespace GALMEZA.ISO71682ETranslator
{
	/// <summary>
	/// Summary description for OperationCollection.
	/// </summary>
	public partial class OperationCollection : IEnumerable
	{
        /// <summary>
        /// Format template for an empty document; {0} is filled with the root element name, so the
        /// opening and closing tags always match.
        /// </summary>
        private const string docProject = "<?xml version=\"1.0\"?><{0}></{0}>";
        private const string nodeProject = "ISO71682ETranslator";

        internal const string attrKeyOperationModul = "operationModul";
        private const string nodeKeyOperationModulColl = "OperationModulColl";


        private ArrayList m_ItemColl = new ArrayList(20);
		/// <summary>
		/// Prototype registry. GetByNode clones these by short type name, so an operation type
		/// missing here can never be loaded from a saved chain.
		/// </summary>
		private static readonly ArrayList m_Items; //typy items pro přídavání

		static OperationCollection()
		{
			m_Items = new ArrayList(20);
			m_Items.Add(new OperationOpen());
			m_Items.Add(new OperationChangeDataSupplierRecord());
			m_Items.Add(new OperationChangeMeasurandCode());
			m_Items.Add(new OperationChangeSiteCode());
			m_Items.Add(new OperationChangeData());
			m_Items.Add(new OperationChangeDateTime());
			m_Items.Add(new OperationRemoveMeasurand());
			m_Items.Add(new OperationRemoveMeasurandExceptMeasurandColl());
			m_Items.Add(new OperationChangeComment());
			m_Items.Add(new OperationSave());
		}


		public static ArrayList Items
		{
			get { return m_Items; }
		}


		public static OperationItem GetDefault()
		{
			return new OperationSave();
		}


        public void Load(XmlNode node)
        {
            Clear();
            // The collection is cleared first, so loading replaces the chain rather than appending
            // to it. Each child node is matched to an operation type by its operationModul
            // attribute.
            XmlNodeList nodeList = XmlPersistency.GetNodeListForArrayList(node.SelectSingleNode(nodeKeyOperationModulColl));
            OperationItem item;
            foreach (XmlNode nd in nodeList)
            {
                item = GetByNode(nd);
                item.Load(nd);
                if (item != null)
                    Add(item);
            }
        }

        public void Load(string fileName)
        {
            //načtení do dokumentu
            XmlDocument file = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the chain file are not
            // fetched while it is read.
            file.XmlResolver = null;
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                file.Load(fileStream);
            //převod
            Load(file.SelectSingleNode(nodeProject)); //převedení do kolekce
        }



		public void Save(XmlNode node)
		{
			XmlPersistency.SetArrayList(node, nodeKeyOperationModulColl, m_ItemColl);
        }

        public void Save(string fileName)
        {
            // An empty name is rejected before any file is created or truncated.
            if (fileName.Length == 0)
                throw new InvalidOperationException("Missing 'fileName'.");
            XmlDocument file = new XmlDocument();
            file.LoadXml(string.Format(docProject, nodeProject));
            Save(file.DocumentElement);
            // FileMode.Create overwrites an existing file of the same name.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                file.Save(fileStream);
        }


		#region Manipulace v seznamu

		/// <summary>
		/// Přidání jedné operace na konec kolekce.
		/// </summary>
		/// <param name="Item">Nová operace.</param>
		public void Add(OperationItem item)
		{
			m_ItemColl.Add(item);
		}


		/// <summary>
		/// Provede operace kolekce tj. všechny záznamy v této kolekci.
		/// </summary>
		/// <param name="fileItem">Objekt, pro který se má operace provádět.</param>
		public void Operate(FileItem fileItem)
		{
            // Steps run in list order. The first exception stops the remaining steps, and its
            // message is logged with an error status. The raw data is released afterwards whether
            // the run succeeded or failed.
            try
            {
                fileItem.TranslateStatus = FileItem.TranslateStatusEnum.TranslateProcess;
                foreach (OperationItem operationItem in m_ItemColl)
                    operationItem.Operate(fileItem); 
                fileItem.TranslateStatus = FileItem.TranslateStatusEnum.TranslateSuccess;
            }
            catch (Exception ex)
            {
                fileItem.AddMessageToLog(ex.Message);
                fileItem.TranslateStatus = FileItem.TranslateStatusEnum.TranslateError;
            }
            //uvolnit operovaný soubor
            fileItem.DisposeISO71682ERAW();

		}


		/// <summary>
		/// Oademe dodanou operaci.
		/// </summary>
		public void Remove(OperationItem item)
		{
			m_ItemColl.Remove(item);
		}


		/// <summary>
		/// Počet operací v seznamu.
		/// </summary>
		public int Count
		{
			get{ return m_ItemColl.Count; }
		}


		/// <summary>
		/// Vyprázdnhení seznamu operací.
		/// </summary>
		public void Clear()
		{
			m_ItemColl.Clear();
		}


		#endregion


		#region Manipulace s pořadím operací v seznamu

		public bool MoveUp(OperationItem item)
		{
			return Move(item, true);
		}


		public bool MoveDown(OperationItem item)
		{
			return Move(item, false);
		}


		public bool Move(OperationItem item, bool up)
		{
			//nelze porovnat objekty, které jsou vráceny funkcí GetEnumerator()
			int itemIndex = m_ItemColl.IndexOf(item);
			// With up true the item moves to the next lower index (one row up), and with false to
			// the next higher one.
			int newIndex = (up) ? itemIndex - 1 : itemIndex + 1;

			bool res = false;
			// A move that would leave the list bounds, or of an item not in the list, does nothing
			// and returns false, e.g. moving the first item with up true.
			if (itemIndex >= 0  &&  newIndex >= 0  &&  newIndex < m_ItemColl.Count)
			{
				//odebrání
				m_ItemColl.RemoveAt(itemIndex);
				//Nasunutí na nové místo
				m_ItemColl.Insert(newIndex, item);
				res = true;
			}

			return res;
		}

		#endregion


		#region Ostatní metody (získávání a vyhledávání v kolekci)

		public OperationItem FirstOperation
		{
			get
			{
				if (m_ItemColl.Count > 0)
					return m_ItemColl[0] as OperationItem;
				else
					return null;
			}
		}


		public OperationItem LastOperation
		{
			get
			{
				if (m_ItemColl.Count > 0)
					return m_ItemColl[m_ItemColl.Count - 1] as OperationItem;
				else
					return null;
			}
		}


		/// <summary>
		/// Returns the last save step in the chain, or null when the chain has none.
		/// </summary>
		public OperationSave GetLastOperationSave()
		{
			OperationSave operationSave = null;
			foreach (OperationItem operationItem in m_ItemColl)
			{
				if (operationItem is OperationSave)
					operationSave = operationItem as OperationSave;
			}
			return operationSave;
		}


		private OperationItem GetByNode(XmlNode node)
		{
			// The attribute holds the short type name written by OperationItem.Save.
			string nameOperation = MyXml.GetAttribute(node, OperationCollection.attrKeyOperationModul, string.Empty);
			foreach (OperationItem item in m_Items)
			{
				if (item.GetType().Name == nameOperation)
					return item.Clone() as OperationItem;
			}
			return GetDefault(); //vracím defaultní, pokud nenajdu (z duvodu nize uvedeneho)
			//baslu adnou vyjimku, protoze chceme aby se pokracovalo at uz to dopadne jakkoli
			//pokud pouzivame operace v jinem programu nez ve kterem byly konfigurace ulozeny
			//tak dojde k vyjimce zda nebyl nalezen typ operace a pokud je break na vyjimky nastavena
			//tak dojde k zastaveni
		}


		#endregion


		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_ItemColl.GetEnumerator();
		}

		#endregion




	}
}
