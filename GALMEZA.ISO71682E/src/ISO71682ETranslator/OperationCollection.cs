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
    /// Delegat pre vynimku pri spracovani FileItem
    /// </summary>
    public delegate void ExceptionFileItemCallBack(Exception ex, FileItem itemFile);
    /// <summary>
    /// Kolekcia operacii pre prekladac
    /// </summary>
    public partial class OperationCollection: IEnumerable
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

    }
}
