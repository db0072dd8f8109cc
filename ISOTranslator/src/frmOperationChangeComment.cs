/*
 * A dialog for editing an OperationChangeComment in place. The two-argument constructor passes the
 * operation to uscOperationEdit1 and copies its comment and two flags into the controls. Any
 * change to the comment box or either check box re-runs the timestamp length check and enables OK.
 * OK writes the control values back into the same object and closes with DialogResult.OK. Cancel
 * closes without copying anything back, and m_Operation is set only by the two-argument
 * constructor, which OK depends on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISOTranslator
{
	public class frmOperationChangeComment : System.Windows.Forms.Form
	{
		#region Class members
			/// <summary>
			/// The caller's own object. butOK_Click assigns to it directly, so the caller sees the
			/// edits through its reference.
			/// </summary>
			private GALMEZA.ISO71682ETranslator.OperationChangeComment m_Operation;
			/// <summary>
			/// Read only in the Load handler, where it sets whether OK starts enabled.
			/// </summary>
			private bool m_IsNew;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.Button butOK;
			private System.Windows.Forms.Button butCancel;
			private uscOperationEdit uscOperationEdit1;
		private System.Windows.Forms.CheckBox cheRemoveOriginalComments;
		private System.Windows.Forms.CheckBox cheAddTimeStamp;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Limited to 72 characters, and it yields null when empty (EmptyAsNull). That limit is the
		/// figure the timestamp warning is measured against.
		/// </summary>
		private C1.Win.C1Input.C1TextBox texComment;
			/// <summary>
			/// Required designer variable.
			/// </summary>
            private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor, Destructor
            public frmOperationChangeComment()
			{
				InitializeComponent();
			}
            /// <summary>
            /// operation must not be null, because its values are read into the controls.
            /// </summary>
            public frmOperationChangeComment(GALMEZA.ISO71682ETranslator.OperationChangeComment operation, bool isNew) : this()
			{
				// Initialize class members
				m_Operation = operation;
				// The edit control gets the same object, not a copy.
				uscOperationEdit1.OperationItem = m_Operation;
				m_IsNew = isNew;

				// Initialize properties and variables
				this.Text = m_Operation.Name;
				// These assignments raise TextChanged and CheckedChanged, which run the
				// validation. A long stored comment with the timestamp flag set therefore shows
				// its warning as soon as the form opens.
				texComment.Value = m_Operation.Comment;
				cheAddTimeStamp.Checked = m_Operation.AddTimeStamp;
				cheRemoveOriginalComments.Checked = m_Operation.RemoveOriginalComments;
			}
            // -----------------------------------------------------------------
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cheRemoveOriginalComments = new System.Windows.Forms.CheckBox();
			this.cheAddTimeStamp = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.texComment = new C1.Win.C1Input.C1TextBox();
			((System.ComponentModel.ISupportInitialize)(this.texComment)).BeginInit();
			this.SuspendLayout();
			// 
			// cheRemoveOriginalComments
			// 
			this.cheRemoveOriginalComments.Location = new System.Drawing.Point(8, 232);
			this.cheRemoveOriginalComments.Name = "cheRemoveOriginalComments";
			this.cheRemoveOriginalComments.Size = new System.Drawing.Size(248, 16);
			this.cheRemoveOriginalComments.TabIndex = 4;
			this.cheRemoveOriginalComments.Text = "Odstranit &původní záznamy z \'Comment record\'.";
			this.cheRemoveOriginalComments.CheckedChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// cheAddTimeStamp
			// 
			this.cheAddTimeStamp.Location = new System.Drawing.Point(8, 208);
			this.cheAddTimeStamp.Name = "cheAddTimeStamp";
			this.cheAddTimeStamp.Size = new System.Drawing.Size(176, 16);
			this.cheAddTimeStamp.TabIndex = 3;
			this.cheAddTimeStamp.Text = "Přidat aktuální časové &razítko";
			this.cheAddTimeStamp.CheckedChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 150);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Comment &text:";
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(128, 261);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 5;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(200, 261);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 6;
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
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// texComment
			// 
			this.texComment.EmptyAsNull = true;
			this.texComment.Location = new System.Drawing.Point(8, 168);
			this.texComment.MaxLength = 72;
			this.texComment.Name = "texComment";
			this.texComment.NullText = "<žádný>";
			this.texComment.Size = new System.Drawing.Size(256, 20);
			this.texComment.TabIndex = 2;
			this.texComment.Tag = null;
			this.texComment.TrimEnd = false;
			this.texComment.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// frmOperationChangeComment
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(274, 288);
			this.Controls.Add(this.texComment);
			this.Controls.Add(this.cheRemoveOriginalComments);
			this.Controls.Add(this.cheAddTimeStamp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.uscOperationEdit1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationChangeComment";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationChangeComment";
			this.Load += new System.EventHandler(this.frmOperationChangeComment_Load);
			((System.ComponentModel.ISupportInitialize)(this.texComment)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
			private void frmOperationChangeComment_Load(object sender, System.EventArgs e)
			{	// Enables or Disables buttons
				// Load runs after the constructor, whose filling of the controls fires
				// some_ValueChanged and enables OK. This resets it, so an existing operation needs
				// a real edit first while a new one can be accepted as is.
				butOK.Enabled = m_IsNew;
			}
			private void butOK_Click(object sender, System.EventArgs e)
			{
				// EmptyAsNull makes an empty box yield null, which Convert.ToString turns into an
				// empty string.
				m_Operation.Comment                  = Convert.ToString(texComment.Value);
				m_Operation.AddTimeStamp             = cheAddTimeStamp.Checked;
				m_Operation.RemoveOriginalComments   = cheRemoveOriginalComments.Checked;
				// Setting DialogResult makes ShowDialog return OK to the caller.
				this.DialogResult                    = DialogResult.OK;
				this.Close();
			}
			private void butCancel_Click(object sender, System.EventArgs e)
			{
				// The designer also gives this button DialogResult.Cancel and makes it the form's
				// CancelButton, so pressing Esc ends the same way.
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			/// <summary>
			/// Shared by the comment box and both check boxes.
			/// </summary>
			private void some_ValueChanged(object sender, System.EventArgs e)
			{	// Is edit valid?
				// The check only sets or clears the warning icon, so OK is enabled whatever it
				// finds.
				this.ValidateCommentAndTimeStamp();
				// Enables buttons
				this.butOK.Enabled = true;
			}
		#endregion

		#region Validation methods
			private void ValidateCommentAndTimeStamp()
			{
				// 52 leaves 20 of the field's 72 characters (texComment.MaxLength) for the
				// timestamp, so a 53-character comment plus the stamp would exceed 72. This only
				// warns and never blocks OK; an empty string clears the icon.
				if (cheAddTimeStamp.Checked && texComment.Text.Length > 52)
					errorProvider1.SetError(cheAddTimeStamp, "Délka textu a časového razítka je větší\r\nnež povolená délka pole (72 znaků)\r\nVýsledný text bude zkrácen!");
				else
					errorProvider1.SetError(cheAddTimeStamp, String.Empty);
			}
		#endregion
	}
}
