using System;
using System.Text;
using GALMEZA.ISO71682ERAW;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ETranslator
{
	/// <summary>
	/// Jeden subor, ktory obsahuje konkretny typ suboru a pomocne structury pre prekladac
	/// </summary>
	public class FileItem: IComparable
	{
		#region TranslateStatusEnum
		/// <summary>
		/// Stav prekladu jedneho suboru
		/// </summary>
		public enum TranslateStatusEnum
		{
			/// <summary>
			/// Zatial nebol subor preloezny
			/// </summary>
			TranslateNone,
			/// <summary>
			///  preklada sa
			/// </summary>
			TranslateProcess,
			/// <summary>
			///  subor bol uspesne preloezny
			/// </summary>
			TranslateSuccess,
			/// <summary>
			///  neuspesny preklad
			/// </summary>
			TranslateError			
		}
		#endregion
		#region Private members
		/// <summary>
		/// Vstupny subor
		/// </summary>
		private string m_SourceFileName;
		/// <summary>
		/// Vystupny subor
		/// </summary>
		private string m_TargetFileName;
		/// <summary>
		/// Ako bol preloezny subor
		/// </summary>
		private TranslateStatusEnum m_TranslateStatus;
		/// <summary>
		/// Log
		/// </summary>
		private StringBuilder m_Log;
		/// <summary>
		/// ISO71682ERAW ako bol nacitany vstupny subor
		/// </summary>
		private ISO71682ERAW.ISO71682ERAW m_ISO71682ERAW;
		#endregion
		#region Delegat
		/// <summary>
		/// Delegat pre funkciu event zmeny stav prekladu
		/// </summary>
		/// <param name="sender"></param>
		public delegate void TranslateStatusChangedCallBack(object sender);
		/// <summary>
		/// Udalosti zmeny stav prekladu
		/// </summary>
		public event TranslateStatusChangedCallBack OnTranslateStatusChanged;
		#endregion
		/// <summary>
		/// Vytvori novy FileItem
		/// </summary>
		public FileItem(string sourceFileName)
		{
			m_SourceFileName = sourceFileName;
			m_TargetFileName = string.Empty;
			m_TranslateStatus = TranslateStatusEnum.TranslateNone;
			m_Log = null;			
		}
		#region Public members
		/// <summary>
		/// Nazov vstupneho suboru
		/// </summary>
		public string SourceFileName
		{
			get { return m_SourceFileName;	}
			// The setter trims the name but does not re-key the collection that holds the item, so
			// a renamed item cannot be found by its new name.
			set { m_SourceFileName = value.Trim(); }
		}
		/// <summary>
		/// Nazov vystupneho suboru
		/// </summary>
		public string TargetFileName
		{
			get { return m_TargetFileName; }
		}
		/// <summary>
		/// Nacita ISO71682ERAW z SourceFileName, vytvori ho ak neexistuje, init ak existuje
		/// </summary>
		public void LoadISO71682ERAW()
		{
			if (m_ISO71682ERAW == null)
			{
				// One object is reused between loads; its Load calls Init, so nothing from an
				// earlier load is kept.
				m_ISO71682ERAW = new ISO71682ERAW.ISO71682ERAW();
			}
			// The target name is cleared before loading, so a failed load leaves no stale target
			// name.
			m_TargetFileName = string.Empty;
			m_ISO71682ERAW.Load(m_SourceFileName);
		}
		/// <summary>
		/// Ulozi ISO71682ERAW do suboru
		/// </summary>
		/// <param name="targetFile"></param>
		public void SaveISO71682ERAW(string targetFile)
		{
			// Save must follow a load; after DisposeISO71682ERAW the field is null and this call
			// throws.
			m_ISO71682ERAW.Save(targetFile);
			// The target name is recorded only after the save succeeds.
			m_TargetFileName = targetFile;
		}
		/// <summary>
		/// Uvolni pamet ISO71682ERAW
		/// </summary>
		public void DisposeISO71682ERAW()
		{
			m_ISO71682ERAW = null;
		}
		/// <summary>
		/// ISO71682ERAW ako bol nacitany vstupny subor
		/// </summary>
		public ISO71682ERAW.ISO71682ERAW ISO71682ERAW
		{
			get { return m_ISO71682ERAW; }
		}
		/// <summary>
		/// Ako bol preloezny subor
		/// </summary>
		public TranslateStatusEnum TranslateStatus
		{
			get 
			{ 
				return m_TranslateStatus; 
			}
			set 
			{
				// The event fires only on a real change, so setting the same status twice raises
				// it once.
				if (m_TranslateStatus != value)
				{
					m_TranslateStatus = value;
					if (OnTranslateStatusChanged != null)
					{
						OnTranslateStatusChanged(this);
					}
				}
			}
		}
		/// <summary>
		/// Inicializuje TranslateStatus a Log
		/// </summary>
		public void ClearStatusAndLog()
		{
			ClearStatusAndLog(true);
		}
		/// <summary>
		/// Inicializuje TranslateStatus a Log
		/// </summary>
		public void ClearStatusAndLog(bool raiseEvent)
		{
			if (raiseEvent)
			{
				TranslateStatus = TranslateStatusEnum.TranslateNone;
			}
			else
			{
				// Writing the field directly changes the status without raising the event.
				m_TranslateStatus = TranslateStatusEnum.TranslateNone;
			}
			m_Log = null;
		}
		/// <summary>
		/// LogString
		/// </summary>
		public string LogString
		{
			get
			{
				if (m_Log == null)
				{
					return string.Empty;
				}
				else
				{
					return m_Log.ToString();
				}
			}
		}
		/// <summary>
		/// LogEmpty
		/// </summary>
		public bool IsLogEmpty
		{
			get
			{
				return (m_Log == null || m_Log.Length == 0);
			}
		}
		/// <summary>
		/// AddMessageToLog
		/// </summary>
		/// <param name="message"></param>
		public void AddMessageToLog(string message)
		{
			if (m_Log == null)
			{
				m_Log = new StringBuilder();
			}
			// Each message ends with CRLF, so LogString holds one message per line.
			m_Log.AppendFormat("{0}\r\n", message);
		}
		#endregion
		#region IComparable Members

		/// <summary>
		/// Metoda, ktora umoznuje porovnavat premenne
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			if (obj is string)
			{
				string fileName = (string)obj;
				// A string is compared ignoring case, matching the case-insensitive keys in the
				// file collection.
				return m_SourceFileName.ToUpper().CompareTo(fileName.ToUpper());
			}
			else if (obj is FileItem)
			{
				FileItem fileItem = (FileItem)obj;
				// Two items are compared with case, unlike the comparison with a string above.
				return m_SourceFileName.CompareTo(fileItem.SourceFileName);
			}
			else
				throw new ArgumentException("Object is not a FileItem or String");            
		}

		#endregion
	}
}
