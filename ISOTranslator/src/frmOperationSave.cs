/*
 * A dialog that edits an OperationSave, which holds a target folder and a file-name prefix and
 * suffix. The three text boxes turn empty text into null. OK stores the three as strings and, when
 * a folder was given, records it on the application object. Browse opens a folder picker that
 * starts from the box's folder or, when the box is empty, from that recorded folder. Cancel writes
 * nothing. OK starts enabled only for a new operation, and any edit enables it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Operace pro uložení souboru: cílový adresář, prefix a suffix názvu.
	/// </summary>
	public class frmOperationSave : System.Windows.Forms.Form
	{
		#region Class members
		/// <summary>
		/// Edited in place by butOK_Click only.
		/// </summary>
		private OperationSave m_Operation = null;
		private bool m_IsNew = false;
		// Keeps the last chosen target folder (LastOperationSaveFileName).
		private AISOTranslator m_Application = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butBrowse;
		private uscOperationEdit uscOperationEdit1;
		private C1.Win.C1Input.C1TextBox texTargetPath;
		private C1.Win.C1Input.C1TextBox texPrefix;
		private C1.Win.C1Input.C1TextBox texSuffix;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor, Destructor
		public frmOperationSave()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Konstruktor třídy "frmOperationSave".
		/// </summary>
		/// <param name="operation">Editovaná operace</param>
		/// <param name="isNew">Identifikace, zda jde o novou operaci</param>
		/// <param name="application">Aplikace, která si pamatuje poslední cílový adresář</param>
		internal frmOperationSave(OperationSave operation, bool isNew, AISOTranslator application) : this()
		{
			m_Operation = operation;
			uscOperationEdit1.OperationItem = m_Operation;
			m_IsNew = isNew;
			// Browse reads LastOperationSaveFileName from this object and OK writes it back, so
			// both need it set.
			m_Application = application;
			this.Text = m_Operation.Name;
			texTargetPath.Value = m_Operation.TargetPath;
			texPrefix.Value = m_Operation.Prefix;
			texSuffix.Value = m_Operation.Suffix;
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.butBrowse = new System.Windows.Forms.Button();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.texTargetPath = new C1.Win.C1Input.C1TextBox();
			this.texPrefix = new C1.Win.C1Input.C1TextBox();
			this.texSuffix = new C1.Win.C1Input.C1TextBox();
			((System.ComponentModel.ISupportInitialize)(this.texTargetPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texPrefix)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texSuffix)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 157);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Cílový &adresář:";
			// 
			// texTargetPath
			// 
			this.texTargetPath.EmptyAsNull = true;
			this.texTargetPath.Location = new System.Drawing.Point(8, 176);
			this.texTargetPath.Name = "texTargetPath";
			this.texTargetPath.NullText = "<aktuální>";
			this.texTargetPath.Size = new System.Drawing.Size(224, 20);
			this.texTargetPath.TabIndex = 2;
			this.texTargetPath.Tag = null;
			this.texTargetPath.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// butBrowse
			// 
			this.butBrowse.Location = new System.Drawing.Point(236, 176);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new System.Drawing.Size(28, 23);
			this.butBrowse.TabIndex = 3;
			this.butBrowse.Text = "…";
			this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 211);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "&Prefix:";
			// 
			// texPrefix
			// 
			this.texPrefix.EmptyAsNull = true;
			this.texPrefix.Location = new System.Drawing.Point(104, 208);
			this.texPrefix.Name = "texPrefix";
			this.texPrefix.NullText = "<žádný>";
			this.texPrefix.Size = new System.Drawing.Size(160, 20);
			this.texPrefix.TabIndex = 5;
			this.texPrefix.Tag = null;
			this.texPrefix.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 235);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "S&uffix:";
			// 
			// texSuffix
			// 
			this.texSuffix.EmptyAsNull = true;
			this.texSuffix.Location = new System.Drawing.Point(104, 232);
			this.texSuffix.Name = "texSuffix";
			this.texSuffix.NullText = "<žádný>";
			this.texSuffix.Size = new System.Drawing.Size(160, 20);
			this.texSuffix.TabIndex = 7;
			this.texSuffix.Tag = null;
			this.texSuffix.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(128, 269);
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
			this.butCancel.Location = new System.Drawing.Point(200, 269);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 9;
			this.butCancel.Text = "&Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// uscOperationEdit1
			// 
			this.uscOperationEdit1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uscOperationEdit1.Location = new System.Drawing.Point(0, 0);
			this.uscOperationEdit1.Name = "uscOperationEdit1";
			this.uscOperationEdit1.OperationItem = null;
			this.uscOperationEdit1.Size = new System.Drawing.Size(274, 150);
			this.uscOperationEdit1.TabIndex = 0;
			this.uscOperationEdit1.TabStop = false;
			// 
			// frmOperationSave
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(274, 296);
			this.Controls.Add(this.texSuffix);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.texPrefix);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.texTargetPath);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.uscOperationEdit1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationSave";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationSave";
			this.Load += new System.EventHandler(this.frmOperationSave_Load);
			((System.ComponentModel.ISupportInitialize)(this.texTargetPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texPrefix)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texSuffix)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		private void frmOperationSave_Load(object sender, System.EventArgs e)
		{
			// A new operation can be confirmed unchanged; an existing one only after an edit.
			butOK.Enabled = m_IsNew;
		}
		private void butBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Adresář, do kterého budou ukládány upravené soubory.";
			// Starts in the folder of the box, or else in the last chosen one.
			string path = Convert.ToString(texTargetPath.Value);
			// Example: an empty box gives null, which Convert.ToString turns into "", so the
			// picker opens at the recorded folder; a typed folder takes precedence.
			dlg.SelectedPath = path.Length > 0 ? path : m_Application.LastOperationSaveFileName;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// If the picker is cancelled, the box and the recorded folder stay as they were.
				texTargetPath.Value = dlg.SelectedPath;
			}
		}
		private void butOK_Click(object sender, System.EventArgs e)
		{
			// An empty directory (null through EmptyAsNull) means the source file's own directory.
			m_Operation.TargetPath = Convert.ToString(texTargetPath.Value);
			// An empty prefix or suffix is likewise stored as "", which leaves that part of the
			// name unchanged.
			m_Operation.Prefix = Convert.ToString(texPrefix.Value);
			m_Operation.Suffix = Convert.ToString(texSuffix.Value);
			// An empty folder is not recorded, so choosing the current directory keeps the last
			// chosen folder for the next Browse.
			if (m_Operation.TargetPath.Length > 0)
				m_Application.LastOperationSaveFileName = m_Operation.TargetPath;
			// The operation and the recorded folder are both updated before the result is set.
			DialogResult = DialogResult.OK;
			Close();
		}
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// Leaves the operation and the recorded folder untouched.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void some_ValueChanged(object sender, System.EventArgs e)
		{
			// Any edit, including a folder picked through Browse, enables OK, and nothing disables
			// it again.
			butOK.Enabled = true;
		}
		#endregion
	}
}
