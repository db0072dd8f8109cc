using System;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ETranslator
{
	/// <summary>
	/// Operacie, ktore je mozne vykonat s objektom
	/// </summary>
	public enum OperationsEnum
	{
		/// <summary>
		/// Nacitame ZISO71682ERAW
		/// </summary>
		LoadISO71682ERAW,
		/// <summary>
		/// Ulozime ZISO71682ERAW
		/// </summary>
		SaveISO71682ERAW
	}
	/// <summary>
	/// Jedna operacia ktora bude vykonana pre FileItem
	/// </summary>
	public class Operation
	{
		/// <summary>
		/// Parametre v poradi za sebou
		/// </summary>
		private Object[] m_Parameters;
		/// <summary>
		/// Typ operacie
		/// </summary>
		private OperationsEnum m_OperationType;
		/// <summary>
		/// Vytvori novu operaciu
		/// </summary>
		/// <param name="operationEnum"></param>
		/// <param name="parameters"></param>
		public Operation(OperationsEnum operationEnum, params object[] parameters)
		{
			m_OperationType = operationEnum;
			// The parameter array is stored as given, with no copy and no check of its length
			// here.
			m_Parameters = parameters;
		}
		/// <summary>
		/// Parametre v poradi za sebou
		/// </summary>
		public Object[] Parameters
		{
			get
			{
				// The array is returned as is, so changes to it alter this operation.
				return m_Parameters;
			}
		}
		/// <summary>
		/// Typ operacie
		/// </summary>
		public OperationsEnum OperationType
		{
			get
			{
				return m_OperationType;
			}
		}
	}
}
