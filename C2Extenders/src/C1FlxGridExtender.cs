/*
 * Extension and static helpers for a C1FlexGrid that move the cursor row within bounds and find
 * rows by UserData. They also export the selection as semicolon-separated text or a DataTable,
 * save and restore column order, and run a case-insensitive text search that can wrap around. The
 * copy and export entry points read the grid's SelectionMode to turn the current Selection into a
 * cell range, then pass it to the range-based overloads; ListBox mode goes to a separate path
 * driven by Rows.Selected. The remaining helpers apply a fixed grid setup, add columns with
 * chained defaults, and scale every style font through Ctrl+Add/Ctrl+Subtract.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using C1.Win.C1FlexGrid;
using System.Data;

namespace C2Extenders
{
	/// <summary>
	/// Static helpers for a C1FlexGrid; the static class keeps them from being instantiated.
	/// </summary>
	public static class C1FlxGridExtender
	{

		#region public Methods
		/// <summary>
		/// Clamps rowIndex into the scrollable rows and does nothing when there are none. With
		/// Fixed=1 and Count=5, an index of 0 becomes row 1 and an index of 9 becomes row 4; with
		/// Count=1 the Row is left unchanged.
		/// </summary>
		public static void SetRowSafe(this C1FlexGrid flexGrid, int rowIndex)
		{
			if (flexGrid.Rows.Count > flexGrid.Rows.Fixed)
			{
				if (flexGrid.Rows.Count > rowIndex)
				{
					if (rowIndex >= flexGrid.Rows.Fixed)
					{
						flexGrid.Row = rowIndex;
					}
					else
					{
						flexGrid.Row = flexGrid.Rows.Fixed;
					}
				}
				else
				{
					flexGrid.Row = flexGrid.Rows.Count - 1;
				}
			}
		}

		/// <summary>
		/// Selects the first row whose UserData equals userData; without a match it falls back to
		/// the first non-fixed row via the clamping overload.
		/// </summary>
		public static void SetRowSafe(C1FlexGrid flexGrid, object userData)
		{
			Row row = GetRowByUserData(flexGrid, userData);
			if (row != null)
			{
				flexGrid.Row = row.Index;
			}
			else
			{
				SetRowSafe(flexGrid, 0);
			}
		}

		/// <summary>
		/// Returns null for a null grid or when the cursor sits in a fixed row, so callers never
		/// receive header-row data.
		/// </summary>
		public static object GetCurrentUserDataSafe(this C1FlexGrid flexGrid)
		{
			if ((flexGrid != null) && (flexGrid.Row >= flexGrid.Rows.Fixed))
			{
				return flexGrid.Rows[flexGrid.Row].UserData;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Linear scan over all rows, fixed ones included, using Equals on the row's UserData; the
		/// first match wins and rows with null UserData never match.
		/// </summary>
		public static Row GetRowByUserData(C1FlexGrid flexGrid, object userData)
		{
			Row resultRow = null;
			foreach (Row row in flexGrid.Rows)
			{
				if ((row.UserData != null) && (row.UserData.Equals(userData)))
				{
					resultRow = row;
					break;
				}
			}
			return resultRow;
		}

		/// <summary>
		/// Selects from the first non-fixed row across every column; skipped when there are no data
		/// rows or no columns.
		/// </summary>
		public static void SelectAllRows(this C1FlexGrid flexGrid)
		{
			if ((flexGrid.Rows.Count > flexGrid.Rows.Fixed) && (flexGrid.Cols.Count > 0))
			{
				flexGrid.Select(flexGrid.Rows.Fixed, 0, flexGrid.Rows.Count - 1, flexGrid.Cols.Count - 1, true);
			}
		}

		/// <summary>
		/// Returns the first column, in index order, whose Sort flag is not None, or null when no
		/// column is sorted.
		/// </summary>
		public static Column GetFirstSortedColumn(C1FlexGrid flexGrid)
		{
			foreach (Column column in flexGrid.Cols)
			{
				if (column.Sort != SortFlags.None)
				{
					return column;
				}
			}
			return null;
		}

		/// <summary>
		/// Joins displayed (formatted) cell text with ';' between columns and CRLF between rows,
		/// with no trailing separator; a 2x2 range gives "a;b\r\nc;d". Any negative bound returns
		/// an empty string.
		/// </summary>
		public static string CopyDataDisplay(C1FlexGrid flexGrid, int startRow, int endRow, int startCol, int endCol)
		{
			if ((startRow >= 0) && (endRow >= 0) && (startCol >= 0) && (endCol >= 0))
			{
				StringBuilder copyString = new StringBuilder(64000);

				for (int row = startRow; row <= endRow; row++)
				{
					for (int col = startCol; col <= endCol; col++)
					{
						copyString.Append(flexGrid.GetDataDisplay(row, col));
						if (col < endCol)
						{
							copyString.Append(';');
						}
					}
					if (row < endRow)
					{
						copyString.Append("\r\n");
					}
				}
				return copyString.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// With includeFixed false the export starts after the fixed rows and columns, so only data
		/// cells are copied.
		/// </summary>
		public static string CopyAllDataDisplay(C1FlexGrid flexGrid, bool includeFixed)
		{
			int startRow = includeFixed ? 0 : flexGrid.Rows.Fixed;
			int endRow = flexGrid.Rows.Count - 1;

			int startCol = includeFixed ? 0 : flexGrid.Cols.Fixed;
			int endCol = flexGrid.Cols.Count - 1;

			return CopyDataDisplay(flexGrid, startRow, endRow, startCol, endCol);
		}

		public static string CopyDataDisplay(C1FlexGrid flexGrid, CellRange cellRange)
		{
			return CopyDataDisplay(flexGrid, cellRange.TopRow, cellRange.BottomRow, cellRange.LeftCol, cellRange.RightCol);
		}

		/// <summary>
		/// Copies only the rows marked selected, skipping hidden columns, so the output matches
		/// what the user sees.
		/// </summary>
		public static string CopyDataDisplayForListBox(C1FlexGrid flexGrid, int startCol, int endCol)
		{
			RowCollection selectedRows = flexGrid.Rows.Selected;
			if (selectedRows.Count == 0)
			{
				return string.Empty;
			}
			StringBuilder copyString = new StringBuilder(64000);

			foreach (Row row in selectedRows)
			{
				bool first = true;
				for (int col = startCol; col <= endCol; col++)
				{
					if (flexGrid.Cols[col].Visible)
					{
						if (first)
						{
							first = false;
						}
						else
						{
							copyString.Append(';');
						}
						copyString.Append(flexGrid.GetDataDisplay(row.Index, col));
					}
				}
				// Every row ends with CRLF here, and the final pair is trimmed below; the
				// empty-selection return above guarantees at least one terminator to remove.
				copyString.Append("\r\n");
			}
			copyString.Remove(copyString.Length - 2, 2);
			return copyString.ToString();
		}

		/// <summary>
		/// Maps the selection to a range by mode: column modes span all rows including fixed ones,
		/// row modes span all columns including fixed ones, and cell modes use Selection as is.
		/// </summary>
		public static string CopyDataDisplay(C1FlexGrid flexGrid)
		{
			CellRange cellRange = new CellRange();
			switch (flexGrid.SelectionMode)
			{
				case SelectionModeEnum.Default:
				case SelectionModeEnum.Cell:
				case SelectionModeEnum.CellRange:
					cellRange = flexGrid.Selection;
					break;
				case SelectionModeEnum.Column:
				case SelectionModeEnum.ColumnRange:
					cellRange.c1 = flexGrid.Selection.c1;
					cellRange.c2 = flexGrid.Selection.c2;
					cellRange.r1 = 0;
					cellRange.r2 = flexGrid.Rows.Count - 1;
					break;
				case SelectionModeEnum.Row:
				case SelectionModeEnum.RowRange:
					cellRange.r1 = flexGrid.Selection.r1;
					cellRange.r2 = flexGrid.Selection.r2;
					cellRange.c1 = 0;
					cellRange.c2 = flexGrid.Cols.Count - 1;
					break;
				case SelectionModeEnum.ListBox:
					cellRange.c1 = flexGrid.Cols.Fixed;
					cellRange.c2 = flexGrid.Cols.Count - 1;
					break;
			}
			// ListBox selections can be non-contiguous, so they bypass the rectangular range and
			// use the per-row selected copy.
			if (flexGrid.SelectionMode == SelectionModeEnum.ListBox)
			{
				return CopyDataDisplayForListBox(flexGrid, cellRange.c1, cellRange.c2);
			}
			if (cellRange.BottomRow >= 0)
			{
				return CopyDataDisplay(flexGrid, cellRange);
			}
			return string.Empty;
		}

		public static DataTable CopyDataDisplayToDataTable(C1FlexGrid flexGrid, CellRange cellRange)
		{
			return CopyDataDisplayToDataTable(flexGrid, cellRange.TopRow, cellRange.BottomRow, cellRange.LeftCol, cellRange.RightCol);
		}

		/// <summary>
		/// Uses the same SelectionMode-to-range mapping as the text export but produces a
		/// DataTable.
		/// </summary>
		public static DataTable CopyDataDisplayToDataTable(C1FlexGrid flexGrid)
		{
			CellRange cellRange = new CellRange();
			switch (flexGrid.SelectionMode)
			{
				case SelectionModeEnum.Default:
				case SelectionModeEnum.Cell:
				case SelectionModeEnum.CellRange:
					cellRange = flexGrid.Selection;
					break;
				case SelectionModeEnum.Column:
				case SelectionModeEnum.ColumnRange:
					cellRange.c1 = flexGrid.Selection.c1;
					cellRange.c2 = flexGrid.Selection.c2;
					cellRange.r1 = 0;
					cellRange.r2 = flexGrid.Rows.Count - 1;
					break;
				case SelectionModeEnum.Row:
				case SelectionModeEnum.RowRange:
					cellRange.r1 = flexGrid.Selection.r1;
					cellRange.r2 = flexGrid.Selection.r2;
					cellRange.c1 = 0;
					cellRange.c2 = flexGrid.Cols.Count - 1;
					break;
				case SelectionModeEnum.ListBox:
					cellRange.c1 = flexGrid.Cols.Fixed;
					cellRange.c2 = flexGrid.Cols.Count - 1;
					break;
			}
			// jestl je získùjeme ze seznamy, pou¾iju jinou metodu
			if (flexGrid.SelectionMode == SelectionModeEnum.ListBox)
			{
				return CopyDataDisplayToDataTable(flexGrid, cellRange.c1, cellRange.c2);
			}
			if (cellRange.BottomRow >= 0)
			{
				return CopyDataDisplayToDataTable(flexGrid, cellRange);
			}
			return new DataTable();
		}

		/// <summary>
		/// Row 0 is copied first, which also builds the column set, and then each selected row is
		/// appended in Rows.Selected order. Values come from the row indexer, so they are raw cell
		/// data rather than display text.
		/// </summary>
		public static DataTable CopyDataDisplayToDataTable(C1FlexGrid flexGrid, int startCol, int endCol)
		{
			DataTable dataTable = CopyDataDisplayToDataTable(flexGrid, 0, 0, startCol, endCol);
			RowCollection rows = flexGrid.Rows.Selected;
			foreach (Row row in rows)
			{
				object[] rowArr = new object[endCol - startCol + 1];
				for (int col = startCol; col <= endCol; col++)
				{
					rowArr[col - startCol] = row[col];
				}
				dataTable.Rows.Add(rowArr);
			}
			return dataTable;
		}

		/// <summary>
		/// Each grid column becomes a DataTable column added by name only, so it has DataTable's
		/// default string type. Names come from Cols[col].Name when the grid has fixed rows,
		/// otherwise from the index, so column 3 becomes "Col3".
		/// </summary>
		public static DataTable CopyDataDisplayToDataTable(C1FlexGrid flexGrid, int startRow, int endRow, int startCol, int endCol)
		{
			DataTable dataTable = new DataTable();
			for (int col = startCol; col <= endCol; col++)
			{
				string colName;
				if (flexGrid.Rows.Fixed > 0)
				{
					colName = flexGrid.Cols[col].Name;
				}
				else
				{
					colName = string.Format("Col{0}", col);
				}
				dataTable.Columns.Add(colName);
			}

			for (int row = startRow; row <= endRow; row++)
			{
				object[] rowArr = new object[endCol - startCol + 1];
				for (int col = startCol; col <= endCol; col++)
				{
					// Raw cell values are stored and converted to the column type by
					// DataTable.Rows.Add.
					rowArr[col - startCol] = flexGrid.Rows[row][col];
				}
				dataTable.Rows.Add(rowArr);
			}
			return dataTable;


		}

		/// <summary>
		/// Produces the column names in current display order joined by ';', for example
		/// "id;name;date"; the leading separator added in the loop is stripped afterwards.
		/// </summary>
		public static string StoreColumnOrder(C1FlexGrid flexGrid)
		{
			string columnOrder = string.Empty;
			foreach (Column column in flexGrid.Cols)
			{
				columnOrder = columnOrder + ";" + column.Name;
			}
			if (columnOrder.Length > 0)
			{
				columnOrder = columnOrder.Substring(1);
			}
			return columnOrder;
		}
		/// <summary>
		/// Moves each named column to the next index in sequence. Any exception, such as an unknown
		/// name or a null string, is swallowed, so moves done before the failure stay in effect.
		/// </summary>
		public static void RestoreColumnOrder(C1FlexGrid flexGrid, string columnOrder)
		{
			try
			{
				string[] columnArr = columnOrder.Split(';');
				int index = 0;
				foreach (string columnName in columnArr)
				{
					flexGrid.Cols[columnName].Move(index);
					index++;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Searches every non-fixed column. A fresh search starts at the first data column; a
		/// continued search starts just right of the current cell.
		/// </summary>
		public static bool SearchEngine(C1FlexGrid flexGrid, string text, bool start)
		{
			int startCol = flexGrid.Cols.Fixed;
			int endCol = flexGrid.Cols.Count - 1;
			int beginCol = start ? flexGrid.Cols.Fixed : flexGrid.Col + 1;
			return SearchEngine(flexGrid, text, start, beginCol, startCol, endCol);
		}

		/// <summary>
		/// With a column given, the search stays in that one column. When continuing, beginCol is
		/// one past endCol, so the current row is skipped and the scan resumes on the next row.
		/// </summary>
		public static bool SearchEngine(C1FlexGrid flexGrid, string text, bool start, Column column)
		{
			if (column == null)
			{
				return SearchEngine(flexGrid, text, start);
			}
			if (start)
			{
				return SearchEngine(flexGrid, text, start, column.Index, column.Index, column.Index);
			}
			return SearchEngine(flexGrid, text, start, column.Index + 1, column.Index, column.Index);
		}

		/// <summary>
		/// Row-major, case-insensitive substring search over display text, starting at the current
		/// row unless start is true. On a hit it moves the cursor there and returns true; the wait
		/// cursor is reset on both the hit and the miss path.
		/// </summary>
		public static bool SearchEngine(C1FlexGrid flexGrid, string text, bool start, int beginCol, int startCol, int endCol)
		{
			bool resultFlag = false;
			string searchString = text.ToUpper();
			int startRow = start ? flexGrid.Rows.Fixed : flexGrid.Row;
			flexGrid.Cursor = Cursors.WaitCursor;
			for (int row = startRow; row < flexGrid.Rows.Count; row++)
			{
				for (int col = beginCol; col <= endCol; col++)
				{
					string cellString = flexGrid.GetDataDisplay(row, col).ToUpper();
					if (cellString.IndexOf(searchString) >= 0)
					{
						flexGrid.Row = row;
						flexGrid.Col = col;
						flexGrid.Cursor = Cursors.Default;
						return true;
					}
				}
				// Only the first scanned row starts at beginCol; each later row is scanned from
				// startCol.
				beginCol = startCol;
			}
			if (start)
			{
				MessageBox.Show("Výskyt textu nenalezen.", "Najít", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// When a continued search finds nothing, the user may restart from the top; the
				// recursive call passes start=true, so it scans from the first data row.
				DialogResult result = MessageBox.Show("Další výskyt textu nenalezen.\nPokračovat v hledání od začátku ?", "Najít další…",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					resultFlag = SearchEngine(flexGrid, text, true, beginCol, startCol, endCol);
				}
			}
			flexGrid.Cursor = Cursors.Default;
			return resultFlag;
		}
		/// <summary>
		/// Column selection modes yield an empty list. Row, RowRange and cell modes take the
		/// contiguous TopRow..BottomRow span of Selection, while ListBox and any other mode collect
		/// rows whose Selected flag is set.
		/// </summary>
		public static List<Row> GetSelectedRows(C1FlexGrid flexGrid)
		{
			bool isDataByRows;
			List<Row> rowList = new List<Row>();
			switch (flexGrid.SelectionMode)
			{
				case SelectionModeEnum.Column:
				case SelectionModeEnum.ColumnRange:
					return rowList;
				case SelectionModeEnum.ListBox:
					isDataByRows = true;
					break;
				case SelectionModeEnum.Default:
				case SelectionModeEnum.Cell:
				case SelectionModeEnum.CellRange:
				case SelectionModeEnum.Row:
				case SelectionModeEnum.RowRange:
					isDataByRows = false;
					break;
				default:
					isDataByRows = true;
					break;
			}
			if (isDataByRows)
			{
				foreach (Row row in flexGrid.Rows)
				{
					if (row.Selected)
					{
						rowList.Add(row);
					}
				}
			}
			else
			{
				CellRange cellRange = new CellRange();
				cellRange.r1 = flexGrid.Selection.TopRow;
				cellRange.r2 = flexGrid.Selection.BottomRow;
				for (int row = cellRange.r1; row <= cellRange.r2; row++)
				{
					rowList.Add(flexGrid.Rows[row]);
				}
			}
			return rowList;
		}
		/// <summary>
		/// Resets the grid to one fixed header row and no columns, then applies read-only
		/// single-row selection, single-column sorting and fixed focus and search styles. Columns
		/// must be added after this call, since it clears them.
		/// </summary>
		public static void SetForGALMEZA(C1FlexGrid flexGrid, bool useAlternateBGColor)
		{
			flexGrid.Rows.Count = 1;
			flexGrid.Rows.Fixed = 1;
			flexGrid.Cols.Count = 0;
			flexGrid.AllowSorting = AllowSortingEnum.SingleColumn;
			flexGrid.AllowDragging = AllowDraggingEnum.None;
			flexGrid.KeyActionEnter = KeyActionEnum.None;
			flexGrid.SelectionMode = SelectionModeEnum.Row;
			flexGrid.ShowButtons = ShowButtonsEnum.WhenEditing;
			flexGrid.ExtendLastCol = true;
			flexGrid.AllowEditing = false;
			flexGrid.AutoSearch = AutoSearchEnum.FromTop;
			// styly
			flexGrid.Styles.Normal.Trimming = StringTrimming.EllipsisCharacter;
			flexGrid.Styles.Normal.WordWrap = true;
			flexGrid.Styles.Normal.TextAlign = TextAlignEnum.LeftTop;
			if (useAlternateBGColor)
			{
				flexGrid.Styles.Alternate.BackColor = ControlPaint.Dark(flexGrid.Styles.Normal.BackColor, 0.0f);
			}
			flexGrid.Styles.Focus.Border.Width = 2;
			flexGrid.Styles.Focus.Border.Color = Color.Red;
			flexGrid.Styles.Focus.Border.Direction = BorderDirEnum.Vertical;
			flexGrid.Styles.Focus.BackColor = SystemColors.Highlight;
			flexGrid.Styles.Focus.ForeColor = SystemColors.HighlightText;
			flexGrid.Styles.EmptyArea.BackColor = SystemColors.Window;
			flexGrid.Styles.Search.BackColor = Color.DarkViolet;
			flexGrid.Styles.Search.ForeColor = Color.White;
		}

		/// <summary>
		/// Same setup without the alternate row background colour.
		/// </summary>
		public static void SetForGALMEZA(C1FlexGrid flexGrid)
		{
			SetForGALMEZA(flexGrid, false);
		}

		/// <summary>
		/// Sets both cell and header alignment to the same values so data and caption line up. The
		/// shorter overloads chain down to this one with the defaults object type, CenterCenter
		/// image and GeneralCenter text alignment, and a width of -1.
		/// </summary>
		public static Column AddColum(C1FlexGrid flexGrid, string name, string caption, int width, TextAlignEnum textAlign, ImageAlignEnum imageAlign, Type dataType)
		{
			Column column = flexGrid.Cols.Add();
			column.Name = name;
			column.Caption = caption;
			column.Width = width;
			column.TextAlign = textAlign;
			column.TextAlignFixed = textAlign;
			column.ImageAlign = imageAlign;
			column.ImageAlignFixed = imageAlign;
			column.DataType = dataType;
			return column;
		}

		public static Column AddColum(C1FlexGrid flexGrid, string name, string caption, int width, TextAlignEnum textAlign, ImageAlignEnum imageAlign)
		{
			return AddColum(flexGrid, name, caption, width, textAlign, imageAlign, typeof(object));
		}

		public static Column AddColum(C1FlexGrid flexGrid, string name, string caption, int width, TextAlignEnum textAlign)
		{
			return AddColum(flexGrid, name, caption, width, textAlign, ImageAlignEnum.CenterCenter);
		}

		public static Column AddColum(C1FlexGrid flexGrid, string name, string caption, int width)
		{
			return AddColum(flexGrid, name, caption, width, TextAlignEnum.GeneralCenter);
		}

		public static Column AddColum(C1FlexGrid flexGrid, string name, string caption)
		{
			return AddColum(flexGrid, name, caption, -1);
		}
		/// <summary>
		/// Each call adds another subscription of the shared static handler, so calling On twice
		/// zooms twice per key press; Off removes one subscription.
		/// </summary>
		public static void ZoomingSupportOn(C1FlexGrid flexGrid)
		{
			flexGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(flexGrid_KeyDown);
		}

		public static void ZoomingSupportOff(C1FlexGrid flexGrid)
		{
			flexGrid.KeyDown -= new System.Windows.Forms.KeyEventHandler(flexGrid_KeyDown);
		}

		#endregion //public Methods

		#region private Methods
		/// <summary>
		/// Responds to Ctrl with the numeric keypad plus or minus keys; the sender is cast back to
		/// the grid that raised the event.
		/// </summary>
		private static void flexGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Add)
			{
				ZoomIn(sender as C1FlexGrid);
			}
			else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.Subtract)
			{ZoomOut(sender as C1FlexGrid);
			}
		}
		/// <summary>
		/// Rebuilds every style's font at the new point size, with redrawing suspended so the grid
		/// repaints once. The default row height follows the size: a 10pt font gives 10*1.5+4 = 19.
		/// Sizes of zero or less are ignored, so zooming out from 1pt does nothing.
		/// </summary>
		public static void Zoom(C1FlexGrid flexGrid, float size)
		{
			if (size > 0)
			{
				flexGrid.Cursor = Cursors.WaitCursor;
				flexGrid.Redraw = false;
				foreach (CellStyle style in flexGrid.Styles)
				{
					ResizeStyle(style, size);
				}
				flexGrid.Rows.DefaultSize = Convert.ToInt32(size * 1.5 + 4);
				flexGrid.Redraw = true;
				flexGrid.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Steps are one point relative to the Normal style's current font size, so styles with
		/// other sizes all end up at that same size.
		/// </summary>
		public static void ZoomIn(C1FlexGrid flexGrid)
		{
			Zoom(flexGrid, flexGrid.Styles.Normal.Font.Size + 1f);
		}
		public static void ZoomOut(C1FlexGrid flexGrid)
		{
			Zoom(flexGrid, flexGrid.Styles.Normal.Font.Size - 1f);
		}
		/// <summary>
		/// Styles without their own font are skipped. Family, style, unit, GDI charset and vertical
		/// flag are kept, and only the size changes.
		/// </summary>
		static private void ResizeStyle(CellStyle style, float size)
		{
			Font font = style.Font;
			if (font != null)
			{
				System.Drawing.Font newFont = new System.Drawing.Font(
					font.FontFamily,
					size,
					font.Style,
					font.Unit,
					font.GdiCharSet,
					font.GdiVerticalFont
					);
				style.Font = newFont;
			}
		}
		#endregion //private Methods
	}
}
