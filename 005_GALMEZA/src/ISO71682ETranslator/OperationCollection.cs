using System;
using System.Collections;

namespace GALMEZA.ISO71682ETranslator
{
    /// <summary>
    /// Delegat pre nastavenie textu v pripade zacatia prekladu suboru
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="text"></param>
    public delegate void SetTextForFileItemCallBack(object sender, string text);

    /// <summary>
    /// Delegat pre pre vratenie isO71682ETranslator pre FileItem
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public delegate Object GetISO71682ETranslatorCallBack(FileItem item);    
    /// <summary>
    /// Delegat pridania hlasky do logu pre FileItem
    /// </summary>        
    /// <param name="message"></param>
    /// <param name="itemFile"></param>
    public delegate void AddMessageToLogForFileItemCallBack(object sender, string message, FileItem itemFile);
    /// <summary>
    /// Kolekcia operacii pre prekladac
    /// </summary>
    public class OperationCollection: IEnumerable
    {

        /// <summary>
        /// Udalosti nastavenie textu v pripade zacatia prekladu suboru
        /// </summary>
        public event SetTextForFileItemCallBack OnSetTextForFileItem;
        /// <summary>
        /// Udalosti vratenie isO71682ETranslator pre FileItem
        /// </summary>
        public event GetISO71682ETranslatorCallBack OnGetISO71682ETranslator;                
        /// <summary>
        /// Udalosti pridania hlasky do logu pre FileItem
        /// </summary>
        public event AddMessageToLogForFileItemCallBack OnAddMessageToLogForFileItem;
        /// <summary>
        /// Udalosti pri spracovani poslednej operacie
        /// </summary>
        public event ExceptionFileItemCallBack OnExceptionFileItem;


        private ArrayList m_ItemColl = new ArrayList();
        #region Public members
        /// <summary>
        /// Vytvori novu kolekciu
        /// </summary>
        public OperationCollection()
        {
        }
        /// <summary>
        /// Prida novu operaciu
        /// </summary>
        /// <param name="operationEnum"></param>
        /// <param name="parameters"></param>
        public Operation Add(OperationsEnum operationEnum, params object[] parameters)
        {
            Operation operation = new Operation(operationEnum, parameters);
            m_ItemColl.Add(operation);
            return operation;
        }
        /// <summary>
        /// Odobera koonkretnu operaciu
        /// </summary>
        /// <param name="item"></param>
        public void Remove(Operation item)
        {
            m_ItemColl.Remove(item);
        }
        /// <summary>
        /// Pocet operacii
        /// </summary>
        public int Count
        {
            get
            {
                return m_ItemColl.Count;
            }
        }
        /// <summary>
        /// Inicializuje kolekciu
        /// </summary>
        public void Clear()
        {
            m_ItemColl.Clear();
        }
        /// <summary>
        /// Vykona operaciu pre FileItem
        /// </summary>
        /// <param name="itemFile"></param>
        public void Operate(FileItem itemFile)
        {            
            if (OnSetTextForFileItem != null) OnSetTextForFileItem(this, "translating");
            // The reset fires the status change event, unlike the batch reset done before the
            // loop.
            itemFile.ClearStatusAndLog();
            object scope;
            if (OnGetISO71682ETranslator != null) scope = OnGetISO71682ETranslator(itemFile);
            try
            {
                // The status moves from none to processing to success or error, each change
                // raising the event.
                itemFile.TranslateStatus = FileItem.TranslateStatusEnum.TranslateProcess;
                int operationIndex = 0;
                foreach (Operation operation in m_ItemColl)
                {
                    operationIndex++;
                    if (OnSetTextForFileItem != null) OnSetTextForFileItem(this, string.Format("operation " + operationIndex.ToString()));
                    switch (operation.OperationType)
                    {
                        case OperationsEnum.LoadISO71682ERAW:
                            // A load takes no parameters; any other count stops the operation list
                            // for this file.
                            if (operation.Parameters.Length != 0)
                                throw new ISO71682ETranslatorException(string.Format("LoadISO71682ERAW;Irvalid parameters count=0;is={0};mustBe=0", operation.Parameters.Length));
                            itemFile.LoadISO71682ERAW();
                            break;
                        case OperationsEnum.SaveISO71682ERAW:
                            // A save must be given exactly one parameter; the operation itself
                            // writes nothing.
                            if (operation.Parameters.Length != 1)
                                throw new ISO71682ETranslatorException(string.Format("SaveISO71682ERAW;Irvalid parameters count=0;is={0};mustBe=0", operation.Parameters.Length));
                            break;
                    }
                }
                itemFile.TranslateStatus = FileItem.TranslateStatusEnum.TranslateSuccess;
            }
            catch (Exception ex)
            {
                // On failure the status is set first, so listeners see the error before the
                // message is logged.
                itemFile.TranslateStatus = FileItem.TranslateStatusEnum.TranslateError;
                itemFile.AddMessageToLog("translation error:" + ex.Message);
                try
                {
                    // The loaded data is released before the exception handler runs, so the
                    // handler sees a null ISO71682ERAW.
                    itemFile.DisposeISO71682ERAW();
                    if (OnExceptionFileItem != null) OnExceptionFileItem(ex, itemFile);
                }
                catch
                {
                    // Okolo zastaveneho OPC bude nejaky problem. V item.ISO71682ERAW dostanu NULL a takto hodim cistu exception
                }
            }
            finally
            {
                try
                {
                    // The data is always released after the operations, so a later save needs the
                    // file loaded again.
                    itemFile.DisposeISO71682ERAW();
                }
                catch
                {
                    // Okolo zastaveneho OPC bude nejaky problem. V item.ISO71682ERAW dostanu NULL a takto hodim cistu exception
                }
            }
        }
        #endregion
        #region Indexers
        public Operation this[int index]
        {
            get
            {
                return m_ItemColl[index] as Operation;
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
            return m_ItemColl.GetEnumerator();
        }
        #endregion
    }
}
