/*
 * Shows a file as read-only plain text in a rich text box, with a status bar for the caret
 * position and the selection length. The internal constructor stores the file name and colours,
 * and the Load event reads the file. F5 reloads the file and keeps the current selection, and
 * Escape closes the form. Every selection change updates the status bar panels from the caret
 * index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISOTranslator
{
	/// <summary>
	/// Summary description for NativeView.
	/// </summary>
	public class frmNativeView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, and LoadFile then does nothing.
		/// </summary>
		private string m_FileName = null;
		private System.Windows.Forms.RichTextBox texFile;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel panCursor;
		private System.Windows.Forms.StatusBarPanel panSelection;
		private System.Windows.Forms.StatusBarPanel panSelectionLabel;
		/// <summary>
		///    Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public frmNativeView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chaining to this() builds the controls first, so the given colours replace the
		/// designer's defaults.
		/// </summary>
		internal frmNativeView(string fileName, Color foreColor, Color backColor)
			: this()
		{
			m_FileName = fileName;
			this.Text = m_FileName;
			texFile.ForeColor = foreColor;
			texFile.BackColor = backColor;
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

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNativeView));this.texFile = new System.Windows.Forms.RichTextBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.panCursor = new System.Windows.Forms.StatusBarPanel();
			this.panSelectionLabel = new System.Windows.Forms.StatusBarPanel();
			this.panSelection = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panCursor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panSelectionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panSelection)).BeginInit();
			this.SuspendLayout();
			// 
			// texFile
			// 
			this.texFile.BackColor = System.Drawing.Color.AliceBlue;
			this.texFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.texFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.texFile.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.texFile.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.texFile.HideSelection = false;
			this.texFile.Location = new System.Drawing.Point(0, 0);
			this.texFile.Name = "texFile";
			this.texFile.ReadOnly = true;
			this.texFile.ShowSelectionMargin = true;
			this.texFile.Size = new System.Drawing.Size(664, 392);
			this.texFile.TabIndex = 1;
			this.texFile.Text = "";
			this.texFile.WordWrap = false;
			this.texFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texFile_KeyDown);
			this.texFile.SelectionChanged += new System.EventHandler(this.texFile_SelectionChanged);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 392);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.panCursor,
																						  this.panSelectionLabel,
																						  this.panSelection});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(664, 22);
			this.statusBar1.TabIndex = 2;
			this.statusBar1.Text = "statusBar1";
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanel1.Text = "Kurzor:";
			this.statusBarPanel1.ToolTipText = "Pozice kurzoru";
			this.statusBarPanel1.Width = 51;
			// 
			// panCursor
			// 
			this.panCursor.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panCursor.MinWidth = 130;
			this.panCursor.ToolTipText = "Pozice kurzoru [x; y]";
			this.panCursor.Width = 130;
			// 
			// panSelectionLabel
			// 
			this.panSelectionLabel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.panSelectionLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panSelectionLabel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.panSelectionLabel.Text = "Výběr:";
			this.panSelectionLabel.ToolTipText = "Vybrané znaky";
			this.panSelectionLabel.Width = 47;
			// 
			// panSelection
			// 
			this.panSelection.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.panSelection.MinWidth = 100;
			this.panSelection.Text = "-";
			this.panSelection.ToolTipText = "Vybrané znaky";
			this.panSelection.Width = 420;
			// 
			// frmNativeView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(664, 414);
			this.Controls.Add(this.texFile);
			this.Controls.Add(this.statusBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmNativeView";
			this.Text = "<fileName>";
			this.Load += new System.EventHandler(this.frmNativeView_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panCursor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panSelectionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panSelection)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmNativeView_Load(object sender, System.EventArgs e)
		{
			// Paints the form before the file is read, which blocks.
			this.Refresh();
			LoadFile();
		}

		private void butClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void texFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
				this.Close();
			else if(e.KeyCode == Keys.F5)
			{
				// Reloading replaces the text and loses the selection, so its start and length are
				// saved first and put back afterwards.
				int selectionLength = texFile.SelectionLength;
				int selectionStart = texFile.SelectionStart;

				LoadFile();
				
				texFile.SelectionStart = selectionStart;
				texFile.SelectionLength = selectionLength;
				texFile.ScrollToCaret();	//-> Zobrazeni kurzoru
			}
		}

		private void LoadFile()
		{
			if(m_FileName != null)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					texFile.LoadFile(m_FileName, RichTextBoxStreamType.PlainText);
					// The cursor is reset on both the success path and the error path, so a failed
					// read never leaves the wait cursor showing.
					this.Cursor = Cursors.Default;
				}
				catch(Exception excep)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show(this, excep.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void texFile_SelectionChanged(object sender, System.EventArgs e)
		{
			int selectionLength = texFile.SelectionLength;
			int selectionStart = texFile.SelectionStart;
			int line = texFile.GetLineFromCharIndex(selectionStart);
			int col = GetCol(texFile);

			// Both x and y count from zero.
			panCursor.Text = String.Format("[x={0}; y={1}; abs={2}]", col, line, selectionStart);
			if(selectionLength == 0)
				panSelection.Text = "-";
			else
				panSelection.Text = string.Format("délka={0}", selectionLength);
		}


		/// <summary>
		/// The column is the caret index minus the index of the first character of the caret's
		/// line.
		/// </summary>
		private int GetCol(RichTextBox richTextBox)
		{
			// If the caret is at index 12 and its line starts at index 10, x is 2.
			return richTextBox.SelectionStart - richTextBox.GetFirstCharIndexOfCurrentLine();
		}
	}
}
