/*
 * Defines the abstract operation step and its concrete kinds, which a collection runs one after
 * another against a FileItem: opening its ISO data, changing site or measurand codes, removing
 * measurand blocks, and saving it under a derived file name. Each step exposes a display name and
 * description set in its constructor, a Clone that copies its settings, and XML persistence. In
 * that persistence the base Save writes the concrete type name as an attribute and each subclass
 * adds its own parameter attributes. OperationCollection reads that type name back to pick a
 * prototype from its static list, clones it and then calls Load, so the class names are part of
 * the stored format. The editing steps change records reached through fileItem.ISO71682ERAW, while
 * OperationOpen and OperationSave call the FileItem's own load and save of that data.
 */
using System;
using System.Collections;
using System.Xml;
using GALMEZA.Library;

namespace GALMEZA.ISO71682ETranslator
{
	#region OperationItem

	/// <summary>
	/// Abstraktní třída pro modul operace.
	/// </summary>
	public abstract class OperationItem : IXmlPersistency, ICloneable
	{
        /// <summary>
        /// Name and description are set only by subclass constructors and are never written by
        /// Save, so after a reload they come from the class, not from the XML.
        /// </summary>
        protected string m_Name;
        protected string m_Description;
        /// <summary>
        /// Defaults to true for every step; among the classes here only OperationOpen clears it.
        /// </summary>
        protected bool m_IsExtraParameters = true;


		/// <summary>
		/// Called by OperationCollection.Operate for each step in list order; an exception thrown
		/// here stops the remaining steps for that file and marks it as failed.
		/// </summary>
		public abstract void Operate(FileItem fileItem);


        /// <summary>
        /// OperationCollection.GetByNode clones the shared prototype from its static list, so each
        /// override must return a new instance and never the prototype itself.
        /// </summary>
        public abstract object Clone();


        public string Name
        {
            get { return m_Name; }
        }


        public string Description
        {
            get { return m_Description; }
        }


        public bool IsExtraParameters
        {
            get { return m_IsExtraParameters; }
        }


        #region IPersistency Members

        public virtual void Save(XmlNode node)
        {
            // The stored value is the bare class name, which GetByNode compares with each
            // prototype's GetType().Name; renaming a class makes old configurations fall back to
            // the default OperationSave.
            MyXml.SetAttribute(node, OperationCollection.attrKeyOperationModul, GetType().Name); //xml tag operace se stejnym nazvem
        }


        /// <summary>
        /// The base has no settings of its own to read; the type attribute has already been used by
        /// the collection to choose which class to create.
        /// </summary>
        public virtual void Load(XmlNode node)
        {
        }

		#endregion

		/// <summary>
		/// The hash depends only on the runtime type, so all instances of one operation class give
		/// the same hash code whatever their settings.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().ToString().GetHashCode();
		}
	}

	#endregion


	#region OperationOpen

	/// <summary>
	/// Has no parameters, so only the inherited type attribute is persisted.
	/// </summary>
	public class OperationOpen : OperationItem, IXmlPersistency
	{
		public OperationOpen()
		{
			m_Name = "Otevřít soubor";
			m_Description = "Modul pro otevření ISO souboru.";
			// Cleared because this step has no settings beyond its type.
			m_IsExtraParameters = false;
		}


		public override void Operate(FileItem fileItem)
		{
            fileItem.LoadISO71682ERAW();
		}


		/// <summary>
		/// There is no state to copy, so a fresh instance is an exact clone.
		/// </summary>
		public override object Clone()
		{
			return new OperationOpen();
		}


		public override string ToString()
		{
			return "Otevřít soubor ze seznamu";
		}
	}

	#endregion


	#region OperationSave

	/// <summary>
	/// Builds the output name from the source file name plus an optional prefix, suffix and target
	/// directory, all persisted as XML attributes.
	/// </summary>
	public class OperationSave : OperationItem, IXmlPersistency
	{
        private const string attrKeyPrefix = "prefix";
        private const string attrKeySuffix = "suffix";
        private const string attrKeyTargetPath = "targetPath";

        private string m_Prefix = string.Empty;
        private string m_Suffix = string.Empty;
        private string m_TargetPath = string.Empty;


		public string Prefix
		{
			get { return m_Prefix; }
			set { m_Prefix = value; }
		}


		public string Suffix
		{
			get { return m_Suffix; }
			set { m_Suffix = value; }
		}


		public string TargetPath
		{
			get { return m_TargetPath; }
			set { m_TargetPath = value; }
		}


		public OperationSave()
		{
			m_Name = "Uložit soubor";
			m_Description = "Modul pro uložení ISO souboru.";
		}


		public override void Operate(FileItem fileItem)
		{
            string fileName;
			string path;
			// An empty target path means the output goes next to the source file.
			if (m_TargetPath.Length == 0) //jestli prazdne tak se bere puvodni adresar
				path = System.IO.Path.GetDirectoryName(fileItem.SourceFileName);
			else
				path = m_TargetPath;

			// Ensures exactly one trailing backslash before the name is appended, whether or not
			// the configured path already ends with one.
			path += (path.EndsWith("\\") ? string.Empty : "\\");
			
			string fName = System.IO.Path.GetFileNameWithoutExtension(fileItem.SourceFileName);
			string ext = System.IO.Path.GetExtension(fileItem.SourceFileName);

			// Example: source "C:\data\a.iso", prefix "x_", suffix "_b", empty target path gives
			// "C:\data\" + "x_" + "a" + "_b" + ".iso" = "C:\data\x_a_b.iso"; the extension is kept
			// after the suffix.
			fileName = path + m_Prefix + fName + m_Suffix + ext;

            fileItem.SaveISO71682ERAW(fileName);
		}


        public override void Save(XmlNode node)
        {
            // The base call must come first so the type attribute that GetByNode needs is always
            // written.
            base.Save(node);
            MyXml.SetAttribute(node, attrKeyPrefix, m_Prefix);
            MyXml.SetAttribute(node, attrKeySuffix, m_Suffix);
            MyXml.SetAttribute(node, attrKeyTargetPath, m_TargetPath);
        }


        public override void Load(XmlNode node)
        {
            base.Load(node);
            // A missing attribute yields an empty string, which for the target path means "use the
            // source directory".
            m_Prefix = MyXml.GetAttribute(node, attrKeyPrefix, string.Empty);
            m_Suffix = MyXml.GetAttribute(node, attrKeySuffix, string.Empty);
            m_TargetPath = MyXml.GetAttribute(node, attrKeyTargetPath, string.Empty);
        }


		#region Cloner

		/// <summary>
		/// Copies the three user settings; name and description come from the constructor.
		/// </summary>
		public override object Clone()
		{
			OperationSave os = new OperationSave();
			os.TargetPath = m_TargetPath;
			os.Prefix = m_Prefix;
			os.Suffix = m_Suffix;
			return os;
        }


        #endregion


		public override string ToString()
		{
			string sRes = string.Empty;

			// Placeholders {1} and {2} are added only when prefix or suffix is non-empty, so
			// string.Format never shows an empty part; with all three empty the text is just the
			// current-directory label.
			sRes += m_TargetPath.Length == 0 ? "Adresář: <aktuální>" : "Adresář: \"{0}\"";
			sRes += m_Prefix.Length == 0 ? string.Empty : "; prefix: \"{1}\"";
			sRes += m_Suffix.Length == 0 ? string.Empty : "; suffix: \"{2}\"";

			return string.Format(sRes, m_TargetPath, m_Prefix, m_Suffix);
		}
	}

	#endregion


	#region OperationChangeSiteCode

	/// <summary>
	/// Replaces one site code with another in site records of the description group, in data
	/// control records of the data group, or in both, as chosen by two flags.
	/// </summary>
	public class OperationChangeSiteCode : OperationItem, IXmlPersistency
	{
        private const string attrKeyOldSiteCode = "oldSiteCode";
        private const string attrKeyNewSiteCode = "newSiteCode";
        private const string attrKeyChangeInDescriptionBlock = "changeInDescriptionBlock";
        private const string attrKeyChangeInDataGroup = "changeInDataGroup";

        private string m_OldSiteCode = string.Empty;
		private string m_NewSiteCode = string.Empty;
		/// <summary>
		/// Both targets are on by default, and Load uses the same default when the attribute is
		/// missing.
		/// </summary>
		private bool m_ChangeInDescriptionBlock = true;
		private bool m_ChangeInDataGroup = true;


		public string OldSiteCode
		{
			get { return m_OldSiteCode; }
			set { m_OldSiteCode = value; }
		}


		public string NewSiteCode
		{
			get { return m_NewSiteCode; }
			set { m_NewSiteCode = value; }
		}


		public bool ChangeInDescriptionBlock
		{
			get { return m_ChangeInDescriptionBlock; }
			set { m_ChangeInDescriptionBlock = value; }
		}


		public bool ChangeInDataGroup
		{
			get { return m_ChangeInDataGroup; }
			set { m_ChangeInDataGroup = value; }
		}


		public OperationChangeSiteCode()
		{
			m_Name = "Změnit: Site code";
			m_Description = "Modul pro změnu atributu 'Site code' (kód měřicí stanice) s možností volby cíle změn ('Site record' a/nebo 'Data control record').";
		}


		/// <summary>
		/// The two targets are handled independently; with both flags false the step changes
		/// nothing. The old code is passed as stored, while the new code is trimmed before it is
		/// written.
		/// </summary>
		public override void Operate(FileItem fileItem)
		{
			if (m_ChangeInDescriptionBlock)
			{
				foreach (GALMEZA.ISO71682ERAW.SiteRecord siteRecord in fileItem.ISO71682ERAW.DescriptionGroup.GetSiteRecordCollForSiteCode(m_OldSiteCode))
					siteRecord.SiteCode = m_NewSiteCode.Trim();
			}

			if (m_ChangeInDataGroup)
			{
				foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollForSiteCode(m_OldSiteCode))
					dataBlock.DataControlRecord.SiteCode = m_NewSiteCode.Trim();
			}
		}


		#region IPersistency Members

		public override void Save(XmlNode node)
		{
			base.Save (node);

			MyXml.SetAttribute(node, attrKeyOldSiteCode, m_OldSiteCode);
			MyXml.SetAttribute(node, attrKeyNewSiteCode, m_NewSiteCode);
			MyXml.SetAttribute(node, attrKeyChangeInDescriptionBlock, m_ChangeInDescriptionBlock);
			MyXml.SetAttribute(node, attrKeyChangeInDataGroup, m_ChangeInDataGroup);
		}


		public override void Load(XmlNode node)
		{
			base.Load (node);

			m_OldSiteCode = MyXml.GetAttribute(node, attrKeyOldSiteCode, string.Empty);
			m_NewSiteCode = MyXml.GetAttribute(node, attrKeyNewSiteCode, string.Empty);
			m_ChangeInDescriptionBlock = MyXml.GetAttribute(node, attrKeyChangeInDescriptionBlock, true);
			m_ChangeInDataGroup = MyXml.GetAttribute(node, attrKeyChangeInDataGroup, true);
		}

		#endregion

		#region Cloner

		public override object Clone()
		{
			OperationChangeSiteCode c = new OperationChangeSiteCode();
            c.OldSiteCode = m_OldSiteCode;
			c.NewSiteCode = m_NewSiteCode;
			c.ChangeInDescriptionBlock = m_ChangeInDescriptionBlock;
			c.ChangeInDataGroup = m_ChangeInDataGroup;

			return c;
		}

		#endregion


		public override string ToString()
		{
			string res = "{0} -> {1}";
			res += m_ChangeInDescriptionBlock ? "; v Description block" : string.Empty;
			res += m_ChangeInDataGroup ? "; v Data group" : string.Empty;

			// The two booleans are passed but have no placeholder, so they do not appear in the
			// text.
			return string.Format(res, m_OldSiteCode, m_NewSiteCode, m_ChangeInDescriptionBlock, m_ChangeInDataGroup);
		}
	}

	#endregion


	#region OperationChangeMeasurandCode

	/// <summary>
	/// Same pattern as the site-code step, but for measurand codes in measurand records and data
	/// control records.
	/// </summary>
	public class OperationChangeMeasurandCode : OperationItem, IXmlPersistency
	{
        private const string attrKeyOldMeasurandCode = "oldMeasurandCode";
        private const string attrKeyNewMeasurandCode = "newMeasurandCode";
        private const string attrKeyChangeInDescriptionBlock = "changeInDescriptionBlock";
        private const string attrKeyChangeInDataGroup = "changeInDataGroup";

        private string m_OldMeasurandCode = string.Empty;
		private string m_NewMeasurandCode = string.Empty;
		private bool m_ChangeInDescriptionBlock = true;
		private bool m_ChangeInDataGroup = true;


		public string OldMeasurandCode
		{
			get { return m_OldMeasurandCode; }
			set { m_OldMeasurandCode = value; }
		}


		public string NewMeasurandCode
		{
			get { return m_NewMeasurandCode; }
			set { m_NewMeasurandCode = value; }
		}


		public bool ChangeInDescriptionBlock
		{
			get { return m_ChangeInDescriptionBlock; }
			set { m_ChangeInDescriptionBlock = value; }
		}


		public bool ChangeInDataGroup
		{
			get { return m_ChangeInDataGroup; }
			set { m_ChangeInDataGroup = value; }
		}


		public OperationChangeMeasurandCode()
		{
			m_Name = "Změnit: Measurand code";
			m_Description = "Modul pro změnu atributu 'Measurand code' (kód veličiny) s možností volby cíle změn ('Measurand record' a/nebo 'Data control record').";
		}


		public override void Operate(FileItem fileItem)
		{
			m_NewMeasurandCode.Trim();
			m_OldMeasurandCode.Trim();

			// Description blocks are found by the old measurand code and only their measurand
			// record is rewritten; the site records inside them are untouched.
			if (m_ChangeInDescriptionBlock)
			{
				foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in fileItem.ISO71682ERAW.DescriptionGroup.GetDescriptionBlockCollForMeasurandCode(m_OldMeasurandCode))
					descriptionBlock.MeasurandRecord.MeasurandCode = m_NewMeasurandCode.Trim();
			}

			// Runs independently of the description-block flag, so each target can be changed
			// alone.
			if (m_ChangeInDataGroup)
			{
				foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollForMeasurandCode(m_OldMeasurandCode))
					dataBlock.DataControlRecord.MeasurandCode = m_NewMeasurandCode.Trim();
			}
		}


		#region IPersistency Members

		public override void Save(XmlNode node)
		{
			base.Save (node);

			MyXml.SetAttribute(node, attrKeyOldMeasurandCode, m_OldMeasurandCode);
			MyXml.SetAttribute(node, attrKeyNewMeasurandCode, m_NewMeasurandCode);
			MyXml.SetAttribute(node, attrKeyChangeInDescriptionBlock, m_ChangeInDescriptionBlock);
			MyXml.SetAttribute(node, attrKeyChangeInDataGroup, m_ChangeInDataGroup);
		}


		public override void Load(XmlNode node)
		{
			base.Load (node);

			m_OldMeasurandCode = MyXml.GetAttribute(node, attrKeyOldMeasurandCode, string.Empty);
			m_NewMeasurandCode = MyXml.GetAttribute(node, attrKeyNewMeasurandCode, string.Empty);
			m_ChangeInDescriptionBlock = MyXml.GetAttribute(node, attrKeyChangeInDescriptionBlock, true);
			m_ChangeInDataGroup = MyXml.GetAttribute(node, attrKeyChangeInDataGroup, true);
		}

		#endregion

		#region Cloner

		public override object Clone()
		{
			OperationChangeMeasurandCode c = new OperationChangeMeasurandCode();
			c.OldMeasurandCode = m_OldMeasurandCode;
			c.NewMeasurandCode = m_NewMeasurandCode;
			c.ChangeInDescriptionBlock = m_ChangeInDescriptionBlock;
			c.ChangeInDataGroup = m_ChangeInDataGroup;

			return c;
		}

		#endregion


		public override string ToString()
		{
			string res = "{0} -> {1}";
			res += m_ChangeInDescriptionBlock ? "; v Description block" : string.Empty;
			res += m_ChangeInDataGroup ? "; v Data group" : string.Empty;

			return string.Format(res, m_OldMeasurandCode, m_NewMeasurandCode, m_ChangeInDescriptionBlock, m_ChangeInDataGroup);
		}
	}

	#endregion


	#region OperationRemoveMeasurand

	/// <summary>
	/// Removes data blocks for one measurand code, optionally narrowed to one site code, and
	/// optionally also removes the matching description-group entries.
	/// </summary>
	public class OperationRemoveMeasurand : OperationItem, IXmlPersistency
	{
        private const string attrKeyMeasurandCode = "measurandCode";
        private const string attrKeySiteCode = "siteCode";
        private const string attrKeyChangeInDescriptionBlock = "changeInDescriptionBlock";

        private string m_MeasurandCode = string.Empty;
		private string m_SiteCode = string.Empty;
		private bool m_ChangeInDescriptionBlock = true;
		/// <summary>
		/// Derived from SiteCode and true only when it has non-blank text; both the setter and Load
		/// recompute it because Load assigns the field directly.
		/// </summary>
		private bool m_SiteCodeCombine; //vypocteno


		public string SiteCode
		{
			get { return m_SiteCode; }
			set 
			{ 
				m_SiteCode = value;
				m_SiteCodeCombine = m_SiteCode.Trim().Length > 0;
			}
		} //volitelný parametr


		public string MeasurandCode //povinný parametr
		{
			get { return m_MeasurandCode; }
			set { m_MeasurandCode = value; }
		}


		public bool ChangeInDescriptionBlock
		{
			get { return m_ChangeInDescriptionBlock; }
			set { m_ChangeInDescriptionBlock = value; }
		}


		public OperationRemoveMeasurand()
		{
			m_Name = "Odstranit: Measurand";
			m_Description = "Modul pro odstranění 'Data block' identifikovaných atributem 'Measurand code' (případně také atributem 'Site code') z 'Data group' s možností odstranit záznamy také z 'Description group'.";
		}


		/// <summary>
		/// Example with measurand "A" and site "S": description blocks for "A" lose their "S" site
		/// records and are dropped once empty, and data blocks matching both "A" and "S" are
		/// removed. With an empty site code, whole description blocks and data blocks for "A" are
		/// removed.
		/// </summary>
		public override void Operate(FileItem fileItem)
		{
			string measurandCode = m_MeasurandCode.Trim();
			string siteCode = m_SiteCode.Trim();


			//nejprve odstraním z description group
			if (m_ChangeInDescriptionBlock)
			{
				ArrayList descriptionBlockColl;
				if (m_SiteCodeCombine)
				{
					descriptionBlockColl = new ArrayList();
					foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in fileItem.ISO71682ERAW.DescriptionGroup) 
					{
						// An empty measurand code matches every description block here, so the
						// site records of that site are removed from all measurands.
						if (descriptionBlock.MeasurandRecord.MeasurandCode.Trim() == measurandCode  ||  measurandCode.Length == 0)
						{
							//Neda se prohrabovat nasledny rekurzivne kolekcí pokud se do ní zároven vkládaji a odebírají prvky.
							//Muze to byt ale takze dam pole do kolekce. V nasledujícím je to pole.
							ArrayList removedCol = new ArrayList(); 
							foreach (GALMEZA.ISO71682ERAW.SiteRecord siteRecord in descriptionBlock)
							{
								if (siteRecord.SiteCode.Trim() == siteCode)
									removedCol.Add(siteRecord);
							}
							// Removal happens in a second pass over the collected list, after
							// enumeration of the block has finished.
							foreach (GALMEZA.ISO71682ERAW.SiteRecord siteRecord in removedCol)
								descriptionBlock.Remove(siteRecord);
							
							// A block that has lost all of its site records is collected for
							// removal from the group rather than being left empty.
							if (descriptionBlock.Count == 0)
								descriptionBlockColl.Add(descriptionBlock);
						}
					}
					foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in descriptionBlockColl)
						fileItem.ISO71682ERAW.DescriptionGroup.Remove(descriptionBlock);
				}
				else
					descriptionBlockColl = fileItem.ISO71682ERAW.DescriptionGroup.GetDescriptionBlockCollForMeasurandCode(measurandCode);
				foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in descriptionBlockColl)
					fileItem.ISO71682ERAW.DescriptionGroup.Remove(descriptionBlock);
			}


			//odstraním z data group
			{
				// This part does not depend on ChangeInDescriptionBlock, so data blocks are
				// removed on every run.
				ArrayList dataBlockColl;
				if (m_SiteCodeCombine)
					dataBlockColl = fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollFor(measurandCode, siteCode);
				else
					dataBlockColl = fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollForMeasurandCode(measurandCode);
				foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in dataBlockColl)
					fileItem.ISO71682ERAW.DataGroup.Remove(dataBlock);
			}
		}


		#region IPersistency Members

		public override void Save(XmlNode node)
		{
			base.Save (node);
			
			MyXml.SetAttribute(node, attrKeyMeasurandCode, m_MeasurandCode);
			MyXml.SetAttribute(node, attrKeySiteCode, m_SiteCode);
			MyXml.SetAttribute(node, attrKeyChangeInDescriptionBlock, m_ChangeInDescriptionBlock);
		}


		public override void Load(XmlNode node)
		{
			base.Load (node);

			m_MeasurandCode = MyXml.GetAttribute(node, attrKeyMeasurandCode, string.Empty);
			m_SiteCode = MyXml.GetAttribute(node, attrKeySiteCode, string.Empty);
			// A missing flag attribute defaults to true, matching the field initializer.
			m_ChangeInDescriptionBlock = MyXml.GetAttribute(node, attrKeyChangeInDescriptionBlock, true);
					
			m_SiteCodeCombine = m_SiteCode.Trim().Length > 0;
		}


		#endregion


		#region Cloner

		public override object Clone()
		{
			OperationRemoveMeasurand c = new OperationRemoveMeasurand();
			c.MeasurandCode = m_MeasurandCode;
			// Assigned through the property so that the clone's derived flag is recomputed by the
			// setter.
			c.SiteCode = m_SiteCode;
			c.ChangeInDescriptionBlock = m_ChangeInDescriptionBlock;

			return c;
		}

		#endregion


		public override string ToString()
		{
			string res = "Veličina: {0}";
			res += m_SiteCodeCombine ? "; Stanice: {1}" : string.Empty;
			res += m_ChangeInDescriptionBlock ? "; v Description block" : string.Empty;

			return string.Format(res, m_MeasurandCode, m_SiteCode, m_ChangeInDescriptionBlock);
		}
	}

	#endregion


	#region OperationRemoveMeasurandExceptMeasurandColl

	/// <summary>
	/// The inverse of the previous step: it keeps only the listed measurand codes (optionally only
	/// for one site) and removes everything else from the data group and, if enabled, from the
	/// description group.
	/// </summary>
	public class OperationRemoveMeasurandExceptMeasurandColl : OperationItem, IXmlPersistency
	{
        private const string attrKeyMeasurandCodeColl = "measurandCodeColl";
        private const string attrKeySiteCode = "siteCode";
        private const string attrKeyChangeInDescriptionBlock = "changeInDescriptionBlock";

        private ArrayList m_MeasurandCodeColl = new ArrayList(20);
		private string m_SiteCode = string.Empty;
		private bool m_ChangeInDescriptionBlock = true;
		private bool m_SiteCodeCombine; //vypocteno


		public string SiteCode
		{
			get { return m_SiteCode; }
			set 
			{ 
				m_SiteCode = value;
				m_SiteCodeCombine = m_SiteCode.Trim().Length > 0;
			}
		} //volitelný parametr


		public ArrayList MeasurandCodeColl //povinný parametr
		{
			get { return m_MeasurandCodeColl; }
		}


		public bool ChangeInDescriptionBlock
		{
			get { return m_ChangeInDescriptionBlock; }
			set { m_ChangeInDescriptionBlock = value; }
		}


		public OperationRemoveMeasurandExceptMeasurandColl()
		{
			m_Name = "Odstranit: Measurand (mimo zadané)";
			m_Description = "Modul pro odstranění všech záznamů v 'Data block' mimo těch, které jsou uvedeny v seznamu a identifikovány atributem 'Measurand code' (případně také atributem 'Site code') z 'Data group' s možností odstranit záznamy také z 'Description group'.";
		}


		public override void Operate(FileItem fileItem)
		{
			// With an empty list every description block (when enabled) and every data block is
			// removed, because nothing matches and nothing is spared.
			string siteCode = m_SiteCode.Trim();


			//nejprve odstraním z description group
			if (m_ChangeInDescriptionBlock)
			{
				ArrayList descriptionBlockColl = new ArrayList();
				foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in fileItem.ISO71682ERAW.DescriptionGroup)
				{
					// The block's code is trimmed but the list entries are compared as stored;
					// Load drops only blank entries and does not trim the rest.
					if (! m_MeasurandCodeColl.Contains(descriptionBlock.MeasurandRecord.MeasurandCode.Trim()))
						descriptionBlockColl.Add(descriptionBlock);
					else 
						if (m_SiteCodeCombine)
						{
							// For a kept measurand with a site code set, records of every other
							// site are removed, the opposite of the test in
							// OperationRemoveMeasurand.
							ArrayList removedCol = new ArrayList(); //problém popsaný v metodě OperationRemoveMeasurand řeším tak že přidám do pole
							foreach (GALMEZA.ISO71682ERAW.SiteRecord siteRecord in descriptionBlock)
							{
								if (siteRecord.SiteCode.Trim() != siteCode)
									removedCol.Add(siteRecord);
							}
							foreach (GALMEZA.ISO71682ERAW.SiteRecord siteRecord in removedCol)
								descriptionBlock.Remove(siteRecord);
							// A kept measurand whose records were all for other sites ends up
							// empty and is removed with the rest.
							if (descriptionBlock.Count == 0)
								descriptionBlockColl.Add(descriptionBlock);
						}
				}
				foreach (GALMEZA.ISO71682ERAW.DescriptionBlock descriptionBlock in descriptionBlockColl)
					fileItem.ISO71682ERAW.DescriptionGroup.Remove(descriptionBlock);
			}


			//odstraním z data group
			{
				// A copy of the whole data group is taken so that the group itself is not changed
				// while it is being enumerated; the blocks left in the copy at the end are the
				// ones removed.
				ArrayList dataBlockColl = new ArrayList(fileItem.ISO71682ERAW.DataGroup.Count);
				foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in fileItem.ISO71682ERAW.DataGroup)
					dataBlockColl.Add(dataBlock);
				{
					ArrayList removedDataBlocks;
					// Each kept code removes its matching blocks from the copy; with a site code
					// set, only the blocks returned for that code and site are spared.
					foreach (string measurandCode in m_MeasurandCodeColl)
					{
						if (m_SiteCodeCombine)
							removedDataBlocks = fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollFor(measurandCode, siteCode);
						else
							removedDataBlocks = fileItem.ISO71682ERAW.DataGroup.GetDataBlockCollForMeasurandCode(measurandCode);
						foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in removedDataBlocks)
							dataBlockColl.Remove(dataBlock);
					}
                    foreach (GALMEZA.ISO71682ERAW.DataBlock dataBlock in dataBlockColl)
						fileItem.ISO71682ERAW.DataGroup.Remove(dataBlock);
				}
			}
		}


		#region IPersistency Members

		public override void Save(XmlNode node)
		{
			base.Save (node);

			// The list is stored as a string array; its encoding into the attribute is left to
			// MyXml.
			MyXml.SetAttribute(node, attrKeyMeasurandCodeColl, MeasurandColl2StringArray());
			MyXml.SetAttribute(node, attrKeySiteCode, m_SiteCode);
			MyXml.SetAttribute(node, attrKeyChangeInDescriptionBlock, m_ChangeInDescriptionBlock);
		}


		public override void Load(XmlNode node)
		{
			base.Load (node);

			// Load replaces the list object rather than filling it, so a reference obtained
			// earlier from MeasurandCodeColl no longer tracks this instance.
			m_MeasurandCodeColl = StringArray2ArrayList(MyXml.GetAttribute(node, attrKeyMeasurandCodeColl, new string[] {}));
			m_SiteCode = MyXml.GetAttribute(node, attrKeySiteCode, string.Empty);
			m_ChangeInDescriptionBlock = MyXml.GetAttribute(node, attrKeyChangeInDescriptionBlock, true);

			// Recomputed here because Load sets m_SiteCode directly and bypasses the property
			// setter.
			m_SiteCodeCombine = m_SiteCode.Trim().Length > 0;
		}


		#endregion


		#region Cloner

		public override object Clone()
		{
			OperationRemoveMeasurandExceptMeasurandColl c = new OperationRemoveMeasurandExceptMeasurandColl();
			// The strings are copied into the clone's own ArrayList, so later edits to one list do
			// not affect the other.
			c.MeasurandCodeColl.Clear();
			foreach (string measurandCode in m_MeasurandCodeColl)
				c.MeasurandCodeColl.Add(measurandCode);
			// Going through the setter recomputes the clone's m_SiteCodeCombine.
			c.SiteCode = m_SiteCode;
			c.ChangeInDescriptionBlock = m_ChangeInDescriptionBlock;

			return c;
		}


		#endregion


		public override string ToString()
		{
			string res = "Ponechat veličiny: [{0}]";
			res += m_SiteCodeCombine ? "; Stanice: {1}" : string.Empty;
			res += m_ChangeInDescriptionBlock ? "; v Description block" : string.Empty;

			return string.Format(res, MeasurandColl2String(), m_SiteCode, m_ChangeInDescriptionBlock);
		}


		/// <summary>
		/// Výstup polí ze seznamu, složí se s příslušných oddělovačů.
		/// </summary>
		/// <returns></returns>
		private string MeasurandColl2String()
		{
			// The ";" joined text is used only for display in ToString; Save stores the array
			// instead.
			return string.Join(";", MeasurandColl2StringArray());
		}
		/// <summary>
		/// Záznam seznamu do pole řetezců.
		/// </summary>
		/// <returns></returns>
		private string[] MeasurandColl2StringArray()
		{
			// The list must hold only strings for the copy into a string[] to succeed.
			string[] sColl = new string[m_MeasurandCodeColl.Count];
			m_MeasurandCodeColl.CopyTo(sColl);
			return sColl;
		}


		/// <summary>
		/// Převod pole na kolekci.
		/// </summary>
		/// <param name="array">Pole, ze kterého je naplňována kolekce.</param>
		/// <returns></returns>
		private ArrayList StringArray2ArrayList(string[] array)
		{
			// Blank or whitespace-only entries are dropped and the others are kept untrimmed; for
			// example, [" A", "", "B"] gives [" A", "B"].
			ArrayList aList = new ArrayList(20);
			foreach (string s in array)
			{
				if (s.Trim().Length > 0)
					aList.Add(s);
			}
			return aList;
		}
	}

	#endregion
}
