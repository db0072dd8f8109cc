/*
 * Shows the name of one OperationItem in bold above its description, inside a group box. Setting
 * OperationItem is the only thing that changes the two labels, and a null item blanks both.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Záhlaví každého dialogu operace: název a popis editované operace.
	/// </summary>
	public class uscOperationEdit : System.Windows.Forms.UserControl
	{
		#region Class members
		private OperationItem m_OperationItem = null;
		private System.Windows.Forms.GroupBox groOperation;
		private System.Windows.Forms.Label labName;
		private System.Windows.Forms.Label labDescription;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor, Destructor
		/// <summary>
		/// InitializeComponent creates the labels, so it must run before the OperationItem setter
		/// writes to them.
		/// </summary>
		public uscOperationEdit()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Zobrazovaná operace; null vyprázdní záhlaví.
		/// </summary>
		public OperationItem OperationItem
		{
			get { return m_OperationItem; }
			set
			{
				// The field is set first, so the getter returns the item even when it is null.
				m_OperationItem = value;
				labName.Text = m_OperationItem == null ? string.Empty : m_OperationItem.Name;
				labDescription.Text = m_OperationItem == null ? string.Empty : m_OperationItem.Description;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// labDescription is added before labName. Docking works in reverse z-order, so labName
		/// takes the top 20 pixels first and the Fill-docked description gets the rest of the group
		/// box.
		/// </summary>
		private void InitializeComponent()
		{
			this.groOperation = new System.Windows.Forms.GroupBox();
			this.labName = new System.Windows.Forms.Label();
			this.labDescription = new System.Windows.Forms.Label();
			this.groOperation.SuspendLayout();
			this.SuspendLayout();
			// 
			// groOperation
			// 
			this.groOperation.Controls.Add(this.labDescription);
			this.groOperation.Controls.Add(this.labName);
			this.groOperation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groOperation.Location = new System.Drawing.Point(4, 0);
			this.groOperation.Name = "groOperation";
			this.groOperation.Size = new System.Drawing.Size(266, 146);
			this.groOperation.TabIndex = 0;
			this.groOperation.TabStop = false;
			this.groOperation.Text = "Operace";
			// 
			// labName
			// 
			this.labName.Dock = System.Windows.Forms.DockStyle.Top;
			this.labName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labName.Location = new System.Drawing.Point(3, 16);
			this.labName.Name = "labName";
			this.labName.Size = new System.Drawing.Size(260, 20);
			this.labName.TabIndex = 0;
			// 
			// labDescription
			// 
			this.labDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labDescription.Location = new System.Drawing.Point(3, 36);
			this.labDescription.Name = "labDescription";
			this.labDescription.Size = new System.Drawing.Size(260, 107);
			this.labDescription.TabIndex = 1;
			// 
			// uscOperationEdit
			// 
			this.Controls.Add(this.groOperation);
			this.Name = "uscOperationEdit";
			this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.Size = new System.Drawing.Size(274, 150);
			this.groOperation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
