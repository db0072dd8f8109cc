/*
 * Main window of a desktop tool that keeps a list of source files and an ordered chain of
 * operations, and applies the chain to the files through one AISOTranslator instance. The two
 * grids are rebuilt from that instance's collections by ShowSourceFiles and ShowModules after each
 * change. Every grid row carries its FileItem or OperationItem in UserData, and handlers act on
 * those objects rather than on cell text. After each rebuild the enabled state of the commands is
 * recomputed. Menu, toolbar, context-menu, keyboard and cell-button paths all end in the same
 * C1Command click handlers. Events raised by m_Application during processing update single rows
 * and the status bar, and Confirm guards unsaved operation changes before new, open and exit.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;

using C2Extenders;
using GALMEZA.Forms;
using GALMEZA.Library;
using GALMEZA.ISO71682ETranslator;


namespace ISOTranslator
{
	/// <summary>
	/// Owns the whole UI. Every change to files or operations goes through m_Application, after
	/// which the affected grid is rebuilt rather than edited in place.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		#region  Constants

		// Colors.
		private readonly Color sourceForeColor = Color.Black;
		/// <summary>
		/// Source-file viewer colours, passed to frmNativeView by ISOViewNative_Click; the target
		/// pair below is used by TargetViewNative_Click, so the two kinds of viewer window look
		/// different.
		/// </summary>
		private readonly Color sourceBackColor = Color.Gainsboro;
		private readonly Color targetForeColor = Color.Navy;
		private readonly Color targetBackColor = Color.AliceBlue;

		#endregion

		#region  Fields

		// Contains the application data and the functions that manipulate these data.
		// No application dialog should manipulate those data but shold use the functions of m_Application.
		private readonly AISOTranslator m_Application = new AISOTranslator();

		// Icons.
		//
		private Icon m_OperationIcon = null;

		// Icon for Translate Status
		private Hashtable m_TranslateStatusIcon = null;

		// Icon for Operations.
		// Used by Show...() and GetImageForOperation().
		private Hashtable m_OperationIconColl = null;

		#endregion

		#region  Designer - control fields

		/// <summary>
		/// Designer-created controls. A C1Command can be linked from several C1CommandLink entries
		/// (main menu, toolbars, context menus), so one Click handler and one Enabled flag on the
		/// command serve all places it appears.
		/// </summary>
		private C1.Win.C1Command.C1MainMenu c1MainMenu1;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink2;
		private System.Windows.Forms.Splitter splitter1;
		private C1.Win.C1Command.C1ToolBar c1ToolBar1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink3;
		private GALMEZA.Forms.RealPosition realPosition1;
		private C1.Win.C1FlexGrid.C1FlexGrid lisFileColl;
        private C1.Win.C1FlexGrid.C1FlexGrid lisModuleColl;
		private C1.Win.C1Command.C1CommandMenu mnuFile;
		private C1.Win.C1Command.C1CommandLink c1CommandLink5;
		private C1.Win.C1Command.C1CommandMenu MenuHelp;
		private C1.Win.C1Command.C1CommandLink c1CommandLink6;
		/// <summary>
		/// Its Text holds a {0} placeholder that the constructor fills with the assembly title;
		/// About below works the same way.
		/// </summary>
		private C1.Win.C1Command.C1Command HelpForApplication;
		private C1.Win.C1Command.C1CommandLink c1CommandLink7;
		private C1.Win.C1Command.C1Command ProgramOnWWW;
		private C1.Win.C1Command.C1CommandLink c1CommandLink8;
		private C1.Win.C1Command.C1Command About;
		private System.Windows.Forms.GroupBox groFileColl;
		private C1.Win.C1Command.C1Command ProjectNew;
		private C1.Win.C1Command.C1Command ProjectSave;
		private C1.Win.C1Command.C1CommandLink c1CommandLink11;
		private C1.Win.C1Command.C1Command Exit;
		private C1.Win.C1Command.C1CommandMenu MenuISO;
		private C1.Win.C1Command.C1CommandLink c1CommandLink13;
		private C1.Win.C1Command.C1Command ISOAdd;
		private C1.Win.C1Command.C1CommandLink c1CommandLink14;
		private C1.Win.C1Command.C1Command ISORemove;
		private C1.Win.C1Command.C1CommandLink c1CommandLink15;
		private C1.Win.C1Command.C1Command ISORemoveAll;
		private C1.Win.C1Command.C1CommandLink c1CommandLink16;
		private C1.Win.C1Command.C1Command ISOViewNative;
		private C1.Win.C1Command.C1CommandMenu MenuModuly;
		private C1.Win.C1Command.C1CommandLink c1CommandLink18;
		/// <summary>
		/// Submenu filled at run time by the constructor with one command per available operation
		/// type; it is also linked into the module toolbar and context menu.
		/// </summary>
		private C1.Win.C1Command.C1CommandMenu MenuModulAdd;
		private C1.Win.C1Command.C1CommandLink c1CommandLink20;
		private C1.Win.C1Command.C1Command ModulRemove;
		private C1.Win.C1Command.C1CommandLink c1CommandLink21;
		private C1.Win.C1Command.C1Command ModulEdit;
		private C1.Win.C1Command.C1CommandLink c1CommandLink22;
		private C1.Win.C1Command.C1Command ModulMoveUp;
		private C1.Win.C1Command.C1CommandLink c1CommandLink23;
		private C1.Win.C1Command.C1Command ModulMoveDown;
		private C1.Win.C1Command.C1CommandLink c1CommandLink24;
		private C1.Win.C1Command.C1CommandMenu MenuTranslator;
		private C1.Win.C1Command.C1CommandLink c1CommandLink25;
		private C1.Win.C1Command.C1Command TranslateSelected;
		private C1.Win.C1Command.C1CommandLink c1CommandLink26;
		private C1.Win.C1Command.C1Command TranslateAll;
		private C1.Win.C1Command.C1Command ProjectOpen;
        private System.Windows.Forms.HelpProvider helpProvider1;
		private C1.Win.C1Command.C1ToolBar c1ToolBar2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink28;
        private C1.Win.C1Command.C1CommandLink c1CommandLink29;
		private C1.Win.C1Command.C1CommandLink c1CommandLink30;
		private C1.Win.C1Command.C1CommandLink c1CommandLink31;
        private C1.Win.C1Command.C1CommandLink c1CommandLink32;
		private C1.Win.C1Command.C1ToolBar c1ToolBar3;
        private C1.Win.C1Command.C1CommandLink c1CommandLink33;
		private C1.Win.C1Command.C1CommandLink c1CommandLink34;
		private C1.Win.C1Command.C1CommandLink c1CommandLink35;
		private C1.Win.C1Command.C1CommandLink c1CommandLink36;
		private C1.Win.C1Command.C1CommandLink c1CommandLink37;
		private C1.Win.C1Command.C1CommandLink c1CommandLink38;
		private C1.Win.C1Command.C1CommandLink c1CommandLink12;
		private C1.Win.C1Command.C1CommandLink c1CommandLink17;
		/// <summary>
		/// Its Tag holds the idle text, which the translate handlers copy back into Text after
		/// processing overwrote it with per-file progress.
		/// </summary>
		private System.Windows.Forms.StatusBar staBar;
		private System.Windows.Forms.GroupBox groModulColl;
		private C1.Win.C1Command.C1ContextMenu c1ContextMenu1;
		private C1.Win.C1Command.C1CommandLink c1CommandLink9;
		private C1.Win.C1Command.C1CommandLink c1CommandLink10;
		private C1.Win.C1Command.C1CommandLink c1CommandLink27;
		private C1.Win.C1Command.C1CommandLink c1CommandLink39;
		private C1.Win.C1Command.C1ContextMenu c1ContextMenu2;
		private C1.Win.C1Command.C1CommandLink c1CommandLink19;
		private C1.Win.C1Command.C1CommandLink c1CommandLink40;
		private C1.Win.C1Command.C1CommandLink c1CommandLink41;
		private C1.Win.C1Command.C1CommandLink c1CommandLink42;
		private C1.Win.C1Command.C1CommandLink c1CommandLink43;
		private C1.Win.C1Command.C1Command TargetViewNative;
		private C1.Win.C1Command.C1Command LogView;
		private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1CommandLink c1CommandLink44;
        private C1.Win.C1Command.C1CommandLink c1CommandLink45;
        private C1.Win.C1Command.C1CommandLink c1CommandLink46;
		private C1.Win.C1Command.C1CommandLink c1CommandLink47;
        private C1.Win.C1Command.C1Command ISOSelectAll;
        private C1.Win.C1Command.C1CommandLink c1CommandLink48;
        private C1.Win.C1Command.C1Command ModulSelectAll;
        private C1.Win.C1Command.C1CommandLink c1CommandLink49;
        private C1.Win.C1Command.C1Command ISOAddDirectory;
        private C1.Win.C1Command.C1CommandLink c1CommandLink50;
        /// <summary>
        /// Container for designer components such as realPosition1; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#endregion

        #region Constructor / Dispose

        /// <summary>
        /// InitializeComponent must run first, because everything after it configures controls and
        /// commands the designer created. The later steps build the icon tables before the grid
        /// columns that reference them, then create the operation commands, and subscribe to
        /// m_Application last.
        /// </summary>
        public Form1()
		{
			//
			// Required by the Windows Form Designer
			InitializeComponent();

			// All icons below are embedded resources looked up by full manifest name, so each name
			// must match an embedded file in this assembly exactly.
			Assembly assembly = Assembly.GetExecutingAssembly();

			//
			// Status for Traslated files.
			//
			m_TranslateStatusIcon = new Hashtable(4);
			// Keyed by TranslateStatusEnum value and stored as Bitmaps, because this table becomes
			// the ImageMap of the "log" column. A cell holding a status value is then drawn as the
			// matching image.
			m_TranslateStatusIcon.Add(FileItem.TranslateStatusEnum.TranslateNone, new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.TranslateNone.ico")).ToBitmap());
			m_TranslateStatusIcon.Add(FileItem.TranslateStatusEnum.TranslateProcess, new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.TranslateProcess.ico")).ToBitmap());
			m_TranslateStatusIcon.Add(FileItem.TranslateStatusEnum.TranslateSuccess, new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.TranslateSuccess.ico")).ToBitmap());
			m_TranslateStatusIcon.Add(FileItem.TranslateStatusEnum.TranslateError, new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.TranslateError.ico")).ToBitmap());

			//
			// OperationIcon.
			//
			m_OperationIconColl = new Hashtable(20);
			// Keys are runtime type names of operation classes, since GetImageForOperation looks
			// up item.GetType().Name. "any" is the fallback for types without their own icon, and
			// values stay Icons so they can serve as command icons.
			m_OperationIconColl.Add("any", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.operation.ico")));
			m_OperationIconColl.Add("OperationOpen", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationOpen.ico")));
			m_OperationIconColl.Add("OperationChangeSiteCode", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeSiteCode.ico")));
			m_OperationIconColl.Add("OperationChangeMeasurandCode", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeMeasurandCode.ico")));
			m_OperationIconColl.Add("OperationChangeData", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeData.ico")));
			m_OperationIconColl.Add("OperationRemoveMeasurand", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationRemoveMeasurand.ico")));
			m_OperationIconColl.Add("OperationRemoveMeasurandExceptMeasurandColl", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationRemoveMeasurandExceptMeasurandColl.ico")));
			m_OperationIconColl.Add("OperationChangeDataSupplierRecord", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeDataSupplierRecord.ico")));
			m_OperationIconColl.Add("OperationChangeComment", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeComment.ico")));
			m_OperationIconColl.Add("OperationSave", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationSave.ico")));
			m_OperationIconColl.Add("OperationChangeDateTime", new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.OperationChangeDateTime.ico")));

			//
			// Title
			string title = MyAssembly.GetAssemblyTitle();
			// Sets the caption from the assembly title; the same title then fills the {0}
			// placeholders of the two help menu texts.
			ShowFormCaption();
			HelpForApplication.Text = string.Format(HelpForApplication.Text, title);
			About.Text = string.Format(About.Text, title);

			// HelpProvider
			helpProvider1.HelpNamespace = MyAssembly.GetHelpNameSpace();

			//
			// lisFileColl.
			//
			lisFileColl.BeginInit();
            // One fixed header row and no data rows; ShowSourceFiles resets to this same state
            // before each rebuild.
            lisFileColl.Rows.Count = 1;
			lisFileColl.Rows.Fixed = 1;
			// Removes the designer columns so that the three named columns added below are the
			// only ones; ShowSourceFiles and lisFileColl_CellButtonClick address cells by these
			// names.
			lisFileColl.Cols.Count = 0;
			lisFileColl.KeyActionEnter = KeyActionEnum.None;
			// Row-range selection is what the remove, view and translate handlers rely on when
			// they walk Selection.TopRow to BottomRow.
			lisFileColl.SelectionMode = SelectionModeEnum.RowRange;
			lisFileColl.ShowButtons = ShowButtonsEnum.Always;
			lisFileColl.ExtendLastCol = true;
			// Editing is allowed at grid level only so the ellipsis buttons of the file-name
			// columns work; the "log" column turns editing off for itself.
			lisFileColl.AllowEditing = true;

			lisFileColl.AutoSearch = AutoSearchEnum.FromTop;
			lisFileColl.ShowCellLabels = true;

			lisFileColl.Rows.MinSize = 19;

			lisFileColl.DoubleBuffer = true;

			lisFileColl.AllowDragging = AllowDraggingEnum.None;
			// A sort reorders rows only in the grid, and UserData moves with each row. The next
			// ShowSourceFiles restores the FileColl order.
			lisFileColl.AllowSorting = AllowSortingEnum.SingleColumn;

			// Style focus.
			lisFileColl.Styles.Focus.Border.Width = 2;
			lisFileColl.Styles.Focus.Border.Color = System.Drawing.Color.Red;
			lisFileColl.Styles.Focus.Border.Direction = BorderDirEnum.Vertical;
			lisFileColl.Styles.Focus.BackColor = System.Drawing.SystemColors.Highlight;
			lisFileColl.Styles.Focus.ForeColor = System.Drawing.SystemColors.HighlightText;
			lisFileColl.Styles.EmptyArea.BackColor = SystemColors.Window;

			lisFileColl.Styles.Search.BackColor = Color.DarkViolet;
			lisFileColl.Styles.Search.ForeColor = Color.White;

			// Columns.
			Column column = null;

            // log
            column = lisFileColl.Cols.Add();
			column.Name = "log";
			column.Caption = string.Empty;
			// With an enum data type and the status ImageMap, the cell shows only the status
			// image; ImageAndText false suppresses the enum name.
			column.DataType = typeof(FileItem.TranslateStatusEnum);
			column.ImageAndText = false;
			column.Width = 20;
			column.AllowEditing = false;
			column.AllowResizing = false;
			column.ImageAlign = ImageAlignEnum.LeftCenter;
			column.ImageMap = m_TranslateStatusIcon;

			// sourceFileName
			column = lisFileColl.Cols.Add();
			column.Name = "sourceFileName";
			column.Caption = "Zdroj";
			column.DataType = typeof(string);
			column.Width = 100;
			// The "..." combo list gives the cell an ellipsis button. Pressing it raises
			// CellButtonClick, which opens a viewer instead of a file picker.
			column.ComboList = "...";

			// targetFileName
			column = lisFileColl.Cols.Add();
			column.Name = "targetFileName";
			column.Caption = "Cíl";
			column.DataType = typeof(string);
			column.Width = 70;
			column.ComboList = "...";
			lisFileColl.EndInit();


			//
			// lisModuleColl.
			//
			lisModuleColl.BeginInit();
			// Module grid gets the same header-only start as the file grid, with columns replaced
			// below.
			lisModuleColl.Cols.Count = 0;

			lisModuleColl.Rows.Count = 1;
			lisModuleColl.Rows.Fixed = 1;
			lisModuleColl.Rows.MinSize = 19;

			// Sorting stays off because the row order must match the order of OperationColl. The
			// move up/down handlers compute the new row as the current row plus or minus one.
			lisModuleColl.AllowSorting = AllowSortingEnum.None;
			lisModuleColl.AllowDragging = AllowDraggingEnum.None;

			lisModuleColl.KeyActionEnter = KeyActionEnum.None;
			lisModuleColl.SelectionMode = SelectionModeEnum.RowRange;
			lisModuleColl.ShowButtons = ShowButtonsEnum.Never;
			lisModuleColl.ExtendLastCol = true;
			// Read-only; operation parameters change only through the dialog opened by ModulEdit.
			lisModuleColl.AllowEditing = false;

			lisModuleColl.AutoSearch = AutoSearchEnum.None;

			// Style focus.
			lisModuleColl.Styles.Focus.Border.Width = 2;
			lisModuleColl.Styles.Focus.Border.Color = System.Drawing.Color.Red;
			lisModuleColl.Styles.Focus.Border.Direction = BorderDirEnum.Vertical;
			lisModuleColl.Styles.Focus.BackColor = System.Drawing.SystemColors.Highlight;
			lisModuleColl.Styles.Focus.ForeColor = System.Drawing.SystemColors.HighlightText;
			lisModuleColl.Styles.EmptyArea.BackColor = SystemColors.Window;

			// Columns.
			// name
			column = lisModuleColl.Cols.Add();
			column.Name = "name";
			column.Caption = "Operace";
			column.DataType = typeof(string);
			// Shows the icon that ShowModules places into this column with SetCellImage next to
			// the operation name.
			column.ImageAndText = true;
			column.Width = 210;

            // description
			column = lisModuleColl.Cols.Add();
			column.Name = "description";
			column.Caption = "Popis";
			column.DataType = typeof(string);
			column.Width = 100;
			lisModuleColl.EndInit();

            m_OperationIcon = new Icon(assembly.GetManifestResourceStream("ISOTranslator.Images.operation.ico"));

			// Main menu.
			Shortcut[] shortcut = { Shortcut.None, Shortcut.ShiftF1, Shortcut.ShiftF2, Shortcut.ShiftF3, Shortcut.ShiftF4,
									  Shortcut.ShiftF5, Shortcut.ShiftF6, Shortcut.ShiftF7, Shortcut.ShiftF8, Shortcut.ShiftF9,
									  Shortcut.ShiftF10, Shortcut.ShiftF11, Shortcut.ShiftF12 };
			// Index 0 of shortcut (None) is reserved for overflow, so counting starts at 1. With
			// 13 entries in the array, the first 12 operations get Shift+F1 to Shift+F12. A 13th
			// gets None, and i stays at 13 for the rest. GetCommandByKeyEventArgs matches these
			// shortcuts when a key is pressed in the module grid.
			int i = 1;
			foreach (OperationItem item in OperationCollection.Items)
			{
				C1Command command = new C1Command();
				command.Name = item.Name;
				// The prototype operation is stored on the command. AddOperationModul_Click clones
				// it, so the prototype itself never enters OperationColl.
				command.UserData = item;
				command.Icon = GetImageForOperation(item);
				if (i >= shortcut.Length)
				{
					command.Shortcut = shortcut[ 0 ];
				}
				else
				{
					command.Shortcut = shortcut[ i++ ];
				}
				command.Text = item.Name;
				command.ToolTipText = item.Description;
				// One shared handler serves all operation commands; it tells them apart by the
				// OperationItem in UserData.
				command.Click += new ClickEventHandler(AddOperationModul_Click);
				C1CommandLink link = new C1CommandLink(command);
				MenuModulAdd.CommandLinks.Add(link);
			}

			//
			// Events
			//
			m_Application.OnFileListChanged += new AISOTranslator.FileListChangedCallBack(this.Application_OnFileListChanged);
			m_Application.OnTranslateStatusChanged += new AISOTranslator.TranslateStatusChangedCallBack(this.Application_OnTranslateStatusChanged);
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.groFileColl = new System.Windows.Forms.GroupBox();
            this.lisFileColl = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1ToolBar2 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1ContextMenu1 = new C1.Win.C1Command.C1ContextMenu();
            this.c1CommandLink9 = new C1.Win.C1Command.C1CommandLink();
            this.ISOAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandLink10 = new C1.Win.C1Command.C1CommandLink();
            this.ISORemove = new C1.Win.C1Command.C1Command();
            this.c1CommandLink27 = new C1.Win.C1Command.C1CommandLink();
            this.ISORemoveAll = new C1.Win.C1Command.C1Command();
            this.c1CommandLink47 = new C1.Win.C1Command.C1CommandLink();
            this.ISOSelectAll = new C1.Win.C1Command.C1Command();
            this.c1CommandLink39 = new C1.Win.C1Command.C1CommandLink();
            this.ISOViewNative = new C1.Win.C1Command.C1Command();
            this.c1CommandLink45 = new C1.Win.C1Command.C1CommandLink();
            this.TargetViewNative = new C1.Win.C1Command.C1Command();
            this.c1CommandLink46 = new C1.Win.C1Command.C1CommandLink();
            this.LogView = new C1.Win.C1Command.C1Command();
            this.mnuFile = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink11 = new C1.Win.C1Command.C1CommandLink();
            this.Exit = new C1.Win.C1Command.C1Command();
            this.MenuHelp = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.HelpForApplication = new C1.Win.C1Command.C1Command();
            this.c1CommandLink7 = new C1.Win.C1Command.C1CommandLink();
            this.ProgramOnWWW = new C1.Win.C1Command.C1Command();
            this.c1CommandLink8 = new C1.Win.C1Command.C1CommandLink();
            this.About = new C1.Win.C1Command.C1Command();
            this.ProjectNew = new C1.Win.C1Command.C1Command();
            this.ProjectSave = new C1.Win.C1Command.C1Command();
            this.ProjectOpen = new C1.Win.C1Command.C1Command();
            this.MenuISO = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink13 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink14 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink15 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink16 = new C1.Win.C1Command.C1CommandLink();
            this.MenuModuly = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink18 = new C1.Win.C1Command.C1CommandLink();
            this.MenuModulAdd = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink20 = new C1.Win.C1Command.C1CommandLink();
            this.ModulRemove = new C1.Win.C1Command.C1Command();
            this.c1CommandLink21 = new C1.Win.C1Command.C1CommandLink();
            this.ModulEdit = new C1.Win.C1Command.C1Command();
            this.c1CommandLink22 = new C1.Win.C1Command.C1CommandLink();
            this.ModulMoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLink23 = new C1.Win.C1Command.C1CommandLink();
            this.ModulMoveDown = new C1.Win.C1Command.C1Command();
            this.MenuTranslator = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink25 = new C1.Win.C1Command.C1CommandLink();
            this.TranslateSelected = new C1.Win.C1Command.C1Command();
            this.c1CommandLink26 = new C1.Win.C1Command.C1CommandLink();
            this.TranslateAll = new C1.Win.C1Command.C1Command();
            this.c1ContextMenu2 = new C1.Win.C1Command.C1ContextMenu();
            this.c1CommandLink19 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink40 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink41 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink48 = new C1.Win.C1Command.C1CommandLink();
            this.ModulSelectAll = new C1.Win.C1Command.C1Command();
            this.c1CommandLink42 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink43 = new C1.Win.C1Command.C1CommandLink();
            this.ISOAddDirectory = new C1.Win.C1Command.C1Command();
            this.lisModuleColl = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1CommandLink29 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink49 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink28 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink32 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink38 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink44 = new C1.Win.C1Command.C1CommandLink();
            this.c1MainMenu1 = new C1.Win.C1Command.C1MainMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink24 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.staBar = new System.Windows.Forms.StatusBar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groModulColl = new System.Windows.Forms.GroupBox();
            this.c1ToolBar3 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink31 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink30 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink33 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink34 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink35 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink36 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink37 = new C1.Win.C1Command.C1CommandLink();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandLink12 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink17 = new C1.Win.C1Command.C1CommandLink();
            this.realPosition1 = new GALMEZA.Forms.RealPosition(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.c1CommandLink50 = new C1.Win.C1Command.C1CommandLink();
            this.groFileColl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lisFileColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lisModuleColl)).BeginInit();
            this.groModulColl.SuspendLayout();
            this.SuspendLayout();
            // 
            // groFileColl
            // 
            this.groFileColl.Controls.Add(this.lisFileColl);
            this.groFileColl.Controls.Add(this.c1ToolBar2);
            this.groFileColl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groFileColl.Location = new System.Drawing.Point(0, 43);
            this.groFileColl.Name = "groFileColl";
            this.groFileColl.Size = new System.Drawing.Size(664, 229);
            this.groFileColl.TabIndex = 0;
            this.groFileColl.TabStop = false;
            this.groFileColl.Text = "Seznam zpracovávaných souborů";
            // 
            // lisFileColl
            // 
            this.lisFileColl.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.c1CommandHolder1.SetC1ContextMenu(this.lisFileColl, this.c1ContextMenu1);
            this.lisFileColl.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.lisFileColl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lisFileColl.Location = new System.Drawing.Point(3, 16);
            this.lisFileColl.Name = "lisFileColl";
            this.lisFileColl.Rows.DefaultSize = 17;
            this.lisFileColl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lisFileColl.Size = new System.Drawing.Size(658, 186);
            this.lisFileColl.TabIndex = 0;
            this.lisFileColl.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.lisFileColl_CellButtonClick);
            this.lisFileColl.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.lisFileColl_AfterRowColChange);
            this.lisFileColl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lisFileColl_KeyDown);
            // 
            // c1ToolBar2
            // 
            this.c1ToolBar2.AutoSize = false;
            this.c1ToolBar2.ButtonLookHorz = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1ToolBar2.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar2.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink29,
            this.c1CommandLink49,
            this.c1CommandLink28,
            this.c1CommandLink32,
            this.c1CommandLink38,
            this.c1CommandLink4,
            this.c1CommandLink44});
            this.c1ToolBar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c1ToolBar2.Location = new System.Drawing.Point(3, 202);
            this.c1ToolBar2.Movable = false;
            this.c1ToolBar2.Name = "c1ToolBar2";
            this.c1ToolBar2.Size = new System.Drawing.Size(658, 24);
            this.c1ToolBar2.Text = "c1ToolBar2";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.mnuFile);
            this.c1CommandHolder1.Commands.Add(this.MenuHelp);
            this.c1CommandHolder1.Commands.Add(this.HelpForApplication);
            this.c1CommandHolder1.Commands.Add(this.ProgramOnWWW);
            this.c1CommandHolder1.Commands.Add(this.About);
            this.c1CommandHolder1.Commands.Add(this.ProjectNew);
            this.c1CommandHolder1.Commands.Add(this.ProjectSave);
            this.c1CommandHolder1.Commands.Add(this.ProjectOpen);
            this.c1CommandHolder1.Commands.Add(this.Exit);
            this.c1CommandHolder1.Commands.Add(this.MenuISO);
            this.c1CommandHolder1.Commands.Add(this.ISOAdd);
            this.c1CommandHolder1.Commands.Add(this.ISORemove);
            this.c1CommandHolder1.Commands.Add(this.ISORemoveAll);
            this.c1CommandHolder1.Commands.Add(this.ISOViewNative);
            this.c1CommandHolder1.Commands.Add(this.MenuModuly);
            this.c1CommandHolder1.Commands.Add(this.MenuModulAdd);
            this.c1CommandHolder1.Commands.Add(this.ModulRemove);
            this.c1CommandHolder1.Commands.Add(this.ModulEdit);
            this.c1CommandHolder1.Commands.Add(this.ModulMoveUp);
            this.c1CommandHolder1.Commands.Add(this.ModulMoveDown);
            this.c1CommandHolder1.Commands.Add(this.MenuTranslator);
            this.c1CommandHolder1.Commands.Add(this.TranslateSelected);
            this.c1CommandHolder1.Commands.Add(this.TranslateAll);
            this.c1CommandHolder1.Commands.Add(this.c1ContextMenu1);
            this.c1CommandHolder1.Commands.Add(this.c1ContextMenu2);
            this.c1CommandHolder1.Commands.Add(this.TargetViewNative);
            this.c1CommandHolder1.Commands.Add(this.LogView);
            this.c1CommandHolder1.Commands.Add(this.ISOSelectAll);
            this.c1CommandHolder1.Commands.Add(this.ModulSelectAll);
            this.c1CommandHolder1.Commands.Add(this.ISOAddDirectory);
            this.c1CommandHolder1.Owner = this;
            this.c1CommandHolder1.SmoothImages = false;
            // 
            // c1ContextMenu1
            // 
            this.c1ContextMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink9,
            this.c1CommandLink50,
            this.c1CommandLink10,
            this.c1CommandLink27,
            this.c1CommandLink47,
            this.c1CommandLink39,
            this.c1CommandLink45,
            this.c1CommandLink46});
            this.c1ContextMenu1.Name = "c1ContextMenu1";
            // 
            // c1CommandLink9
            // 
            this.c1CommandLink9.Command = this.ISOAdd;
            // 
            // ISOAdd
            // 
            this.ISOAdd.Image = ((System.Drawing.Image)(resources.GetObject("ISOAdd.Image")));
            this.ISOAdd.Name = "ISOAdd";
            this.ISOAdd.Text = "&Přidat…";
            this.ISOAdd.Click += new C1.Win.C1Command.ClickEventHandler(this.ISOAdd_Click);
            // 
            // c1CommandLink10
            // 
            this.c1CommandLink10.Command = this.ISORemove;
            this.c1CommandLink10.SortOrder = 2;
            // 
            // ISORemove
            // 
            this.ISORemove.Image = ((System.Drawing.Image)(resources.GetObject("ISORemove.Image")));
            this.ISORemove.Name = "ISORemove";
            this.ISORemove.Text = "&Odstranit";
            this.ISORemove.Click += new C1.Win.C1Command.ClickEventHandler(this.ISORemove_Click);
            // 
            // c1CommandLink27
            // 
            this.c1CommandLink27.Command = this.ISORemoveAll;
            this.c1CommandLink27.SortOrder = 3;
            // 
            // ISORemoveAll
            // 
            this.ISORemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("ISORemoveAll.Image")));
            this.ISORemoveAll.Name = "ISORemoveAll";
            this.ISORemoveAll.Text = "Odstranit &vše…";
            this.ISORemoveAll.Click += new C1.Win.C1Command.ClickEventHandler(this.ISORemoveAll_Click);
            // 
            // c1CommandLink47
            // 
            this.c1CommandLink47.Command = this.ISOSelectAll;
            this.c1CommandLink47.Delimiter = true;
            this.c1CommandLink47.SortOrder = 4;
            // 
            // ISOSelectAll
            // 
            this.ISOSelectAll.Name = "ISOSelectAll";
            this.ISOSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.ISOSelectAll.Text = "Označit &vše";
            this.ISOSelectAll.Click += new C1.Win.C1Command.ClickEventHandler(this.ISOSelectAll_Click);
            // 
            // c1CommandLink39
            // 
            this.c1CommandLink39.Command = this.ISOViewNative;
            this.c1CommandLink39.Delimiter = true;
            this.c1CommandLink39.SortOrder = 5;
            // 
            // ISOViewNative
            // 
            this.ISOViewNative.Image = ((System.Drawing.Image)(resources.GetObject("ISOViewNative.Image")));
            this.ISOViewNative.Name = "ISOViewNative";
            this.ISOViewNative.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.ISOViewNative.Text = "Zdroj";
            this.ISOViewNative.ToolTipText = "Zobrazit obsah vybraného zdrojového souboru.";
            this.ISOViewNative.Click += new C1.Win.C1Command.ClickEventHandler(this.ISOViewNative_Click);
            // 
            // c1CommandLink45
            // 
            this.c1CommandLink45.Command = this.TargetViewNative;
            this.c1CommandLink45.SortOrder = 6;
            // 
            // TargetViewNative
            // 
            this.TargetViewNative.Icon = ((System.Drawing.Icon)(resources.GetObject("TargetViewNative.Icon")));
            this.TargetViewNative.Name = "TargetViewNative";
            this.TargetViewNative.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.TargetViewNative.Text = "Cíl";
            this.TargetViewNative.ToolTipText = "Zobrazit obsah vybraného cílového souboru.";
            this.TargetViewNative.Click += new C1.Win.C1Command.ClickEventHandler(this.TargetViewNative_Click);
            // 
            // c1CommandLink46
            // 
            this.c1CommandLink46.Command = this.LogView;
            this.c1CommandLink46.SortOrder = 7;
            // 
            // LogView
            // 
            this.LogView.Icon = ((System.Drawing.Icon)(resources.GetObject("LogView.Icon")));
            this.LogView.Name = "LogView";
            this.LogView.Shortcut = System.Windows.Forms.Shortcut.F4;
            this.LogView.Text = "Log";
            this.LogView.ToolTipText = "Zobrazit obsah vybraného trasovacího souboru.";
            this.LogView.Click += new C1.Win.C1Command.ClickEventHandler(this.LogView_Click);
            // 
            // mnuFile
            // 
            this.mnuFile.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink11});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&Soubor";
            // 
            // c1CommandLink11
            // 
            this.c1CommandLink11.Command = this.Exit;
            // 
            // Exit
            // 
            this.Exit.Image = ((System.Drawing.Image)(resources.GetObject("Exit.Image")));
            this.Exit.Name = "Exit";
            this.Exit.Text = "&Konec";
            this.Exit.Click += new C1.Win.C1Command.ClickEventHandler(this.Exit_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink6,
            this.c1CommandLink7,
            this.c1CommandLink8});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Text = "Nápo&věda";
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.Command = this.HelpForApplication;
            // 
            // HelpForApplication
            // 
            this.HelpForApplication.Image = ((System.Drawing.Image)(resources.GetObject("HelpForApplication.Image")));
            this.HelpForApplication.Name = "HelpForApplication";
            this.HelpForApplication.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.HelpForApplication.Text = "Nápo&věda pro {0}";
            this.HelpForApplication.Click += new C1.Win.C1Command.ClickEventHandler(this.HelpForApplication_Click);
            // 
            // c1CommandLink7
            // 
            this.c1CommandLink7.Command = this.ProgramOnWWW;
            // 
            // ProgramOnWWW
            // 
            this.ProgramOnWWW.Image = ((System.Drawing.Image)(resources.GetObject("ProgramOnWWW.Image")));
            this.ProgramOnWWW.Name = "ProgramOnWWW";
            this.ProgramOnWWW.Text = "Program v síti &WWW";
            this.ProgramOnWWW.Click += new C1.Win.C1Command.ClickEventHandler(this.ProgramOnWWW_Click);
            // 
            // c1CommandLink8
            // 
            this.c1CommandLink8.Command = this.About;
            // 
            // About
            // 
            this.About.Name = "About";
            this.About.Text = "&O aplikaci {0}…";
            this.About.Click += new C1.Win.C1Command.ClickEventHandler(this.About_Click);
            // 
            // ProjectNew
            // 
            this.ProjectNew.Image = ((System.Drawing.Image)(resources.GetObject("ProjectNew.Image")));
            this.ProjectNew.Name = "ProjectNew";
            this.ProjectNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.ProjectNew.Text = "&Nový";
            this.ProjectNew.Click += new C1.Win.C1Command.ClickEventHandler(this.ProjectNew_Click);
            // 
            // ProjectSave
            // 
            this.ProjectSave.Image = ((System.Drawing.Image)(resources.GetObject("ProjectSave.Image")));
            this.ProjectSave.Name = "ProjectSave";
            this.ProjectSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.ProjectSave.Text = "&Uložit…";
            this.ProjectSave.Click += new C1.Win.C1Command.ClickEventHandler(this.ProjectSave_Click);
            // 
            // ProjectOpen
            // 
            this.ProjectOpen.Image = ((System.Drawing.Image)(resources.GetObject("ProjectOpen.Image")));
            this.ProjectOpen.Name = "ProjectOpen";
            this.ProjectOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.ProjectOpen.Text = "&Otevřít…";
            this.ProjectOpen.Click += new C1.Win.C1Command.ClickEventHandler(this.ProjectOpen_Click);
            // 
            // MenuISO
            // 
            this.MenuISO.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink13,
            this.c1CommandLink14,
            this.c1CommandLink15,
            this.c1CommandLink16});
            this.MenuISO.Name = "MenuISO";
            this.MenuISO.Text = "ISO soubory";
            // 
            // c1CommandLink13
            // 
            this.c1CommandLink13.Command = this.ISOAdd;
            // 
            // c1CommandLink14
            // 
            this.c1CommandLink14.Command = this.ISORemove;
            this.c1CommandLink14.Delimiter = true;
            // 
            // c1CommandLink15
            // 
            this.c1CommandLink15.Command = this.ISORemoveAll;
            // 
            // c1CommandLink16
            // 
            this.c1CommandLink16.Command = this.ISOViewNative;
            this.c1CommandLink16.Delimiter = true;
            // 
            // MenuModuly
            // 
            this.MenuModuly.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink18,
            this.c1CommandLink20,
            this.c1CommandLink21,
            this.c1CommandLink22,
            this.c1CommandLink23});
            this.MenuModuly.Name = "MenuModuly";
            this.MenuModuly.Text = "&Moduly";
            // 
            // c1CommandLink18
            // 
            this.c1CommandLink18.Command = this.MenuModulAdd;
            // 
            // MenuModulAdd
            // 
            this.MenuModulAdd.Image = ((System.Drawing.Image)(resources.GetObject("MenuModulAdd.Image")));
            this.MenuModulAdd.Name = "MenuModulAdd";
            this.MenuModulAdd.Text = "&Přidat";
            // 
            // c1CommandLink20
            // 
            this.c1CommandLink20.Command = this.ModulRemove;
            // 
            // ModulRemove
            // 
            this.ModulRemove.Image = ((System.Drawing.Image)(resources.GetObject("ModulRemove.Image")));
            this.ModulRemove.Name = "ModulRemove";
            this.ModulRemove.Text = "&Odstranit";
            this.ModulRemove.Click += new C1.Win.C1Command.ClickEventHandler(this.ModulRemove_Click);
            // 
            // c1CommandLink21
            // 
            this.c1CommandLink21.Command = this.ModulEdit;
            // 
            // ModulEdit
            // 
            this.ModulEdit.Image = ((System.Drawing.Image)(resources.GetObject("ModulEdit.Image")));
            this.ModulEdit.Name = "ModulEdit";
            this.ModulEdit.Text = "&Nastavit…";
            this.ModulEdit.Click += new C1.Win.C1Command.ClickEventHandler(this.ModulEdit_Click);
            // 
            // c1CommandLink22
            // 
            this.c1CommandLink22.Command = this.ModulMoveUp;
            this.c1CommandLink22.Delimiter = true;
            // 
            // ModulMoveUp
            // 
            this.ModulMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("ModulMoveUp.Image")));
            this.ModulMoveUp.Name = "ModulMoveUp";
            this.ModulMoveUp.Text = "Posunout &vzhůru";
            this.ModulMoveUp.Click += new C1.Win.C1Command.ClickEventHandler(this.ModulMoveUp_Click);
            // 
            // c1CommandLink23
            // 
            this.c1CommandLink23.Command = this.ModulMoveDown;
            // 
            // ModulMoveDown
            // 
            this.ModulMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("ModulMoveDown.Image")));
            this.ModulMoveDown.Name = "ModulMoveDown";
            this.ModulMoveDown.Text = "Posunout &dolů";
            this.ModulMoveDown.Click += new C1.Win.C1Command.ClickEventHandler(this.ModulMoveDown_Click);
            // 
            // MenuTranslator
            // 
            this.MenuTranslator.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink25,
            this.c1CommandLink26});
            this.MenuTranslator.Name = "MenuTranslator";
            this.MenuTranslator.Text = "&Konverze";
            // 
            // c1CommandLink25
            // 
            this.c1CommandLink25.Command = this.TranslateSelected;
            // 
            // TranslateSelected
            // 
            this.TranslateSelected.Image = ((System.Drawing.Image)(resources.GetObject("TranslateSelected.Image")));
            this.TranslateSelected.Name = "TranslateSelected";
            this.TranslateSelected.Shortcut = System.Windows.Forms.Shortcut.F8;
            this.TranslateSelected.Text = "Spustit pro vybrané";
            this.TranslateSelected.Click += new C1.Win.C1Command.ClickEventHandler(this.TranslateSelected_Click);
            // 
            // c1CommandLink26
            // 
            this.c1CommandLink26.Command = this.TranslateAll;
            // 
            // TranslateAll
            // 
            this.TranslateAll.Image = ((System.Drawing.Image)(resources.GetObject("TranslateAll.Image")));
            this.TranslateAll.Name = "TranslateAll";
            this.TranslateAll.Shortcut = System.Windows.Forms.Shortcut.F9;
            this.TranslateAll.Text = "Spustit";
            this.TranslateAll.Click += new C1.Win.C1Command.ClickEventHandler(this.TranslateAll_Click);
            // 
            // c1ContextMenu2
            // 
            this.c1ContextMenu2.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink19,
            this.c1CommandLink40,
            this.c1CommandLink41,
            this.c1CommandLink48,
            this.c1CommandLink42,
            this.c1CommandLink43});
            this.c1ContextMenu2.Name = "c1ContextMenu2";
            // 
            // c1CommandLink19
            // 
            this.c1CommandLink19.Command = this.MenuModulAdd;
            // 
            // c1CommandLink40
            // 
            this.c1CommandLink40.Command = this.ModulRemove;
            // 
            // c1CommandLink41
            // 
            this.c1CommandLink41.Command = this.ModulEdit;
            // 
            // c1CommandLink48
            // 
            this.c1CommandLink48.Command = this.ModulSelectAll;
            this.c1CommandLink48.Delimiter = true;
            // 
            // ModulSelectAll
            // 
            this.ModulSelectAll.Name = "ModulSelectAll";
            this.ModulSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.ModulSelectAll.Text = "Označit &vše";
            this.ModulSelectAll.Click += new C1.Win.C1Command.ClickEventHandler(this.ModulSelectAll_Click);
            // 
            // c1CommandLink42
            // 
            this.c1CommandLink42.Command = this.ModulMoveUp;
            this.c1CommandLink42.Delimiter = true;
            // 
            // c1CommandLink43
            // 
            this.c1CommandLink43.Command = this.ModulMoveDown;
            // 
            // ISOAddDirectory
            // 
            this.ISOAddDirectory.Icon = ((System.Drawing.Icon)(resources.GetObject("ISOAddDirectory.Icon")));
            this.ISOAddDirectory.Name = "ISOAddDirectory";
            this.ISOAddDirectory.Text = "Přidat adresář…";
            this.ISOAddDirectory.Click += new C1.Win.C1Command.ClickEventHandler(this.ISOAddDirectory_Click);
            // 
            // lisModuleColl
            // 
            this.lisModuleColl.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.c1CommandHolder1.SetC1ContextMenu(this.lisModuleColl, this.c1ContextMenu2);
            this.lisModuleColl.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.lisModuleColl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lisModuleColl.Location = new System.Drawing.Point(3, 16);
            this.lisModuleColl.Name = "lisModuleColl";
            this.lisModuleColl.Rows.DefaultSize = 17;
            this.lisModuleColl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lisModuleColl.Size = new System.Drawing.Size(658, 125);
            this.lisModuleColl.TabIndex = 0;
            this.lisModuleColl.DoubleClick += new System.EventHandler(this.lisModuleColl_DoubleClick);
            this.lisModuleColl.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.lisModuleColl_AfterRowColChange);
            this.lisModuleColl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lisModuleColl_KeyDown);
            // 
            // c1CommandLink29
            // 
            this.c1CommandLink29.Command = this.ISOAdd;
            this.c1CommandLink29.ToolTipText = "Přidat soubory do seznamu.";
            // 
            // c1CommandLink49
            // 
            this.c1CommandLink49.Command = this.ISOAddDirectory;
            this.c1CommandLink49.SortOrder = 1;
            this.c1CommandLink49.ToolTipText = "Přidat všechny soubory v adresáři do seznamu.";
            // 
            // c1CommandLink28
            // 
            this.c1CommandLink28.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink28.Command = this.ISORemove;
            this.c1CommandLink28.Delimiter = true;
            this.c1CommandLink28.SortOrder = 2;
            this.c1CommandLink28.ToolTipText = "Odstranit ze seznamu všechny vybrané soubory.";
            // 
            // c1CommandLink32
            // 
            this.c1CommandLink32.Command = this.ISORemoveAll;
            this.c1CommandLink32.Delimiter = true;
            this.c1CommandLink32.SortOrder = 3;
            this.c1CommandLink32.ToolTipText = "Odstranit ze seznamu všechny soubory.";
            // 
            // c1CommandLink38
            // 
            this.c1CommandLink38.Command = this.ISOViewNative;
            this.c1CommandLink38.Delimiter = true;
            this.c1CommandLink38.SortOrder = 4;
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.TargetViewNative;
            this.c1CommandLink4.SortOrder = 5;
            // 
            // c1CommandLink44
            // 
            this.c1CommandLink44.Command = this.LogView;
            this.c1CommandLink44.SortOrder = 6;
            // 
            // c1MainMenu1
            // 
            this.c1MainMenu1.CommandHolder = this.c1CommandHolder1;
            this.c1MainMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink24,
            this.c1CommandLink5});
            this.c1MainMenu1.Dock = System.Windows.Forms.DockStyle.Top;
            this.c1MainMenu1.Location = new System.Drawing.Point(0, 0);
            this.c1MainMenu1.Name = "c1MainMenu1";
            this.c1MainMenu1.Size = new System.Drawing.Size(664, 19);
            this.c1MainMenu1.Text = "c1MainMenu1";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.mnuFile;
            // 
            // c1CommandLink24
            // 
            this.c1CommandLink24.Command = this.MenuTranslator;
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.MenuHelp;
            // 
            // staBar
            // 
            this.staBar.Location = new System.Drawing.Point(0, 444);
            this.staBar.Name = "staBar";
            this.staBar.Size = new System.Drawing.Size(664, 18);
            this.staBar.TabIndex = 3;
            this.staBar.Tag = "Připraveno.";
            this.staBar.Text = "Připraveno.";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 272);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(664, 4);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // groModulColl
            // 
            this.groModulColl.Controls.Add(this.lisModuleColl);
            this.groModulColl.Controls.Add(this.c1ToolBar3);
            this.groModulColl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groModulColl.Location = new System.Drawing.Point(0, 276);
            this.groModulColl.Name = "groModulColl";
            this.realPosition1.SetRestoreLocation(this.groModulColl, true);
            this.groModulColl.Size = new System.Drawing.Size(664, 168);
            this.groModulColl.TabIndex = 2;
            this.groModulColl.TabStop = false;
            this.groModulColl.Text = "Řetězec operací";
            // 
            // c1ToolBar3
            // 
            this.c1ToolBar3.AutoSize = false;
            this.c1ToolBar3.ButtonLookHorz = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1ToolBar3.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar3.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink3,
            this.c1CommandLink31,
            this.c1CommandLink30,
            this.c1CommandLink33,
            this.c1CommandLink34,
            this.c1CommandLink35,
            this.c1CommandLink36,
            this.c1CommandLink37});
            this.c1ToolBar3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c1ToolBar3.Location = new System.Drawing.Point(3, 141);
            this.c1ToolBar3.Movable = false;
            this.c1ToolBar3.Name = "c1ToolBar3";
            this.c1ToolBar3.Size = new System.Drawing.Size(658, 24);
            this.c1ToolBar3.Text = "c1ToolBar3";
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink3.Command = this.ProjectNew;
            // 
            // c1CommandLink31
            // 
            this.c1CommandLink31.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink31.Command = this.ProjectOpen;
            // 
            // c1CommandLink30
            // 
            this.c1CommandLink30.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink30.Command = this.ProjectSave;
            // 
            // c1CommandLink33
            // 
            this.c1CommandLink33.Command = this.MenuModulAdd;
            this.c1CommandLink33.Delimiter = true;
            // 
            // c1CommandLink34
            // 
            this.c1CommandLink34.Command = this.ModulRemove;
            this.c1CommandLink34.Delimiter = true;
            // 
            // c1CommandLink35
            // 
            this.c1CommandLink35.Command = this.ModulEdit;
            this.c1CommandLink35.Delimiter = true;
            // 
            // c1CommandLink36
            // 
            this.c1CommandLink36.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink36.Command = this.ModulMoveUp;
            this.c1CommandLink36.Delimiter = true;
            // 
            // c1CommandLink37
            // 
            this.c1CommandLink37.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink37.Command = this.ModulMoveDown;
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.AutoSize = false;
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink12,
            this.c1CommandLink17});
            this.c1ToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.c1ToolBar1.Location = new System.Drawing.Point(0, 19);
            this.c1ToolBar1.Movable = false;
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.c1ToolBar1.Size = new System.Drawing.Size(664, 24);
            this.c1ToolBar1.Text = "c1ToolBar1";
            // 
            // c1CommandLink12
            // 
            this.c1CommandLink12.Command = this.TranslateSelected;
            // 
            // c1CommandLink17
            // 
            this.c1CommandLink17.Command = this.TranslateAll;
            // 
            // c1CommandLink50
            // 
            this.c1CommandLink50.Command = this.ISOAddDirectory;
            this.c1CommandLink50.SortOrder = 1;
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(664, 462);
            this.Controls.Add(this.groFileColl);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groModulColl);
            this.Controls.Add(this.c1ToolBar1);
            this.Controls.Add(this.staBar);
            this.Controls.Add(this.c1MainMenu1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.realPosition1.SetRestoreLocation(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groFileColl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lisFileColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lisModuleColl)).EndInit();
            this.groModulColl.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        #region Main

        /// <summary>
        /// Windows Forms requires a single-threaded apartment for the UI thread, for example for
        /// the common file and folder dialogs used here.
        /// </summary>
        [STAThread]
		static void Main() 
		{
			// Must be called before any form is created for visual styles to apply.
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}

		#endregion

		#region  Commands for File
		//
		//   -----------------------
		//   File
		//   -----------------------
		//
		
		/// <summary>
		/// Show About Dialog Box
		/// </summary>
		private void About_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// New Cursor
			this.Cursor = Cursors.AppStarting;

			// Show AboutDialog.
			frmAboutFormWithLicence.ShowAboutWithLicence();

			// Old Cursor
			this.Cursor = Cursors.Default;
		}
		
		/// <summary>
		/// Exit
		/// </summary>
		private void Exit_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Close raises Closing, where Form1_Closing can cancel the exit through Confirm when
			// operation settings are unsaved.
			this.Close();
		}

		#endregion 

		#region  Commands for File / Project
		//
		//   -------------------------------
		//   File / Project
		//   -------------------------------
		//

		/// <summary>
		/// New Project
		/// </summary>
		private void ProjectNew_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The collection is cleared only when Confirm returns true, meaning there was nothing
			// to save, the user declined, or the save succeeded.
			if (Confirm("Nový projekt")) {
				m_Application.ClearOperationColl();
				ShowModules();
			}
		}	
	
		/// <summary>
		/// Load Operation list.
		/// </summary>
		private void ProjectOpen_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Checked before the dialog opens so the user can save the current chain before it is
			// replaced.
			if (Confirm("Otevřít projekt")) {
			
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Title = "Otevřít projekt";
				dlg.Filter = AISOTranslator.ProjectFilter;
				dlg.RestoreDirectory = true;
				dlg.ValidateNames = true;
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				dlg.InitialDirectory = m_Application.LastProjectFileName;
				dlg.FileName = m_Application.LastProjectFileName;

				// The loaded chain becomes visible only through the ShowModules call that follows
				// the load.
				DialogResult result = dlg.ShowDialog();
				if (result == DialogResult.OK) {
					// Set new cursor.
					this.Cursor = Cursors.WaitCursor;

					// Load project
					m_Application.LoadOperationColl(dlg.FileName);

					ShowModules();
					lisModuleColl.Focus();
					
					// Set old cursor.
					this.Cursor = Cursors.Default;
				}
			
			}
		}
	
		/// <summary>
		/// Save Operation list.
		/// </summary>
		private void ProjectSave_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Also reached from Confirm through PerformClick. Confirm then reads
			// OperationCollChanged to learn whether a save happened, so cancelling this dialog
			// makes Confirm stop the pending action.
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Uložit projekt";
			dlg.Filter = AISOTranslator.ProjectFilter;
			dlg.RestoreDirectory = true;
			dlg.ValidateNames = true;
			dlg.CheckPathExists = true;
			dlg.InitialDirectory = m_Application.LastProjectFileName;
			dlg.FileName = m_Application.LastProjectFileName;

			DialogResult result = dlg.ShowDialog();
			if (result == DialogResult.OK) {
				// Set new cursor.
				this.Cursor = Cursors.WaitCursor;

				// Save project.
				m_Application.SaveOperationColl(dlg.FileName);

				// Set old cursor.
				this.Cursor = Cursors.Default;
			}
		}	

		#endregion
		
		#region Commands for ISO Files
		//
		//   -------------------------------
		//   ISO Files
		//   -------------------------------
		//

		/// <summary>
		/// Add ISO Files.
		/// </summary>
		private void ISOAdd_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Multiselect lets one pick add many files; the last directory is kept in
			// m_Application for the next dialog.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Vybrat ISO soubory";
			dlg.Filter = AISOTranslator.AllFilter;
			dlg.RestoreDirectory = true;
			dlg.ValidateNames = true;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Multiselect = true;
			dlg.InitialDirectory = m_Application.LastISODirectory;

			// An exception from the dialog or from adding files is shown in a message box titled
			// like the dialog instead of leaving the handler.
			try {
				DialogResult result = dlg.ShowDialog(this);

				if (result == DialogResult.OK) {

					// Maybe duplicate files.
					string duplicateFiles = null;

					// Keep last directory.
					m_Application.LastISODirectory = Path.GetDirectoryName(dlg.FileNames[0]);

					// Add files into list.
					FileItem item;
					// A null from AddFile is treated as a duplicate; such files are collected for
					// one warning shown after the grid is rebuilt.
					foreach (string sourceFileName in dlg.FileNames) {
						item = m_Application.AddFile(sourceFileName);
						if (item == null)
						{
							// The duplicate list is capped. Names are appended while it is under
							// 500 characters, then a single "..." line is added once, and later
							// names are dropped because of the EndsWith check. The list can exceed
							// 500 by one name.
							if (duplicateFiles == null) {
								duplicateFiles = string.Format(" \"{0}\"", sourceFileName);
							}
							else if (duplicateFiles.Length < 500) {
								duplicateFiles += string.Format("\r\n \"{0}\"", sourceFileName);
							}
							else if (! duplicateFiles.EndsWith("\r\n...")) {
								duplicateFiles += "\r\n...";
							}
						}
					}

					// Show changes.
					int firstIndex = lisFileColl.Rows.Count;
					// firstIndex is the row count before the rebuild. With one header row and N
					// old files it is N+1, the row just past the old ones, which SetRowSafe then
					// selects.
					ShowSourceFiles();
					lisFileColl.Focus();
					lisFileColl.SetRowSafe(firstIndex);

					// Duplicate files.
					if (duplicateFiles != null){
						MessageBox.Show(this, "Soubory v seznamu již existují.\r\n\r\nDuplicitní soubory:\r\n" + duplicateFiles + "\r\n\r\nDuplicitní soubory nebyly přidány.", "Přidat soubor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, dlg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as ISOAdd_Click, but the files come from one chosen folder.
		/// </summary>
		private void ISOAddDirectory_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.SelectedPath = m_Application.LastISODirectory;
			dlg.Description = "Všechny soubory z vybraného adresáře budou přidány do Seznamu zpracovávaných souborů.";
			dlg.ShowNewFolderButton = false;

			if (dlg.ShowDialog(this) == DialogResult.OK) {

				// Maybe duplicate files.
				string duplicateFiles = null;

				// Add files into list.
				m_Application.LastISODirectory = dlg.SelectedPath;
				FileItem item;
				// Directory.GetFiles with only a path returns every file in that folder, with no
				// filter and no subfolders.
				foreach (string sourceFileName in Directory.GetFiles(m_Application.LastISODirectory)) {
					item = m_Application.AddFile(sourceFileName);
					if (item == null)
					{
						if (duplicateFiles == null) {
							duplicateFiles = string.Format(" \"{0}\"", sourceFileName);
						}
						else if (duplicateFiles.Length < 500) {
							duplicateFiles += string.Format("\r\n \"{0}\"", sourceFileName);
						}
						else if (! duplicateFiles.EndsWith("\r\n...")) {
							duplicateFiles += "\r\n...";
						}
					}
				}

				// Show changes.
				int firstIndex = lisFileColl.Rows.Count;
				ShowSourceFiles();
				lisFileColl.Focus();
				lisFileColl.SetRowSafe(firstIndex);

				// Duplicate files.
				if (duplicateFiles != null){
					MessageBox.Show(this, "Soubory v seznamu již existují.\r\n\r\nDuplicitní soubory:\r\n" + duplicateFiles + "\r\n\r\nDuplicitní soubory nebyly přidány.", "Přidat soubor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void ISOSelectAll_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
            lisFileColl.SelectAllRows();
        }

		/// <summary>
		/// Remove selected ISO File.
		/// </summary>
		private void ISORemove_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Starting from Yes means a single-cell selection is removed without a question; only
			// a larger selection asks first.
			DialogResult result = DialogResult.Yes;

			// message only to range of cells.
			CellRange range = lisFileColl.Selection;
			if (! range.IsSingleCell) {
				result = MessageBox.Show(this, "Chystáte se odstranit ze seznamu větší počet souborů.\r\n\r\nMám pokračovat?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}

			if (result == DialogResult.Yes) {
				// Remove all selected rows.
				CellRange sel = lisFileColl.Selection;
				// Each selected row's FileItem is handed to RemoveFile; the as-cast gives null for
				// a row without a FileItem.
				for (int i = sel.TopRow; i <= lisFileColl.Selection.BottomRow; i++) {
					m_Application.RemoveFile(lisFileColl.Rows[i].UserData as FileItem);
				}

				// Show changes.
				int firstIndex = lisFileColl.Row;
				// The grid is rebuilt after all removals, and then the same row index as the
				// cursor had is selected again.
				ShowSourceFiles();
				lisFileColl.SetRowSafe(firstIndex);
			}
		}

		/// <summary>
		/// Remove all ISO Files form list.
		/// </summary>
		private void ISORemoveAll_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Clearing everything always asks, whatever the selection.
			if (MessageBox.Show(this, "Chystáte se odstranit ze seznamu všechny soubory.\r\n\r\nMám pokračovat?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				m_Application.ClearFileColl();
				ShowSourceFiles();
			}
		}

		/// <summary>
		/// View source ISO file. 
		/// </summary>
		private void ISOViewNative_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Show all selected rows.
			CellRange sel = lisFileColl.Selection;
			// Opens one non-modal viewer per selected row whose source file exists on disk; rows
			// with missing files are skipped without a message.
			for (int i = sel.TopRow; i <= lisFileColl.Selection.BottomRow; i++) {
				FileItem item = lisFileColl.Rows[i].UserData as FileItem;
				if (item != null && File.Exists(item.SourceFileName)) {
					frmNativeView dlg = new frmNativeView(item.SourceFileName, sourceForeColor, sourceBackColor);
					dlg.Show();
				}
			}
		}
	
		#endregion

		#region Commands for Modules
		//
		//   -------------------------------
		//   Modules
		//   -------------------------------
		//

		/// <summary>
		/// Remove selected module.
		/// </summary>
		private void ModulRemove_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Same pattern as ISORemove_Click: a question only when more than a single cell is
			// selected.
			DialogResult result = DialogResult.Yes;

			// message only to range of cells.
			CellRange range = lisModuleColl.Selection;
			if (!range.IsSingleCell)
			{
				result = MessageBox.Show(this, "Chystáte se odstranit ze seznamu větší počet modulů.\r\n\r\nMám pokračovat?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}

			if (result == DialogResult.Yes)
			{

				// Remove all selected rows.
				CellRange sel = lisModuleColl.Selection;
				for (int i = sel.TopRow; i <= lisModuleColl.Selection.BottomRow; i++)
				{
					// Removal goes through m_Application, and the grid is rebuilt once after the
					// loop.
					m_Application.RemoveOperation(lisModuleColl.Rows[i].UserData as OperationItem);
				}

				// Show changes.
				int firstIndex = lisModuleColl.Row;
				ShowModules();
				lisModuleColl.SetRowSafe(firstIndex);
			}
		}

        /// <summary>
        /// Ctrl+A here is the module grid's counterpart of ISOSelectAll.
        /// </summary>
        private void ModulSelectAll_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            lisModuleColl.SelectAllRows();
        }

		/// <summary>
		/// Edit parameters of selected module.
		/// </summary>
		private void ModulEdit_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The current operation may be null. GetDialogByOperation then returns null as well,
			// as it does for operation types without a dialog, and nothing opens.
			OperationItem item = GetCurrentOperationModul();
			Form dlg = GetDialogByOperation(item, false);
			if (dlg != null) {
				DialogResult result = dlg.ShowDialog();
				if (result == DialogResult.OK) {
					int index = lisModuleColl.Row;
					// Marks the chain as changed, so that Confirm asks before it is discarded.
					m_Application.SetModuleCollChange();
					ShowModules();
					lisModuleColl.SetRowSafe(index);
				}
				// Modal dialogs are not disposed on close, so each one is disposed here after use.
				dlg.Dispose();
			}
		}

        /// <summary>
        /// Move up selected module.
        /// </summary>
        private void ModulMoveUp_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
			// The target row is computed before the move. For example, an operation on row 3 ends
			// on row 2. The grid is rebuilt only if the move succeeded.
			int prevIndex = lisModuleColl.Row - 1;
			bool res = m_Application.OperationMoveUp(GetCurrentOperationModul());
			if (res) {
				ShowModules();
				lisModuleColl.SetRowSafe(prevIndex);
			}
		}

		/// <summary>
		/// Move down selected module.
		/// </summary>
		private void ModulMoveDown_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Mirror of ModulMoveUp_Click; an operation on row 3 ends on row 4.
			int nextIndex = lisModuleColl.Row + 1;
			bool res = m_Application.OperationMoveDown(GetCurrentOperationModul());
			if (res) {
				ShowModules();
				lisModuleColl.SetRowSafe(nextIndex);
			}
		}


		#endregion

		#region Commands for Operate the files.
		//
		//   -------------------------------
		//   Operate
		//   -------------------------------
		//

		/// <summary>
		/// Translate selected row(s).
		/// </summary>
		private void TranslateSelected_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// OperatePrepare can stop the run when the user rejects an unusual first or last
			// operation.
			if (OperatePrepare()) {
				this.Cursor = Cursors.WaitCursor;

				// Create list for all seleccted row.
				ArrayList list = new ArrayList();

				CellRange sel = lisFileColl.Selection;
				// Only rows carrying a FileItem are collected, so a header row inside the range
				// adds nothing.
				for (int i = sel.TopRow; i <= lisFileColl.Selection.BottomRow; i++) {
					FileItem item = lisFileColl.Rows[i].UserData as FileItem;
					if (item != null) {
						list.Add(item);
					}
				}

				int prevIndex = lisFileColl.Row;
				// During processing, OnTranslateStatusChanged updates single rows and the status
				// bar; the full rebuild afterwards shows the final state.
				m_Application.Operate(list);
				ShowSourceFiles();
				lisFileColl.SetRowSafe(prevIndex);

				// Restores the idle status text kept in the status bar's Tag.
				staBar.Text = staBar.Tag.ToString();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Translate all files in collection.
		/// </summary>
		private void TranslateAll_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Same flow as TranslateSelected_Click, but Operate receives no list of files.
			if (OperatePrepare()) {
				this.Cursor = Cursors.WaitCursor;

				int prevIndex = lisFileColl.Row;
				m_Application.Operate();
				ShowSourceFiles();
				lisFileColl.SetRowSafe(prevIndex);

				staBar.Text = staBar.Tag.ToString();
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region  Commands for Help
		//
		//   -------------------------------
		//   Help
		//   -------------------------------
		//
		
		/// <summary>
		/// Show Help.
		/// </summary>
		private void HelpForApplication_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// New Cursor
			this.Cursor = Cursors.WaitCursor;
			// Opens the help file set in helpProvider1 from MyAssembly at its table of contents.
			Help.ShowHelp(this, helpProvider1.HelpNamespace, System.Windows.Forms.HelpNavigator.TableOfContents );
			
			// Old Cursor
			this.Cursor = Cursors.Default;
		}
		
		/// <summary>
		/// Run default browser for application HomePage.
		/// </summary>
		private void ProgramOnWWW_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// New Cursor
			this.Cursor = Cursors.AppStarting;

			// Show web page from properties.
			MyAssembly.ShowAppInfoOnWEB();

			// Old Cursor
			this.Cursor = Cursors.Default;
		}
		#endregion

		#region  Commands for Popup
		//
		//   ---------------------------
		//   Dynamic Popup commands
		//   ---------------------------
		//

		/// <summary>
		/// Add selected operation module to collection. Show dialog if operation is Editable.
		/// </summary>
		private void AddOperationModul_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Events both from menu or popup menu. Item is in UserData.
			OperationItem item = null;
			// In both cases the OperationItem comes from the UserData that the constructor placed
			// on the command.
			if (e.CallerLink == null){
				// From menu
				item = (sender as C1Command).UserData as OperationItem;
			} else {
				// From popup.
				item = e.CallerLink.Command.UserData as OperationItem;
			}

			// Starting from OK means operations without a dialog are added at once. Those with a
			// dialog are added only if it closes with OK, and a cancelled clone is dropped.
			DialogResult result = DialogResult.OK;
			if (item != null)
			{
				// Clone to new operation.
				OperationItem clone = item.Clone() as OperationItem;

				// Show dialog if Form exists.
				Form dlg = GetDialogByOperation(clone, true);
				// The dialog edits the clone, so the prototype on the menu command keeps its
				// defaults for the next add.
				if (dlg != null) {
					result = dlg.ShowDialog();
					dlg.Dispose();
				}

				// Add new and show changes.
				if (result == DialogResult.OK) {
					// After adding, the grid is rebuilt and the cursor is moved toward the end,
					// where the new row is expected.
					m_Application.AddOperation(clone);
					ShowModules();
					lisModuleColl.SetRowSafe(lisModuleColl.Rows.Count);
					lisModuleColl.Focus();
				}
			}
		}

		#endregion

		#region Commands for History (Log), View

        #region Log

        /// <summary>
        /// Opens one protocol window per selected row that has a non-empty log; rows without a
        /// FileItem or log are skipped.
        /// </summary>
        private void LogView_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Show all selected rows.
			CellRange sel = lisFileColl.Selection;
			for (int i = sel.TopRow; i <= lisFileColl.Selection.BottomRow; i++) {
				FileItem item = lisFileColl.Rows[i].UserData as FileItem;
				if (item != null && ! item.IsLogEmpty) {
					frmProtocol dlg = new frmProtocol(item.LogString);
					dlg.Show();
				}
			}
		}

		/// <summary>
		/// Same as ISOViewNative_Click but for the target file, using the target colour pair.
		/// </summary>
		private void TargetViewNative_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Show all selected rows.
			CellRange sel = lisFileColl.Selection;
			for (int i = sel.TopRow; i <= lisFileColl.Selection.BottomRow; i++) {
				FileItem item = lisFileColl.Rows[i].UserData as FileItem;
				if (item != null && File.Exists(item.TargetFileName)) {
					frmNativeView dlg = new frmNativeView(item.TargetFileName, targetForeColor, targetBackColor);
					dlg.Show();
				}
			}
		}

		#endregion

		#endregion

		#region  Methods / private
		//
		// Methods / private
		//

		/// <summary>
		/// Ckeck correct order operation in collection.
		/// </summary>
		bool OperatePrepare(){
			// Create message.
			string message = string.Empty;
			// Each failed check appends one line. Example: first operation not Open but last is
			// Save gives one line and a question. Both checks passing leave the message empty, and
			// the run goes on without asking.
			message += m_Application.IsFirstOperationIsOperationOpen ? string.Empty : "\r\n - první operace není 'Otevřít'";
			message += m_Application.IsLastOperationIsOperationSave ? string.Empty : "\r\n - poslední operace není 'Uložit'";

			if(message.Length > 0) {
				message = "Při kontrole seznamu operací bylo zjištěno, že:" + message + 
					"\r\n\r\nTyto skutečnosti nemusí být na závadu, přesto jsou nezvyklé." +
					"\r\n\r\nMám pokračovat?";

				DialogResult result = MessageBox.Show(this, message, "Kontrola seznamu operací", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				return result == DialogResult.Yes;
			}
			
			return true;
		}

		/// <summary>
		/// Get dialog depended on of operation. If dialog is no found retur nullptr. 
		/// </summary>
		private Form GetDialogByOperation(OperationItem item, bool isNew) 
		{
			// Picks the edit form by runtime type, and the first matching is-test wins. A null
			// item or a type not listed, such as OperationOpen, yields null. Only the save form
			// also receives m_Application.
			Form ret = null;
			if (item is OperationSave){
				ret = new frmOperationSave(item as OperationSave, isNew, m_Application);
			}
			else if (item is OperationChangeSiteCode){
				ret = new frmOperationChangeSiteCode(item as OperationChangeSiteCode, isNew);
			}
			else if (item is OperationChangeMeasurandCode){
				ret = new frmOperationChangeMeasurandCode(item as OperationChangeMeasurandCode, isNew);
			}
			else if (item is OperationRemoveMeasurand){
				ret = new frmOperationRemoveMeasurand(item as OperationRemoveMeasurand, isNew);
			}
			else if (item is OperationRemoveMeasurandExceptMeasurandColl){
				ret = new frmOperationRemoveMeasurandExceptMeasurandColl(item as OperationRemoveMeasurandExceptMeasurandColl, isNew);
			}
			else if (item is OperationChangeComment){
				ret = new frmOperationChangeComment(item as OperationChangeComment, isNew);
			}
			else if (item is OperationChangeData){
				ret = new frmOperationChangeData(item as OperationChangeData, isNew);
			}
			else if (item is OperationChangeDataSupplierRecord){
				ret = new frmOperationChangeDataSupplierRecord(item as OperationChangeDataSupplierRecord, isNew);
			}
			else if (item is OperationChangeDateTime){
				ret = new frmOperationChangeDateTime(item as OperationChangeDateTime, isNew);
			}

			return ret;
		}


		/// <summary>
		/// Return current operation modul
		/// </summary>
		private OperationItem GetCurrentOperationModul()
		{
			// Null when the grid has no current row or that row holds no OperationItem.
			return lisModuleColl.GetCurrentUserDataSafe() as OperationItem;
		}

		/// <summary>
		/// Show Application title on form caption.
		/// </summary>
		private void ShowFormCaption(){
			this.Text = string.Format("{0}", MyAssembly.GetAssemblyTitle());
		}
		
		/// <summary>
		/// Show ISO list.
		/// </summary>
		private void ShowSourceFiles()
		{
			// BeginInit/EndInit batch the rebuild. Setting Rows.Count to 1 drops all data rows but
			// keeps the header, and rows are then added in FileColl order.
			lisFileColl.BeginInit();
			lisFileColl.Rows.Count = 1;
			foreach (FileItem item in m_Application.FileColl)
			{
				Row row = lisFileColl.Rows.Add();
				row.UserData = item;
				row[ "log" ] = item.TranslateStatus;
				row[ "sourceFileName" ] = item.SourceFileName;
				row[ "targetFileName" ] = item.TargetFileName;
			}
			lisFileColl.EndInit();
			lisFileColl.Refresh();
			// Columns are fitted after the rows are filled, so widths follow the current file
			// names.
			lisFileColl.AutoSizeCols();

			// A rebuild changes rows and selection, so the command states are recomputed each
			// time.
			ShowFileCollCommand();
		}

		/// <summary>
		/// Show command for Source list.
		/// </summary>
		private void ShowFileCollCommand()
		{
			ISOAdd.Enabled = true;
			ISORemove.Enabled = lisFileColl.Selection.IsValid;
			// Remove-all needs at least one data row.
			ISORemoveAll.Enabled = lisFileColl.Rows.Count > lisFileColl.Rows.Fixed;
            // Select-all needs at least two data rows. With the header and one file, 2 - 1 > 1 is
            // false.
            ISOSelectAll.Enabled = lisFileColl.Rows.Count - 1 > lisFileColl.Rows.Fixed;

			ISOViewNative.Enabled = lisFileColl.Selection.IsValid;

			FileItem item =  GetCurrentFileItem();
			// These two are judged only from the row returned by GetCurrentFileItem, while their
			// handlers act on every selected row.
			TargetViewNative.Enabled = item != null && item.TargetFileName.Length > 0;
			LogView.Enabled = item != null && ! item.IsLogEmpty;

			ShowOperateCommands();
		}

		private FileItem GetCurrentFileItem()
		{
			if (lisFileColl.Selection.IsValid){
				// Uses RowSel, the moving end of the selection, rather than the cursor row Row.
				return lisFileColl.Rows[lisFileColl.RowSel].UserData as FileItem;
			}
			return null;
		}

		/// <summary>
		/// Show Module list.
		/// </summary>
		private void ShowModules()
		{
			lisModuleColl.BeginInit();
			lisModuleColl.Rows.Count = 1; // only header
			foreach (OperationItem operation in m_Application.OperationColl)
			{
				Row row = lisModuleColl.Rows.Add();
				row.UserData = operation;
				row[ "name" ] = operation.Name;
				// The description column shows the operation's ToString, which carries its current
				// parameters.
				row[ "description" ] = operation.ToString();

				// Column 0 is the "name" column; its icon is chosen by the operation's runtime
				// type.
				lisModuleColl.SetCellImage(row.Index, 0, GetImageForOperation(operation).ToBitmap());
			}
			lisModuleColl.EndInit();
			lisModuleColl.Refresh();

			ShowOperationCollCommand();
		}

		/// <summary>
		/// Show command for pmodule list.
		/// </summary>
		private void ShowOperationCollCommand()
		{
			MenuModulAdd.Enabled = true;
			ModulRemove.Enabled = lisModuleColl.Selection.IsValid;
			// The && stops before GetCurrentOperationModul when the selection is invalid. Edit is
			// offered only for operations that report extra parameters.
			ModulEdit.Enabled = lisModuleColl.Selection.IsValid && GetCurrentOperationModul().IsExtraParameters;

			ModulSelectAll.Enabled = lisModuleColl.Rows.Count - 1 > lisModuleColl.Rows.Fixed;

			// Up needs a single selected cell that is not on the first data row. Row 1 gives 1 >
			// 1, false; row 2 gives true.
			ModulMoveUp.Enabled = lisModuleColl.Selection.IsSingleCell && lisModuleColl.Selection.IsValid ? lisModuleColl.Selection.TopRow > lisModuleColl.Rows.Fixed : false;
			// With 3 operations, Count is 4 and Fixed is 1, so BottomRow must be under 3: rows 1
			// and 2 may move down, the last row 3 may not.
			ModulMoveDown.Enabled = lisModuleColl.Selection.IsSingleCell && lisModuleColl.Selection.IsValid ? lisModuleColl.Selection.BottomRow < lisModuleColl.Rows.Count - lisModuleColl.Rows.Fixed : false;

			ShowOperateCommands();
		}
		

		/// <summary>
		/// Show command for operate. Show Operate enable for correct count of operation and files. 
		/// </summary>
		private void ShowOperateCommands()
		{
			// Processing needs at least one operation and one file; both translate commands share
			// this state.
			TranslateAll.Enabled = m_Application.OperationCollCount > 0 && m_Application.FileCollCount > 0;
			TranslateSelected.Enabled = TranslateAll.Enabled;
		}

		/// <summary>
		/// Return Command depend on of shortcut. Used in keyboard events.
		/// </summary>
		private C1Command GetCommandByKeyEventArgs(KeyEventArgs e)
		{
			C1Command ret = null;
			// Builds the enum names of the pressed keys and compares them with the shortcut's enum
			// name. Shift+F1 gives "Shift" + "F1" = "ShiftF1", which equals
			// Shortcut.ShiftF1.ToString(). Only the operation commands in MenuModulAdd are
			// searched, and no match returns null.
			string key = e.Modifiers.ToString() + e.KeyCode.ToString();

			foreach (C1CommandLink link in MenuModulAdd.CommandLinks) {
				if (key == link.Command.Shortcut.ToString()) {
					ret = link.Command;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Save modul collection.
		/// </summary>
		private bool Confirm(string operation)
		{
			bool ret = true;
			// Asks only when there are operations and they changed since the last save or load;
			// otherwise the caller may go on.
			if (m_Application.OperationCollCount > 0 && m_Application.OperationCollChanged) {
				DialogResult result = MessageBox.Show(this, 
					string.Format("Nastavení modulů není uloženo!\r\nOperace '{0}' způsobí ztrátu nastavení modulů.\r\n\r\nUložit nastavení?", operation),
					this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				switch(result) {
					case DialogResult.Yes:
						// Save project.
						this.ProjectSave.PerformClick();
						// Whether saving worked is read back from the changed flag. Cancelling the
						// save dialog leaves it set, so the caller is stopped.
						ret = ! m_Application.OperationCollChanged;
						break;
					case DialogResult.No:
						ret = true;
						break;
					case DialogResult.Cancel:
						ret = false;
						break;
					default:
						ret = false;
						break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Get Image for Operation according to name of instance.
		/// </summary>
		private Icon GetImageForOperation(OperationItem item)
		{
			// Looks up the icon by the runtime class name. For example, an instance of a class
			// without its own entry falls back to the "any" icon.
			Icon ico = m_OperationIconColl[item.GetType().Name] as Icon;
			if (ico == null){
				ico = m_OperationIconColl["any"] as Icon;
			}
			return ico;
		}
		#endregion
		
		#region Form Event

		/// <summary>
		/// Show state of all commands on load.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Both grids are still empty here, so this sets the starting enabled state of every
			// command.
			ShowFileCollCommand();
			ShowOperationCollCommand();

			// Validate all commands on screen.
			this.Refresh();
		}

		/// <summary>
		/// Handle Keyboard evrnt for lisFileColl.
		/// </summary>
		private void lisFileColl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Define command for action.
			C1Command command = null;
			// Insert adds, Delete removes the selection, and Ctrl+Delete clears the list. Each
			// command runs only if it is enabled, so a key cannot do what its menu item cannot.
			if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
			{// Add
				command = ISOAdd;
			}
			else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
			{// Remove One
				command = ISORemove;
			}
			else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.Control)
			{// Remove All.
				command = ISORemoveAll;
			}

			// Do action if command exists and enabled.
			if (command != null && command.Enabled)
			{
				command.PerformClick();
			}
		}

		/// <summary>
		/// Handle Change of focused cell and show changes about command.
		/// </summary>
		private void lisModuleColl_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// If command is not change, it is same row.
			int oldRow = e.OldRange.TopRow;
			// Only a change of row refreshes the commands; moving between columns of the same row
			// does not.
			int newRow = e.NewRange.TopRow;
			if (newRow != oldRow) {
				ShowOperationCollCommand();
			}
		}

		
		/// <summary>
		/// Handle Change of focused cell and show changes about command.
		/// </summary>
		private void lisFileColl_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// If command is not change, it is same row.
			int oldRow = e.OldRange.TopRow;
			// Same rule as for the module grid, but it refreshes the file commands.
			int newRow = e.NewRange.TopRow;
			if (newRow != oldRow) {
				ShowFileCollCommand();
			}
		}

		/// <summary>
		/// Handle Keyboard evrnt for lisModuleColl.
		/// </summary>
		private void lisModuleColl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Define command for action.
			C1Command command = null;
			// Delete removes and Enter edits. Any other key is tried against the Shift+F-key
			// shortcuts of the operation commands.
			if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
			{// Remove One
				command = ModulRemove;
			}
			else if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
			{// Edit
				command = ModulEdit;
			}
			else
			{
				command = GetCommandByKeyEventArgs(e);
			}

			// Do action if command exists and enabled.
			if (command != null && command.Enabled)
			{
				command.PerformClick();
			}
		}

		/// <summary>
		/// Handler double click on list.
		/// </summary>
		private void lisModuleColl_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click goes through the same ModulEdit command as the menu, the toolbar and
			// the Enter key.
			ModulEdit.PerformClick();
		}

		/// <summary>
		/// Try to save modules collection before exit.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when Confirm returns false, that is when the user chose Cancel
			// or the save did not go through.
			e.Cancel = ! Confirm("Ukončení aplikace");
		}

		/// <summary>
		/// Determine comannd by Button fileld.
		/// </summary>
		private void lisFileColl_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// The ellipsis buttons act as viewers chosen by column name. Each runs only when its
			// command is enabled, and those states follow the RowSel row.
			switch (lisFileColl.Cols[e.Col].Name)
			{
				case "log":
					if (LogView.Enabled) {
						LogView.PerformClick();
					}
					break;
				case "sourceFileName":
					if (ISOViewNative.Enabled) {
						ISOViewNative.PerformClick();
					}
					break;
				case "targetFileName":
					if (this.TargetViewNative.Enabled) {
						this.TargetViewNative.PerformClick();
					}
					break;
			}
		}

		#endregion

		#region Data Handler

		// Handle to event that changed FileColl list.
		private void Application_OnFileListChanged(object sender)
		{
			// Keeps the cursor on the same row index across the full rebuild.
			int index = lisFileColl.Row;
			ShowSourceFiles();
			lisFileColl.SetRowSafe(index);
		}

		// Handle to event that changed TranslateStatus in item.
		private void Application_OnTranslateStatusChanged(object sender, FileItem item)
		{
			// Searches rows by reference to the changed FileItem, so the header row with no
			// UserData never matches. Only the status and target cells are updated, not the whole
			// grid.
			staBar.Text = string.Format("Zpracovávám: '{0}'", item.SourceFileName);
			foreach (Row row in lisFileColl.Rows) {
				if (row.UserData == item){
					// Moves the cursor to the file being processed so its row is in view.
					lisFileColl.Row = row.Index;
					row[ "log" ] = item.TranslateStatus;
					row[ "targetFileName" ] = item.TargetFileName;
					// Repaints at once so progress shows while processing continues.
					lisFileColl.Refresh();
					break;
				}
			}
		}

		#endregion
	}
}
