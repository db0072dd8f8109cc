/*
 * Provides a dialog for editing one OperationChangeData rule: which measurand code and data
 * qualifiers it applies to, and what it changes in the matching data. The internal constructor
 * configures the three numeric editors and builds a context menu of data qualifiers from
 * ISO71682ESupport.GetDataQualifierValues. It then copies the rule's values into the controls.
 * Every edit goes through some_TextChanged, which enables OK and keeps the dependent fields
 * enabled or disabled. OK writes every control back into the same rule object and closes with
 * DialogResult.OK, while Cancel closes without touching it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using GALMEZA.ISO71682ESafe;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Summary description for frmOperationChangeData.
	/// </summary>
	public class frmOperationChangeData : System.Windows.Forms.Form
	{
		/// <summary>
		/// The rule being edited. Only butOK_Click writes to it, so a cancelled dialog leaves the
		/// caller's object unchanged.
		/// </summary>
		private GALMEZA.ISO71682ETranslator.OperationChangeData m_Operation;		
		/// <summary>
		/// Read only by frmOperationChangeData_Load, to choose whether OK starts enabled.
		/// </summary>
		private bool m_IsNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private uscOperationEdit uscOperationEdit1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private C1.Win.C1Input.C1TextBox texMeasurandCode;
		private C1.Win.C1Input.C1TextBox texDataQualifiers;
		private C1.Win.C1Input.C1TextBox texNewMeasurandMethod;
		private C1.Win.C1Input.C1TextBox texNewMeasurandUnit;
		private C1.Win.C1Input.C1NumericEdit texNewMultiplicationFactorExponent;
		private System.Windows.Forms.CheckBox cheIsFormula;
		private C1.Win.C1Input.C1NumericEdit texConstant;
		private C1.Win.C1Input.C1NumericEdit texMultiplicand;
		private System.Windows.Forms.RadioButton radAuto;
		private System.Windows.Forms.RadioButton radKeep;
		private System.Windows.Forms.RadioButton radByNewMultiplicationFactorExponent;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button butTest;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
		/// <summary>
		/// Attached to texDataQualifiers through c1CommandHolder1 in InitializeComponent. Its items
		/// are added at run time by the internal constructor, one per qualifier row.
		/// </summary>
		private C1.Win.C1Command.C1ContextMenu conDataQualifierValues;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only, leaving m_Operation unset. The internal constructor chains to
		/// it before filling anything in.
		/// </summary>
		public frmOperationChangeData()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Overrides the designer settings for the three numeric fields, then fills every input
		/// from the operation. Each assignment fires some_TextChanged and so enables OK.
		/// frmOperationChangeData_Load runs later and resets that.
		/// </summary>
		internal frmOperationChangeData(GALMEZA.ISO71682ETranslator.OperationChangeData operation, bool isNew):this()
		{
			// This zero and the designer's default are both replaced at the end of the constructor
			// by the rule's own exponent.
			texNewMultiplicationFactorExponent.Value = 0;
			texNewMultiplicationFactorExponent.PostValidation.AllowDbNull = false;
			texNewMultiplicationFactorExponent.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
			texNewMultiplicationFactorExponent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			texNewMultiplicationFactorExponent.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			texNewMultiplicationFactorExponent.ErrorInfo.ErrorMessageCaption = "Chybná hodnota";
			texNewMultiplicationFactorExponent.NumericInputKeys = (C1.Win.C1Input.NumericInputKeyFlags)48;
			texNewMultiplicationFactorExponent.DataType = typeof(int); 
			// Shows the value as a plain integer with at least one digit and no decimals, so 0
			// displays as "0" and -12 as "-12".
			texNewMultiplicationFactorExponent.CustomFormat = "###0";
			// Both bounds are inclusive, so -999 and 9999 are accepted. Because DBNull is
			// disallowed, butOK_Click always gets an integer to convert.
			texNewMultiplicationFactorExponent.PostValidation.Intervals.Add(new C1.Win.C1Input.ValueInterval(-999, 9999, true, true));
			// States the same bounds that the interval above enforces.
			texNewMultiplicationFactorExponent.ErrorInfo.ErrorMessage = "Zadaná hodnota je mimo povolený rozsah <-999; 9999>.";

			// The constant and the coefficient are doubles with no interval, so any double is
			// accepted.
			texConstant.Value = 0;
			texConstant.PostValidation.AllowDbNull = false;
			texConstant.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			texConstant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			texConstant.FormatType = C1.Win.C1Input.FormatTypeEnum.GeneralNumber;
			texConstant.ErrorInfo.ErrorMessageCaption = "Chybná hodnota";

			texConstant.NumericInputKeys = (C1.Win.C1Input.NumericInputKeyFlags)255;
			texConstant.DataType = typeof(double);

			// This overrides the designer's default of 1 with 0; both are then replaced by the
			// rule's Multiplicand.
			texMultiplicand.Value = 0;
			texMultiplicand.PostValidation.AllowDbNull = false;
			texMultiplicand.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			texMultiplicand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			texMultiplicand.FormatType = C1.Win.C1Input.FormatTypeEnum.GeneralNumber;
			texMultiplicand.ErrorInfo.ErrorMessageCaption = "Chybná hodnota";

			texMultiplicand.NumericInputKeys = (C1.Win.C1Input.NumericInputKeyFlags)255;
			texMultiplicand.DataType = typeof(double);


			C1.Win.C1Command.C1Command command;
			C1.Win.C1Command.C1CommandLink cmlnk;
			// Each row supplies a "DataQualifier" code and a "Value" description. The menu shows
			// them as code, space, description.
			foreach(DataRow dr in ISO71682ESupport.GetDataQualifierValues().Rows)
			{
				command = new C1.Win.C1Command.C1Command();
				command.Name = string.Format("DataQualifier_{0}", dr["DataQualifier"]);
				// The click handler reads this back with "as string", so a non-string qualifier
				// value makes its menu item do nothing.
				command.UserData = dr["DataQualifier"];
				command.Text = string.Format("{0} {1}", dr["DataQualifier"], dr["Value"]);
				command.Click += new C1.Win.C1Command.ClickEventHandler(dataQualifier_Click);

				cmlnk = new C1.Win.C1Command.C1CommandLink(command);
				conDataQualifierValues.CommandLinks.Add(cmlnk);
			}

			// The rule is stored before any control is filled, so handlers fired by the
			// assignments below already have a rule to work with.
			m_Operation = operation;
			// Gives the header user control the same object, so it shows the same rule's common
			// properties.
			this.uscOperationEdit1.OperationItem = m_Operation;
			m_IsNew = isNew;

			this.Text = m_Operation.Name;
			// Each of these assignments runs some_TextChanged. Besides enabling OK, that handler
			// sets which numeric fields are enabled to match the values being loaded.
			this.texMeasurandCode.Value = m_Operation.MeasurandCode;
			this.texDataQualifiers.Value = m_Operation.DataQualifiers;
			this.texNewMeasurandUnit.Value = m_Operation.NewMeasurandUnit;
			this.texNewMeasurandMethod.Value = m_Operation.NewMeasurandMethod;
			// Exactly one radio matches each known mode. If no radio ends up checked, butOK_Click
			// stores ByNewMultiplicationFactorExponent.
			this.radKeep.Checked = m_Operation.ChangeMultiplicationFactorExponentMode == OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Keep;
			this.radAuto.Checked = m_Operation.ChangeMultiplicationFactorExponentMode == OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Auto;
			this.radByNewMultiplicationFactorExponent.Checked = m_Operation.ChangeMultiplicationFactorExponentMode == OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.ByNewMultiplicationFactorExponent;
			// Loaded whatever the mode is. The field stays disabled unless the third radio is
			// checked.
			this.texNewMultiplicationFactorExponent.Value = m_Operation.NewMultiplicationFactorExponent;
			this.cheIsFormula.Checked = m_Operation.IsFormula;
			this.texConstant.Value = m_Operation.Constant;
			this.texMultiplicand.Value = m_Operation.Multiplicand;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.cheIsFormula = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.texDataQualifiers = new C1.Win.C1Input.C1TextBox();
			this.texMeasurandCode = new C1.Win.C1Input.C1TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.butTest = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.texNewMeasurandMethod = new C1.Win.C1Input.C1TextBox();
			this.texNewMeasurandUnit = new C1.Win.C1Input.C1TextBox();
			this.texNewMultiplicationFactorExponent = new C1.Win.C1Input.C1NumericEdit();
			this.texMultiplicand = new C1.Win.C1Input.C1NumericEdit();
			this.texConstant = new C1.Win.C1Input.C1NumericEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.radByNewMultiplicationFactorExponent = new System.Windows.Forms.RadioButton();
			this.radAuto = new System.Windows.Forms.RadioButton();
			this.radKeep = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.conDataQualifierValues = new C1.Win.C1Command.C1ContextMenu();
			this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.texDataQualifiers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.texNewMeasurandMethod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texNewMeasurandUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texNewMultiplicationFactorExponent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texMultiplicand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texConstant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			this.SuspendLayout();
			// 
			// cheIsFormula
			// 
			this.cheIsFormula.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cheIsFormula.Location = new System.Drawing.Point(16, 168);
			this.cheIsFormula.Name = "cheIsFormula";
			this.cheIsFormula.Size = new System.Drawing.Size(192, 16);
			this.cheIsFormula.TabIndex = 10;
			this.cheIsFormula.Text = "&Přepočítat hodnoty podle vzorce";
			this.cheIsFormula.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Measurand &unit:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "&Measurand code:";
			// 
			// butOK
			// 
			this.butOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(148, 502);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(220, 502);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "&Storno";
			// 
			// uscOperationEdit1
			// 
			this.uscOperationEdit1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uscOperationEdit1.Location = new System.Drawing.Point(0, 0);
			this.uscOperationEdit1.Name = "uscOperationEdit1";
			this.uscOperationEdit1.OperationItem = null;
			this.uscOperationEdit1.Size = new System.Drawing.Size(292, 150);
			this.uscOperationEdit1.TabIndex = 0;
			this.uscOperationEdit1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.texDataQualifiers);
			this.groupBox1.Controls.Add(this.texMeasurandCode);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(8, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(272, 72);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Identifikace dat";
			// 
			// texDataQualifiers
			// 
			this.c1CommandHolder1.SetC1ContextMenu(this.texDataQualifiers, this.conDataQualifierValues);
			this.texDataQualifiers.EmptyAsNull = true;
			this.texDataQualifiers.Location = new System.Drawing.Point(104, 40);
			this.texDataQualifiers.MaxLength = 30;
			this.texDataQualifiers.Name = "texDataQualifiers";
			this.texDataQualifiers.NullText = "<všechny>";
			this.texDataQualifiers.Size = new System.Drawing.Size(160, 20);
			this.texDataQualifiers.TabIndex = 3;
			this.texDataQualifiers.Tag = null;
			this.texDataQualifiers.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texMeasurandCode
			// 
			this.texMeasurandCode.EmptyAsNull = true;
			this.texMeasurandCode.Location = new System.Drawing.Point(104, 16);
			this.texMeasurandCode.MaxLength = 3;
			this.texMeasurandCode.Name = "texMeasurandCode";
			this.texMeasurandCode.NullText = "<všechny>";
			this.texMeasurandCode.Size = new System.Drawing.Size(64, 20);
			this.texMeasurandCode.TabIndex = 1;
			this.texMeasurandCode.Tag = null;
			this.texMeasurandCode.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data &qualifiers:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.butTest);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.texNewMeasurandMethod);
			this.groupBox2.Controls.Add(this.texNewMeasurandUnit);
			this.groupBox2.Controls.Add(this.texNewMultiplicationFactorExponent);
			this.groupBox2.Controls.Add(this.texMultiplicand);
			this.groupBox2.Controls.Add(this.texConstant);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.radByNewMultiplicationFactorExponent);
			this.groupBox2.Controls.Add(this.radAuto);
			this.groupBox2.Controls.Add(this.radKeep);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.cheIsFormula);
			this.groupBox2.Location = new System.Drawing.Point(8, 232);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(272, 264);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "&Změny v datech";
			// 
			// butTest
			// 
			this.butTest.Location = new System.Drawing.Point(208, 133);
			this.butTest.Name = "butTest";
			this.butTest.Size = new System.Drawing.Size(56, 23);
			this.butTest.TabIndex = 9;
			this.butTest.Text = "&Test…";
			this.butTest.Click += new System.EventHandler(this.butTest_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(34, 184);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(185, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "Hnew = constant + Hold · coefficient";
			// 
			// texNewMeasurandMethod
			// 
			this.texNewMeasurandMethod.EmptyAsNull = true;
			this.texNewMeasurandMethod.Location = new System.Drawing.Point(120, 40);
			this.texNewMeasurandMethod.MaxLength = 18;
			this.texNewMeasurandMethod.Name = "texNewMeasurandMethod";
			this.texNewMeasurandMethod.NullText = "<původní>";
			this.texNewMeasurandMethod.Size = new System.Drawing.Size(144, 20);
			this.texNewMeasurandMethod.TabIndex = 3;
			this.texNewMeasurandMethod.Tag = null;
			this.texNewMeasurandMethod.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texNewMeasurandUnit
			// 
			this.texNewMeasurandUnit.EmptyAsNull = true;
			this.texNewMeasurandUnit.Location = new System.Drawing.Point(120, 16);
			this.texNewMeasurandUnit.MaxLength = 10;
			this.texNewMeasurandUnit.Name = "texNewMeasurandUnit";
			this.texNewMeasurandUnit.NullText = "<původní>";
			this.texNewMeasurandUnit.Size = new System.Drawing.Size(104, 20);
			this.texNewMeasurandUnit.TabIndex = 1;
			this.texNewMeasurandUnit.Tag = null;
			this.texNewMeasurandUnit.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texNewMultiplicationFactorExponent
			// 
			this.texNewMultiplicationFactorExponent.Calculator.ButtonFlatStyle = System.Windows.Forms.FlatStyle.System;
			this.texNewMultiplicationFactorExponent.Location = new System.Drawing.Point(120, 133);
			this.texNewMultiplicationFactorExponent.Name = "texNewMultiplicationFactorExponent";
			this.texNewMultiplicationFactorExponent.Size = new System.Drawing.Size(56, 20);
			this.texNewMultiplicationFactorExponent.TabIndex = 8;
			this.texNewMultiplicationFactorExponent.Tag = null;
			this.texNewMultiplicationFactorExponent.Value = new decimal(new int[] {
																					  0,
																					  0,
																					  0,
																					  0});
			this.texNewMultiplicationFactorExponent.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.UpDown;
			this.texNewMultiplicationFactorExponent.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texMultiplicand
			// 
			this.texMultiplicand.Calculator.ButtonFlatStyle = System.Windows.Forms.FlatStyle.System;
			this.texMultiplicand.Location = new System.Drawing.Point(104, 232);
			this.texMultiplicand.Name = "texMultiplicand";
			this.texMultiplicand.Size = new System.Drawing.Size(96, 20);
			this.texMultiplicand.TabIndex = 15;
			this.texMultiplicand.Tag = null;
			this.texMultiplicand.Value = new decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.texMultiplicand.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.texMultiplicand.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// texConstant
			// 
			this.texConstant.Calculator.ButtonFlatStyle = System.Windows.Forms.FlatStyle.System;
			this.texConstant.Location = new System.Drawing.Point(104, 208);
			this.texConstant.Name = "texConstant";
			this.texConstant.Size = new System.Drawing.Size(96, 20);
			this.texConstant.TabIndex = 13;
			this.texConstant.Tag = null;
			this.texConstant.Value = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.texConstant.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
			this.texConstant.TextChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(40, 237);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(58, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "coe&fficient:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(40, 213);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "&constant:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(196, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Změnit \'Multiplication factor exponent\':";
			// 
			// radByNewMultiplicationFactorExponent
			// 
			this.radByNewMultiplicationFactorExponent.Location = new System.Drawing.Point(16, 136);
			this.radByNewMultiplicationFactorExponent.Name = "radByNewMultiplicationFactorExponent";
			this.radByNewMultiplicationFactorExponent.Size = new System.Drawing.Size(104, 16);
			this.radByNewMultiplicationFactorExponent.TabIndex = 7;
			this.radByNewMultiplicationFactorExponent.Text = "Použít u&vedený:";
			this.radByNewMultiplicationFactorExponent.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// radAuto
			// 
			this.radAuto.Location = new System.Drawing.Point(16, 112);
			this.radAuto.Name = "radAuto";
			this.radAuto.Size = new System.Drawing.Size(144, 16);
			this.radAuto.TabIndex = 6;
			this.radAuto.Text = "Vypočítat &automaticky";
			this.radAuto.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// radKeep
			// 
			this.radKeep.Checked = true;
			this.radKeep.Location = new System.Drawing.Point(16, 88);
			this.radKeep.Name = "radKeep";
			this.radKeep.Size = new System.Drawing.Size(144, 16);
			this.radKeep.TabIndex = 5;
			this.radKeep.TabStop = true;
			this.radKeep.Text = "Po&nechat původní";
			this.radKeep.CheckedChanged += new System.EventHandler(this.some_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(117, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Measurement &method:";
			// 
			// conDataQualifierValues
			// 
			this.conDataQualifierValues.Name = "conDataQualifierValues";
			this.conDataQualifierValues.Text = "pokus";
			this.conDataQualifierValues.Popup += new System.EventHandler(this.conDataQualifierValues_Popup);
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.Commands.Add(this.conDataQualifierValues);
			this.c1CommandHolder1.Owner = this;
			// 
			// frmOperationChangeData
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(292, 528);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.uscOperationEdit1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationChangeData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationChangeData";
			this.Load += new System.EventHandler(this.frmOperationChangeData_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.texDataQualifiers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.texNewMeasurandMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texNewMeasurandUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texNewMultiplicationFactorExponent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texMultiplicand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texConstant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmOperationChangeData_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor has populated the fields. An existing rule starts with OK
			// disabled until the user changes something, while a new rule can be accepted
			// unchanged.
			butOK.Enabled = m_IsNew;
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();	
		}

		/// <summary>
		/// Copies every field back, including disabled ones. This means the exponent, constant and
		/// coefficient are kept even when their mode or formula is off.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Cleared fields hold null because EmptyAsNull is set, and Convert.ToString turns null
			// into an empty string. The NullText shows such a value as "all" or "original".
			m_Operation.MeasurandCode = Convert.ToString(texMeasurandCode.Value);
			m_Operation.DataQualifiers = Convert.ToString(texDataQualifiers.Value);
			m_Operation.NewMeasurandUnit = Convert.ToString(texNewMeasurandUnit.Value);
			m_Operation.NewMeasurandMethod = Convert.ToString(texNewMeasurandMethod.Value);
			// The checks run in order Keep, then Auto, and anything else falls to
			// ByNewMultiplicationFactorExponent.
			if(radKeep.Checked)
			{
				m_Operation.ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Keep;
			}
			else if(radAuto.Checked)
			{
				m_Operation.ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.Auto;
			}
			else
			{
				m_Operation.ChangeMultiplicationFactorExponentMode = OperationChangeData.ChangeMultiplicationFactorExponentModeEnum.ByNewMultiplicationFactorExponent;
			}
			// The control's DataType is int and DBNull is disallowed, so this converts an integer
			// already within -999 to 9999.
			m_Operation.NewMultiplicationFactorExponent = Convert.ToInt32(texNewMultiplicationFactorExponent.Value);
			m_Operation.IsFormula = cheIsFormula.Checked;
			// A DataType of double and a disallowed DBNull give these conversions a number.
			m_Operation.Constant = Convert.ToDouble(texConstant.Value);
			m_Operation.Multiplicand = Convert.ToDouble(texMultiplicand.Value);

			DialogResult = DialogResult.OK;
			Close();	
		}

		/// <summary>
		/// Shared by every editable control. Any change enables OK, and the constant and
		/// coefficient follow the formula checkbox, while the exponent follows its radio.
		/// </summary>
		private void some_TextChanged(object sender, System.EventArgs e)
		{
			butOK.Enabled = true;
			// The formula inputs are editable only while the checkbox is ticked, matching the
			// label that shows Hnew = constant + Hold · coefficient.
			texConstant.Enabled = cheIsFormula.Checked;
			texMultiplicand.Enabled = cheIsFormula.Checked;
			// The exponent can be typed only when the "use the given value" mode is selected.
			texNewMultiplicationFactorExponent.Enabled = radByNewMultiplicationFactorExponent.Checked;

		}

		private void butTest_Click(object sender, System.EventArgs e)
		{
			// Opens a separate dialog that is given none of this form's values.
			frmMultiplicationFactorExponent frmM = new frmMultiplicationFactorExponent();
			// ShowDialog blocks until the test dialog closes.
			frmM.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			frmM.Dispose();
		}

		private void dataQualifier_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// CallerLink.Command is the menu command that was clicked. Its UserData is the
			// qualifier code stored by the constructor.
			string dq = e.CallerLink.Command.UserData as string;
			// A code is appended only while the text with it stays within MaxLength (30).
			if(dq != null && texDataQualifiers.Value.ToString().Length + dq.Length <= texDataQualifiers.MaxLength)
			{	
				// Codes are joined with no separator. For example, text "A" plus code "B" gives
				// "AB". With MaxLength 30, 28 characters plus a 2-character code fit, but a
				// 3-character code does not.
				texDataQualifiers.Value += dq;
				// Puts the caret after the appended code so typing continues at the end.
				texDataQualifiers.Select(texDataQualifiers.Value.ToString().Length, 0);
			}
		}

		private void conDataQualifierValues_Popup(object sender, System.EventArgs e)
		{
			// The current qualifier text is checked against every menu item each time the menu
			// opens.
			string s = texDataQualifiers.Value.ToString();
			foreach(C1.Win.C1Command.C1CommandLink cmlnk in conDataQualifierValues.CommandLinks)
			{
				// Each qualifier already contained in the text is disabled, so the menu cannot add
				// it twice. Matching is by substring.
				cmlnk.Command.Enabled = s.IndexOf(Convert.ToString(cmlnk.Command.UserData)) < 0;
			}
		}
	}
}
