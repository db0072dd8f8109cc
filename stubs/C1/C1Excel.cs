// Stand-in for ComponentOne's C1XLBook (C1.C1Excel), written from this repository's callers only
// (C2Extenders C1ExcelExtender). It is not ComponentOne's code. The book is kept in memory: sheets of
// cells with values and styles, and column widths. No caller saves a book, so no file format is written.
using System.Collections.Generic;

namespace C1.C1Excel
{
	public class C1XLBook
	{
		/// <summary>A new book has one empty sheet.</summary>
		public C1XLBook() { Sheets = new List<XLSheet> { new XLSheet() }; }
		public List<XLSheet> Sheets { get; private set; }
	}

	public class XLSheet
	{
		readonly Dictionary<long, XLCell> m_Cells = new Dictionary<long, XLCell>();
		readonly Dictionary<int, XLColumn> m_Columns = new Dictionary<int, XLColumn>();
		public XLSheet() { Columns = new XLColumnCollection(m_Columns); }
		/// <summary>The cell at row, col (made when first asked for).</summary>
		public XLCell this[int row, int col]
		{
			get
			{
				XLCell cell;
				long key = ((long)row << 32) | (uint)col;
				if (!m_Cells.TryGetValue(key, out cell)) m_Cells[key] = cell = new XLCell();
				return cell;
			}
		}
		public XLColumnCollection Columns { get; private set; }
	}

	public class XLColumnCollection
	{
		readonly Dictionary<int, XLColumn> m_Columns;
		internal XLColumnCollection(Dictionary<int, XLColumn> columns) { m_Columns = columns; }
		public XLColumn this[int index]
		{
			get
			{
				XLColumn column;
				if (!m_Columns.TryGetValue(index, out column)) m_Columns[index] = column = new XLColumn();
				return column;
			}
		}
	}

	public class XLColumn
	{
		/// <summary>-1 until set: the sheet's default width.</summary>
		public XLColumn() { Width = -1; }
		public int Width { get; set; }
	}

	public class XLCell
	{
		public object Value { get; set; }
		public XLStyle Style { get; set; }
	}

	public class XLStyle
	{
		public XLStyle(C1XLBook book) { }
		/// <summary>The number or date format, e.g. "d.M.yyyy H:mm:ss".</summary>
		public string Format { get; set; }
	}
}
