/*
 * Converts a DataTable or DataView into a C1Excel workbook on its first sheet. The DataTable
 * overloads may set a sort on the table's DefaultView and then pass that view to
 * DataView2ExcelBook, which does the writing. An optional header row of captions is written first,
 * then rows in view order. Date values share one date-time style and widen their column.
 */
namespace C2Extenders
{
	public class C1ExcelExtender
	{
		/// <summary>
		/// Private constructor; only the static members are used.
		/// </summary>
		private C1ExcelExtender()
		{
		}

		/// <summary>
		/// 可以自动对导出的数据按照数据类型设置样式和列宽.如果有其他的样式要求，另外设置
		/// </summary>
		/// <param name="dataTable">要导出的数据表</param>
		/// <returns>导出的Excel数据</returns>
		public static C1.C1Excel.C1XLBook DataTable2ExcelBook(System.Data.DataTable dataTable)
		{
			// Exports every column in the DefaultView's current order, with a header row.
			return DataTable2ExcelBook(dataTable,null,null,true);
		}

		/// <summary>
		/// 可以自动对导出的数据按照数据类型设置样式和列宽.如果有其他的样式要求，另外设置
		/// </summary>
		/// <param name="dataTable">要导出的数据表</param>
		/// <param name="exportedColumnList">导出的列名集合</param>
		/// <param name="sortedColumnList">排序的列名集合，先后按顺序排序</param>
		/// <param name="includeColumnHeader">是否导出列表头</param>
		/// <returns>导出的Excel数据</returns>
		public static C1.C1Excel.C1XLBook DataTable2ExcelBook(System.Data.DataTable dataTable,
			System.Collections.Generic.List<System.Data.DataColumn> exportedColumnList,
			System.Collections.Generic.List<System.Data.DataColumn> sortedColumnList,bool includeColumnHeader)
		{
			System.Data.DataView dataView=dataTable.DefaultView;
			// 排序
			if(sortedColumnList!=null)
			{
				// Joins column names with commas, all ascending. For example, [Name, Date] gives
				// ",Name,Date", which trims to "Name,Date". The sort is set on the table's
				// DefaultView, so it stays on the table after the call.
				string sortString=string.Empty;
				foreach(System.Data.DataColumn dataColumn in sortedColumnList)
				{
					sortString+=","+dataColumn.ColumnName;
				}
				sortString=sortString.TrimStart(',');
				dataView.Sort=sortString;
			}

			return DataView2ExcelBook(dataView,exportedColumnList,includeColumnHeader);
		}

		/// <summary>
		/// 可以自动对导出的数据按照数据类型设置样式和列宽.如果有其他的样式要求，另外设置
		/// </summary>
		/// <param name="dataView">要导出的数据表,已经按照Filter和Sorting排序</param>
		/// <param name="exportedColumnList">导出的列名集合</param>
		/// <param name="includeColumnHeader">是否导出列表头</param>
		/// <returns>导出的Excel数据</returns>
		public static C1.C1Excel.C1XLBook DataView2ExcelBook(System.Data.DataView dataView,
			System.Collections.Generic.List<System.Data.DataColumn> exportedColumnList,bool includeColumnHeader)
		{
			if(exportedColumnList==null)
			{
				// A null list means every column of the underlying table, in table order.
				exportedColumnList=new System.Collections.Generic.List<System.Data.DataColumn>(dataView.Table.Columns.Count);
				foreach(System.Data.DataColumn dataColumn in dataView.Table.Columns)
				{
					exportedColumnList.Add(dataColumn);
				}
			}

			C1.C1Excel.C1XLBook xlBook=new C1.C1Excel.C1XLBook();
			C1.C1Excel.XLSheet xlSheet=xlBook.Sheets[0];
			C1.C1Excel.XLCell xlCell;

			int rowIndex=0;

			// 写导出列的标题
			if(includeColumnHeader)
			{
				int columnIndex=0;
				foreach(System.Data.DataColumn dataColumn in exportedColumnList)
				{
					// The header uses each column's Caption, not its ColumnName.
					xlCell=xlSheet[rowIndex,columnIndex++];
					xlCell.Value=dataColumn.Caption;
				}
				rowIndex++;
			}

			// 对于日期类型统一按照ShortDatePattern和LongTimePattern样式显示
			C1.C1Excel.XLStyle dateXlStyle=new C1.C1Excel.XLStyle(xlBook);
			// The format is built from the current culture's short date and long time patterns.
			dateXlStyle.Format=System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern+" "
				+System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern;

			// 写数据
			for(int i=0;i<dataView.Count;i++)
			{
				// Rows are taken in view order, so the view's sort and filter decide which rows
				// are exported and in what order.
				System.Data.DataRow dataRow=dataView[i].Row;
				int columnIndex=0;
				foreach(System.Data.DataColumn dataColumn in exportedColumnList)
				{
					xlCell=xlSheet[rowIndex,columnIndex];
					xlCell.Value=dataRow[dataColumn.ColumnName];
					// 处理日期字段
					if(xlCell.Value.GetType()==typeof(System.DateTime))
					{
						// One style object is shared by all date cells. The width of 2000 is set
						// again on a column each time one of its cells holds a DateTime.
						xlCell.Style=dateXlStyle;
						// 列宽设置为2000
						xlSheet.Columns[columnIndex].Width=2000;
					}
					columnIndex++;
				}
				rowIndex++;
			}

			return xlBook;
		}
	}
}
