/*
 * Shows a protocol text read-only in a resizable window and lets the user save it as a text file.
 * The string passed to the constructor is shown as is. The save button asks for a file name,
 * remembers it for the next save from the same window and writes out the whole text.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISOTranslator
{
	public class frmProtocol: System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox texProtocol;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.Button butSave;
		/// <summary>
		/// The last file name chosen in the save dialog. It starts empty, so the first dialog opens
		/// with no name filled in.
		/// </summary>
		string m_FileName = string.Empty;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Konstruktor třídy "frmProtocol".
		/// </summary>
		public frmProtocol()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Konstruktor třídy "frmProtocol".
		/// </summary>
		/// <param name="protocol">Text protokolu.</param>
		internal frmProtocol(string protocol):this()
		{
			texProtocol.Text = protocol;
			m_FileName = string.Empty;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Grafické plátno okna
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmProtocol));
			this.texProtocol = new System.Windows.Forms.RichTextBox();
			this.butClose = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// texProtocol
			// 
			this.texProtocol.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.texProtocol.BackColor = System.Drawing.Color.White;
			this.texProtocol.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.texProtocol.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.texProtocol.ForeColor = System.Drawing.Color.MediumBlue;
			this.texProtocol.Location = new System.Drawing.Point(0, 0);
			this.texProtocol.Name = "texProtocol";
			this.texProtocol.ReadOnly = true;
			this.texProtocol.Size = new System.Drawing.Size(464, 304);
			this.texProtocol.TabIndex = 0;
			this.texProtocol.Text = "";
			// 
			// butClose
			// 
			this.butClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butClose.Location = new System.Drawing.Point(379, 309);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(80, 23);
			this.butClose.TabIndex = 1;
			this.butClose.Text = "&Zavřít";
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// butSave
			// 
			this.butSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butSave.Location = new System.Drawing.Point(299, 309);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(72, 23);
			this.butSave.TabIndex = 2;
			this.butSave.Text = "&Uložit…";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// frmProtocol
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butClose;
			this.ClientSize = new System.Drawing.Size(464, 334);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butClose);
			this.Controls.Add(this.texProtocol);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmProtocol";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Protokol";
			this.Load += new System.EventHandler(this.frmProtocol_Load);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Reakce na příchod události "frmProtocol_Load"
		/// </summary>
		/// <param name="sender">Reference objektu, jež událost vyvolal.</param>
		/// <param name="e">Parametry události.</param>
		private void frmProtocol_Load(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Reakce na příchod události "butSave_Click"
		/// </summary>
		/// <param name="sender">Reference objektu, jež událost vyvolal.</param>
		/// <param name="e">Parametry události.</param>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg =new SaveFileDialog();
			dlg.Filter = "Textový soubor (*.txt)|*.txt";
			dlg.FileName = m_FileName;
			dlg.DefaultExt = "txt";
			dlg.FilterIndex = 0;
			dlg.OverwritePrompt = true;
			dlg.CheckPathExists = true;
			dlg.RestoreDirectory = false;
			dlg.ValidateNames = true;
			// Cancelling the dialog writes nothing and keeps the previous name.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_FileName = dlg.FileName;
				try
				{
					// File.CreateText creates or overwrites the file and writes UTF-8. Any
					// failure, such as denied access, is shown in a message box titled with the
					// window caption, and the window stays open.
					using (StreamWriter sw = File.CreateText(m_FileName))
						sw.Write(texProtocol.Text);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}
		/// <summary>
		/// Reakce na příchod události "butClose_Click"
		/// </summary>
		/// <param name="sender">Reference objektu, jež událost vyvolal.</param>
		/// <param name="e">Parametry události.</param>
		private void butClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
