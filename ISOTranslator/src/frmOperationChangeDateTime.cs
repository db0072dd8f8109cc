/*
 * Shows an OperationChangeDateTime in a dialog so the user can edit it. The two-argument
 * constructor copies the operation's codes, search mask, part flags, new values and change target
 * into the controls. Only butOK_Click writes the edited values back, then closes the dialog with
 * OK. Every input's change event runs some_TextChanged, which keeps each value box's enabled state
 * in line with its checkbox and turns OK on. The Load handler then sets OK's first state, so OK
 * starts enabled only for a new operation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Dialog that edits an OperationChangeDateTime. The form's own fields are written back to the
	/// operation only in butOK_Click, so Cancel leaves them as they were.
	/// </summary>
	public class frmOperationChangeDateTime : System.Windows.Forms.Form
	{
		/// <summary>
		/// The operation being edited. Only the two-argument constructor sets it, and butOK_Click
		/// writes to it.
		/// </summary>
		private GALMEZA.ISO71682ETranslator.OperationChangeDateTime m_Operation;
		/// <summary>
		/// Decides, in the Load handler, whether OK is enabled before the user changes anything.
		/// </summary>
		private bool m_IsNew;
		private System.Windows.Forms.Label label3;
		private uscOperationEdit uscOperationEdit1;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1Input.C1TextBox texSearchMask;
		private System.Windows.Forms.CheckBox cheYear;
		private System.Windows.Forms.CheckBox cheMonth;
		private System.Windows.Forms.CheckBox cheDay;
		private System.Windows.Forms.CheckBox cheHour;
		private System.Windows.Forms.CheckBox cheMinute;
		private System.Windows.Forms.TextBox texYear;
		private System.Windows.Forms.TextBox texMonth;
		private System.Windows.Forms.TextBox texDay;
		private System.Windows.Forms.TextBox texHour;
		private System.Windows.Forms.TextBox texMinute;
		private C1.Win.C1Input.C1TextBox texSiteCode;
		private C1.Win.C1Input.C1TextBox texMeasurandCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radSamplingTime;
		private System.Windows.Forms.RadioButton radDataTimeInterval;
        private System.Windows.Forms.RadioButton radDataDuration;
		private System.Windows.Forms.RadioButton radDataStartTime;
		private System.ComponentModel.Container components = null;

		public frmOperationChangeDateTime()
		{
			// Must run first: the mask setup below and the two-argument constructor both use
			// controls it creates.
			InitializeComponent();

			// Five groups of two characters joined by middle dots. With SaveLiterals off, Value
			// holds only the ten typed characters (5 × 2), which matches MaxLength 10.
			texSearchMask.EditMask = "&&·&&·&&·&&·&&";
			texSearchMask.MaskInfo.SaveLiterals = false;
		}

		/// <summary>
		/// The operation must not be null, because its Name is read right away.
		/// </summary>
		internal frmOperationChangeDateTime(GALMEZA.ISO71682ETranslator.OperationChangeDateTime operation, bool isNew):
			this()
		{
			// Assigned before any control is filled, because every line below reads from it.
			m_Operation = operation;
			uscOperationEdit1.OperationItem = m_Operation;
			m_IsNew = isNew;

			this.Text = m_Operation.Name;

			texMeasurandCode.Value = m_Operation.MeasurandCode;
			texSiteCode.Value = m_Operation.SiteCode;
			// The mask has already been set by this(), so the stored value is read against that
			// mask.
			texSearchMask.Value = m_Operation.SearchMask;

			cheYear.Checked = m_Operation.IsChangeYear;
			cheMonth.Checked = m_Operation.IsChangeMonth;
			cheDay.Checked = m_Operation.IsChangeDay;
			cheHour.Checked = m_Operation.IsChangeHour;
			cheMinute.Checked = m_Operation.IsChangeMinute;

			texYear.Text = m_Operation.NewYear;
			texMonth.Text = m_Operation.NewMonth;
			texDay.Text = m_Operation.NewDay;
			texHour.Text = m_Operation.NewHour;
			texMinute.Text = m_Operation.NewMinute;

            // If ChangeTarget matches none of the four values, no radio button is checked.
            radDataDuration.Checked = (m_Operation.ChangeTarget == OperationChangeDateTime.ChangeTargetEnum.DataDuration);
			radDataStartTime.Checked = (m_Operation.ChangeTarget == OperationChangeDateTime.ChangeTargetEnum.DataStartTime);
			radDataTimeInterval.Checked = (m_Operation.ChangeTarget == OperationChangeDateTime.ChangeTargetEnum.DataTimeInterval);
			radSamplingTime.Checked = (m_Operation.ChangeTarget == OperationChangeDateTime.ChangeTargetEnum.SamplingTime);

			// Runs after the checkboxes are set, so each value box opens enabled only when its
			// part is flagged.
			TextBoxesEnable();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container. The base call
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.texSiteCode = new C1.Win.C1Input.C1TextBox();
			this.texMeasurandCode = new C1.Win.C1Input.C1TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.texSearchMask = new C1.Win.C1Input.C1TextBox();
			this.cheYear = new System.Windows.Forms.CheckBox();
			this.cheMonth = new System.Windows.Forms.CheckBox();
			this.cheDay = new System.Windows.Forms.CheckBox();
			this.cheHour = new System.Windows.Forms.CheckBox();
			this.cheMinute = new System.Windows.Forms.CheckBox();
			this.texYear = new System.Windows.Forms.TextBox();
			this.texMonth = new System.Windows.Forms.TextBox();
			this.texDay = new System.Windows.Forms.TextBox();
			this.texHour = new System.Windows.Forms.TextBox();
			this.texMinute = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radSamplingTime = new System.Windows.Forms.RadioButton();
			this.radDataTimeInterval = new System.Windows.Forms.RadioButton();
            this.radDataDuration = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.radDataStartTime = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texSearchMask)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 77);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Maska:";
			// 
			// uscOperationEdit1
			// 
			this.uscOperationEdit1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uscOperationEdit1.Location = new System.Drawing.Point(0, 0);
			this.uscOperationEdit1.Name = "uscOperationEdit1";
			this.uscOperationEdit1.OperationItem = null;
			this.uscOperationEdit1.Size = new System.Drawing.Size(290, 152);
			this.uscOperationEdit1.TabIndex = 0;
			this.uscOperationEdit1.TabStop = false;
			// 
			// butOK
			// 
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(147, 494);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(219, 494);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "&Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.texSiteCode);
			this.groupBox1.Controls.Add(this.texMeasurandCode);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.texSearchMask);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(8, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 104);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Identifikace";
			// 
			// texSiteCode
			// 
			this.texSiteCode.EmptyAsNull = true;
			this.texSiteCode.Location = new System.Drawing.Point(104, 48);
			this.texSiteCode.MaxLength = 5;
			this.texSiteCode.Name = "texSiteCode";
			this.texSiteCode.NullText = "<všechny>";
			this.texSiteCode.Size = new System.Drawing.Size(72, 20);
			this.texSiteCode.TabIndex = 3;
			this.texSiteCode.Tag = null;
			this.texSiteCode.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texMeasurandCode
			// 
			this.texMeasurandCode.EmptyAsNull = true;
			this.texMeasurandCode.Location = new System.Drawing.Point(104, 24);
			this.texMeasurandCode.MaxLength = 3;
			this.texMeasurandCode.Name = "texMeasurandCode";
			this.texMeasurandCode.NullText = "<všechny>";
			this.texMeasurandCode.Size = new System.Drawing.Size(72, 20);
			this.texMeasurandCode.TabIndex = 1;
			this.texMeasurandCode.Tag = null;
			this.texMeasurandCode.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Measurand code:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Site &code:";
			// 
			// texSearchMask
			// 
			this.texSearchMask.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.texSearchMask.Location = new System.Drawing.Point(104, 72);
			this.texSearchMask.MaxLength = 10;
			this.texSearchMask.Name = "texSearchMask";
			this.texSearchMask.Size = new System.Drawing.Size(104, 20);
			this.texSearchMask.TabIndex = 5;
			this.texSearchMask.Tag = null;
			this.texSearchMask.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// cheYear
			// 
			this.cheYear.Location = new System.Drawing.Point(16, 24);
			this.cheYear.Name = "cheYear";
			this.cheYear.Size = new System.Drawing.Size(48, 24);
			this.cheYear.TabIndex = 0;
			this.cheYear.Text = "&YY";
			this.cheYear.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// cheMonth
			// 
			this.cheMonth.Location = new System.Drawing.Point(16, 48);
			this.cheMonth.Name = "cheMonth";
			this.cheMonth.Size = new System.Drawing.Size(48, 24);
			this.cheMonth.TabIndex = 2;
			this.cheMonth.Text = "&MM";
			this.cheMonth.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// cheDay
			// 
			this.cheDay.Location = new System.Drawing.Point(16, 72);
			this.cheDay.Name = "cheDay";
			this.cheDay.Size = new System.Drawing.Size(48, 24);
			this.cheDay.TabIndex = 4;
			this.cheDay.Text = "&DD";
			this.cheDay.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// cheHour
			// 
			this.cheHour.Location = new System.Drawing.Point(160, 24);
			this.cheHour.Name = "cheHour";
			this.cheHour.Size = new System.Drawing.Size(48, 24);
			this.cheHour.TabIndex = 6;
			this.cheHour.Text = "&hh";
			this.cheHour.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// cheMinute
			// 
			this.cheMinute.Location = new System.Drawing.Point(160, 48);
			this.cheMinute.Name = "cheMinute";
			this.cheMinute.Size = new System.Drawing.Size(48, 24);
			this.cheMinute.TabIndex = 8;
			this.cheMinute.Text = "&mm";
			this.cheMinute.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texYear
			// 
			this.texYear.Location = new System.Drawing.Point(88, 24);
			this.texYear.MaxLength = 2;
			this.texYear.Name = "texYear";
			this.texYear.Size = new System.Drawing.Size(32, 20);
			this.texYear.TabIndex = 1;
			this.texYear.Text = "";
			this.texYear.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texMonth
			// 
			this.texMonth.Location = new System.Drawing.Point(88, 48);
			this.texMonth.MaxLength = 2;
			this.texMonth.Name = "texMonth";
			this.texMonth.Size = new System.Drawing.Size(32, 20);
			this.texMonth.TabIndex = 3;
			this.texMonth.Text = "";
			this.texMonth.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texDay
			// 
			this.texDay.Location = new System.Drawing.Point(88, 72);
			this.texDay.MaxLength = 2;
			this.texDay.Name = "texDay";
			this.texDay.Size = new System.Drawing.Size(32, 20);
			this.texDay.TabIndex = 5;
			this.texDay.Text = "";
			this.texDay.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texHour
			// 
			this.texHour.Location = new System.Drawing.Point(224, 24);
			this.texHour.MaxLength = 2;
			this.texHour.Name = "texHour";
			this.texHour.Size = new System.Drawing.Size(32, 20);
			this.texHour.TabIndex = 7;
			this.texHour.Text = "";
			this.texHour.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texMinute
			// 
			this.texMinute.Location = new System.Drawing.Point(224, 48);
			this.texMinute.MaxLength = 2;
			this.texMinute.Name = "texMinute";
			this.texMinute.Size = new System.Drawing.Size(32, 20);
			this.texMinute.TabIndex = 9;
			this.texMinute.Text = "";
			this.texMinute.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radSamplingTime);
			this.groupBox2.Controls.Add(this.radDataTimeInterval);
			this.groupBox2.Controls.Add(this.radDataDuration);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.radDataStartTime);
			this.groupBox2.Controls.Add(this.cheYear);
			this.groupBox2.Controls.Add(this.texDay);
			this.groupBox2.Controls.Add(this.texHour);
			this.groupBox2.Controls.Add(this.texYear);
			this.groupBox2.Controls.Add(this.cheHour);
			this.groupBox2.Controls.Add(this.texMinute);
			this.groupBox2.Controls.Add(this.cheMinute);
			this.groupBox2.Controls.Add(this.cheDay);
			this.groupBox2.Controls.Add(this.cheMonth);
			this.groupBox2.Controls.Add(this.texMonth);
			this.groupBox2.Location = new System.Drawing.Point(8, 264);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(272, 224);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "&Změnit";
			// 
			// radSamplingTime
			// 
			this.radSamplingTime.Location = new System.Drawing.Point(16, 192);
			this.radSamplingTime.Name = "radSamplingTime";
			this.radSamplingTime.Size = new System.Drawing.Size(104, 16);
			this.radSamplingTime.TabIndex = 14;
			this.radSamplingTime.Text = "Sampling time";
			this.radSamplingTime.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// radDataTimeInterval
			// 
			this.radDataTimeInterval.Location = new System.Drawing.Point(16, 168);
			this.radDataTimeInterval.Name = "radDataTimeInterval";
			this.radDataTimeInterval.Size = new System.Drawing.Size(104, 16);
			this.radDataTimeInterval.TabIndex = 13;
			this.radDataTimeInterval.Text = "Data time interval";
			this.radDataTimeInterval.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// radDataDuration
			// 
			this.radDataDuration.Location = new System.Drawing.Point(16, 144);
			this.radDataDuration.Name = "radDataDuration";
			this.radDataDuration.Size = new System.Drawing.Size(104, 16);
			this.radDataDuration.TabIndex = 12;
			this.radDataDuration.Text = "Data duration";
			this.radDataDuration.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(51, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Cíl změn:";
			// 
			// radDataStartTime
			// 
			this.radDataStartTime.Location = new System.Drawing.Point(16, 120);
			this.radDataStartTime.Name = "radDataStartTime";
			this.radDataStartTime.Size = new System.Drawing.Size(104, 16);
			this.radDataStartTime.TabIndex = 11;
			this.radDataStartTime.Text = "Data start time";
			this.radDataStartTime.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// frmOperationChangeDateTime
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(290, 520);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.uscOperationEdit1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationChangeDateTime";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationChangeDateTime";
			this.Load += new System.EventHandler(this.frmOperationChangeDateTime_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texSearchMask)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// The same button is the form's CancelButton, so Escape also closes through here with the
		/// operation unchanged.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Both code boxes turn empty input into null, and Convert.ToString(null) gives an
			// empty string. A cleared code is therefore saved as "", not null.
			m_Operation.MeasurandCode = Convert.ToString(texMeasurandCode.Value);
			m_Operation.SiteCode = Convert.ToString(texSiteCode.Value);
			m_Operation.SearchMask = Convert.ToString(texSearchMask.Value);

			m_Operation.IsChangeYear = cheYear.Checked;
			m_Operation.IsChangeMonth = cheMonth.Checked;
			m_Operation.IsChangeDay = cheDay.Checked;
			m_Operation.IsChangeHour = cheHour.Checked;
			m_Operation.IsChangeMinute = cheMinute.Checked;

			// The new values are saved even when the matching checkbox is off, because a disabled
			// box keeps its text.
			m_Operation.NewYear = texYear.Text;
			m_Operation.NewMonth = texMonth.Text;
			m_Operation.NewDay = texDay.Text;
			m_Operation.NewHour = texHour.Text;
			m_Operation.NewMinute = texMinute.Text;

            // If no radio button is checked, ChangeTarget keeps its previous value.
            if (radDataDuration.Checked) {
                // The first checked button wins, in this order. Radio buttons in one group
                // normally leave at most one checked.
                m_Operation.ChangeTarget = OperationChangeDateTime.ChangeTargetEnum.DataDuration;
            } else if (radDataStartTime.Checked) {
                m_Operation.ChangeTarget = OperationChangeDateTime.ChangeTargetEnum.DataStartTime;
            } else if (radDataTimeInterval.Checked) {
                m_Operation.ChangeTarget = OperationChangeDateTime.ChangeTargetEnum.DataTimeInterval;
            } else if (radSamplingTime.Checked) {
                m_Operation.ChangeTarget = OperationChangeDateTime.ChangeTargetEnum.SamplingTime;
            }
			// ShowDialog returns this value to the caller, which tells it whether the operation
			// was changed.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void frmOperationChangeDateTime_Load(object sender, System.EventArgs e)
		{
			// Filling the controls in the constructor can raise their change events, which enable
			// OK. Load runs later and resets OK, so an existing operation needs a real edit before
			// it can be confirmed.
			butOK.Enabled = m_IsNew;
		}

		/// <summary>
		/// Shared by every input's change event, so any edit enables OK and refreshes which boxes
		/// are enabled.
		/// </summary>
		private void some_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every change, so ticking or clearing a checkbox enables or disables its
			// value box at once.
			TextBoxesEnable();
			// Any change enables OK, even one that puts back the original value. Nothing turns OK
			// off again.
			butOK.Enabled = true;
		}

		private void TextBoxesEnable()
		{
			// Clearing a checkbox only disables its box and keeps its text. Ticking it again
			// brings back the earlier value.
			texYear.Enabled = cheYear.Checked;
			texMonth.Enabled = cheMonth.Checked;
			texDay.Enabled = cheDay.Checked;
			texHour.Enabled = cheHour.Checked;
			texMinute.Enabled = cheMinute.Checked;
		}

	}
}
