/*
 * A small tool window that takes a value and a number of digits (1 to 9, starting at 5) and, on
 * each change of either input, shows two results. The first is the multiplication factor exponent
 * from ISO71682ESupport. The second is the value code from the same value and that exponent. Both
 * inputs share one handler, which clears the two read-only outputs before recomputing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ESafe;

namespace ISOTranslator
{
	/// <summary>
	/// Výpočet 'Multiplication factor exponent' a kódu hodnoty pro zadaný počet číslic.
	/// </summary>
	public class frmMultiplicationFactorExponent : System.Windows.Forms.Form
	{
		#region Class members
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox texValue;
		private System.Windows.Forms.NumericUpDown numCountOfDigit;
		private System.Windows.Forms.TextBox texExponent;
		private System.Windows.Forms.TextBox texCode;
		private System.Windows.Forms.Button butClose;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor, Destructor
		public frmMultiplicationFactorExponent()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.texValue = new System.Windows.Forms.TextBox();
			this.numCountOfDigit = new System.Windows.Forms.NumericUpDown();
			this.texExponent = new System.Windows.Forms.TextBox();
			this.texCode = new System.Windows.Forms.TextBox();
			this.butClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numCountOfDigit)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "&Hodnota:";
			// 
			// texValue
			// 
			this.texValue.Location = new System.Drawing.Point(128, 8);
			this.texValue.Name = "texValue";
			this.texValue.Size = new System.Drawing.Size(96, 20);
			this.texValue.TabIndex = 1;
			this.texValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.texValue.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 35);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "&Počet číslic:";
			// 
			// numCountOfDigit
			// 
			this.numCountOfDigit.Location = new System.Drawing.Point(128, 32);
			this.numCountOfDigit.Maximum = new decimal(new int[] {9, 0, 0, 0});
			this.numCountOfDigit.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numCountOfDigit.Name = "numCountOfDigit";
			this.numCountOfDigit.Size = new System.Drawing.Size(96, 20);
			this.numCountOfDigit.TabIndex = 3;
			this.numCountOfDigit.Value = new decimal(new int[] {5, 0, 0, 0});
			this.numCountOfDigit.ValueChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 67);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "Multiplication factor exponent:";
			// 
			// texExponent
			// 
			this.texExponent.Location = new System.Drawing.Point(168, 64);
			this.texExponent.Name = "texExponent";
			this.texExponent.ReadOnly = true;
			this.texExponent.Size = new System.Drawing.Size(56, 20);
			this.texExponent.TabIndex = 5;
			this.texExponent.TabStop = false;
			this.texExponent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 91);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "Kód hodnoty:";
			// 
			// texCode
			// 
			this.texCode.Location = new System.Drawing.Point(128, 88);
			this.texCode.Name = "texCode";
			this.texCode.ReadOnly = true;
			this.texCode.Size = new System.Drawing.Size(96, 20);
			this.texCode.TabIndex = 7;
			this.texCode.TabStop = false;
			this.texCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// butClose
			// 
			this.butClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butClose.Location = new System.Drawing.Point(160, 120);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(64, 23);
			this.butClose.TabIndex = 8;
			this.butClose.Text = "&Zavřít";
			// 
			// frmMultiplicationFactorExponent
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butClose;
			this.ClientSize = new System.Drawing.Size(232, 148);
			this.Controls.Add(this.butClose);
			this.Controls.Add(this.texCode);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.texExponent);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numCountOfDigit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.texValue);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmMultiplicationFactorExponent";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multiplication factor exponent";
			((System.ComponentModel.ISupportInitialize)(this.numCountOfDigit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		/// <summary>
		/// The value and the number of digits give the exponent, and both give the code.
		/// </summary>
		private void some_ValueChanged(object sender, System.EventArgs e)
		{
			// Clearing first means text that doesn't parse, or an OverflowException below, leaves
			// both outputs empty rather than showing stale results.
			texExponent.Text = string.Empty;
			texCode.Text = string.Empty;
			double value;
			// TryParse uses the current culture, so the decimal separator follows the user's
			// regional settings.
			if (double.TryParse(texValue.Text, out value))
			{
				try
				{
					// The NumericUpDown limits the digit count to 1..9, so Convert.ToInt32 on its
					// decimal Value cannot overflow.
					int exponent = ISO71682ESupport.GetMultiplicationFactorExponent(value, Convert.ToInt32(numCountOfDigit.Value));
					texExponent.Text = exponent.ToString();
					// The exponent just shown is passed back in, so the code and the exponent
					// always agree.
					texCode.Text = ISO71682ESupport.CodeByMultiplicationFactorExponent(value, exponent).ToString();
				}
				catch (OverflowException)
				{
					// Too large (or not a finite number) for the fields.
				}
			}
		}
		#endregion
	}
}
