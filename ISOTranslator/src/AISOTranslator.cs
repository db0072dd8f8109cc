using System;

namespace ISOTranslator
{
    /// <summary>
    /// Wraps a single translator instance so the UI calls this class instead of the translator. It
    /// keeps a dirty flag for the operation list and stores the last used paths in per-user
    /// registry values.
    /// </summary>
    class AISOTranslator
    {
        public delegate void FileListChangedCallBack(object sender);
        public delegate void TranslateStatusChangedCallBack(object sender, GALMEZA.ISO71682ETranslator.FileItem item);

        public event FileListChangedCallBack OnFileListChanged = null;
        public event TranslateStatusChangedCallBack OnTranslateStatusChanged = null;

        public const string ProjectFilter = "ISO Translator Project (*.itp)|*.itp";
        public const string AllFilter = "Všechny soubory (*.*)|*.*";

        /// <summary>
        /// Created with the wrapper and never replaced, so FileColl and OperationColl always return
        /// collections of this same instance.
        /// </summary>
        GALMEZA.ISO71682ETranslator.ISO71682ETranslator m_ISO71682ETranslator = new GALMEZA.ISO71682ETranslator.ISO71682ETranslator();

        /// <summary>
        /// Registry value names under the user's application data key; renaming one loses the value
        /// stored under the old name.
        /// </summary>
        private const string RegKeyLastISODirectory = "Last ISO Directory";
        private const string RegKeyLastProjectFileName = "Last Project FileName";
        private const string RegKeyLastOperationSaveFileName = "Last OperationSave FileName";

        public AISOTranslator()
        {
            // Re-raises the file collection's status event with this wrapper as sender, so
            // subscribers need no access to the inner translator.
            m_ISO71682ETranslator.FileCollection.OnTranslateStatusChanged += m_ISO71682ETranslator_FileCollection_OnTranslateStatusChanged;
        }

        public string LastISODirectory
        {
            // A missing value yields the string.Empty default, so callers receive an empty string
            // rather than null before the first save.
            get { return Convert.ToString(GALMEZA.Library.MyRegistry.UserAppDataRegistry.GetValue(RegKeyLastISODirectory, string.Empty)); }
            set { GALMEZA.Library.MyRegistry.UserAppDataRegistry.SetValue(RegKeyLastISODirectory, value); }
        }

        public string LastProjectFileName
        {
            get { return Convert.ToString(GALMEZA.Library.MyRegistry.UserAppDataRegistry.GetValue(RegKeyLastProjectFileName, string.Empty)); }
            set { GALMEZA.Library.MyRegistry.UserAppDataRegistry.SetValue(RegKeyLastProjectFileName, value); }
        }

        public string LastOperationSaveFileName
        {
            get { return Convert.ToString(GALMEZA.Library.MyRegistry.UserAppDataRegistry.GetValue(RegKeyLastOperationSaveFileName, string.Empty)); }
            set { GALMEZA.Library.MyRegistry.UserAppDataRegistry.SetValue(RegKeyLastOperationSaveFileName, value); }
        }


        public GALMEZA.ISO71682ETranslator.FileItem AddFile(string fileName)
        {
            return m_ISO71682ETranslator.FileCollection.Add(fileName);

        }

        public void ClearFileColl()
        {
            m_ISO71682ETranslator.FileCollection.Clear();

        }

        public int FileCollCount
        {
            get { return m_ISO71682ETranslator.FileCollection.Count; }
        }


        public void RemoveFile(GALMEZA.ISO71682ETranslator.FileItem item)
        {
            m_ISO71682ETranslator.FileCollection.Remove(item);
        }

        
        public GALMEZA.ISO71682ETranslator.FileCollection FileColl
        {
            get { return m_ISO71682ETranslator.FileCollection; }
        }

        /// <summary>
        /// Dirty flag for the operation list. Add, remove and move set it. Clear, load and save
        /// reset it, so a freshly loaded or saved project reads as unchanged.
        /// </summary>
        private bool m_ModuleCollChanged = false;
        public bool OperationCollChanged
        {
            get { return m_ModuleCollChanged; }
        }

        public void SetModuleCollChange()
        {
            m_ModuleCollChanged = true;
        }


        public void ClearOperationColl()
        {
            m_ISO71682ETranslator.OperationCollection.Clear();
            // A cleared list counts as unchanged, the same as a new project.
            ClearOperationCollChange();
        }

        public void RemoveOperation(GALMEZA.ISO71682ETranslator.OperationItem item)
        {
            m_ISO71682ETranslator.OperationCollection.Remove(item);
            SetModuleCollChange();
        }

        public void AddOperation(GALMEZA.ISO71682ETranslator.OperationItem item)
        {
            m_ISO71682ETranslator.OperationCollection.Add(item);
            SetModuleCollChange();
        }

        public int OperationCollCount
        {
            get { return m_ISO71682ETranslator.OperationCollection.Count; }
        }

        public bool OperationMoveDown(GALMEZA.ISO71682ETranslator.OperationItem item)
        {
            // The flag is set even when MoveDown returns false, for example when the item is
            // already last.
            bool oResult = m_ISO71682ETranslator.OperationCollection.MoveDown(item);
            SetModuleCollChange();
            return oResult;
        }


        public bool OperationMoveUp(GALMEZA.ISO71682ETranslator.OperationItem item)
        {
            bool oResult = m_ISO71682ETranslator.OperationCollection.MoveUp(item);
            SetModuleCollChange();
            return oResult;
        }

        public void Operate()
        {
            // Statuses and logs from the previous run are cleared first, and OnFileListChanged
            // lets listeners redraw the reset list before translation begins.
            m_ISO71682ETranslator.FileCollection.ClearTranslateStatusAndLog();
            // The null check skips the raise when nothing has subscribed; invoking a null delegate
            // would throw.
            if (OnFileListChanged != null)
                OnFileListChanged(this);
            m_ISO71682ETranslator.Operate();
        }

        /// <summary>
        /// Same sequence as Operate() but hands the given list to the translator. The whole file
        /// collection is still reset, not only these items.
        /// </summary>
        public void Operate(System.Collections.ArrayList itemColl)
        {
            m_ISO71682ETranslator.FileCollection.ClearTranslateStatusAndLog();
            if (OnFileListChanged != null)
                OnFileListChanged(this);
            m_ISO71682ETranslator.Operate(itemColl);
        }

        public GALMEZA.ISO71682ETranslator.OperationCollection OperationColl
        {
            get { return m_ISO71682ETranslator.OperationCollection; }
        }


        public void LoadOperationColl(string fileName)
        {
            m_ISO71682ETranslator.OperationCollection.Load(fileName);
            // Runs only if Load returns normally, so a failed load keeps the previous project name
            // and dirty flag.
            LastProjectFileName = fileName;
            ClearOperationCollChange();
        }

        public void SaveOperationColl(string fileName)
        {
            // As with loading, the remembered name and the flag change only after Save succeeds.
            m_ISO71682ETranslator.OperationCollection.Save(fileName);
            LastProjectFileName = fileName;
            ClearOperationCollChange();
        }

        /// <summary>
        /// True only when the first operation is an OperationOpen instance. The result depends on
        /// what FirstOperation returns for an empty list.
        /// </summary>
        public bool IsFirstOperationIsOperationOpen
        {
            get
            {
                return m_ISO71682ETranslator.OperationCollection.FirstOperation is GALMEZA.ISO71682ETranslator.OperationOpen;
            }
        }

        public bool IsLastOperationIsOperationSave
        {
            get
            {
                // Checks the type of the final operation, so a derived type of OperationSave also
                // counts.
                return m_ISO71682ETranslator.OperationCollection.LastOperation is GALMEZA.ISO71682ETranslator.OperationSave;
            }
        }

        private void ClearOperationCollChange()
        {
            m_ModuleCollChanged = false;
        }


        /// <summary>
        /// Forwards the item unchanged but replaces the sender with this wrapper. Nothing is raised
        /// when no handler is attached.
        /// </summary>
        private void m_ISO71682ETranslator_FileCollection_OnTranslateStatusChanged(object sender, GALMEZA.ISO71682ETranslator.FileItem item)
        {
            if (OnTranslateStatusChanged != null)
                OnTranslateStatusChanged(this, item);
        }
    }
}
