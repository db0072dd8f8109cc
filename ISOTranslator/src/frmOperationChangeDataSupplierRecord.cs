/*
 * Shows a dialog for editing the institution name, two address lines and country of an
 * OperationChangeDataSupplierRecord, with a uscOperationEdit control docked at the top. The
 * two-argument constructor copies the operation's values into four text boxes, and OK copies them
 * back before closing with DialogResult.OK. OK starts disabled; the Load and TextChanged handlers
 * decide when it is turned on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Summary description for frmOperationChangeDataSupplierRecord.
	/// </summary>
	public class frmOperationChangeDataSupplierRecord : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the two-argument constructor and written to only by butOK_Click.
		/// </summary>
		private OperationChangeDataSupplierRecord	m_Operation	= null;
		/// <summary>
		/// Read once by the Load handler to choose OK's starting state.
		/// </summary>
		private bool								m_IsNew		= false;
		private System.Windows.Forms.Label label3;
		private ISOTranslator.uscOperationEdit uscOperationEdit1;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.TextBox texNameOfTheInstitution;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox texAddress1OfTheInstitution;
		private System.Windows.Forms.TextBox texAddress2OfTheInstitution;
		private System.Windows.Forms.TextBox texCountryOfTheInstitution;
		/// <summary>
		///    Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOperationChangeDataSupplierRecord()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Non-null operation required, as it is dereferenced below. Filling the boxes here raises
		/// TextChanged and enables OK.
		/// </summary>
		internal frmOperationChangeDataSupplierRecord(OperationChangeDataSupplierRecord operation, bool isNew)
			: this()
		{
			m_Operation = operation;
			// Handed the same operation reference that the text boxes read from and OK writes to.
			uscOperationEdit1.OperationItem	= m_Operation;
			m_IsNew		= isNew;
			// The operation's Name replaces the designer's placeholder caption.
			this.Text = m_Operation.Name;
			texNameOfTheInstitution.Text			= m_Operation.NameOfTheInstitution;
			texAddress1OfTheInstitution.Text		= m_Operation.Address1OfTheInstitution;
			texAddress2OfTheInstitution.Text		= m_Operation.Address2OfTheInstitution;
			texCountryOfTheInstitution.Text			= m_Operation.CountryOfTheInstitution;
		}

		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Each of the four text boxes has a MaxLength of 72, which caps every value OK writes
		/// back.
		/// </summary>
		private void InitializeComponent()
		{this.texNameOfTheInstitution = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.texAddress1OfTheInstitution = new System.Windows.Forms.TextBox();
			this.texAddress2OfTheInstitution = new System.Windows.Forms.TextBox();
			this.texCountryOfTheInstitution = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// texNameOfTheInstitution
			// 
			this.texNameOfTheInstitution.Location = new System.Drawing.Point(144, 136);
			this.texNameOfTheInstitution.MaxLength = 72;
			this.texNameOfTheInstitution.Name = "texNameOfTheInstitution";
			this.texNameOfTheInstitution.Size = new System.Drawing.Size(256, 20);
			this.texNameOfTheInstitution.TabIndex = 2;
			this.texNameOfTheInstitution.Text = "";
			this.texNameOfTheInstitution.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 141);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&Name of the institution:";
			// 
			// uscOperationEdit1
			// 
			this.uscOperationEdit1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uscOperationEdit1.Location = new System.Drawing.Point(0, 0);
			this.uscOperationEdit1.Name = "uscOperationEdit1";
			this.uscOperationEdit1.OperationItem = null;
			this.uscOperationEdit1.Size = new System.Drawing.Size(410, 128);
			this.uscOperationEdit1.TabIndex = 0;
			this.uscOperationEdit1.TabStop = false;
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(264, 240);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 8;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(336, 240);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 9;
			this.butCancel.Text = "&Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 165);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "&Address of the institution:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 213);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(129, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Country of the institution:";
			// 
			// texAddress1OfTheInstitution
			// 
			this.texAddress1OfTheInstitution.Location = new System.Drawing.Point(144, 160);
			this.texAddress1OfTheInstitution.MaxLength = 72;
			this.texAddress1OfTheInstitution.Name = "texAddress1OfTheInstitution";
			this.texAddress1OfTheInstitution.Size = new System.Drawing.Size(256, 20);
			this.texAddress1OfTheInstitution.TabIndex = 4;
			this.texAddress1OfTheInstitution.Text = "";
			this.texAddress1OfTheInstitution.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texAddress2OfTheInstitution
			// 
			this.texAddress2OfTheInstitution.Location = new System.Drawing.Point(144, 184);
			this.texAddress2OfTheInstitution.MaxLength = 72;
			this.texAddress2OfTheInstitution.Name = "texAddress2OfTheInstitution";
			this.texAddress2OfTheInstitution.Size = new System.Drawing.Size(256, 20);
			this.texAddress2OfTheInstitution.TabIndex = 5;
			this.texAddress2OfTheInstitution.Text = "";
			this.texAddress2OfTheInstitution.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texCountryOfTheInstitution
			// 
			this.texCountryOfTheInstitution.Location = new System.Drawing.Point(144, 208);
			this.texCountryOfTheInstitution.MaxLength = 72;
			this.texCountryOfTheInstitution.Name = "texCountryOfTheInstitution";
			this.texCountryOfTheInstitution.Size = new System.Drawing.Size(256, 20);
			this.texCountryOfTheInstitution.TabIndex = 7;
			this.texCountryOfTheInstitution.Text = "";
			this.texCountryOfTheInstitution.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// frmOperationChangeDataSupplierRecord
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(410, 266);
			this.Controls.Add(this.texCountryOfTheInstitution);
			this.Controls.Add(this.texAddress2OfTheInstitution);
			this.Controls.Add(this.texAddress1OfTheInstitution);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.texNameOfTheInstitution);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.uscOperationEdit1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationChangeDataSupplierRecord";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationChangeDataSupplierRecord";
			this.Load += new System.EventHandler(this.frmOperationChangeDataSupplierRecord_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// The Cancel button's DialogResult is already Cancel, and setting it ends a modal
			// dialog; Close also covers a non-modal Show.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// These four fields are written back only on OK. Cancel leaves them untouched on the
			// operation.
			m_Operation.NameOfTheInstitution		= texNameOfTheInstitution.Text;
			m_Operation.Address1OfTheInstitution	= texAddress1OfTheInstitution.Text;
			m_Operation.Address2OfTheInstitution	= texAddress2OfTheInstitution.Text;
			m_Operation.CountryOfTheInstitution		= texCountryOfTheInstitution.Text;
			// A ShowDialog caller can check for OK to know the four fields were updated.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void frmOperationChangeDataSupplierRecord_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor's TextChanged events and overrides them. A new record can
			// be confirmed unchanged, but an existing one needs an edit first.
			butOK.Enabled = m_IsNew;
		}

		private void some_TextChanged(object sender, System.EventArgs e)
		{
			// Any change enables OK, even one that restores the original text.
			butOK.Enabled = true;
		}
	}
}
