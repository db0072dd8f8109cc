// Stand-in for ComponentOne's C1Combo (C1.Win.C1List), written from this repository's callers only
// (C2Extenders C1ComboExtender). It is not ComponentOne's code. The combo is a Windows Forms ComboBox
// over a list of objects: its columns name properties of the items, the drop-down draws the visible
// columns side by side, and SelectedValue is the ValueMember property of the selected item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
	public enum ComboStyleEnum { DropdownCombo, DropdownList }
	public enum AlignHorzEnum { Near, Center, Far }
	public enum PresentationEnum { Normal, CheckBox }

	public class Style
	{
		public AlignHorzEnum HorizontalAlignment { get; set; }
	}

	public class ValueItems
	{
		public PresentationEnum Presentation { get; set; }
	}

	public class C1DataColumn
	{
		internal C1Combo m_Combo;
		public C1DataColumn() { ValueItems = new ValueItems(); Display = new C1DisplayColumn(this); }
		public string DataField { get; set; }
		public string Caption { get; set; }
		public object Tag { get; set; }
		public ValueItems ValueItems { get; private set; }
		internal C1DisplayColumn Display { get; private set; }
		/// <summary>The column's value in the selected item (the first item when none is selected).</summary>
		public object Value
		{
			get
			{
				IList data = m_Combo.m_Data;
				return data == null || data.Count == 0 ? null : m_Combo.FieldOf(data[Math.Max(m_Combo.SelectedIndex, 0)], DataField);
			}
		}
	}

	public class C1DisplayColumn
	{
		public C1DisplayColumn(C1DataColumn dataColumn)
		{
			DataColumn = dataColumn;
			HeadingStyle = new Style();
			Style = new Style();
			Visible = true;
			Width = 60;
		}
		public C1DataColumn DataColumn { get; private set; }
		public bool Visible { get; set; }
		public int Width { get; set; }
		public Style HeadingStyle { get; private set; }
		public Style Style { get; private set; }
		/// <summary>Widens the column to its caption and its widest value.</summary>
		public void AutoSize()
		{
			C1Combo combo = DataColumn.m_Combo;
			int width = TextRenderer.MeasureText(DataColumn.Caption ?? string.Empty, combo.Font).Width;
			foreach (object item in combo.m_Data)
			{
				width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(combo.FieldOf(item, DataColumn.DataField)), combo.Font).Width);
			}
			Width = width + 6;
		}
	}

	public class C1DataColumnCollection : IEnumerable
	{
		readonly C1Combo m_Combo;
		internal readonly List<C1DataColumn> m_List = new List<C1DataColumn>();
		internal C1DataColumnCollection(C1Combo combo) { m_Combo = combo; }
		public int Count { get { return m_List.Count; } }
		/// <summary>Null past the last column.</summary>
		public C1DataColumn this[int index] { get { return index < m_List.Count ? m_List[index] : null; } }
		public void Add(C1DataColumn column)
		{
			column.m_Combo = m_Combo;
			m_List.Add(column);
		}
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class Split
	{
		readonly C1Combo m_Combo;
		internal Split(C1Combo combo) { m_Combo = combo; }
		public IList<C1DisplayColumn> DisplayColumns
		{
			get { return m_Combo.Columns.m_List.ConvertAll(c => c.Display); }
		}
	}

	public class C1Combo : ComboBox
	{
		internal IList m_Data;
		int m_DropDownWidth;
		ComboStyleEnum m_ComboStyle;

		public C1Combo()
		{
			Columns = new C1DataColumnCollection(this);
			Splits = new Split[] { new Split(this) };
			VScrollBar = new VScrollBar { Width = SystemInformation.VerticalScrollBarWidth };
			ValueMember = string.Empty;
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public C1DataColumnCollection Columns { get; private set; }
		public Split[] Splits { get; private set; }
		public VScrollBar VScrollBar { get; private set; }
		public bool ExtendRightColumn { get; set; }
		public bool AllowColMove { get; set; }
		public bool ReadOnly { get; set; }
		public new string ValueMember { get; set; }
		public ComboStyleEnum ComboStyle
		{
			get { return m_ComboStyle; }
			set { m_ComboStyle = value; DropDownStyle = value == ComboStyleEnum.DropdownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}
		/// <summary>0 until set; then the drop-down's width.</summary>
		public new int DropDownWidth
		{
			get { return m_DropDownWidth; }
			set { m_DropDownWidth = value; base.DropDownWidth = Math.Max(value, 1); }
		}
		/// <summary>An IList of items; one column is made for each property of the first item.</summary>
		public new object DataSource
		{
			get { return m_Data; }
			set
			{
				m_Data = value as IList;
				Columns.m_List.Clear();
				Items.Clear();
				if (m_Data == null) return;
				if (m_Data.Count > 0)
				{
					foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(m_Data[0]))
					{
						Columns.Add(new C1DataColumn { DataField = property.Name, Caption = property.Name });
					}
				}
				foreach (object item in m_Data) Items.Add(item);
				if (Items.Count > 0) SelectedIndex = 0;
			}
		}
		/// <summary>The ValueMember property of the selected item; setting it selects the item with that value, or none.</summary>
		public new object SelectedValue
		{
			get { return SelectedIndex < 0 ? null : FieldOf(Items[SelectedIndex], ValueMember); }
			set
			{
				SelectedIndex = -1;
				for (int i = 0; i < Items.Count; i++)
				{
					if (Equals(FieldOf(Items[i], ValueMember), value)) { SelectedIndex = i; break; }
				}
			}
		}
		/// <summary>Setting the text selects the item shown with that text (none when no item has it in a list).</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (Columns == null) { base.Text = value; return; }
				int found = -1;
				for (int i = 0; i < Items.Count && found < 0; i++)
				{
					if (string.Equals(GetItemText(Items[i]), value, StringComparison.CurrentCultureIgnoreCase)) found = i;
				}
				if (found >= 0 || m_ComboStyle == ComboStyleEnum.DropdownList) SelectedIndex = found;
				if (found < 0 && m_ComboStyle == ComboStyleEnum.DropdownList) base.Text = string.Empty;
				else if (found < 0) base.Text = value;
			}
		}

		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }
		public void OpenCombo() { if (!ReadOnly) DroppedDown = true; }
		public void CloseCombo() { DroppedDown = false; }

		internal object FieldOf(object item, string field)
		{
			PropertyDescriptor property = string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(item).Find(field, true);
			return property == null ? item : property.GetValue(item);
		}

		protected override void OnDropDown(EventArgs e)
		{
			if (ReadOnly) BeginInvoke(new MethodInvoker(CloseCombo));
			base.OnDropDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = ReadOnly;
			base.OnKeyPress(e);
		}

		/// <summary>The edit part shows the display member; the list shows the visible columns side by side.</summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0 || e.Index >= Items.Count) return;
			object item = Items[e.Index];
			Rectangle bounds = e.Bounds;
			if ((e.State & DrawItemState.ComboBoxEdit) != 0 || Columns.Count == 0)
			{
				TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
				return;
			}
			List<C1DisplayColumn> visible = Columns.m_List.ConvertAll(c => c.Display).FindAll(d => d.Visible);
			foreach (C1DisplayColumn column in visible)
			{
				int width = ExtendRightColumn && column == visible[visible.Count - 1] ? e.Bounds.Right - bounds.X : column.Width;
				Rectangle cell = new Rectangle(bounds.X, bounds.Y, width, bounds.Height);
				object value = FieldOf(item, column.DataColumn.DataField);
				if (column.DataColumn.ValueItems.Presentation == PresentationEnum.CheckBox && value is bool)
				{
					int size = Math.Min(13, bounds.Height - 2);
					ControlPaint.DrawCheckBox(e.Graphics, cell.X + (width - size) / 2, cell.Y + 1, size, size, (bool)value ? ButtonState.Checked : ButtonState.Normal);
				}
				else
				{
					TextFormatFlags align = column.Style.HorizontalAlignment == AlignHorzEnum.Far ? TextFormatFlags.Right
						: column.Style.HorizontalAlignment == AlignHorzEnum.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
					TextRenderer.DrawText(e.Graphics, Convert.ToString(value), e.Font, cell, e.ForeColor, align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
				bounds.X += width;
			}
		}
	}
}
