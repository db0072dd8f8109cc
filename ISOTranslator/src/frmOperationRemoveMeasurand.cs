/*
 * Edits one remove-measurand operation in a modal dialog: the constructor copies the measurand
 * code, site code and description-block flag into the controls, and OK writes them back and closes
 * with DialogResult.OK. Cancel leaves the operation unchanged. Any change to these controls
 * enables OK, and the Load handler then resets OK according to whether the operation is new.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.ISO71682ETranslator;

namespace ISOTranslator
{
	/// <summary>
	/// Operace pro odstranění specifikovaného monitorovaného faktoru
	/// </summary>
	public class frmOperationRemoveMeasurand: System.Windows.Forms.Form
	{
		/// <summary>
		/// Operation edited in place; its properties change only when OK is pressed.
		/// </summary>
		OperationRemoveMeasurand m_Operation = null;
		/// <summary>
		/// True for a freshly created operation, so OK is usable at once and the operation can be
		/// accepted without edits.
		/// </summary>
		bool m_IsNew = false;
		/// <summary>
		/// AutoCheck is off and the state is indeterminate, so the user cannot toggle it, and no
		/// handler reads it.
		/// </summary>
		private System.Windows.Forms.CheckBox cheChangeInDataGroup;
		private System.Windows.Forms.CheckBox cheChangeInDescriptionBlock;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private uscOperationEdit uscOperationEdit1;
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1Input.C1TextBox texMeasurandCode;
		private C1.Win.C1Input.C1TextBox texSiteCode;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Konstruktor třídy "frmOperationRemoveMeasurand".
		/// </summary>
		public frmOperationRemoveMeasurand()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Konstruktor třídy "frmOperationRemoveMeasurand".
		/// </summary>
		/// <param name="operation">Editovaná operace</param>
		/// <param name="isNew">Identifikace, zda jde o novou operaci</param>
		internal frmOperationRemoveMeasurand(OperationRemoveMeasurand operation, 
			bool isNew):this()
		{
			m_Operation = operation;
			uscOperationEdit1.OperationItem = m_Operation;
			m_IsNew = isNew;
			// The window title becomes the operation's name instead of the designer text.
			this.Text = m_Operation.Name;
			texMeasurandCode.Value = m_Operation.MeasurandCode;
			texSiteCode.Value  = m_Operation.SiteCode;
			cheChangeInDescriptionBlock.Checked = m_Operation.ChangeInDescriptionBlock;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Grafické plátno okna
		/// </summary>
		private void InitializeComponent()
		{
			this.cheChangeInDataGroup = new System.Windows.Forms.CheckBox();
			this.cheChangeInDescriptionBlock = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.uscOperationEdit1 = new ISOTranslator.uscOperationEdit();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.texMeasurandCode = new C1.Win.C1Input.C1TextBox();
			this.texSiteCode = new C1.Win.C1Input.C1TextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).BeginInit();
			this.SuspendLayout();
			// 
			// cheChangeInDataGroup
			// 
			this.cheChangeInDataGroup.AutoCheck = false;
			this.cheChangeInDataGroup.Checked = true;
			this.cheChangeInDataGroup.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.cheChangeInDataGroup.Location = new System.Drawing.Point(16, 272);
			this.cheChangeInDataGroup.Name = "cheChangeInDataGroup";
			this.cheChangeInDataGroup.Size = new System.Drawing.Size(192, 16);
			this.cheChangeInDataGroup.TabIndex = 3;
			this.cheChangeInDataGroup.TabStop = false;
			this.cheChangeInDataGroup.Text = "Změny provést v 'D&ata group'";
			// 
			// cheChangeInDescriptionBlock
			// 
			this.cheChangeInDescriptionBlock.Location = new System.Drawing.Point(16, 248);
			this.cheChangeInDescriptionBlock.Name = "cheChangeInDescriptionBlock";
			this.cheChangeInDescriptionBlock.Size = new System.Drawing.Size(208, 16);
			this.cheChangeInDescriptionBlock.TabIndex = 2;
			this.cheChangeInDescriptionBlock.Text = "Změny provést v '&Description group'";
			this.cheChangeInDescriptionBlock.CheckedChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Site &code:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 29);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "&Measurand code:";
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(128, 301);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(64, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(200, 301);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "&Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// uscOperationEdit1
			// 
			this.uscOperationEdit1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uscOperationEdit1.Location = new System.Drawing.Point(0, 0);
			this.uscOperationEdit1.Name = "uscOperationEdit1";
			this.uscOperationEdit1.OperationItem = null;
			this.uscOperationEdit1.Size = new System.Drawing.Size(274, 150);
			this.uscOperationEdit1.TabIndex = 0;
			this.uscOperationEdit1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.texSiteCode);
			this.groupBox1.Controls.Add(this.texMeasurandCode);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 80);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Identifikace dat";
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
			this.texMeasurandCode.TextChanged += new System.EventHandler(this.some_ValueChanged);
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
			this.texSiteCode.TextChanged += new System.EventHandler(this.some_ValueChanged);
			// 
			// frmOperationRemoveMeasurand
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(274, 328);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cheChangeInDataGroup);
			this.Controls.Add(this.cheChangeInDescriptionBlock);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.uscOperationEdit1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOperationRemoveMeasurand";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOperationRemoveMeasurand";
			this.Load += new System.EventHandler(this.frmOperationRemoveMeasurand_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.texMeasurandCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texSiteCode)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Reakce na stisk tlačítka "butOK"
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			// EmptyAsNull makes an empty box read as null, and Convert.ToString turns null into an
			// empty string, so a blank code is stored as "".
			m_Operation.MeasurandCode = Convert.ToString(texMeasurandCode.Value);
			m_Operation.SiteCode  = Convert.ToString(texSiteCode.Value);
			m_Operation.ChangeInDescriptionBlock = cheChangeInDescriptionBlock.Checked;
			DialogResult = DialogResult.OK;
			Close();
		}
		/// <summary>
		/// Reakce na stisk tlačítka "butCancel"
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult property already gives Cancel; closing here leaves
			// m_Operation untouched.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Reakce na změnu hodnoty v kontrolním prvku okna
		/// </summary>
		/// <param name="sender">Reference na volajícího</param>
		/// <param name="e">Parametry události</param>
		private void some_ValueChanged(object sender, System.EventArgs e)
		{
			butOK.Enabled = true;
		}
		/// <summary>
		/// Reakce na příchod události "frmOperationRemoveMeasurand_Load"
		/// </summary>
		/// <param name="sender">Reference objektu, jež událost vyvolal.</param>
		/// <param name="e">Parametry události.</param>
		private void frmOperationRemoveMeasurand_Load(object sender, System.EventArgs e)
		{
			// Load runs after the constructor has filled the controls, which may have raised the
			// change events that enable OK. Resetting it here means an existing operation starts
			// with OK disabled until the user edits something.
			butOK.Enabled = m_IsNew;
		}
	}
}
