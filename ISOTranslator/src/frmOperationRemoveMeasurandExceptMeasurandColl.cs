/*
 * Edits a remove-measurand-except-list operation: a one-column grid holds the measurand codes,
 * beside a site code box and a description-block flag. The constructor styles the grid, then adds
 * one row per code in the collection's order and fills the other controls. OK rebuilds the
 * collection from the grid, writes the site code and flag back, and closes with DialogResult.OK.
 * Cancel leaves the operation untouched. Text, checkbox and grid edits and row deletions enable
 * OK, and Load resets it according to whether the operation is new.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Operace pro odstranění specifikovaného monitorovaného faktoru
	/// </summary>
	public class frmOperationRemoveMeasurandExceptMeasurandColl: System.Windows.Forms.Form
	{
		OperationRemoveMeasurandExceptMeasurandColl m_Operation = null;
		bool m_IsNew = false;
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1Input.C1TextBox texSiteCode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cheChangeInDataGroup;
		private System.Windows.Forms.CheckBox cheChangeInDescriptionBlock;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private C1.Win.C1FlexGrid.C1FlexGrid lisMeasurandCodeColl;
		private uscOperationEdit uscOperationEdit1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Konstrutor třídy "frmOperationRemoveMeasurandExceptMeasurandColl".
		/// </summary>
		public frmOperationRemoveMeasurandExceptMeasurandColl()
		{
			InitializeComponent();
			// Settings grid "Seznam Measurand code:"
			lisMeasurandCodeColl.Rows.Fixed  = 0;
			// With no fixed rows or columns and no rows yet, every row added later is a data row
			// with its code in column 0, which butOK_Click reads.
			lisMeasurandCodeColl.Rows.Count  = 0;
			lisMeasurandCodeColl.Cols.Fixed  = 0;
			lisMeasurandCodeColl.Cols.Count  = 1;
			lisMeasurandCodeColl.Rows.MinSize = 10;
			lisMeasurandCodeColl.AllowEditing = true;
			lisMeasurandCodeColl.AllowDelete  = true;
			// AllowAddNew keeps a blank entry row at the bottom for new codes, and AllowDelete
			// lets rows be removed, which raises AfterDeleteRow.
			lisMeasurandCodeColl.AllowAddNew = true;
			// The width of 10 is only a starting size, because ExtendLastCol stretches the single
			// column across the grid.
			lisMeasurandCodeColl.ExtendLastCol = true;
			// This form sets no AcceptButton, so Enter stays with the grid for moving between
			// cells instead of pressing OK.
			lisMeasurandCodeColl.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			lisMeasurandCodeColl.KeyActionTab   = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			lisMeasurandCodeColl.ScrollBars		   = System.Windows.Forms.ScrollBars.Vertical;
			lisMeasurandCodeColl.Styles.Focus.Border.Width = 2;
			lisMeasurandCodeColl.Styles.Focus.Border.Color = System.Drawing.Color.Red;
			lisMeasurandCodeColl.Styles.Focus.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Horizontal;
			lisMeasurandCodeColl.Styles.Focus.BackColor = System.Drawing.SystemColors.Highlight;
			lisMeasurandCodeColl.Styles.Focus.ForeColor = System.Drawing.SystemColors.HighlightText;
			lisMeasurandCodeColl.Styles.EmptyArea.BackColor = System.Drawing.SystemColors.Window;
			// Pro sloupce
			C1.Win.C1FlexGrid.Column column = lisMeasurandCodeColl.Cols[0];
			column.Width		= 10;
			column.DataType		= typeof(string);
			// The three-position mask matches the three-character limit on the measurand code box
			// in the single-code dialog.
			column.EditMask		= "&&&";
		}
		/// <summary>
		/// Konstruktor třídy "frmOperationRemoveMeasurandExceptMeasurandColl".
		/// </summary>
		/// <param name="operation">Editovaná operace</param>
		/// <param name="isNew">Identifikace, zda jde o novou operaci</param>
		internal frmOperationRemoveMeasurandExceptMeasurandColl(OperationRemoveMeasurandExceptMeasurandColl operation, 
			bool isNew):this()
		{
			m_Operation = operation;
			uscOperationEdit1.OperationItem = m_Operation;
			m_IsNew = isNew;
			this.Text = m_Operation.Name;
			C1.Win.C1FlexGrid.Row newRow;
			// Duplicate codes in the collection each get their own row.
			foreach (string item in m_Operation.MeasurandCodeColl)
			{
				newRow = lisMeasurandCodeColl.Rows.Add();
				newRow[0] = item;
			}
			texSiteCode.Value  = m_Operation.SiteCode;
			cheChangeInDescriptionBlock.Checked = m_Operation.ChangeInDescriptionBlock;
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lisMeasurandCodeColl = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.texSiteCode = new C1.Win.C1Input.C1TextBox();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.cheChangeInDescriptionBlock = new System.Windows.Forms.CheckBox();
			this.cheChangeInDataGroup = new System.Windows.Forms.CheckBox();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lisMeasurandCodeColl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lisMeasurandCodeColl);
			this.groupBox1.Controls.Add(this.texSiteCode);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 152);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Identifikace dat";
			// 
			// lisMeasurandCodeColl
			// 
			this.lisMeasurandCodeColl.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.lisMeasurandCodeColl.ColumnInfo = "10,1,0,0,0,85,Columns:";
			this.lisMeasurandCodeColl.Location = new System.Drawing.Point(72, 45);
			this.lisMeasurandCodeColl.Name = "lisMeasurandCodeColl";
			this.lisMeasurandCodeColl.Rows.DefaultSize = 17;
			this.lisMeasurandCodeColl.Size = new System.Drawing.Size(72, 70);
			this.lisMeasurandCodeColl.TabIndex = 1;
			this.lisMeasurandCodeColl.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.lisMeasurandCodeColl_AfterEdit);
			this.lisMeasurandCodeColl.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.lisMeasurandCodeColl_AfterDeleteRow);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 29);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Seznam &Measurand code:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 123);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Site &code:";
			// 
			// texSiteCode
			// 
			this.texSiteCode.EmptyAsNull = true;
			this.texSiteCode.Location = new System.Drawing.Point(72, 120);
			this.texSiteCode.MaxLength = 5;
			this.texSiteCode.Name = "texSiteCode";
			this.texSiteCode.NullText = "<všechny>";
			this.texSiteCode.Size = new System.Drawing.Size(72, 20);
			this.texSiteCode.TabIndex = 3;
			this.texSiteCode.Tag = null;
			this.texSiteCode.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(200, 373);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "&Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(128, 373);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// cheChangeInDescriptionBlock
			// 
			this.cheChangeInDescriptionBlock.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cheChangeInDescriptionBlock.Location = new System.Drawing.Point(16, 320);
			this.cheChangeInDescriptionBlock.Name = "cheChangeInDescriptionBlock";
			this.cheChangeInDescriptionBlock.Size = new System.Drawing.Size(208, 16);
			this.cheChangeInDescriptionBlock.TabIndex = 2;
			this.cheChangeInDescriptionBlock.Text = "Změny provést v '&Description group'";
			this.cheChangeInDescriptionBlock.CheckedChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// cheChangeInDataGroup
			// 
			this.cheChangeInDataGroup.AutoCheck = false;
			this.cheChangeInDataGroup.Checked = true;
			this.cheChangeInDataGroup.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.cheChangeInDataGroup.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cheChangeInDataGroup.Location = new System.Drawing.Point(16, 344);
			this.cheChangeInDataGroup.Name = "cheChangeInDataGroup";
			this.cheChangeInDataGroup.Size = new System.Drawing.Size(192, 16);
			this.cheChangeInDataGroup.TabIndex = 3;
			this.cheChangeInDataGroup.TabStop = false;
			this.cheChangeInDataGroup.Text = "Změny provést v 'D&ata group'";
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
			// frmOperationRemoveMeasurandExceptMeasurandColl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(274, 400);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cheChangeInDataGroup);
			this.Controls.Add(this.cheChangeInDescriptionBlock);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.uscOperationEdit1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationRemoveMeasurandExceptMeasurandColl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationRemoveMeasurandExceptMeasurandColl";
			this.Load += new System.EventHandler(this.frmOperationRemoveMeasurandExceptMeasurandColl_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lisMeasurandCodeColl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Reakce na stisk tlačítka "butOK"
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Clearing first means that after OK the collection holds exactly the non-blank grid
			// rows, in grid order.
			m_Operation.MeasurandCodeColl.Clear();
			string measurandCode;
			foreach (C1.Win.C1FlexGrid.Row item in lisMeasurandCodeColl.Rows)
			{
				// Cells that were never filled are null and are skipped. Text is trimmed and blank
				// results are dropped, so rows " A1 ", null and "   " give just "A1". Duplicates
				// are kept.
				if (item[0] != null)
				{
					measurandCode = item[0].ToString().Trim();
					if (measurandCode.Length > 0) m_Operation.MeasurandCodeColl.Add(measurandCode);
				}
			}
			// An empty site code reads as null and is stored as an empty string.
			m_Operation.SiteCode  = Convert.ToString(texSiteCode.Value);
			m_Operation.ChangeInDescriptionBlock = cheChangeInDescriptionBlock.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
		/// <summary>
		/// Reakce na stisk tlačítka "butCancel"
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Reakce na změnu hodnoty v kontrolním prvku okna
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void some_ValueChanged(object sender, System.EventArgs e)
		{
			butOK.Enabled = true;
		}
		/// <summary>
		/// Reakce na příchod události "frmOperationRemoveMeasurandExceptMeasurandColl_Load"
		/// </summary>
		/// <param name="sender">Reference objektu, jež událost vyvolal.</param>
		/// <param name="e">Parametry události.</param>
		private void frmOperationRemoveMeasurandExceptMeasurandColl_Load(object sender, System.EventArgs e)
		{
			butOK.Enabled = m_IsNew;
		}

		/// <summary>
		/// The grid is not wired to some_ValueChanged, so cell edits and row deletions enable OK
		/// through these two handlers.
		/// </summary>
		private void lisMeasurandCodeColl_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			butOK.Enabled = true;
		}

		private void lisMeasurandCodeColl_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			butOK.Enabled = true;
		}
	}
}
