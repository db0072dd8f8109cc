/*
 * Builds a four-row DataTable in code and feeds every widget from it. Its columns and rows are
 * copied into the grid, its DefaultView fills the combo, and the book export reads the same table.
 * Choosing a station in the combo is passed on to the grid. Each button appends its result to the
 * read-only output box through Show, and a command-line number of seconds sets a timer that closes
 * the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C2Extenders;

namespace C2ExtendersExample
{
	// One window over a small table of stations: the grid (set up and filled through C1FlxGridExtender,
	// Ctrl+Num+/- zooms), the combo (C1ComboExtender.ShowData), a search, a copy of the selection and
	// the table exported to a book (C1ExcelExtender). Start with a number of seconds to close on its own.
	public class MainForm : Form
	{
		/// <summary>
		/// This table is the only data source: its ColumnName values key the grid columns and its
		/// Captions become their headings.
		/// </summary>
		readonly DataTable m_Table = new DataTable("Stanice");
		readonly C1FlexGrid lisStations = new C1FlexGrid();
		readonly C1Combo cboStation = new C1Combo();
		readonly TextBox texSearch = new TextBox();
		readonly TextBox texOutput = new TextBox();

		public MainForm()
		{
			Text = "C2Extenders – příklad";
			ClientSize = new System.Drawing.Size(560, 400);
			m_Table.Columns.Add("Id", typeof(int));
			m_Table.Columns.Add("Name", typeof(string)).Caption = "Stanice";
			m_Table.Columns.Add("Active", typeof(bool)).Caption = "Měří";
			m_Table.Columns.Add("Since", typeof(DateTime)).Caption = "Od";
			m_Table.Rows.Add(1, "Praha 4 - Libuš", true, new DateTime(1993, 1, 1));
			m_Table.Rows.Add(2, "Brno - Tuřany", true, new DateTime(1996, 5, 1));
			m_Table.Rows.Add(3, "Ostrava - Poruba", false, new DateTime(2001, 9, 15));
			m_Table.Rows.Add(4, "Plzeň - Slovany", true, new DateTime(2004, 3, 1));

			C1FlxGridExtender.SetForGALMEZA(lisStations, true);
			lisStations.SelectionMode = SelectionModeEnum.RowRange;
			foreach (DataColumn column in m_Table.Columns)
			{
				// Columns must exist before the fill loop below, which indexes each row's cells by
				// the same ColumnName passed here. Every column gets width 90 and the DataColumn's
				// type.
				C1FlxGridExtender.AddColum(lisStations, column.ColumnName, column.Caption, 90, TextAlignEnum.LeftCenter, ImageAlignEnum.CenterCenter, column.DataType);
			}
			foreach (DataRow dataRow in m_Table.Rows)
			{
				// Rows.Add appends an empty grid row, which is then filled cell by cell from the
				// matching DataRow.
				Row row = lisStations.Rows.Add();
				// Besides its displayed cells, each grid row carries its station Id in UserData.
				row.UserData = dataRow["Id"];
				foreach (DataColumn column in m_Table.Columns) row[column.ColumnName] = dataRow[column];
			}
			C1FlxGridExtender.ZoomingSupportOn(lisStations);
			lisStations.SetBounds(8, 40, 544, 150);

			cboStation.SetBounds(8, 8, 200, 21);
			// The combo gets the DataRowView items of the table's default view, copied into an
			// ArrayList, with Name as the display column. It also gets name and caption pairs for
			// the Name and Active columns.
			C1ComboExtender.ShowData(cboStation, new ArrayList(m_Table.DefaultView), "Name", new string[,] { { "Name", "Stanice" }, { "Active", "Měří" } }, 2, false);
			// On every selection change, the combo's value is read as an int and handed to
			// SetRowSafe together with the grid.
			cboStation.SelectedIndexChanged += delegate { C1FlxGridExtender.SetRowSafe(lisStations, C1ComboExtender.GetIntByValue(cboStation)); };

			texSearch.SetBounds(216, 8, 120, 21);
			texSearch.Text = "brno";
			// The buttons sit 70 pixels apart (344, 414, 484) with width 68, so each leaves a
			// 2-pixel gap before the next.
			Button butFind = NewButton("Najít", 344, delegate { C1FlxGridExtender.SearchEngine(lisStations, texSearch.Text, true); });
			Button butCopy = NewButton("Kopírovat", 414, delegate { Show("Kopie výběru:", C1FlxGridExtender.CopyDataDisplay(lisStations)); });
			Button butBook = NewButton("Do sešitu", 484, delegate { ShowBook(); });

			texOutput.SetBounds(8, 198, 544, 194);
			texOutput.Multiline = true;
			texOutput.ReadOnly = true;
			texOutput.ScrollBars = ScrollBars.Vertical;
			// NewButton only creates the buttons, so they, the combo, the search box, the grid and
			// the output box all join the form here.
			Controls.AddRange(new Control[] { cboStation, texSearch, butFind, butCopy, butBook, lisStations, texOutput });

			// Runs the search, the copy and the export once, so the window shows their results.
			Shown += delegate { butFind.PerformClick(); butCopy.PerformClick(); butBook.PerformClick(); };
		}

		/// <summary>
		/// Places a 68x23 button at the given x on the shared top row (y 7) and wires the click
		/// handler. The caller still has to add it to Controls.
		/// </summary>
		Button NewButton(string text, int x, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(x, 7, 68, 23);
			button.Click += click;
			return button;
		}

		/// <summary>
		/// This overload takes two strings, so it does not replace Form.Show(). It appends the
		/// title, the text and a blank line, so successive results stay apart.
		/// </summary>
		void Show(string title, string text)
		{
			texOutput.AppendText(title + Environment.NewLine + text + Environment.NewLine + Environment.NewLine);
		}

		void ShowBook()
		{
			XLSheet sheet = C1ExcelExtender.DataTable2ExcelBook(m_Table).Sheets[0];
			StringBuilder text = new StringBuilder();
			// Reads sheet rows 0 through Rows.Count, one more than the table has. With four
			// stations, five rows of cells are listed.
			for (int row = 0; row <= m_Table.Rows.Count; row++)
			{
				for (int col = 0; col < m_Table.Columns.Count; col++)
				{
					XLCell cell = sheet[row, col];
					// Each cell prints its value, then its style's Format in brackets if it has a
					// style. A " | " follows every column except the last, which ends the line.
					text.Append(cell.Value).Append(cell.Style != null ? " [" + cell.Style.Format + "]" : string.Empty).Append(col + 1 < m_Table.Columns.Count ? " | " : Environment.NewLine);
				}
			}
			Show("Sešit, list 1:", text.ToString());
		}

		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			MainForm form = new MainForm();
			// Without arguments the window stays open until closed.
			if (args.Length > 0)
			{
				// args[0] is whole seconds: "5" gives an Interval of 5000 ms. int.Parse throws on
				// a non-numeric argument before the window opens.
				Timer timer = new Timer { Interval = int.Parse(args[0]) * 1000 };
				// The Windows Forms timer ticks on the UI thread once Application.Run is pumping
				// messages. Closing the form there ends Run and the program.
				timer.Tick += delegate { form.Close(); };
				timer.Start();
			}
			Application.Run(form);
		}
	}
}
