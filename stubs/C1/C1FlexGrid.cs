// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), written from this repository's callers
// only (C2Extenders, GALMEZA.Forms frmSelection, ISOTranslator Form1 and frmOperationRemoveMeasurandExceptMeasurandColl).
// It is not ComponentOne's code. The grid keeps its own rows and columns, counted as C1 counts them
// (fixed rows and columns included; fixed row 0 holds the captions), and shows them on a Windows Forms
// DataGridView: fixed row 0 is the column header, cell text, styles, images and "..." buttons are drawn
// from the rows kept here, and edits, added and deleted rows come back through the DataGridView's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
	public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D }
}

namespace C1.Win.C1FlexGrid
{
	public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox }
	public enum AllowSortingEnum { None, SingleColumn }
	public enum AllowDraggingEnum { None }
	public enum KeyActionEnum { None, MoveDown, MoveAcrossOut }
	public enum ShowButtonsEnum { WhenEditing, Always, Never }
	public enum AutoSearchEnum { None, FromTop }
	public enum BorderDirEnum { Vertical, Horizontal }
	/// <summary>
	/// This stub has only None, Ascending and Descending. C1FlexGrid's SortFlags also has options
	/// such as IgnoreCase and AsDisplayed, which this stub's sorting cannot take.
	/// </summary>
	[Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
	public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralTop, GeneralCenter, GeneralBottom }
	public enum ImageAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom }

	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void RangeEventHandler(object sender, RangeEventArgs e);

	public class RowColEventArgs : EventArgs
	{
		public RowColEventArgs(int row, int col) { Row = row; Col = col; }
		public int Row { get; private set; }
		public int Col { get; private set; }
	}

	public class RangeEventArgs : EventArgs
	{
		public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
		public CellRange OldRange { get; private set; }
		public CellRange NewRange { get; private set; }
	}

	/// <summary>A block of cells from (r1, c1) to (r2, c2); the corners may come in any order.</summary>
	public struct CellRange
	{
		public int r1, c1, r2, c2;
		internal C1FlexGrid m_Grid;
		public int TopRow { get { return Math.Min(r1, r2); } }
		public int BottomRow { get { return Math.Max(r1, r2); } }
		public int LeftCol { get { return Math.Min(c1, c2); } }
		public int RightCol { get { return Math.Max(c1, c2); } }
		public bool IsSingleCell { get { return r1 == r2 && c1 == c2; } }
		public bool IsValid
		{
			get { return TopRow >= 0 && LeftCol >= 0 && (m_Grid == null || (BottomRow < m_Grid.Rows.Count && RightCol < m_Grid.Cols.Count)); }
		}
	}

	public class CellBorder
	{
		public int Width { get; set; }
		public Color Color { get; set; }
		public BorderDirEnum Direction { get; set; }
	}

	/// <summary>Colours and font of cells; an empty colour or a null font takes Normal's.</summary>
	public class CellStyle
	{
		internal C1FlexGrid m_Grid;
		Font m_Font;
		internal CellStyle(C1FlexGrid grid, string name, CellStyle basedOn)
		{
			m_Grid = grid;
			Name = name;
			Border = new CellBorder();
			// A based-on style here copies the base style's font, colours, trimming, wrapping and
			// alignment once, when it is made, so later changes to the base do not reach it. In
			// C1FlexGrid a style keeps taking each element it does not set itself from its base
			// style.
			if (basedOn != null)
			{
				m_Font = basedOn.m_Font; BackColor = basedOn.BackColor; ForeColor = basedOn.ForeColor;
				Trimming = basedOn.Trimming; WordWrap = basedOn.WordWrap; TextAlign = basedOn.TextAlign;
			}
		}
		public string Name { get; private set; }
		public Font Font { get { return m_Font; } set { m_Font = value; m_Grid.Invalidate(); } }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		/// <summary>
		/// Trimming is kept but never read when cells are drawn here: text is always cut with an
		/// ending ellipsis, whereas C1FlexGrid trims by the style's Trimming.
		/// </summary>
		public StringTrimming Trimming { get; set; }
		public bool WordWrap { get; set; }
		public TextAlignEnum TextAlign { get; set; }
		public CellBorder Border { get; private set; }
	}

	public class CellStyleCollection : IEnumerable
	{
		readonly C1FlexGrid m_Grid;
		readonly List<CellStyle> m_List = new List<CellStyle>();
		internal CellStyleCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
			Add("Normal", null).Font = grid.Font;
			Normal.BackColor = SystemColors.Window;
			Normal.ForeColor = SystemColors.WindowText;
			Normal.Trimming = StringTrimming.EllipsisCharacter;
			Normal.TextAlign = TextAlignEnum.GeneralCenter;
			Add("Alternate", null);
			Add("Focus", null);
			Add("EmptyArea", null).BackColor = SystemColors.AppWorkspace;
			Add("Search", null).BackColor = SystemColors.Highlight;
			Search.ForeColor = SystemColors.HighlightText;
		}
		public CellStyle Normal { get { return this["Normal"]; } }
		public CellStyle Alternate { get { return this["Alternate"]; } }
		public CellStyle Focus { get { return this["Focus"]; } }
		public CellStyle EmptyArea { get { return this["EmptyArea"]; } }
		public CellStyle Search { get { return this["Search"]; } }
		public CellStyle this[string name] { get { return m_List.Find(s => s.Name == name); } }
		public CellStyle Add(string name, CellStyle basedOn)
		{
			CellStyle style = new CellStyle(m_Grid, name, basedOn);
			m_List.Add(style);
			return style;
		}
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class Column
	{
		internal readonly C1FlexGrid m_Grid;
		internal string m_Field;
		string m_Caption;
		int m_Width = -1;
		bool m_Visible = true, m_AllowEditing = true, m_AllowResizing = true;
		TextAlignEnum? m_TextAlign;
		TextAlignEnum m_TextAlignFixed = TextAlignEnum.LeftCenter;
		internal Column(C1FlexGrid grid) { m_Grid = grid; DataType = typeof(object); ImageAndText = true; }

		public string Name { get; set; }
		public string Caption { get { return m_Caption; } set { m_Caption = value; m_Grid.Changed(); } }
		/// <summary>-1 takes the columns' default size.</summary>
		public int Width { get { return m_Width; } set { m_Width = value; m_Grid.Changed(); } }
		public bool Visible { get { return m_Visible; } set { m_Visible = value; m_Grid.Changed(); } }
		public bool AllowEditing { get { return m_AllowEditing; } set { m_AllowEditing = value; m_Grid.Changed(); } }
		public bool AllowResizing { get { return m_AllowResizing; } set { m_AllowResizing = value; m_Grid.Changed(); } }
		public TextAlignEnum TextAlign { get { return m_TextAlign ?? m_Grid.Styles.Normal.TextAlign; } set { m_TextAlign = value; m_Grid.Invalidate(); } }
		public TextAlignEnum TextAlignFixed { get { return m_TextAlignFixed; } set { m_TextAlignFixed = value; m_Grid.Changed(); } }
		public ImageAlignEnum ImageAlign { get; set; }
		/// <summary>
		/// ImageAlignFixed is kept but never read in this stub, where fixed rows get no image at
		/// all; C1FlexGrid uses it to place images in fixed cells.
		/// </summary>
		public ImageAlignEnum ImageAlignFixed { get; set; }
		/// <summary>Cell values looked up here give the image drawn in the cell.</summary>
		public IDictionary ImageMap { get; set; }
		public bool ImageAndText { get; set; }
		public Type DataType { get; set; }
		/// <summary>"..." gives each cell an ellipsis button that raises CellButtonClick.</summary>
		public string ComboList { get; set; }
		/// <summary>Limits the editor to as many characters as the mask has.</summary>
		public string EditMask { get; set; }
		public SortFlags Sort { get; set; }
		public int Index { get { return m_Grid.Cols.m_List.IndexOf(this); } }
		public void Move(int index)
		{
			m_Grid.Cols.m_List.Remove(this);
			m_Grid.Cols.m_List.Insert(index, this);
			m_Grid.Changed();
		}
	}

	public class ColumnCollection : IEnumerable
	{
		readonly C1FlexGrid m_Grid;
		internal readonly List<Column> m_List = new List<Column>();
		int m_Fixed;
		internal ColumnCollection(C1FlexGrid grid) { m_Grid = grid; DefaultSize = 85; }
		public int Count
		{
			get { return m_List.Count; }
			set
			{
				if (value < m_List.Count) m_List.RemoveRange(value, m_List.Count - value);
				while (m_List.Count < value) m_List.Add(new Column(m_Grid));
				m_Fixed = Math.Min(m_Fixed, value);
				m_Grid.Changed();
			}
		}
		public int Fixed
		{
			get { return m_Fixed; }
			set { m_Fixed = value; if (Count < value) Count = value; else m_Grid.Changed(); }
		}
		public int DefaultSize { get; set; }
		public Column this[int index] { get { return m_List[index]; } }
		public Column this[string name] { get { return m_List.Find(c => c.Name == name); } }
		public Column Add()
		{
			Column column = new Column(m_Grid);
			m_List.Add(column);
			m_Grid.Changed();
			return column;
		}
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class Row
	{
		readonly C1FlexGrid m_Grid;
		internal readonly Dictionary<Column, object> m_Data = new Dictionary<Column, object>();
		internal readonly Dictionary<Column, Image> m_Images = new Dictionary<Column, Image>();
		internal DataRowView m_View;
		internal bool m_Selected;
		CellStyle m_Style;
		internal Row(C1FlexGrid grid) { m_Grid = grid; }

		bool IsCaptionRow { get { return m_Grid.Rows.Fixed > 0 && m_Grid.Rows.m_List[0] == this; } }
		public object UserData { get; set; }
		public int Index { get { return m_Grid.Rows.m_List.IndexOf(this); } }
		public CellStyle Style { get { return m_Style; } set { m_Style = value; m_Grid.Invalidate(); } }
		public bool Selected
		{
			get { return m_Selected; }
			set { m_Selected = value; m_Grid.Changed(); }
		}
		/// <summary>Row 0 of a grid with fixed rows holds the captions; bound rows read and write the data row.</summary>
		public object this[int col]
		{
			get
			{
				Column column = m_Grid.Cols[col];
				object value;
				if (IsCaptionRow) return column.Caption;
				if (m_View != null && column.m_Field != null) return m_View[column.m_Field];
				return m_Data.TryGetValue(column, out value) ? value : null;
			}
			set
			{
				Column column = m_Grid.Cols[col];
				if (IsCaptionRow) column.Caption = Convert.ToString(value);
				else if (m_View != null && column.m_Field != null) m_View.Row[column.m_Field] = value ?? DBNull.Value;
				else m_Data[column] = value;
				m_Grid.Invalidate();
			}
		}
		public object this[string colName]
		{
			get { return this[m_Grid.Cols[colName].Index]; }
			set { this[m_Grid.Cols[colName].Index] = value; }
		}
	}

	public class RowCollection : IEnumerable
	{
		readonly C1FlexGrid m_Grid;
		internal readonly List<Row> m_List;
		int m_Fixed = 1, m_DefaultSize = 17, m_MinSize;
		internal RowCollection(C1FlexGrid grid, List<Row> list) { m_Grid = grid; m_List = list; }
		public int Count
		{
			get { return m_List.Count; }
			set
			{
				if (value < m_List.Count) m_List.RemoveRange(value, m_List.Count - value);
				while (m_List.Count < value) m_List.Add(new Row(m_Grid));
				m_Fixed = Math.Min(m_Fixed, value);
				m_Grid.Changed();
			}
		}
		public int Fixed
		{
			get { return m_Fixed; }
			set { m_Fixed = value; if (Count < value) Count = value; else m_Grid.Changed(); }
		}
		public int DefaultSize { get { return m_DefaultSize; } set { m_DefaultSize = value; m_Grid.Changed(); } }
		public int MinSize { get { return m_MinSize; } set { m_MinSize = value; m_Grid.Changed(); } }
		public Row this[int index] { get { return m_List[index]; } }
		public Row Add()
		{
			Row row = new Row(m_Grid);
			m_List.Add(row);
			m_Grid.Changed();
			return row;
		}
		/// <summary>The rows marked selected (ListBox mode, or the rows of the last selected range).</summary>
		public RowCollection Selected { get { return new RowCollection(m_Grid, m_List.FindAll(r => r.m_Selected)); } }
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class C1FlexGrid : DataGridView, ISupportInitialize
	{
		const int ButtonWidth = 17;
		readonly RowCollection m_Rows;
		readonly ColumnCollection m_Cols;
		readonly CellStyleCollection m_Styles;
		int m_Row = -1, m_Col = -1, m_RowSel = -1, m_ColSel = -1, m_Suspend;
		bool m_Redraw = true, m_Syncing, m_Edited, m_ExtendLastCol, m_Raising;
		SelectionModeEnum m_SelectionMode;
		Util.BaseControls.BorderStyleEnum m_BorderStyle = Util.BaseControls.BorderStyleEnum.Fixed3D;
		object m_DataSource;
		DataView m_View;
		string m_SearchText = string.Empty;
		DateTime m_SearchTime;

		public event RangeEventHandler AfterRowColChange;
		public event RowColEventHandler CellButtonClick;
		public event RowColEventHandler AfterEdit;
		public event RowColEventHandler AfterDeleteRow;

		public C1FlexGrid()
		{
			m_Styles = new CellStyleCollection(this);
			m_Cols = new ColumnCollection(this);
			m_Rows = new RowCollection(this, new List<Row>());
			m_Rows.Count = 1;
			base.AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersVisible = false;
			ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			SelectionMode = SelectionModeEnum.Default;
			AllowSorting = AllowSortingEnum.SingleColumn;
			KeyActionEnter = KeyActionEnum.MoveDown;
		}

		#region properties
		public new RowCollection Rows { get { return m_Rows; } }
		public ColumnCollection Cols { get { return m_Cols; } }
		public CellStyleCollection Styles { get { return m_Styles; } }
		public int Row { get { return m_Row; } set { Select(value, m_Col); } }
		public int Col { get { return m_Col; } set { Select(m_Row, value); } }
		/// <summary>The row where the selection ends (Row is where it starts).</summary>
		public int RowSel { get { return m_RowSel; } }
		public CellRange Selection { get { return new CellRange { r1 = m_Row, c1 = m_Col, r2 = m_RowSel, c2 = m_ColSel, m_Grid = this }; } }
		public new SelectionModeEnum SelectionMode
		{
			get { return m_SelectionMode; }
			set
			{
				m_SelectionMode = value;
				MultiSelect = value != SelectionModeEnum.Cell && value != SelectionModeEnum.Row && value != SelectionModeEnum.Column;
				base.SelectionMode = IsRowMode ? DataGridViewSelectionMode.FullRowSelect
					: IsColMode ? DataGridViewSelectionMode.FullColumnSelect : DataGridViewSelectionMode.CellSelect;
				Changed();
			}
		}
		public new Util.BaseControls.BorderStyleEnum BorderStyle
		{
			get { return m_BorderStyle; }
			set
			{
				m_BorderStyle = value;
				// Light3D is shown as Fixed3D here, since the Windows Forms BorderStyle has only
				// None, FixedSingle and Fixed3D; C1FlexGrid draws a distinct light 3D border for
				// it.
				base.BorderStyle = value == Util.BaseControls.BorderStyleEnum.None ? System.Windows.Forms.BorderStyle.None
					: value == Util.BaseControls.BorderStyleEnum.FixedSingle ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}
		/// <summary>A DataTable or DataView: its columns follow the fixed columns and its rows the fixed rows.</summary>
		public new object DataSource
		{
			get { return m_DataSource; }
			set
			{
				if (m_View != null) m_View.ListChanged -= View_ListChanged;
				m_DataSource = value;
				// Only a DataTable (through its DefaultView) or a DataView is bound here. Any
				// other source, such as a BindingSource or a list, is stored and returned by the
				// getter but leaves the columns and rows as they were, while C1FlexGrid binds to
				// those as well.
				m_View = value as DataView ?? (value is DataTable ? ((DataTable)value).DefaultView : null);
				if (m_View == null) return;
				m_View.ListChanged += View_ListChanged;
				m_Cols.m_List.RemoveRange(m_Cols.Fixed, m_Cols.Count - m_Cols.Fixed);
				foreach (DataColumn dataColumn in m_View.Table.Columns)
				{
					Column column = new Column(this) { Name = dataColumn.ColumnName, DataType = dataColumn.DataType };
					column.m_Field = dataColumn.ColumnName;
					m_Cols.m_List.Add(column);
					column.Caption = dataColumn.ColumnName;
				}
				BindRows();
			}
		}
		public AllowSortingEnum AllowSorting { get; set; }
		/// <summary>Columns are never dragged here (the callers set None).</summary>
		public AllowDraggingEnum AllowDragging { get; set; }
		public bool AllowEditing { get { return !ReadOnly; } set { ReadOnly = !value; } }
		/// <summary>The Delete key deletes the selected rows.</summary>
		public bool AllowDelete { get; set; }
		public bool AllowAddNew { get { return AllowUserToAddRows; } set { AllowUserToAddRows = value; Changed(); } }
		public KeyActionEnum KeyActionEnter { get; set; }
		public KeyActionEnum KeyActionTab { get; set; }
		public ShowButtonsEnum ShowButtons { get; set; }
		public bool ExtendLastCol { get { return m_ExtendLastCol; } set { m_ExtendLastCol = value; Changed(); } }
		public AutoSearchEnum AutoSearch { get; set; }
		public bool ShowCellLabels { get { return ShowCellToolTips; } set { ShowCellToolTips = value; } }
		public bool DoubleBuffer { get { return DoubleBuffered; } set { DoubleBuffered = value; } }
		/// <summary>False holds back showing changes until it is set true again.</summary>
		public bool Redraw { get { return m_Redraw; } set { m_Redraw = value; Changed(); } }
		/// <summary>The designer's "count,fixed,,,,default width,Columns:..." string.</summary>
		public string ColumnInfo
		{
			// Only the column count, fixed count and default width come back, with zeros between
			// them and nothing after "Columns:", whereas C1FlexGrid writes each column's settings
			// there.
			get { return string.Format("{0},{1},0,0,0,{2},Columns:", m_Cols.Count, m_Cols.Fixed, m_Cols.DefaultSize); }
			set
			{
				// Only fields 0, 1 and 5 are read, and the other numbers and every column entry
				// after "Columns:" are dropped, while C1FlexGrid applies them to the columns. For
				// example, "3,1,0,0,0,90,Columns:..." gives three columns, one of them fixed, with
				// a default width of 90.
				string[] parts = value.Split(',');
				m_Cols.Count = int.Parse(parts[0]);
				m_Cols.Fixed = int.Parse(parts[1]);
				m_Cols.DefaultSize = int.Parse(parts[5]);
			}
		}
		/// <summary>Kept as given; the styles are set in code by this repository's callers.</summary>
		public string StyleInfo { get; set; }
		#endregion

		#region methods
		public void Select(int row, int col) { Select(row, col, row, col, true); }

		public void Select(int row, int col, int rowSel, int colSel, bool show)
		{
			for (int i = m_Rows.Fixed; i < m_Rows.Count; i++)
			{
				m_Rows[i].m_Selected = i >= Math.Min(row, rowSel) && i <= Math.Max(row, rowSel);
			}
			// show is not passed on: SetCursor always gets true, so the DataGridView selection is
			// redrawn whatever the caller asked; in C1FlexGrid show only decides whether the grid
			// scrolls the cell into view.
			SetCursor(row, col, rowSel, colSel, true);
		}

		public string GetDataDisplay(int row, int col)
		{
			// The value becomes text through Convert.ToString alone, so a null value gives an
			// empty string and no format or data map is applied, whereas C1FlexGrid also applies
			// the column's Format and DataMap.
			return Convert.ToString(m_Rows[row][col]);
		}

		public void SetCellImage(int row, int col, Image image)
		{
			m_Rows[row].m_Images[m_Cols[col]] = image;
			Invalidate();
		}

		/// <summary>Sizes each column to its widest text and image.</summary>
		public void AutoSizeCols()
		{
			foreach (Column column in m_Cols)
			{
				int width = 0;
				for (int row = 0; row < m_Rows.Count; row++)
				{
					Image image = CellImage(row, column);
					// Every cell is measured with the Normal style's font, whatever Style its row
					// has; C1FlexGrid measures each cell with its own style.
					int text = image == null || column.ImageAndText ? TextRenderer.MeasureText(GetDataDisplay(row, column.Index), m_Styles.Normal.Font).Width : 0;
					width = Math.Max(width, text + (image == null ? 0 : image.Width + 2) + (column.ComboList == "..." ? ButtonWidth : 0));
				}
				column.Width = width + 6;
			}
		}

		public void BeginInit() { m_Suspend++; }
		public void EndInit() { m_Suspend--; Changed(); }
		#endregion

		#region showing the rows and columns on the DataGridView
		bool IsRowMode
		{
			get { return m_SelectionMode == SelectionModeEnum.Row || m_SelectionMode == SelectionModeEnum.RowRange || m_SelectionMode == SelectionModeEnum.ListBox; }
		}
		bool IsColMode
		{
			get { return m_SelectionMode == SelectionModeEnum.Column || m_SelectionMode == SelectionModeEnum.ColumnRange; }
		}

		internal void Changed()
		{
			if (m_Suspend > 0 || !m_Redraw || m_Rows == null) return;
			m_Syncing = true;
			try
			{
				ColumnHeadersVisible = m_Rows.Fixed > 0;
				while (Columns.Count > m_Cols.Count) Columns.RemoveAt(Columns.Count - 1);
				while (Columns.Count < m_Cols.Count)
				{
					Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.Programmatic, MinimumWidth = 2 });
				}
				int last = m_Cols.m_List.FindLastIndex(c => c.Visible);
				for (int i = 0; i < m_Cols.Count; i++)
				{
					Column column = m_Cols[i];
					DataGridViewColumn view = Columns[i];
					view.HeaderText = column.Caption;
					view.Visible = column.Visible;
					view.ReadOnly = i < m_Cols.Fixed || !column.AllowEditing;
					view.Resizable = column.AllowResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
					view.HeaderCell.Style.Alignment = Align(column.TextAlignFixed, null);
					view.HeaderCell.SortGlyphDirection = column.Sort == SortFlags.Ascending ? SortOrder.Ascending
						: column.Sort == SortFlags.Descending ? SortOrder.Descending : SortOrder.None;
					view.Width = Math.Max(2, column.Width < 0 ? m_Cols.DefaultSize : column.Width);
				}
				if (m_ExtendLastCol && last >= 0)
				{
					int others = 0;
					for (int i = 0; i < last; i++) others += Columns[i].Visible ? Columns[i].Width : 0;
					int free = ClientSize.Width - others - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - 3;
					Columns[last].Width = Math.Max(Columns[last].Width, free);
				}
				int height = Math.Max(m_Rows.DefaultSize, m_Rows.MinSize);
				RowTemplate.Height = height;
				if (Columns.Count > 0)
				{
					int count = Math.Max(0, m_Rows.Count - m_Rows.Fixed), have = base.Rows.Count - (AllowUserToAddRows ? 1 : 0);
					while (have > count) base.Rows.RemoveAt(--have);
					if (have < count) base.Rows.Add(count - have);
				}
				foreach (DataGridViewRow row in base.Rows) row.Height = height;
				ColumnHeadersHeight = Math.Max(4, height);
				ColumnHeadersDefaultCellStyle.Font = DefaultCellStyle.Font = m_Styles.Normal.Font;
				BackgroundColor = m_Styles.EmptyArea.BackColor;
			}
			finally
			{
				m_Syncing = false;
			}
			SetCursor(m_Row, m_Col, m_RowSel, m_ColSel, true);
			Invalidate();
		}

		static int Clamp(int value, int low, int count)
		{
			return count <= low ? -1 : Math.Max(low, Math.Min(value, count - 1));
		}

		/// <summary>Moves the cursor (row, col) and the selection's far corner, shows them on the
		/// DataGridView and raises AfterRowColChange when the cursor moved; after a move the user
		/// made, once the DataGridView has settled its selection.</summary>
		void SetCursor(int row, int col, int rowSel, int colSel, bool show)
		{
			CellRange old = Selection;
			m_Row = Clamp(row, m_Rows.Fixed, m_Rows.Count);
			m_RowSel = Clamp(rowSel, m_Rows.Fixed, m_Rows.Count);
			m_Col = Clamp(col, 0, m_Cols.Count);
			m_ColSel = Clamp(colSel, 0, m_Cols.Count);
			m_SearchText = string.Empty;
			if (show && m_Suspend == 0 && m_Redraw && !m_Syncing) ShowSelection();
			if (m_View != null && m_Row >= m_Rows.Fixed && BindingContext != null)
			{
				CurrencyManager manager = BindingContext[m_DataSource] as CurrencyManager;
				if (manager != null && m_Row - m_Rows.Fixed < manager.Count) manager.Position = m_Row - m_Rows.Fixed;
			}
			if ((old.r1 != m_Row || old.c1 != m_Col) && AfterRowColChange != null)
			{
				if (show || !IsHandleCreated) AfterRowColChange(this, new RangeEventArgs(old, Selection));
				else if (!m_Raising)
				{
					// A click selects the new row before it deselects the old one.
					m_Raising = true;
					BeginInvoke((MethodInvoker)delegate { m_Raising = false; AfterRowColChange(this, new RangeEventArgs(old, Selection)); });
				}
			}
			Invalidate();
		}

		void ShowSelection()
		{
			m_Syncing = true;
			try
			{
				ClearSelection();
				int fixedRows = m_Rows.Fixed, col = m_Col;
				if (m_Row < fixedRows || col < 0 || col >= Columns.Count || m_Row - fixedRows >= base.Rows.Count) return;
				if (!Columns[col].Visible) col = m_Cols.m_List.FindIndex(c => c.Visible);
				if (col < 0) return;
				CurrentCell = this[col, m_Row - fixedRows];
				CellRange range = Selection;
				if (IsRowMode)
				{
					for (int i = fixedRows; i < m_Rows.Count; i++) base.Rows[i - fixedRows].Selected = m_Rows[i].m_Selected;
				}
				else if (IsColMode)
				{
					for (int c = range.LeftCol; c <= range.RightCol; c++) Columns[c].Selected = true;
				}
				else
				{
					for (int r = range.TopRow; r <= range.BottomRow; r++)
						for (int c = range.LeftCol; c <= range.RightCol; c++)
							if (Columns[c].Visible) this[c, r - fixedRows].Selected = true;
				}
			}
			finally
			{
				m_Syncing = false;
			}
		}

		/// <summary>Takes the cursor and selection the user made on the DataGridView.</summary>
		void ReadSelection()
		{
			if (m_Syncing || m_Rows == null || CurrentCell == null || CurrentCell.RowIndex >= m_Rows.Count - m_Rows.Fixed) return;
			int row = CurrentCell.RowIndex + m_Rows.Fixed, col = CurrentCell.ColumnIndex;
			int top = row, bottom = row, left = col, right = col;
			foreach (DataGridViewCell cell in SelectedCells)
			{
				top = Math.Min(top, cell.RowIndex + m_Rows.Fixed); bottom = Math.Max(bottom, cell.RowIndex + m_Rows.Fixed);
				left = Math.Min(left, cell.ColumnIndex); right = Math.Max(right, cell.ColumnIndex);
			}
			for (int i = m_Rows.Fixed; i < m_Rows.Count && i - m_Rows.Fixed < base.Rows.Count; i++)
			{
				m_Rows[i].m_Selected = base.Rows[i - m_Rows.Fixed].Selected;
			}
			SetCursor(row, col, top < row ? top : bottom, IsRowMode ? col : left < col ? left : right, false);
		}

		Image CellImage(int row, Column column)
		{
			Image image;
			if (row < m_Rows.Fixed) return null;
			if (m_Rows[row].m_Images.TryGetValue(column, out image)) return image;
			object value = m_Rows[row][column.Index];
			return column.ImageMap != null && value != null && column.ImageMap.Contains(value) ? column.ImageMap[value] as Image : null;
		}

		static DataGridViewContentAlignment Align(Enum align, object value)
		{
			string name = align.ToString();
			string horizontal = name.StartsWith("Right") || (name.StartsWith("General") && value != null && value.GetType().IsPrimitive) ? "Right"
				: name.StartsWith("Center") ? "Center" : "Left";
			string vertical = name.EndsWith("Top") ? "Top" : name.EndsWith("Bottom") ? "Bottom" : "Middle";
			return (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), vertical + horizontal);
		}

		static Color Pick(Color color, Color fallback) { return color.IsEmpty ? fallback : color; }

		void BindRows()
		{
			m_Rows.m_List.RemoveRange(m_Rows.Fixed, m_Rows.Count - m_Rows.Fixed);
			foreach (DataRowView view in m_View) m_Rows.m_List.Add(new Row(this) { m_View = view });
			Changed();
		}

		void View_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged) Invalidate(); else BindRows();
		}

		/// <summary>Sorts the data rows by one column (a bound grid sorts its DataView).</summary>
		void Sort(SortFlags order, int col)
		{
			foreach (Column column in m_Cols) column.Sort = SortFlags.None;
			Column sorted = m_Cols[col];
			sorted.Sort = order;
			if (m_View != null && sorted.m_Field != null)
			{
				m_View.Sort = string.Format("[{0}] {1}", sorted.m_Field, order == SortFlags.Descending ? "DESC" : "ASC");
				return;
			}
			List<Row> rows = m_Rows.m_List.GetRange(m_Rows.Fixed, m_Rows.Count - m_Rows.Fixed);
			Comparer<object> comparer = Comparer<object>.Create((a, b) =>
				a != null && b != null && a.GetType() == b.GetType() && a is IComparable ? ((IComparable)a).CompareTo(b)
				: string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture));
			rows = (order == SortFlags.Descending ? rows.OrderByDescending(r => r[col], comparer) : rows.OrderBy(r => r[col], comparer)).ToList();
			m_Rows.m_List.RemoveRange(m_Rows.Fixed, rows.Count);
			m_Rows.m_List.AddRange(rows);
			Select(m_Row, m_Col, m_RowSel, m_ColSel, true);
		}

		void DeleteRows()
		{
			CellRange range = Selection;
			for (int row = range.BottomRow; row >= range.TopRow; row--)
			{
				m_Rows.m_List.RemoveAt(row);
				if (AfterDeleteRow != null) AfterDeleteRow(this, new RowColEventArgs(row, -1));
			}
			Select(range.TopRow, m_Col);
			Changed();
		}

		bool MoveAcrossOut()
		{
			int row = m_Row, col = m_Col + 1;
			while (col < m_Cols.Count && !m_Cols[col].Visible) col++;
			if (col >= m_Cols.Count)
			{
				col = m_Cols.Fixed;
				row++;
			}
			if (row < m_Rows.Count) Select(row, col);
			else if (AllowAddNew) CurrentCell = this[Math.Max(col, 0), base.Rows.Count - 1];
			else if (Parent != null) Parent.SelectNextControl(this, true, true, true, true);
			return true;
		}
		#endregion

		#region DataGridView events
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			int row = e.RowIndex + m_Rows.Fixed;
			if (e.RowIndex < 0 || row >= m_Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= m_Cols.Count) return;
			CellStyle normal = m_Styles.Normal;
			CellStyle style = m_Rows[row].Style ?? (e.RowIndex % 2 == 1 && !m_Styles.Alternate.BackColor.IsEmpty ? m_Styles.Alternate : normal);
			e.Value = GetDataDisplay(row, e.ColumnIndex);
			e.FormattingApplied = true;
			e.CellStyle.Font = style.Font ?? normal.Font;
			e.CellStyle.BackColor = e.ColumnIndex < m_Cols.Fixed ? SystemColors.Control : Pick(style.BackColor, normal.BackColor);
			e.CellStyle.ForeColor = Pick(style.ForeColor, normal.ForeColor);
			// Only the Normal style's WordWrap is used, for every cell, whereas C1FlexGrid wraps
			// each cell by its own style.
			e.CellStyle.WrapMode = normal.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
			e.CellStyle.Alignment = Align(m_Cols[e.ColumnIndex].TextAlign, m_Rows[row][e.ColumnIndex]);
			if (row == m_Row && e.ColumnIndex == m_Col)
			{
				CellStyle focus = m_SearchText.Length > 0 ? m_Styles.Search : m_Styles.Focus;
				e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = Pick(focus.BackColor, e.CellStyle.SelectionBackColor);
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = Pick(focus.ForeColor, e.CellStyle.SelectionForeColor);
			}
		}

		/// <summary>Draws the cells: text, images, "..." buttons and the focus border.</summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			int row = e.RowIndex + m_Rows.Fixed;
			if (e.Handled || e.RowIndex < 0 || row >= m_Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= m_Cols.Count) return;
			Column column = m_Cols[e.ColumnIndex];
			Image image = CellImage(row, column);
			bool current = row == m_Row && e.ColumnIndex == m_Col;
			// Only a ComboList of exactly "..." does anything here; C1FlexGrid also turns a list
			// such as "a|b|c" into a drop-down editor, which this stub never shows.
			bool button = column.ComboList == "..." && (ShowButtons == ShowButtonsEnum.Always || (ShowButtons == ShowButtonsEnum.WhenEditing && current));
			CellBorder border = m_Styles.Focus.Border;
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			Rectangle bounds = e.CellBounds;
			using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) e.Graphics.FillRectangle(back, bounds);
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
			if (button)
			{
				Rectangle box = new Rectangle(bounds.Right - ButtonWidth, bounds.Y + 1, ButtonWidth - 1, bounds.Height - 3);
				ControlPaint.DrawButton(e.Graphics, box, ButtonState.Normal);
				TextRenderer.DrawText(e.Graphics, "...", e.CellStyle.Font, box, SystemColors.ControlText);
				bounds.Width -= ButtonWidth;
			}
			if (image != null)
			{
				string align = column.ImageAlign.ToString();
				int x = align.StartsWith("Left") ? bounds.X + 1 : align.StartsWith("Right") ? bounds.Right - image.Width - 1 : bounds.X + (bounds.Width - image.Width) / 2;
				int y = align.EndsWith("Top") ? bounds.Y + 1 : align.EndsWith("Bottom") ? bounds.Bottom - image.Height - 1 : bounds.Y + (bounds.Height - image.Height) / 2;
				e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
				if (column.ImageAndText && x < bounds.X + bounds.Width / 2)
				{
					bounds.Width -= x + image.Width + 2 - bounds.X;
					bounds.X = x + image.Width + 2;
				}
			}
			if (image == null || column.ImageAndText)
			{
				string a = e.CellStyle.Alignment.ToString();
				TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter
					| (a.EndsWith("Right") ? TextFormatFlags.Right : a.EndsWith("Center") ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
				TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, bounds,
					selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, flags);
			}
			if (current && border.Width > 0)
			{
				using (Pen pen = new Pen(border.Color, border.Width))
				{
					Rectangle r = e.CellBounds;
					int inset = border.Width / 2;
					if (border.Direction == BorderDirEnum.Vertical)
					{
						e.Graphics.DrawLine(pen, r.X + inset, r.Y, r.X + inset, r.Bottom - 1);
						e.Graphics.DrawLine(pen, r.Right - 1 - inset, r.Y, r.Right - 1 - inset, r.Bottom - 1);
					}
					else
					{
						e.Graphics.DrawLine(pen, r.X, r.Y + inset, r.Right - 1, r.Y + inset);
						e.Graphics.DrawLine(pen, r.X, r.Bottom - 1 - inset, r.Right - 1, r.Bottom - 1 - inset);
					}
				}
			}
			e.Handled = true;
		}

		protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex + m_Rows.Fixed >= m_Rows.Count) return;
			if (m_Cols[e.ColumnIndex].ComboList == "..." && ShowButtons != ShowButtonsEnum.Never
				&& e.X >= Columns[e.ColumnIndex].Width - ButtonWidth && CellButtonClick != null)
			{
				CellButtonClick(this, new RowColEventArgs(e.RowIndex + m_Rows.Fixed, e.ColumnIndex));
			}
		}

		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseClick(e);
			if (AllowSorting != AllowSortingEnum.None && e.Button == MouseButtons.Left && !IsColMode)
			{
				Sort(m_Cols[e.ColumnIndex].Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending, e.ColumnIndex);
			}
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			ReadSelection();
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			ReadSelection();
		}

		protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			if (!m_Syncing && e.Column.Index < m_Cols.Count)
			{
				m_Cols[e.Column.Index].Width = e.Column.Width;
			}
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(e);
			TextBox box = e.Control as TextBox;
			string mask = m_Cols[CurrentCell.ColumnIndex].EditMask;
			// Only the mask's length is enforced: typed characters are not checked against the
			// mask's placeholders as C1FlexGrid's EditMask does.
			if (box != null) box.MaxLength = string.IsNullOrEmpty(mask) ? 32767 : mask.Length;
		}

		/// <summary>An edit the user made is converted to the column's DataType and stored in the row.</summary>
		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(e);
			int row = e.RowIndex + m_Rows.Fixed;
			string text = Convert.ToString(e.FormattedValue);
			if (e.Cancel || !IsCurrentCellInEditMode || row >= m_Rows.Count || text == GetDataDisplay(row, e.ColumnIndex)) return;
			Type type = m_Cols[e.ColumnIndex].DataType;
			try
			{
				m_Rows[row][e.ColumnIndex] = type == null || type == typeof(object) || text.Length == 0 ? (object)text : Convert.ChangeType(text, type);
				m_Edited = true;
			}
			catch (Exception)
			{
				e.Cancel = true;
			}
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			if (m_Edited && AfterEdit != null) AfterEdit(this, new RowColEventArgs(e.RowIndex + m_Rows.Fixed, e.ColumnIndex));
			m_Edited = false;
		}

		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
			base.OnUserAddedRow(e);
			m_Rows.m_List.Add(new Row(this));
		}

		protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
		{
			base.OnRowsRemoved(e);
			if (m_Syncing) return;
			for (int i = 0; i < e.RowCount && e.RowIndex + m_Rows.Fixed < m_Rows.Count; i++) m_Rows.m_List.RemoveAt(e.RowIndex + m_Rows.Fixed);
			int have = Math.Max(0, base.Rows.Count - (AllowUserToAddRows ? 1 : 0));
			while (m_Rows.Count - m_Rows.Fixed > have) m_Rows.m_List.RemoveAt(m_Rows.Count - 1);
		}

		/// <summary>Enter and Tab follow KeyActionEnter and KeyActionTab; Delete deletes the selected rows
		/// when AllowDelete; with None the grid leaves
		/// Enter to the form (its AcceptButton).</summary>
		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete && AllowDelete && !IsCurrentCellInEditMode && Selection.IsValid)
			{
				DeleteRows();
				return true;
			}
			KeyActionEnum action = e.KeyData == Keys.Enter ? KeyActionEnter : e.KeyData == Keys.Tab ? KeyActionTab : KeyActionEnum.MoveDown;
			if (action == KeyActionEnum.MoveDown) return base.ProcessDataGridViewKey(e);
			if (IsCurrentCellInEditMode) EndEdit();
			if (action == KeyActionEnum.MoveAcrossOut) return MoveAcrossOut();
			Form form = FindForm();
			if (e.KeyData == Keys.Enter && form != null && form.AcceptButton != null) form.AcceptButton.PerformClick();
			return true;
		}

		/// <summary>AutoSearch: typed letters move the cursor to the first row whose cell in the
		/// current column starts with them.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || AutoSearch == AutoSearchEnum.None || char.IsControl(e.KeyChar) || IsCurrentCellInEditMode || m_Col < 0) return;
			if (AllowEditing && m_Cols[m_Col].AllowEditing) return;
			string text = (DateTime.Now - m_SearchTime).TotalSeconds < 1 ? m_SearchText + e.KeyChar : e.KeyChar.ToString();
			m_SearchTime = DateTime.Now;
			for (int row = m_Rows.Fixed; row < m_Rows.Count; row++)
			{
				if (GetDataDisplay(row, m_Col).StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
				{
					Select(row, m_Col);
					m_SearchText = text;
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>The DataGridView moves its current cell to the first cell here; the grid's own cursor is shown again.</summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			m_Syncing = true;
			try
			{
				base.OnHandleCreated(e);
			}
			finally
			{
				m_Syncing = false;
			}
			Changed();
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			m_Syncing = true;
			try
			{
				base.OnBindingContextChanged(e);
			}
			finally
			{
				m_Syncing = false;
			}
			Changed();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (m_ExtendLastCol) Changed();
		}
		#endregion
	}
}
