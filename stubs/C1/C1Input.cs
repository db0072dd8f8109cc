// Stand-in for ComponentOne's C1TextBox and C1NumericEdit (C1.Win.C1Input), written from this
// repository's callers only (ISOTranslator's operation dialogs). It is not ComponentOne's code. Both are Windows
// Forms TextBoxes: Value is the text (DBNull when empty and EmptyAsNull), NullText shows while the value
// is empty and the box has no focus, an EditMask of '&' places keeps its other characters in the text
// (and out of Value unless SaveLiterals). C1NumericEdit's Value is a number of DataType, formatted by
// FormatType, checked against PostValidation when the box is left; Up/Down keys step it when UpDown is
// among VisibleButtons. No drop-down calculator is shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
	/// <summary>Values as the callers cast them: 2 with a CustomFormat, 3 for the decimal fields.</summary>
	public enum FormatTypeEnum { DefaultFormat = 0, CustomFormat = 2, GeneralNumber = 3 }
	/// <summary>Values as the callers cast them: 48 (signs only) for the integer field, 255 (all) for the decimal ones.</summary>
	[Flags] public enum NumericInputKeyFlags { None = 0, Decimal = 1, Exponent = 2, Minus = 16, Plus = 32, All = 255 }
	[Flags] public enum DropDownControlButtonFlags { None = 0, UpDown = 1, DropDown = 2 }

	public class MaskInfo
	{
		public MaskInfo() { SaveLiterals = true; }
		public bool SaveLiterals { get; set; }
	}

	public class ErrorInfo
	{
		public string ErrorMessage { get; set; }
		public string ErrorMessageCaption { get; set; }
	}

	public class Calculator
	{
		public System.Windows.Forms.FlatStyle ButtonFlatStyle { get; set; }
	}

	public class ValueInterval
	{
		readonly object m_Min, m_Max;
		readonly bool m_IncludeMin, m_IncludeMax;
		public ValueInterval(object min, object max, bool includeMin, bool includeMax)
		{
			m_Min = min; m_Max = max; m_IncludeMin = includeMin; m_IncludeMax = includeMax;
		}
		internal bool Contains(object value)
		{
			decimal v = Convert.ToDecimal(value), min = Convert.ToDecimal(m_Min), max = Convert.ToDecimal(m_Max);
			return (m_IncludeMin ? v >= min : v > min) && (m_IncludeMax ? v <= max : v < max);
		}
	}

	public class PostValidation
	{
		public PostValidation() { AllowDbNull = true; Intervals = new List<ValueInterval>(); }
		public bool AllowDbNull { get; set; }
		/// <summary>A value must lie in one of them (when there are any).</summary>
		public List<ValueInterval> Intervals { get; private set; }
	}

	public class C1TextBox : TextBox, ISupportInitialize
	{
		internal bool m_ShowingNull;
		bool m_Inner;
		string m_NullText, m_EditMask;

		public C1TextBox() { TrimEnd = true; MaskInfo = new MaskInfo(); }

		public bool EmptyAsNull { get; set; }
		/// <summary>Value leaves out trailing spaces.</summary>
		public bool TrimEnd { get; set; }
		public string NullText { get { return m_NullText; } set { m_NullText = value; ShowNull(); } }
		/// <summary>'&' is a place for any character; the mask's other characters stand between them.</summary>
		public string EditMask
		{
			get { return m_EditMask; }
			set { m_EditMask = value; if (!string.IsNullOrEmpty(value)) MaxLength = value.Length; }
		}
		public MaskInfo MaskInfo { get; private set; }

		public virtual object Value
		{
			get
			{
				string text = m_ShowingNull ? string.Empty : Text;
				if (TrimEnd) text = text.TrimEnd();
				if (!string.IsNullOrEmpty(m_EditMask) && !MaskInfo.SaveLiterals) text = Raw(text);
				return text.Length == 0 && EmptyAsNull ? (object)DBNull.Value : text;
			}
			set { SetText(value == null || value is DBNull ? string.Empty : Convert.ToString(value)); }
		}

		internal void SetText(string text)
		{
			if (m_ShowingNull) SetInner(string.Empty, false);
			Text = string.IsNullOrEmpty(m_EditMask) ? text : Masked(text);
			ShowNull();
		}

		void SetInner(string text, bool showingNull)
		{
			m_Inner = true;
			m_ShowingNull = showingNull;
			Text = text;
			m_Inner = false;
		}

		void ShowNull()
		{
			if (!Focused && !m_ShowingNull && Text.Length == 0 && !string.IsNullOrEmpty(m_NullText)) SetInner(m_NullText, true);
		}

		string Raw(string text)
		{
			StringBuilder raw = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '&' || m_EditMask.IndexOf(c) < 0) raw.Append(c);
			}
			return raw.ToString();
		}

		string Masked(string text)
		{
			string raw = Raw(text);
			StringBuilder masked = new StringBuilder();
			int next = 0;
			foreach (char m in m_EditMask)
			{
				if (next >= raw.Length) break;
				masked.Append(m == '&' ? raw[next++] : m);
			}
			return masked.ToString();
		}

		protected override void OnEnter(EventArgs e)
		{
			if (m_ShowingNull) SetInner(string.Empty, false);
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			ShowNull();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (m_Inner) return;
			if (!string.IsNullOrEmpty(m_EditMask) && Masked(Text) != Text)
			{
				string masked = Masked(Text);
				SetInner(masked, false);
				SelectionStart = masked.Length;
			}
			base.OnTextChanged(e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	public class C1NumericEdit : C1TextBox
	{
		object m_Value = 0m;

		public C1NumericEdit()
		{
			DataType = typeof(decimal);
			NumericInputKeys = NumericInputKeyFlags.All;
			PostValidation = new PostValidation();
			ErrorInfo = new ErrorInfo();
			Calculator = new Calculator();
		}

		public Type DataType { get; set; }
		public FormatTypeEnum FormatType { get; set; }
		public string CustomFormat { get; set; }
		public NumericInputKeyFlags NumericInputKeys { get; set; }
		public DropDownControlButtonFlags VisibleButtons { get; set; }
		public PostValidation PostValidation { get; private set; }
		public ErrorInfo ErrorInfo { get; private set; }
		public Calculator Calculator { get; private set; }

		/// <summary>The text as a number of DataType; DBNull when empty; the last good value when the text is no number.</summary>
		public override object Value
		{
			get
			{
				object value;
				return TryParse(out value) ? value : m_ShowingNull || Text.Trim().Length == 0 ? DBNull.Value : m_Value;
			}
			set
			{
				m_Value = value;
				string format = FormatType == FormatTypeEnum.CustomFormat ? CustomFormat : FormatType == FormatTypeEnum.GeneralNumber ? "G" : null;
				IFormattable number = value as IFormattable;
				SetText(number != null ? number.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value));
			}
		}

		bool TryParse(out object value)
		{
			decimal number;
			value = null;
			if (!decimal.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) return false;
			try
			{
				value = Convert.ChangeType(number, DataType);
				return true;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			char c = e.KeyChar;
			bool integer = DataType == typeof(int) || DataType == typeof(long) || DataType == typeof(short) || DataType == typeof(byte);
			e.Handled = !(char.IsControl(c) || char.IsDigit(c)
				|| (c == '-' && SelectionStart == 0 && (NumericInputKeys & NumericInputKeyFlags.Minus) != 0)
				|| (c == '+' && SelectionStart == 0 && (NumericInputKeys & NumericInputKeyFlags.Plus) != 0)
				|| (decimalSeparator.IndexOf(c) >= 0 && !integer && (NumericInputKeys & NumericInputKeyFlags.Decimal) != 0)
				|| (char.ToUpperInvariant(c) == 'E' && !integer && (NumericInputKeys & NumericInputKeyFlags.Exponent) != 0));
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			object value;
			if ((VisibleButtons & DropDownControlButtonFlags.UpDown) != 0 && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && TryParse(out value))
			{
				Value = Convert.ChangeType(Convert.ToDecimal(value) + (e.KeyCode == Keys.Up ? 1 : -1), DataType);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>An empty box (unless AllowDbNull), no number, or a number outside every interval is refused with ErrorInfo's message.</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			object value;
			bool empty = Value is DBNull;
			bool good = empty ? PostValidation.AllowDbNull
				: TryParse(out value) && (PostValidation.Intervals.Count == 0 || PostValidation.Intervals.Exists(i => i.Contains(value)));
			if (!good)
			{
				MessageBox.Show(this, ErrorInfo.ErrorMessage ?? ErrorInfo.ErrorMessageCaption, ErrorInfo.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
			else if (!empty)
			{
				m_Value = Value;
			}
		}
	}
}
