using System.Collections;
using GALMEZA.ISO71682ERAW;
using GALMEZA.ISO71682ESafe;

namespace GALMEZA.ISO71682ETranslator
{
	/// <summary>
	/// Trieda pre prekladanie suborov ISO71682E
	/// </summary>
	public class ISO71682ETranslator
	{
		#region Private members
		/// <summary>
		/// Kolekcia suborov, ktore budu preloezene
		/// </summary>
		private FileCollection m_FileCollection = new FileCollection();
		/// <summary>
		/// Kolekcia operacii, ktore budu vykonane pre kazdy FileCollection
		/// </summary>
		private OperationCollection m_OperationCollection = new OperationCollection();
		#endregion
		/// <summary>
		/// Vytvori novy ISO71682ETranslator
		/// </summary>
		public ISO71682ETranslator()
		{
		}        
		#region Public members
		/// <summary>
		/// Kolekcia suborov, ktore budu preloezene
		/// </summary>
		public FileCollection FileCollection
		{
			get
			{
				return m_FileCollection;
			}
		}
		/// <summary>
		/// Kolekcia operacii, ktore budu vykonane pre kazdy FileCollection
		/// </summary>
		public OperationCollection OperationCollection
		{
			get 
			{ 
				return m_OperationCollection; 
			}
		}
		/// <summary>
		/// Vykona operacie pre cely FileCollection
		/// </summary>
		public void Operate()
		{
			// Statuses are reset without events, then each item raises its own events as it runs.
			m_FileCollection.ClearTranslateStatusAndLog();
			foreach (FileItem itemFile in m_FileCollection)
			{
				m_OperationCollection.Operate(itemFile);
			}
		}
		/// <summary>
		/// Vykona operacie pre cely FileCollection, inicializuje vsetky FileItem z dodanej kolekcie
		/// </summary>
		public void Operate(ArrayList itemColl)
		{
			// All items are reset before any is processed, so status counts taken during the run
			// show the untouched items as none.
			foreach (FileItem item in itemColl)
			{
				item.ClearStatusAndLog(false);
			}
			foreach (FileItem itemFile in itemColl)
			{
				m_OperationCollection.Operate(itemFile);
			}
		}
		#endregion
	}
}
