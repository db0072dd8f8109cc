/*
 * Wraps a toolbar with OK, Cancel, Delete, Add and Selection buttons and turns each click into one
 * of five events, each with its own delegate type. The click handler tells the buttons apart by
 * the string in their Tag. The Enable and Visible properties address buttons by their position in
 * the toolbar, so they depend on the order in which InitializeComponent adds them. ReadOnly
 * disables the whole toolbar, independently of the per-button flags.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GALMEZA.Forms
{
	/// <summary>
	/// Toolbar panel with OK, Cancel, Delete, Add and Selection buttons.
	/// </summary>
	public class uscServicePanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Backs ReadOnly; false matches the toolbar starting enabled.
		/// </summary>
		private bool m_ReadOnly=false;

		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton butOk;
		private System.Windows.Forms.ToolBarButton butSelection;
		private System.Windows.Forms.ToolBarButton butAdd;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton butDelete;
		private System.Windows.Forms.ToolBarButton butCancel;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each event is raised only for its own button; with no subscriber the click does nothing.
		/// </summary>
		public event ClickOnOKCallBack OnClickOnOK;
		public event ClickOnSELECTIONCallBack OnClickOnSELECTION;
		public event ClickOnADDCallBack OnClickOnADD;
		public event ClickOnDELETECallBack OnClickOnDELETE;
		public event ClickOnCANCELCallBack OnClickOnCANCEL;	


		public uscServicePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uscServicePanel));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			butOk = new System.Windows.Forms.ToolBarButton();
			butCancel = new System.Windows.Forms.ToolBarButton();
			butDelete = new System.Windows.Forms.ToolBarButton();
			butAdd = new System.Windows.Forms.ToolBarButton();
			butSelection = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						butOk,
																						butCancel,
																						butDelete,
																						butAdd,
																						butSelection});
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(115, 23);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// butOk
			// 
			this.butOk.ImageIndex = 1;
			this.butOk.Tag = "OK";
			this.butOk.ToolTipText = "Potvrdit";
			// 
			// butCancel
			// 
			this.butCancel.ImageIndex = 3;
			this.butCancel.Tag = "CANCEL";
			this.butCancel.ToolTipText = "Stornovat";
			// 
			// butDelete
			// 
			this.butDelete.ImageIndex = 2;
			this.butDelete.Tag = "DELETE";
			this.butDelete.ToolTipText = "Odstranit";
			// 
			// butAdd
			// 
			this.butAdd.ImageIndex = 0;
			this.butAdd.Tag = "ADD";
			this.butAdd.ToolTipText = "Přidat";
			// 
			// butSelection
			// 
			this.butSelection.ImageIndex = 4;
			this.butSelection.Tag = "SELECTION";
			this.butSelection.ToolTipText = "Vybrat ze seznamu";
			// 
			// uscServicePanel
			// 
			this.AccessibleName = "";
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.toolBar1});
			this.Name = "uscServicePanel";
			this.Size = new System.Drawing.Size(115, 23);
			this.ResumeLayout(false);

		}
		#endregion


		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Routing depends on the Tag strings set in InitializeComponent; a tag matching no
			// case is ignored. Example: clicking butDelete gives "DELETE" and raises
			// OnClickOnDELETE.
			switch(e.Button.Tag.ToString())
			{
				case "OK":
                    if ( OnClickOnOK!= null)
						OnClickOnOK(sender, e.Button);
					break;

				case "SELECTION":
					if ( OnClickOnSELECTION!= null)
						OnClickOnSELECTION(sender, e.Button);
					break;

				case "ADD":
					if ( OnClickOnADD!= null)
						OnClickOnADD(sender, e.Button);
					break;

				case "DELETE":
					if ( OnClickOnDELETE!= null)
						OnClickOnDELETE(sender, e.Button);
					break;

				case "CANCEL":
					if (OnClickOnCANCEL!= null)
						OnClickOnCANCEL( sender, e.Button);
					break;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
			set
			{
				m_ReadOnly = value;
				// Disabling the toolbar leaves each button's own Enabled value untouched, so
				// clearing ReadOnly restores the per-button states.
				toolBar1.Enabled = !m_ReadOnly;
			}
		}


		#region Methods

		#region ButtonOkBehaviour

		/// <summary>
		/// The getter returns this field, not the button's state; both start as true, matching the
		/// designer default.
		/// </summary>
		private bool m_ButtonOKEnable = true;
		public bool ButtonOKEnable
		{
			get
			{
				return m_ButtonOKEnable;
			}
			set
			{
				m_ButtonOKEnable = value;
				// Index 0 is butOk because it is added first; reordering the buttons in
				// InitializeComponent would make these properties act on the wrong button.
				toolBar1.Buttons[0].Enabled = value;
			}
		}

		private bool m_ButtonOKVisible = true;
		public bool ButtonOKVisible
		{
			get
			{
				return m_ButtonOKVisible;
			}
			set
			{
				m_ButtonOKVisible = value;
				toolBar1.Buttons[0].Visible = value;
			}
		}

		#endregion

		#region ButtonCancelBehaviour

		private bool m_ButtonCANCELEnable = true;
		public bool ButtonCANCELEnable
		{
			get
			{
				return m_ButtonCANCELEnable;
			}
			set
			{
				m_ButtonCANCELEnable = value;
				// Index 1 is butCancel, second in the toolbar's button order.
				toolBar1.Buttons[1].Enabled = value;
			}
		}

		private bool m_ButtonCANCELVisible = true;
		public bool ButtonCANCELVisible
		{
			get
			{
				return m_ButtonCANCELVisible;
			}
			set
			{
				m_ButtonCANCELVisible = value;
				toolBar1.Buttons[1].Visible = value;
			}
		}

		#endregion

		#region ButtonDeleteBehaviour

		private bool m_ButtonDELETEEnable = true;
		public bool ButtonDELETEEnable
		{
			get
			{
				return m_ButtonDELETEEnable;
			}
			set
			{
				m_ButtonDELETEEnable = value;
				// Index 2 is butDelete, third in the toolbar's button order.
				toolBar1.Buttons[2].Enabled = value;
			}
		}

		private bool m_ButtonDELETEVisible = true;
		public bool ButtonDELETEVisible
		{
			get
			{
				return m_ButtonDELETEVisible;
			}
			set
			{
				m_ButtonDELETEVisible = value;
				toolBar1.Buttons[2].Visible = value;
			}
		}

		#endregion
		
		#region ButtonAddBehaviour

		private bool m_ButtonADDEnable = true;
		public bool ButtonADDEnable
		{
			get
			{
				return m_ButtonADDEnable;
			}
			set
			{
				m_ButtonADDEnable = value;
				// Index 3 is butAdd, even though its image index is 0.
				toolBar1.Buttons[3].Enabled = value;
			}
		}

		private bool m_ButtonADDVisible = true;
		public bool ButtonADDVisible
		{
			get
			{
				return m_ButtonADDVisible;
			}
			set
			{
				m_ButtonADDVisible = value;
				toolBar1.Buttons[3].Visible = value;
			}
		}
		#endregion


		#region ButtonSELECTIONBehaviour

		private bool m_ButtonSELECTIONEnable = true;
		public bool ButtonSELECTIONEnable
		{
			get
			{
				return m_ButtonSELECTIONEnable;
			}
			set
			{
				m_ButtonSELECTIONEnable = value;
				// Index 4 is butSelection, the last button added.
				toolBar1.Buttons[4].Enabled = value;
			}
		}

		private bool m_ButtonSELECTIONVisible = true;
		/// <summary>
		/// Controls visibility of the same button as ButtonSELECTIONEnable.
		/// </summary>
		public bool ButtonSELECTVisible
		{
			get
			{
				return m_ButtonSELECTIONVisible;
			}
			set
			{
				m_ButtonSELECTIONVisible = value;
				toolBar1.Buttons[4].Visible = value;
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// All five delegates share one signature: the toolbar as sender and the clicked
		/// ToolBarButton.
		/// </summary>
		public delegate void ClickOnOKCallBack(object sender, System.Windows.Forms.ToolBarButton button);
		public delegate void ClickOnSELECTIONCallBack(object sender, System.Windows.Forms.ToolBarButton button);
		public delegate void ClickOnADDCallBack(object sender, System.Windows.Forms.ToolBarButton button);
		public delegate void ClickOnDELETECallBack(object sender, System.Windows.Forms.ToolBarButton button);
		public delegate void ClickOnCANCELCallBack(object sender, System.Windows.Forms.ToolBarButton button);

	}
}
