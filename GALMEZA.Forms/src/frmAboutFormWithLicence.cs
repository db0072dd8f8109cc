using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GALMEZA.Library;
using System.Diagnostics;

namespace GALMEZA.Forms
{
	/// <summary>
	/// About dialog with licence information.
	/// </summary>
	public class frmAboutFormWithLicence : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuCopy;

		#region Controls
		protected System.Windows.Forms.Label labProductVersion;
		public System.Windows.Forms.LinkLabel linPRITARIO;
		private System.Windows.Forms.Label labCompanyName;
		private System.Windows.Forms.Label labProductName;
		public System.Windows.Forms.PictureBox picPicture;
		private System.Windows.Forms.GroupBox groCopyright;
		private System.Windows.Forms.Label labProductDescription;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox labWarning;
		private System.Windows.Forms.Label labLicence;
		private System.ComponentModel.Container components;
		#endregion
		
		public frmAboutFormWithLicence()
		{
			InitializeComponent();
			// Mono sizes a form without ControlBox and Text as captionless and keeps that Size once the caption comes.
			this.ClientSize = new System.Drawing.Size(344, 318);

			// nastaveni cesty nove helpFile, aby byly openFileNamy dlu ze Support adresare
			try
			{

				if (!this.DesignMode)
				{
					helpProvider1.HelpNamespace = MyAssembly.GetHelpPath() +"\\"+ helpProvider1.HelpNamespace;
				}
			}
			catch
			{
			}
			
			// hledani obrazku About v prostredcich spustene aplikace
			if (!this.DesignMode)
			{
				System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
				
				// Only the first matching resource is used; the return ends the constructor, so
				// nothing placed after this loop would run once a match is found.
				foreach (string name in entryAssembly.GetManifestResourceNames())
				{
					if (name.IndexOf(".About.") >= 0 )
					{
						System.IO.Stream stream = entryAssembly.GetManifestResourceStream(name); 
						this.picPicture.Image = Image.FromStream(stream); 
						return;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAboutFormWithLicence));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.labProductVersion = new System.Windows.Forms.Label();
			this.linPRITARIO = new System.Windows.Forms.LinkLabel();
			this.labCompanyName = new System.Windows.Forms.Label();
			this.labProductName = new System.Windows.Forms.Label();
			this.picPicture = new System.Windows.Forms.PictureBox();
			this.groCopyright = new System.Windows.Forms.GroupBox();
			this.labProductDescription = new System.Windows.Forms.Label();
			this.butOk = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.labLicence = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labWarning = new System.Windows.Forms.TextBox();
			this.groCopyright.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuCopy});
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 0;
			this.mnuCopy.Text = "Kopíruj verzi";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// labProductVersion
			// 
			this.labProductVersion.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labProductVersion.AutoSize = true;
			this.labProductVersion.ContextMenu = this.contextMenu1;
			this.labProductVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labProductVersion.Location = new System.Drawing.Point(104, 32);
			this.labProductVersion.Name = "labProductVersion";
			this.labProductVersion.Size = new System.Drawing.Size(40, 16);
			this.labProductVersion.TabIndex = 25;
			this.labProductVersion.Text = "Verze: ";
			// 
			// linPRITARIO
			// 
			this.linPRITARIO.AutoSize = true;
			this.linPRITARIO.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linPRITARIO.Location = new System.Drawing.Point(8, 288);
			this.linPRITARIO.Name = "linPRITARIO";
			this.linPRITARIO.Size = new System.Drawing.Size(92, 16);
			this.linPRITARIO.TabIndex = 23;
			this.linPRITARIO.TabStop = true;
			this.linPRITARIO.Tag = "http://www.vendor.example";
			this.linPRITARIO.Text = "www.vendor.example";
			this.linPRITARIO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linPRITARIO_LinkClicked);
			// 
			// labCompanyName
			// 
			this.labCompanyName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labCompanyName.AutoSize = true;
			this.labCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labCompanyName.Location = new System.Drawing.Point(104, 56);
			this.labCompanyName.Name = "labCompanyName";
			this.labCompanyName.Size = new System.Drawing.Size(96, 16);
			this.labCompanyName.TabIndex = 21;
			this.labCompanyName.Text = "<CompanyName>";
			// 
			// labProductName
			// 
			this.labProductName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labProductName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labProductName.Location = new System.Drawing.Point(104, 8);
			this.labProductName.Name = "labProductName";
			this.labProductName.Size = new System.Drawing.Size(224, 16);
			this.labProductName.TabIndex = 20;
			this.labProductName.Text = "<Product Name>";
			// 
			// picPicture
			// 
			this.picPicture.Image = ((System.Drawing.Image)(resources.GetObject("picPicture.Image")));
			this.picPicture.Location = new System.Drawing.Point(8, 8);
			this.picPicture.Name = "picPicture";
			this.picPicture.Size = new System.Drawing.Size(80, 72);
			this.picPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPicture.TabIndex = 26;
			this.picPicture.TabStop = false;
			// 
			// groCopyright
			// 
			this.groCopyright.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.labWarning});
			this.groCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groCopyright.Location = new System.Drawing.Point(8, 184);
			this.groCopyright.Name = "groCopyright";
			this.groCopyright.Size = new System.Drawing.Size(328, 96);
			this.groCopyright.TabIndex = 24;
			this.groCopyright.TabStop = false;
			this.groCopyright.Text = "Copyright";
			// 
			// labProductDescription
			// 
			this.labProductDescription.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labProductDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labProductDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labProductDescription.Location = new System.Drawing.Point(104, 80);
			this.labProductDescription.Name = "labProductDescription";
			this.labProductDescription.Size = new System.Drawing.Size(232, 56);
			this.labProductDescription.TabIndex = 22;
			this.labProductDescription.Text = "<Product Description>";
			// 
			// butOk
			// 
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.butOk.Location = new System.Drawing.Point(264, 288);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(72, 23);
			this.butOk.TabIndex = 19;
			this.butOk.Text = "&OK";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "Forms.chm";
			// 
			// labLicence
			// 
			this.labLicence.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.labLicence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labLicence.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labLicence.Location = new System.Drawing.Point(104, 144);
			this.labLicence.Name = "labLicence";
			this.labLicence.Size = new System.Drawing.Size(232, 32);
			this.labLicence.TabIndex = 27;
			// 
			// label2
			// 
			this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label2.AutoSize = true;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(56, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 16);
			this.label2.TabIndex = 28;
			this.label2.Text = "Licence:";
			// 
			// labWarning
			// 
			this.labWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.labWarning.Location = new System.Drawing.Point(8, 16);
			this.labWarning.Multiline = true;
			this.labWarning.Name = "labWarning";
			this.labWarning.ReadOnly = true;
			this.labWarning.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.labWarning.Size = new System.Drawing.Size(312, 72);
			this.labWarning.TabIndex = 0;
			this.labWarning.Text = @"Varování: Tento program je chráněn autorským zákonem a mezinárodními úmluvami. Neautorizovaná reprodukce a distribuce tohoto programu nebo jakékoliv jeho části bude soudně stíhána.";
			// 
			// frmAboutFormWithLicence
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 318);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.labLicence,
																		  this.labCompanyName,
																		  this.labProductName,
																		  this.picPicture,
																		  this.groCopyright,
																		  this.labProductDescription,
																		  this.butOk,
																		  this.labProductVersion,
																		  this.linPRITARIO});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmAboutFormWithLicence";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "O aplikaci ";
			this.Load += new System.EventHandler(this.frmAboutFormWithLicence_Load);
			this.groCopyright.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Properties

		public string WarningText
		{
			get
			{
				return this.labWarning.Text;
			}
			set
			{
				this.labWarning.Text = value;
			}
		}

		public string LinkText
		{
			get
			{
				return this.linPRITARIO.Text;
			}
			set
			{
				this.linPRITARIO.Text = value;
			}
		}
		public string LinkAddress
		{
			get
			{
				// A Tag that is null or not a string yields an empty string rather than a
				// conversion of the object.
				if (this.linPRITARIO.Tag is string)
					return Convert.ToString(this.linPRITARIO.Tag);
				
				return string.Empty;
			}
			set
			{
				this.linPRITARIO.Tag = value;
			}
		}
		public string ProductDescription
		{
			get
			{
				// Tag marks a description set through this property; while it is null, both this
				// getter and the Load handler fall back to the assembly description.
				if(this.labProductDescription.Tag == null)
					return MyAssembly.GetAssemblyDescription();

				return this.labProductDescription.Text;
			}
			set
			{
				this.labProductDescription.Text = value;
				// Storing the value in Tag as well keeps the Load handler from overwriting it;
				// assigning null leaves Tag null, so the assembly description is used again.
				this.labProductDescription.Tag = value;
			}
		}


		public string Licence
		{
			get
			{
				return this.labLicence.Text;
			}
			set
			{
				this.labLicence.Text = value;
			}
		}
		#endregion

		#region Events
		private void butOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		// otevreni webove stranky z odkazu
		private void linPRITARIO_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The address comes from Tag, not from the visible text, so LinkText and
				// LinkAddress can differ. Any exception from starting it is reported in a message
				// box instead of escaping the event.
				string url = ((LinkLabel)sender).Tag as string;
				System.Diagnostics.Process.Start(url);
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, exc.Message, "Link…",MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			// Uses the default version format, unlike the four-part format shown in the label.
			Clipboard.SetDataObject(MyAssembly.GetAssemblyVersion());
		}
		
		private void frmAboutFormWithLicence_Load(object sender, System.EventArgs e)
		{
			// All assignments share one try, so a failure in one leaves the later labels at their
			// designer placeholders.
			try
			{
				// Display all the attributes for this assembly.
				this.Text += MyAssembly.GetAssemblyTitle();
				this.labProductName.Text = MyAssembly.GetAssemblyTitle();
				// Appends to the designer text "Verze: ", so the label reads that prefix followed
				// by the four version parts.
				this.labProductVersion.Text += MyAssembly.GetAssemblyVersion("{0}.{1}.{2}.{3}");
				this.labCompanyName.Text = MyAssembly.GetAssemblyCompany();
				this.groCopyright.Text = MyAssembly.GetAssemblyCopyright();					
 			
				if(this.labProductDescription.Tag == null)
					this.labProductDescription.Text = MyAssembly.GetAssemblyDescription();

			}
			catch
			{
			}
		}
		#endregion

		#region Methods

		public static void ShowAboutWithLicence()
		{
			frmAboutFormWithLicence frm = new frmAboutFormWithLicence();
			frm.ShowDialog();
			frm.Dispose();
		}

		public static void ShowAboutWithLicence(string warningText, string linkText, string linkAddress, string licence)
		{
			frmAboutFormWithLicence frm = new frmAboutFormWithLicence();

			// A null argument keeps the designer default for that field.
			if(warningText != null) 
				frm.WarningText = warningText;
			if(linkText != null)
				frm.LinkText = linkText;
			if(linkAddress != null)
				frm.LinkAddress = linkAddress;
			if(licence != null)
				frm.Licence = licence;
			
			frm.ShowDialog();
			frm.Dispose();
		}
		#endregion

	}
}
