/*
 * Xunit tests that drive C1FlxGridExtender, C1ComboExtender and C1ExcelExtender and check what
 * each helper is expected to do. Grid builds a three-column, three-row grid. Answer dismisses the
 * modal window that a search shows. Rows flattens a DataTable so it can be compared as strings.
 * Each test builds its own grid, combo or table, so no test depends on another or on the order
 * they run in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C2Extenders;
using Xunit;

namespace Tests
{
	// C2Extenders through the C1 stand-in: grid, combo and Excel book helpers.
	public class C2ExtendersTests
	{
		/// <summary>
		/// Makes the protected OnKeyDown callable, so key strokes can be fed in without a window or
		/// focus.
		/// </summary>
		class KeyGrid : C1FlexGrid
		{
			public void Press(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
		}

		/// <summary>
		/// C1Combo.DataSource makes one column per property of the first item, and the combo
		/// asserts expect them as columns 0..3 in the order Id, Name, Code, Active.
		/// </summary>
		public class Station
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public int Code { get; set; }
			public bool Active { get; set; }
		}

		/// <summary>Columns a, b, c (captions A, B, C) under one header row; data rows 1..3 hold "a1".."c3", UserData "a1".."a3".</summary>
		static C1FlexGrid Grid(SelectionModeEnum mode)
		{
			// Built as a KeyGrid so the zoom test can cast the result back and press keys.
			KeyGrid grid = new KeyGrid();
			// Called before AddColum because the setup test shows it resets the grid to one fixed
			// row and no columns; calling it later would drop the columns.
			C1FlxGridExtender.SetForGALMEZA(grid);
			grid.SelectionMode = mode;
			foreach (string name in new[] { "a", "b", "c" }) C1FlxGridExtender.AddColum(grid, name, name.ToUpper());
			for (int i = 1; i <= 3; i++)
			{
				Row row = grid.Rows.Add();
				// Each row's UserData equals its column-a text, so a row found by UserData can be
				// checked against what it displays.
				row.UserData = "a" + i;
				foreach (string name in new[] { "a", "b", "c" }) row[name] = name + i;
			}
			return grid;
		}

		/// <summary>Runs the action and answers the message box it shows; gives back the box's caption (null when none came).</summary>
		static string Answer(DialogResult answer, Action action)
		{
			// Stays null when no modal form is open at any tick before the action returns.
			string caption = null;
			// A Windows Forms timer ticks through the UI message loop, which a modal dialog keeps
			// pumping, so the tick can run while the action is blocked in its dialog.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Iterates over a copy, so the loop does not walk the live OpenForms collection
				// while a form is closing.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.Modal)
					{
						caption = form.Text;
						// Setting DialogResult on a modal form ends its ShowDialog with that
						// result.
						form.DialogResult = answer;
					}
				}
			};
			timer.Start();
			action();
			// Stops the timer so it cannot answer a dialog that comes later.
			timer.Dispose();
			return caption;
		}

		static string[] Rows(DataTable table)
		{
			List<string> rows = new List<string>();
			// Each row's cells are joined with ';'; a DBNull or null cell joins as an empty piece.
			foreach (DataRow row in table.Rows) rows.Add(string.Join(";", row.ItemArray));
			return rows.ToArray();
		}

		[Fact]
		public void RowHelpersClampAndFindByUserData()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.Row);
			// Row 0 is the header, so a request for it is expected to land on row 1; 99 is
			// expected to clamp to the last row, 3.
			C1FlxGridExtender.SetRowSafe(grid, 0);
			Assert.Equal(1, grid.Row);
			C1FlxGridExtender.SetRowSafe(grid, 99);
			Assert.Equal(3, grid.Row);
			C1FlxGridExtender.SetRowSafe(grid, (object)"a2");
			Assert.Equal("a2", C1FlxGridExtender.GetCurrentUserDataSafe(grid));
			// A UserData that no row has is expected to move the cursor to the first data row.
			C1FlxGridExtender.SetRowSafe(grid, (object)"none");
			Assert.Equal(1, grid.Row);
			// Adds a fourth row whose UserData is null, so looking up null must not match that
			// row.
			grid.Rows.Add();
			Assert.Null(C1FlxGridExtender.GetRowByUserData(grid, null));
			Assert.Same(grid.Rows[3], C1FlxGridExtender.GetRowByUserData(grid, "a3"));
			Assert.Null(C1FlxGridExtender.GetCurrentUserDataSafe(null));

			// This grid has a column but no data rows, so setting a row is expected to leave Row
			// at -1.
			C1FlexGrid empty = new C1FlexGrid();
			C1FlxGridExtender.SetForGALMEZA(empty);
			C1FlxGridExtender.AddColum(empty, "a", "A");
			C1FlxGridExtender.SetRowSafe(empty, 5);
			Assert.Equal(-1, empty.Row);
			Assert.Null(C1FlxGridExtender.GetCurrentUserDataSafe(empty));
		}

		[Fact]
		public void SelectAllRowsAndSelectedRowsByMode()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.RowRange);
			C1FlxGridExtender.SelectAllRows(grid);
			Assert.Equal(new[] { 1, 3, 0, 2 }, new[] { grid.Selection.TopRow, grid.Selection.BottomRow, grid.Selection.LeftCol, grid.Selection.RightCol });
			Assert.Equal(3, C1FlxGridExtender.GetSelectedRows(grid).Count);
			// The row range runs from 3 up to 2; the selected rows are still expected top to
			// bottom.
			grid.Select(3, 0, 2, 2, true);
			Assert.Equal(new object[] { "a2", "a3" }, C1FlxGridExtender.GetSelectedRows(grid).ConvertAll(r => r.UserData));

			grid.SelectionMode = SelectionModeEnum.ListBox;
			// In ListBox mode rows are gathered by their Selected flag: row 1 is picked by Select,
			// and row 3 is added by hand.
			grid.Select(1, 0);
			grid.Rows[3].Selected = true;
			Assert.Equal(new object[] { "a1", "a3" }, C1FlxGridExtender.GetSelectedRows(grid).ConvertAll(r => r.UserData));

			grid.SelectionMode = SelectionModeEnum.Column;
			Assert.Empty(C1FlxGridExtender.GetSelectedRows(grid));
		}

		[Theory]
		[InlineData(SelectionModeEnum.CellRange, "b1;c1\r\nb2;c2")]
		[InlineData(SelectionModeEnum.Row, "a1;b1;c1\r\na2;b2;c2")]
		[InlineData(SelectionModeEnum.Column, "B;C\r\nb1;c1\r\nb2;c2\r\nb3;c3")]
		[InlineData(SelectionModeEnum.ListBox, "a1;c1\r\na2;c2")]
		public void CopyAsTextWidensTheSelectionByMode(SelectionModeEnum mode, string expected)
		{
			C1FlexGrid grid = Grid(mode);
			// Selects rows 1..2 and columns b..c; each mode is expected to widen this differently,
			// and lines are joined with CRLF and cells with ';'.
			grid.Select(1, 1, 2, 2, true);
			// Column b is hidden only for ListBox mode, and its copy is expected to leave out that
			// hidden column.
			grid.Cols["b"].Visible = mode != SelectionModeEnum.ListBox;
			Assert.Equal(expected, C1FlxGridExtender.CopyDataDisplay(grid));
		}

		[Fact]
		public void CopyAllAndCopyOfNothing()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.Row);
			Assert.Equal("A;B;C\r\na1;b1;c1\r\na2;b2;c2\r\na3;b3;c3", C1FlxGridExtender.CopyAllDataDisplay(grid, true));
			Assert.StartsWith("a1;b1;c1\r\n", C1FlxGridExtender.CopyAllDataDisplay(grid, false));

			// Only the header row remains, so both copies are expected to come out empty.
			grid.Rows.Count = 1;
			Assert.Equal(string.Empty, C1FlxGridExtender.CopyDataDisplay(grid));
			Assert.Equal(0, C1FlxGridExtender.CopyDataDisplayToDataTable(grid).Columns.Count);
			grid.SelectionMode = SelectionModeEnum.ListBox;
			Assert.Equal(string.Empty, C1FlxGridExtender.CopyDataDisplay(grid));
		}

		[Theory]
		[InlineData(SelectionModeEnum.Cell, "b,c", "b1;c1|b2;c2")]
		[InlineData(SelectionModeEnum.RowRange, "a,b,c", "a1;b1;c1|a2;b2;c2")]
		[InlineData(SelectionModeEnum.ColumnRange, "b,c", "B;C|b1;c1|b2;c2|b3;c3")]
		[InlineData(SelectionModeEnum.ListBox, "a,b,c", "A;B;C|a1;b1;c1|a2;b2;c2")]
		public void CopyAsDataTableByMode(SelectionModeEnum mode, string columns, string rows)
		{
			C1FlexGrid grid = Grid(mode);
			// The table's columns are expected to take the grid's column names, not the captions.
			// The header captions show up as a first table row in ColumnRange and ListBox modes
			// only.
			grid.Select(1, 1, 2, 2, true);
			DataTable table = C1FlxGridExtender.CopyDataDisplayToDataTable(grid);
			List<string> names = new List<string>();
			foreach (DataColumn column in table.Columns) names.Add(column.ColumnName);
			Assert.Equal(columns, string.Join(",", names));
			Assert.Equal(rows, string.Join("|", Rows(table)));
		}

		[Fact]
		public void CopyAsDataTableWithoutHeaderNamesColumnsByIndex()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.CellRange);
			// With no fixed row there are no captions, and the first copied column is expected to
			// be named Col1.
			grid.Rows.Fixed = 0;
			DataTable table = C1FlxGridExtender.CopyDataDisplayToDataTable(grid, 1, 1, 1, 2);
			Assert.Equal("Col1", table.Columns[0].ColumnName);
			Assert.Equal(new[] { "b1;c1" }, Rows(table));
		}

		[Fact]
		public void ColumnOrderIsStoredAndRestored()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.Row);
			// The stored order is the column names joined with ';'.
			Assert.Equal("a;b;c", C1FlxGridExtender.StoreColumnOrder(grid));
			C1FlxGridExtender.RestoreColumnOrder(grid, "c;a;b");
			Assert.Equal("c;a;b", C1FlxGridExtender.StoreColumnOrder(grid));
			Assert.Equal("c1", grid.GetDataDisplay(1, 0));

			// The unknown name is skipped, and column a, which is not listed, is expected to move
			// to the end.
			C1FlxGridExtender.RestoreColumnOrder(grid, "b;unknown;c");
			Assert.Equal("b;c;a", C1FlxGridExtender.StoreColumnOrder(grid));
			C1FlxGridExtender.RestoreColumnOrder(grid, null);
			Assert.Equal("b;c;a", C1FlxGridExtender.StoreColumnOrder(grid));
		}

		[Fact]
		public void SearchFindsCaseInsensitiveAndContinuesAfterTheCell()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.Row);
			// Passing true finds "b2" regardless of case. The next call passes false and starts
			// after that cell, so it lands on c2 rather than b2 again.
			Assert.True(C1FlxGridExtender.SearchEngine(grid, "B2", true));
			Assert.Equal(new[] { 2, 1 }, new[] { grid.Row, grid.Col });
			Assert.True(C1FlxGridExtender.SearchEngine(grid, "2", false));
			Assert.Equal(new[] { 2, 2 }, new[] { grid.Row, grid.Col });
			// The search is confined to column c, where only c3 contains "3".
			Assert.True(C1FlxGridExtender.SearchEngine(grid, "3", true, grid.Cols["c"]));
			Assert.Equal(new[] { 3, 2 }, new[] { grid.Row, grid.Col });
		}

		[Fact]
		public void SearchNotFoundWarnsOrOffersToWrap()
		{
			C1FlexGrid grid = Grid(SelectionModeEnum.Row);
			grid.Row = 2;
			bool found = true;
			// The search fails: a window captioned "Najít" is expected, the result is false, and
			// the current row stays 2.
			Assert.Equal("Najít", Answer(DialogResult.OK, () => found = C1FlxGridExtender.SearchEngine(grid, "x9", true)));
			Assert.False(found);
			Assert.Equal(2, grid.Row);

			grid.Row = 3;
			// A Yes to the second caption is expected to restart the search from the top and find
			// a1 on row 1.
			Assert.Equal("Najít další…", Answer(DialogResult.Yes, () => found = C1FlxGridExtender.SearchEngine(grid, "a1", false)));
			Assert.True(found);
			Assert.Equal(1, grid.Row);

			Assert.NotNull(Answer(DialogResult.No, () => found = C1FlxGridExtender.SearchEngine(grid, "c1", false, grid.Cols["c"])));
			Assert.False(found);
		}

		[Fact]
		public void SetupResetsTheGridAndAddsColumns()
		{
			C1FlexGrid grid = new C1FlexGrid();
			// The grid is filled beforehand so the reset to one row and no columns can be seen.
			grid.Rows.Count = 5;
			grid.Cols.Count = 4;
			// The true argument turns on the alternate row color. It must be set, must not be
			// black, and must differ from the Normal back color; the grid at 752 shows that
			// without it the color stays empty.
			C1FlxGridExtender.SetForGALMEZA(grid, true);
			Assert.Equal(new[] { 1, 1, 0 }, new[] { grid.Rows.Count, grid.Rows.Fixed, grid.Cols.Count });
			Assert.Equal(SelectionModeEnum.Row, grid.SelectionMode);
			Assert.False(grid.AllowEditing);
			Color alternate = grid.Styles.Alternate.BackColor;
			Assert.False(alternate.IsEmpty);
			Assert.NotEqual(Color.Black.ToArgb(), alternate.ToArgb());
			Assert.NotEqual(grid.Styles.Normal.BackColor.ToArgb(), alternate.ToArgb());

			Column full = C1FlxGridExtender.AddColum(grid, "n", "Číslo", 50, TextAlignEnum.RightCenter, ImageAlignEnum.LeftCenter, typeof(int));
			Column plain = C1FlxGridExtender.AddColum(grid, "x", "X");
			// The full overload is expected to apply the alignment to both the data cells and the
			// fixed cells.
			Assert.Equal(new object[] { "n", "Číslo", 50, TextAlignEnum.RightCenter, TextAlignEnum.RightCenter, ImageAlignEnum.LeftCenter, typeof(int) },
				new object[] { full.Name, full.Caption, full.Width, full.TextAlign, full.TextAlignFixed, full.ImageAlignFixed, full.DataType });
			// Default column values: width -1, GeneralCenter text, CenterCenter image and object
			// data type; index 1 because it is the second column.
			Assert.Equal(new object[] { 1, -1, TextAlignEnum.GeneralCenter, ImageAlignEnum.CenterCenter, typeof(object) },
				new object[] { plain.Index, plain.Width, plain.TextAlign, plain.ImageAlign, plain.DataType });

			C1FlexGrid noAlternate = new C1FlexGrid();
			C1FlxGridExtender.SetForGALMEZA(noAlternate);
			Assert.True(noAlternate.Styles.Alternate.BackColor.IsEmpty);
		}

		[Fact]
		public void ZoomResizesFontsAndRowsAndFollowsCtrlPlusMinus()
		{
			KeyGrid grid = (KeyGrid)Grid(SelectionModeEnum.Row);
			// A style with no font checks that zooming skips styles that have none.
			CellStyle noFont = grid.Styles.Add("NoFont", null);
			float size = grid.Styles.Normal.Font.Size;
			C1FlxGridExtender.ZoomIn(grid);
			Assert.Equal(size + 1, grid.Styles.Normal.Font.Size);
			// Row height is expected to be (font size + 1) × 1.5 + 4, rounded; for example, an
			// 8.25 pt font zoomed to 9.25 gives 17.875, which rounds to 18.
			Assert.Equal(Convert.ToInt32((size + 1) * 1.5 + 4), grid.Rows.DefaultSize);
			Assert.Null(noFont.Font);
			C1FlxGridExtender.ZoomOut(grid);
			C1FlxGridExtender.Zoom(grid, 0);
			Assert.Equal(size, grid.Styles.Normal.Font.Size);

			C1FlxGridExtender.ZoomingSupportOn(grid);
			grid.Press(Keys.Control | Keys.Add);
			// Add without Control is expected not to zoom.
			grid.Press(Keys.Add);
			Assert.Equal(size + 1, grid.Styles.Normal.Font.Size);
			grid.Press(Keys.Control | Keys.Subtract);
			Assert.Equal(size, grid.Styles.Normal.Font.Size);
			C1FlxGridExtender.ZoomingSupportOff(grid);
			grid.Press(Keys.Control | Keys.Add);
			Assert.Equal(size, grid.Styles.Normal.Font.Size);
		}

		static ArrayList Stations()
		{
			return new ArrayList
			{
				new Station { Id = 1, Name = "Praha", Code = 10, Active = true },
				new Station { Id = 2, Name = "Brno", Code = 20, Active = false },
				new Station { Id = 3, Name = "Ostrava", Code = 30, Active = true },
			};
		}

		static readonly string[,] s_Columns = { { "Name", "Stanice" }, { "Code", "Kód" }, { "Active", "Měří" } };

		[Fact]
		public void ComboShowsDataSelectsByIdAndSetsItsColumns()
		{
			// The narrow width means the auto-sized drop-down must come out wider than the box.
			C1Combo combo = new C1Combo { Width = 40 };
			// Id 2 is expected to select Brno. Column 0 (Id) is hidden, Code is right-aligned, and
			// the bool Active column is centered and drawn as a check box.
			C1ComboExtender.ShowData(combo, Stations(), "Name", s_Columns, 2, false);
			Assert.Equal(2, C1ComboExtender.GetIntByValue(combo));
			Assert.Equal("Brno", combo.Text);
			Assert.Equal(ComboStyleEnum.DropdownList, combo.ComboStyle);
			IList<C1DisplayColumn> columns = combo.Splits[0].DisplayColumns;
			Assert.Equal(new[] { false, true, true, true }, new[] { columns[0].Visible, columns[1].Visible, columns[2].Visible, columns[3].Visible });
			Assert.Equal(new[] { AlignHorzEnum.Near, AlignHorzEnum.Far, AlignHorzEnum.Center },
				new[] { columns[1].Style.HorizontalAlignment, columns[2].Style.HorizontalAlignment, columns[3].Style.HorizontalAlignment });
			Assert.Equal(PresentationEnum.CheckBox, columns[3].DataColumn.ValueItems.Presentation);
			Assert.Equal("Kód", columns[2].DataColumn.Caption);
			Assert.True(combo.DropDownWidth > 40);

			C1Combo wide = new C1Combo { Width = 40, DropDownWidth = 300 };
			// A preset drop-down width is expected to be kept. Id 99 matches no station, and with
			// true as the last argument the first station is expected to be selected.
			C1ComboExtender.ShowData(wide, Stations(), "Name", s_Columns, 99, true);
			Assert.Equal(300, wide.DropDownWidth);
			Assert.Equal(1, C1ComboExtender.GetIntByValue(wide));
		}

		[Fact]
		public void ComboValueMemberEmptyDataSetTextAndUnconvertibleValue()
		{
			C1Combo byCode = new C1Combo { ValueMember = "Code" };
			// With ValueMember "Code", the 30 is matched against Code through SelectedValue's
			// Equals, so Ostrava is selected.
			C1ComboExtender.ShowData(byCode, Stations(), "Name", s_Columns, 30, false);
			Assert.Equal("Ostrava", byCode.Text);

			C1Combo empty = new C1Combo();
			// An empty list gives C1Combo no columns and no items, so there is nothing to select
			// and the int value is expected to be int.MinValue.
			C1ComboExtender.ShowData(empty, new ArrayList(), "Name", s_Columns, 1, false);
			Assert.Equal(string.Empty, empty.Text);
			Assert.Equal(int.MinValue, C1ComboExtender.GetIntByValue(empty));

			// SetText is expected to handle a combo with no items and a null array without
			// throwing.
			C1ComboExtender.SetText(new[] { byCode, empty }, "Praha");
			C1ComboExtender.SetText(null, "Praha");
			Assert.Equal(10, C1ComboExtender.GetIntByValue(byCode));

			// SelectedValue now returns the string "Praha", which cannot become an int, so
			// int.MinValue is expected.
			byCode.ValueMember = "Name";
			Assert.Equal(int.MinValue, C1ComboExtender.GetIntByValue(byCode));
		}

		static DataTable Measurements()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string)).Caption = "Jméno";
			table.Columns.Add("Since", typeof(DateTime));
			// Rows are out of Id order, and the last one has a DBNull date, so sorting and missing
			// values both get exercised.
			table.Rows.Add(2, "B", new DateTime(2001, 2, 3, 4, 5, 6));
			table.Rows.Add(1, "A", new DateTime(1999, 1, 1));
			table.Rows.Add(3, "C", DBNull.Value);
			return table;
		}

		[Fact]
		public void DataTableToBookWritesHeaderValuesAndDateStyle()
		{
			XLSheet sheet = C1ExcelExtender.DataTable2ExcelBook(Measurements()).Sheets[0];
			// Header cells use DataColumn.Caption, which defaults to the column name; Id and Since
			// have no caption of their own, so they show their names. Data rows keep the table's
			// order.
			Assert.Equal(new object[] { "Id", "Jméno", "Since", 2, "B" }, new[] { sheet[0, 0].Value, sheet[0, 1].Value, sheet[0, 2].Value, sheet[1, 0].Value, sheet[1, 1].Value });
			DateTimeFormatInfo format = DateTimeFormatInfo.CurrentInfo;
			// Date cells are expected to use the current culture's short date plus long time
			// pattern.
			Assert.Equal(format.ShortDatePattern + " " + format.LongTimePattern, sheet[1, 2].Style.Format);
			Assert.Equal(2000, sheet.Columns[2].Width);
			Assert.NotEqual(2000, sheet.Columns[1].Width);
			// Non-date cells and the DBNull date are expected to get no style.
			Assert.Null(sheet[1, 1].Style);
			Assert.Null(sheet[3, 2].Style);
		}

		[Fact]
		public void BookExportSortsSelectsColumnsAndFollowsTheView()
		{
			DataTable table = Measurements();
			// Only Name is exported, sorted by Id, and false leaves out the header row. Sorting is
			// expected to go through the table's DefaultView, whose Sort then stays "Id".
			XLSheet sheet = C1ExcelExtender.DataTable2ExcelBook(table, new List<DataColumn> { table.Columns["Name"] },
				new List<DataColumn> { table.Columns["Id"] }, false).Sheets[0];
			Assert.Equal(new object[] { "A", "B", "C", null }, new[] { sheet[0, 0].Value, sheet[1, 0].Value, sheet[2, 0].Value, sheet[0, 1].Value });
			Assert.Equal("Id", table.DefaultView.Sort);

			DataView view = new DataView(table) { RowFilter = "Id > 1", Sort = "Id DESC" };
			// The view's filter drops Id 1 and its sort puts 3 before 2. With a header row at the
			// top, the data fills rows 1..2, and row 3 is empty.
			sheet = C1ExcelExtender.DataView2ExcelBook(view, null, true).Sheets[0];
			Assert.Equal(new object[] { 3, 2, null }, new[] { sheet[1, 0].Value, sheet[2, 0].Value, sheet[3, 0].Value });
		}
	}
}
