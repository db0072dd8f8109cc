/*
 * Shows a DataTable in a read-only grid so the user can pick one row, and hands back that row's
 * "id" value. The data constructor calls ShowItemColl, which binds the table, sets column captions
 * and links the id box to the "id" column. It then calls SetCursorById to highlight and select the
 * preselected ("activated") record. Confirming with OK or a double-click reads the id through
 * GetSelectedId. The dialog returns OK only when that id is valid and differs from the activated
 * one. In read-only mode the OK button is hidden, double-click does nothing, and Id reports the
 * activated record.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data;
using System.Drawing;
using GALMEZA.Library;

namespace GALMEZA.Forms
{
	public class frmSelection : System.Windows.Forms.Form
	{
		/// <summary>
		/// m_Id holds the id read when the user confirms, where int.MinValue means no data row was
		/// selected; m_ActivateId is the record that was preselected and highlighted.
		/// </summary>
		int m_Id;
		int m_ActivateId;
		bool m_ReadOnly;
		bool m_IdVisible = true;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Label labItemIdLabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox labItemId;
		private C1.Win.C1FlexGrid.C1FlexGrid lisItemColl;
		private RealPosition realPosition1;
		private System.ComponentModel.IContainer components;
		
		public frmSelection()
		{
			InitializeComponent();

			// Copies the Normal style with an Info background; SetCursorById assigns it to the
			// activated row so that row stays marked after the cursor moves.
			CellStyle aStyle = lisItemColl.Styles.Add("ACTIVATED", lisItemColl.Styles.Normal);
			aStyle.BackColor = System.Drawing.SystemColors.Info;
			

		}

		/// <summary>
		/// Rows must be loaded before the activated record can be found and highlighted.
		/// </summary>
		public frmSelection(string caption, DataTable dataSource, int activatedId) : this()
		{

			this.Text = caption;

			m_ActivateId = activatedId;

			ShowItemColl(dataSource);

			SetCursorById(m_ActivateId);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelection));
			this.butOk = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labItemIdLabel = new System.Windows.Forms.Label();
			this.labItemId = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lisItemColl = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.realPosition1 = new GALMEZA.Forms.RealPosition(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lisItemColl)).BeginInit();
			this.SuspendLayout();
			// 
			// butOk
			// 
			this.butOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butOk.Location = new System.Drawing.Point(45, 5);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(56, 24);
			this.butOk.TabIndex = 0;
			this.butOk.Text = "&Ok";
			this.toolTip1.SetToolTip(this.butOk, "Vybrat");
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.butCancel.Location = new System.Drawing.Point(109, 5);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(56, 24);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "&Storno";
			this.toolTip1.SetToolTip(this.butCancel, "Opustit bez výběru");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.butOk);
			this.panel1.Controls.Add(this.butCancel);
			this.panel1.Controls.Add(this.labItemIdLabel);
			this.panel1.Controls.Add(this.labItemId);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 174);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(168, 32);
			this.panel1.TabIndex = 1;
			// 
			// labItemIdLabel
			// 
			this.labItemIdLabel.AutoSize = true;
			this.labItemIdLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.labItemIdLabel.Location = new System.Drawing.Point(2, 10);
			this.labItemIdLabel.Name = "labItemIdLabel";
			this.labItemIdLabel.Size = new System.Drawing.Size(14, 13);
			this.labItemIdLabel.TabIndex = 3;
			this.labItemIdLabel.Text = "#";
			// 
			// labItemId
			// 
			this.labItemId.BackColor = System.Drawing.SystemColors.Control;
			this.labItemId.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.labItemId.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.labItemId.Location = new System.Drawing.Point(16, 10);
			this.labItemId.MaxLength = 20;
			this.labItemId.Name = "labItemId";
			this.labItemId.ReadOnly = true;
			this.labItemId.Size = new System.Drawing.Size(100, 13);
			this.labItemId.TabIndex = 4;
			this.labItemId.TabStop = false;
			this.toolTip1.SetToolTip(this.labItemId, "Identifikátor");
			// 
			// lisItemColl
			// 
			this.lisItemColl.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.lisItemColl.AllowEditing = false;
			this.lisItemColl.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
			this.lisItemColl.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.lisItemColl.ColumnInfo = "0,0,0,0,0,85,Columns:";
			this.lisItemColl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lisItemColl.ExtendLastCol = true;
			this.lisItemColl.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.lisItemColl.Location = new System.Drawing.Point(0, 0);
			this.lisItemColl.Name = "lisItemColl";
			this.lisItemColl.Rows.Count = 0;
			this.lisItemColl.Rows.DefaultSize = 17;
			this.lisItemColl.Rows.Fixed = 0;
			this.lisItemColl.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.lisItemColl.Size = new System.Drawing.Size(168, 174);
			this.lisItemColl.StyleInfo = resources.GetString("lisItemColl.StyleInfo");
			this.lisItemColl.TabIndex = 0;
			this.lisItemColl.DoubleClick += new System.EventHandler(this.lisItemColl_DoubleClick);
			// 
			// frmSelection
			// 
			this.AcceptButton = this.butOk;
			this.AccessibleName = "";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(168, 206);
			this.ControlBox = false;
			this.Controls.Add(this.lisItemColl);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Location = new System.Drawing.Point(10, 10);
			this.MinimumSize = new System.Drawing.Size(136, 160);
			this.Name = "frmSelection";
			this.realPosition1.SetRestoreLocation(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Výběrový formulář";
			this.Load += new System.EventHandler(this.frmSelection_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lisItemColl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public bool ReadOnly 
		{
			get {return m_ReadOnly;}
			set 
			{
				m_ReadOnly = value;
				butOk.Visible = !m_ReadOnly;
			}
		}

		public int Id 
		{
			get {
				// In read-only mode nothing can be chosen, so the getter ignores m_Id and reports
				// the preselected record.
				if (m_ReadOnly)
					return m_ActivateId;
				return m_Id;
			}
			// Setting Id also makes it the activated record, so confirming that same record again
			// returns no OK.
			set {m_Id = value; m_ActivateId = value;}
		}

		public bool IdVisible 
		{
			get {return m_IdVisible;}
			set 
			{
				m_IdVisible = value;
				labItemId.Visible = m_IdVisible;
				labItemIdLabel.Visible = m_IdVisible;
			}
		}

		public DataTable DataSource 
		{
			// Rebuilds the grid from the new table but does not highlight or select an activated
			// row; only the data constructor does that.
			set {ShowItemColl(value);}
					
		}



		private void SetCursorById(int id)
		{
			foreach (Row aRow in lisItemColl.Rows)
			{
				// The value-type check skips cells holding header text or DBNull.
				if (aRow["id"].GetType().IsValueType && Convert.ToInt32(aRow["id"]) == id)
				{
					aRow.Style = lisItemColl.Styles["ACTIVATED"];
					// Keeps the current column, which ShowItemColl set to the first captioned
					// column.
					lisItemColl.Select(aRow.Index, lisItemColl.Col);
					break;
				}
			}
		}
		
		private void ShowItemColl(DataTable dataTable)
		{

			// Drawing is suspended while rows, columns and bindings change, and restored at the
			// end of the method.
			lisItemColl.Redraw = false;

			// Row 0 becomes the fixed header, so data rows start at index 1; GetSelectedId relies
			// on this.
			lisItemColl.Rows.Count = 1;
			lisItemColl.Rows.Fixed = 1;

			lisItemColl.DataSource = dataTable;

			int col = -1;

			foreach (DataColumn aColumn in dataTable.Columns)
			{
				// Columns whose caption was never set apart from their name stay hidden; the first
				// captioned column becomes the current column.
				if (aColumn.Caption == aColumn.ColumnName)
				{
					lisItemColl.Cols[aColumn.ColumnName].Visible = false;
					continue;
				}
				Column dataCol  = lisItemColl.Cols[aColumn.ColumnName];
				dataCol.Caption = aColumn.Caption;
				if (col < 0)
				{
					col = dataCol.Index;
				}
			}

			if (col >= 0)
			{
				lisItemColl.Col = col;
			}

			// The table must contain an "id" column, as selection and highlighting also read it. A
			// binding of an earlier table is dropped first.
			labItemId.DataBindings.Clear();
			labItemId.DataBindings.Add(new Binding("Text", lisItemColl.DataSource, "id"));

			// An empty table leaves nothing to pick, so both ways to confirm are removed.
			if (dataTable.Rows.Count <= 0)
			{
				lisItemColl.DoubleClick -= new EventHandler(this.lisItemColl_DoubleClick);
				butOk.Enabled = false;
			}
		
			lisItemColl.Redraw = true;
			
		}

		int GetSelectedId()
		{
			// Row is 0 on the fixed header and below 0 when nothing is selected. For example, Row
			// 3 reads the id from the third data row, while Row -1 gives int.MinValue.
			if (lisItemColl.Row > 0)
			{
				return Convert.ToInt32(lisItemColl.Rows[lisItemColl.Row]["id"]);
			}

			return int.MinValue;
		}

		private void butOk_Click(object sender, System.EventArgs e)
		{
			m_Id = GetSelectedId();	
			// OK is set only for a valid row other than the activated one; otherwise the dialog
			// closes without OK.
			if (m_Id != m_ActivateId && m_Id != int.MinValue)
			{
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		private void lisItemColl_DoubleClick(object sender, System.EventArgs e)
		{
			// The OK button is only hidden in read-only mode, so this check also blocks
			// double-click from confirming.
			if (!ReadOnly)
			{
				m_Id = GetSelectedId();	
				if (m_Id != m_ActivateId && m_Id != int.MinValue)
				{
					DialogResult = DialogResult.OK;
				}
				Close();
			}
		}


		private void frmSelection_Load(object sender, System.EventArgs e)
		{
		
			
		}
	}
}
