namespace XMLQuikBuilder
{
	using System.Drawing;
	using System.Windows.Forms;

	public partial class SchemeApp
	{
		/// <summary>
		/// A list of blank placeholder images standing for the missing art.
		/// </summary>
		private static ImageList BlankImageList(System.ComponentModel.IContainer container, int count)
		{
			ImageList list = new ImageList(container);
			for (int i = 0; i < count; i++)
				list.Images.Add(new Bitmap(16, 16));
			return list;
		}

		private static MenuItem NewMenuItem(string text, System.EventHandler click)
		{
			MenuItem item = new MenuItem(text);
			if (click != null)
				item.Click += click;
			return item;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AppImageList = BlankImageList(this.components, 10);
			this.LogoImageList = BlankImageList(this.components, 20);
			this.AppToolTip = new ToolTip(this.components);
			this.AppTimer = new Timer(this.components);
			this.LogoTimer = new Timer(this.components);
			this.FileDialog = new OpenFileDialog();
			// 
			// AppMenu
			// 
			this.mnuFileNew = NewMenuItem("&New Project", new System.EventHandler(this.mnuFileNew_Click));
			this.mnuFileOpen = NewMenuItem("&Open Project", new System.EventHandler(this.mnuFileOpen_Click));
			this.mnuFileDataFile = NewMenuItem("New &Data File", new System.EventHandler(this.mnuFileDataFile_Click));
			this.mnuFileClose = NewMenuItem("&Close Project", new System.EventHandler(this.mnuFileClose_Click));
			this.mnuFileSep1 = NewMenuItem("-", null);
			this.mnuFileRecentNo = NewMenuItem("(None)", null);
			this.mnuFileRecentNo.Enabled = false;
			this.mnuFileRecent1 = NewMenuItem("", new System.EventHandler(this.mnuFileRecent1_Click));
			this.mnuFileRecent2 = NewMenuItem("", new System.EventHandler(this.mnuFileRecent2_Click));
			this.mnuFileRecent3 = NewMenuItem("", new System.EventHandler(this.mnuFileRecent3_Click));
			this.mnuFileRecent1.Visible = false;
			this.mnuFileRecent2.Visible = false;
			this.mnuFileRecent3.Visible = false;
			this.mnuFileRecent = new MenuItem("&Recent Projects", new MenuItem[] {this.mnuFileRecentNo, this.mnuFileRecent1, this.mnuFileRecent2, this.mnuFileRecent3});
			this.mnuFileRecent.Popup += new System.EventHandler(this.mnuFileRecent_Popup);
			this.mnuFileSep2 = NewMenuItem("-", null);
			this.mnuFileExit = NewMenuItem("E&xit", new System.EventHandler(this.mnuFileExit_Click));
			this.mnuFile = new MenuItem("&File", new MenuItem[] {this.mnuFileNew, this.mnuFileOpen, this.mnuFileDataFile, this.mnuFileClose, this.mnuFileSep1, this.mnuFileRecent, this.mnuFileSep2, this.mnuFileExit});

			this.mnuPreferences = NewMenuItem("&Preferences", new System.EventHandler(this.mnuPreferences_Click));
			this.mnuEdit = new MenuItem("&Edit", new MenuItem[] {this.mnuPreferences});

			this.mnuViewFilesLock = NewMenuItem("Lock", new System.EventHandler(this.mnuViewFilesLock_Click));
			this.mnuViewFilesUnLock = NewMenuItem("Unlock", new System.EventHandler(this.mnuViewFilesUnLock_Click));
			this.mnuViewFiles = new MenuItem("&Files", new MenuItem[] {this.mnuViewFilesLock, this.mnuViewFilesUnLock});
			this.mnuViewFiles.Popup += new System.EventHandler(this.mnuViewFiles_Popup);
			this.mnuViewErrorLock = NewMenuItem("Lock", new System.EventHandler(this.mnuViewErrorLock_Click));
			this.mnuViewErrorUnLock = NewMenuItem("Unlock", new System.EventHandler(this.mnuViewErrorUnLock_Click));
			this.mnuViewError = new MenuItem("&Errors", new MenuItem[] {this.mnuViewErrorLock, this.mnuViewErrorUnLock});
			this.mnuViewError.Popup += new System.EventHandler(this.mnuViewError_Popup);
			this.mnuViewCompilationLock = NewMenuItem("Lock", new System.EventHandler(this.mnuViewCompilationLock_Click));
			this.mnuViewCompilationUnlock = NewMenuItem("Unlock", new System.EventHandler(this.mnuViewCompilationUnLock_Click));
			this.mnuViewCompilation = new MenuItem("&Compilation", new MenuItem[] {this.mnuViewCompilationLock, this.mnuViewCompilationUnlock});
			this.mnuViewCompilation.Popup += new System.EventHandler(this.mnuViewCompilation_Popup);
			this.mnuViewPropertiesLock = NewMenuItem("Lock", new System.EventHandler(this.mnuViewPropertiesLock_Click));
			this.mnuViewPropertiesUnlock = NewMenuItem("Unlock", new System.EventHandler(this.mnuViewPropertiesUnlock_Click));
			this.mnuViewProperties = new MenuItem("&Properties", new MenuItem[] {this.mnuViewPropertiesLock, this.mnuViewPropertiesUnlock});
			this.mnuViewProperties.Popup += new System.EventHandler(this.mnuViewProperties_Popup);
			this.mnuView = new MenuItem("&View", new MenuItem[] {this.mnuViewFiles, this.mnuViewError, this.mnuViewCompilation, this.mnuViewProperties});

			this.mnuHelpTopics = NewMenuItem("&Help Topics", new System.EventHandler(this.mnuHelpTopics_Click));
			this.menuItem1 = NewMenuItem("-", null);
			this.mnuBugReport = NewMenuItem("&Report Bug", new System.EventHandler(this.mnuBugReport_Click));
			this.mnuHelpTransfer = NewMenuItem("&Transfer", new System.EventHandler(this.mnuHelpTransfer_Click));
			this.mnuAbout = NewMenuItem("&About", new System.EventHandler(this.mnuAbout_Click));
			this.mnuHelp = new MenuItem("&Help", new MenuItem[] {this.mnuHelpTopics, this.menuItem1, this.mnuBugReport, this.mnuHelpTransfer, this.mnuAbout});

			this.AppMenu = new MainMenu(new MenuItem[] {this.mnuFile, this.mnuEdit, this.mnuView, this.mnuHelp});
			// 
			// context menus
			// 
			this.mnuTreeOpen = NewMenuItem("&Open", new System.EventHandler(this.mnuTreeOpen_Click));
			this.mnuRefresh = NewMenuItem("&Refresh", new System.EventHandler(this.mnuRefresh_Click));
			this.AppTreeContext = new ContextMenu(new MenuItem[] {this.mnuTreeOpen, this.mnuRefresh});
			this.mnuExceptionListViewContextClear = NewMenuItem("&Clear", new System.EventHandler(this.mnuExceptionListViewContextClear_Click));
			this.ExceptionListViewContext = new ContextMenu(new MenuItem[] {this.mnuExceptionListViewContextClear});
			// 
			// AppToolBar
			// 
			this.ToolBarFileNew = new ToolBarButton();
			this.ToolBarFileNew.ImageIndex = 0;
			this.ToolBarFileNew.ToolTipText = "New Data File";
			this.sep1 = new ToolBarButton();
			this.sep1.Style = ToolBarButtonStyle.Separator;
			this.ToolBarFileOpen = new ToolBarButton();
			this.ToolBarFileOpen.ImageIndex = 1;
			this.ToolBarFileOpen.ToolTipText = "Open Project";
			this.AppToolBar = new ToolBar();
			this.AppToolBar.Buttons.AddRange(new ToolBarButton[] {this.ToolBarFileNew, this.sep1, this.ToolBarFileOpen});
			this.AppToolBar.ImageList = this.AppImageList;
			this.AppToolBar.Name = "AppToolBar";
			this.AppToolBar.ShowToolTips = true;
			this.AppToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.AppToolBar_ButtonClick);
			// 
			// lblLogo
			// 
			this.lblLogo = new Label();
			this.lblLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblLogo.ImageIndex = 0;
			this.lblLogo.ImageList = this.LogoImageList;
			this.lblLogo.Location = new Point(760, 2);
			this.lblLogo.Name = "lblLogo";
			this.lblLogo.Size = new Size(24, 24);
			// 
			// StatusBar
			// 
			this.StatusBar = new StatusBar();
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Text = "Ready";
			// 
			// pnlslider: the Files and Properties buttons
			// 
			this.cmdTreeSlider = new Button();
			this.cmdTreeSlider.Image = new Bitmap(16, 16);
			this.cmdTreeSlider.Location = new Point(0, 0);
			this.cmdTreeSlider.Name = "cmdTreeSlider";
			this.cmdTreeSlider.Size = new Size(30, 64);
			this.cmdTreeSlider.Click += new System.EventHandler(this.cmdTreeSlider_Click);
			this.cmdTreeSlider.MouseHover += new System.EventHandler(this.cmdTreeSlider_MouseHover);
			this.cmdTreeSlider.Paint += new PaintEventHandler(this.cmdTreeSlider_Paint);
			this.cmdProperties = new Button();
			this.cmdProperties.Image = new Bitmap(16, 16);
			this.cmdProperties.Location = new Point(0, 66);
			this.cmdProperties.Name = "cmdProperties";
			this.cmdProperties.Size = new Size(30, 64);
			this.cmdProperties.Click += new System.EventHandler(this.cmdProperties_Click);
			this.cmdProperties.MouseHover += new System.EventHandler(this.cmdProperties_MouseHover);
			this.cmdProperties.Paint += new PaintEventHandler(this.cmdProperties_Paint);
			this.pnlslider = new Panel();
			this.pnlslider.Controls.Add(this.cmdTreeSlider);
			this.pnlslider.Controls.Add(this.cmdProperties);
			this.pnlslider.Dock = DockStyle.Left;
			this.pnlslider.Name = "pnlslider";
			this.pnlslider.Width = 30;
			// 
			// pnlError: the Errors and Compilation buttons, collapsed at its right end
			// 
			this.cmdCompilationError = new Button();
			this.cmdCompilationError.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdCompilationError.Image = new Bitmap(16, 16);
			this.cmdCompilationError.Location = new Point(739, 0);
			this.cmdCompilationError.Name = "cmdCompilationError";
			this.cmdCompilationError.Size = new Size(30, 30);
			this.cmdCompilationError.Click += new System.EventHandler(this.cmdCompilationError_Click);
			this.cmdCompilationError.MouseHover += new System.EventHandler(this.cmdCompilationError_MouseHover);
			this.cmdCompilationError.Paint += new PaintEventHandler(this.cmdCompilationError_Paint);
			this.cmdException = new Button();
			this.cmdException.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdException.Image = new Bitmap(16, 16);
			this.cmdException.Location = new Point(708, 0);
			this.cmdException.Name = "cmdException";
			this.cmdException.Size = new Size(30, 30);
			this.cmdException.Click += new System.EventHandler(this.cmdException_Click);
			this.cmdException.MouseHover += new System.EventHandler(this.cmdException_MouseHover);
			this.cmdException.Paint += new PaintEventHandler(this.cmdException_Paint);
			this.pnlError = new Panel();
			this.pnlError.Controls.Add(this.cmdException);
			this.pnlError.Controls.Add(this.cmdCompilationError);
			this.pnlError.Dock = DockStyle.Bottom;
			this.pnlError.Name = "pnlError";
			this.pnlError.Size = new Size(770, 30);
			// 
			// grpTree
			// 
			this.ApptreeView = new TreeView();
			this.ApptreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ApptreeView.ContextMenu = this.AppTreeContext;
			this.ApptreeView.ImageList = this.AppImageList;
			this.ApptreeView.Location = new Point(4, 24);
			this.ApptreeView.Name = "ApptreeView";
			this.ApptreeView.Size = new Size(212, 312);
			this.ApptreeView.MouseDown += new MouseEventHandler(this.ApptreeView_MouseDown);
			this.ApptreeView.DoubleClick += new System.EventHandler(this.ApptreeView_DoubleClick);
			this.cmdHoldSlide = this.NewHoldButton("cmdHoldSlide", new MouseEventHandler(this.cmdHoldSlide_MouseDown));
			this.grpTree = new GroupBox();
			this.grpTree.Controls.Add(this.ApptreeView);
			this.grpTree.Controls.Add(this.cmdHoldSlide);
			this.grpTree.Name = "grpTree";
			this.grpTree.Size = new Size(220, 340);
			this.grpTree.Text = "Files";
			// 
			// grpProperties
			// 
			this.lblProperties = new Label();
			this.lblProperties.Location = new Point(4, 14);
			this.lblProperties.Name = "lblProperties";
			this.lblProperties.Size = new Size(180, 16);
			this.lblProperties.Text = "Properties";
			this.SchemaPropertyGrid = new PropertyGrid();
			this.SchemaPropertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.SchemaPropertyGrid.Location = new Point(4, 32);
			this.SchemaPropertyGrid.Name = "SchemaPropertyGrid";
			this.SchemaPropertyGrid.Size = new Size(212, 304);
			this.SchemaPropertyGrid.Enter += new System.EventHandler(this.SchemaPropertyGrid_Enter);
			this.SchemaPropertyGrid.Leave += new System.EventHandler(this.SchemaPropertyGrid_Leave);
			this.cmdHoldProperties = this.NewHoldButton("cmdHoldProperties", new MouseEventHandler(this.cmdHoldProperties_MouseDown));
			this.grpProperties = new GroupBox();
			this.grpProperties.Controls.Add(this.lblProperties);
			this.grpProperties.Controls.Add(this.SchemaPropertyGrid);
			this.grpProperties.Controls.Add(this.cmdHoldProperties);
			this.grpProperties.Name = "grpProperties";
			this.grpProperties.Size = new Size(220, 340);
			// 
			// grpCompilationError
			// 
			this.lblCompilationError = new Label();
			this.lblCompilationError.Location = new Point(4, 10);
			this.lblCompilationError.Name = "lblCompilationError";
			this.lblCompilationError.Size = new Size(600, 16);
			this.lblCompilationError.Text = "Schema Compilation Errors - ";
			this.lstCompilationError = new ListBox();
			this.lstCompilationError.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstCompilationError.IntegralHeight = false;
			this.lstCompilationError.Location = new Point(4, 28);
			this.lstCompilationError.Name = "lstCompilationError";
			this.lstCompilationError.Size = new Size(732, 106);
			this.lstCompilationError.SelectedIndexChanged += new System.EventHandler(this.lstCompilationError_SelectedIndexChanged);
			this.cmdHoldCompilationError = this.NewHoldButton("cmdHoldCompilationError", new MouseEventHandler(this.cmdHoldCompilationError_MouseDown));
			this.grpCompilationError = new GroupBox();
			this.grpCompilationError.Controls.Add(this.lblCompilationError);
			this.grpCompilationError.Controls.Add(this.lstCompilationError);
			this.grpCompilationError.Controls.Add(this.cmdHoldCompilationError);
			this.grpCompilationError.Name = "grpCompilationError";
			this.grpCompilationError.Size = new Size(740, 140);
			// 
			// grpException
			// 
			this.lblException = new Label();
			this.lblException.Location = new Point(4, 10);
			this.lblException.Name = "lblException";
			this.lblException.Size = new Size(600, 16);
			this.lblException.Text = "Errors";
			this.colHdrDescription = new ColumnHeader();
			this.colHdrDescription.Text = "Description";
			this.colHdrDescription.Width = 600;
			this.colHdrLineNo = new ColumnHeader();
			this.colHdrLineNo.Text = "Line";
			this.colHdrLineNo.Width = 60;
			this.colHdrPosNo = new ColumnHeader();
			this.colHdrPosNo.Text = "Position";
			this.colHdrPosNo.Width = 60;
			this.lstException = new ListView();
			this.lstException.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstException.Columns.AddRange(new ColumnHeader[] {this.colHdrDescription, this.colHdrLineNo, this.colHdrPosNo});
			this.lstException.ContextMenu = this.ExceptionListViewContext;
			this.lstException.FullRowSelect = true;
			this.lstException.Location = new Point(4, 28);
			this.lstException.Name = "lstException";
			this.lstException.Size = new Size(732, 106);
			this.lstException.View = View.Details;
			this.lstException.MouseMove += new MouseEventHandler(this.lstException_MouseMove);
			this.cmdHoldException = this.NewHoldButton("cmdHoldException", new MouseEventHandler(this.cmdHoldException_MouseDown));
			this.grpException = new GroupBox();
			this.grpException.Controls.Add(this.lblException);
			this.grpException.Controls.Add(this.lstException);
			this.grpException.Controls.Add(this.cmdHoldException);
			this.grpException.Name = "grpException";
			this.grpException.Size = new Size(740, 140);
			// 
			// timers
			// 
			this.AppTimer.Interval = 20;
			this.AppTimer.Tick += new System.EventHandler(this.AppTimer_Tick);
			this.LogoTimer.Enabled = true;
			this.LogoTimer.Interval = 150;
			this.LogoTimer.Tick += new System.EventHandler(this.LogoTimer_Tick);
			// 
			// SchemeApp
			// 
			this.ClientSize = new Size(800, 560);
			// the strips stay in front of the sliding panels; docking runs from the last added
			this.Controls.Add(this.lblLogo);
			this.Controls.Add(this.pnlError);
			this.Controls.Add(this.pnlslider);
			this.Controls.Add(this.StatusBar);
			this.Controls.Add(this.AppToolBar);
			this.Controls.Add(this.grpTree);
			this.Controls.Add(this.grpProperties);
			this.Controls.Add(this.grpCompilationError);
			this.Controls.Add(this.grpException);
			this.Menu = this.AppMenu;
			this.Name = "SchemeApp";
			this.Text = "XML Quik Builder";
			this.Load += new System.EventHandler(this.SchemeApp_Load);
			this.Resize += new System.EventHandler(this.SchemeApp_Resize);
		}

		/// <summary>
		/// A pin at the top right of a sliding panel; image 5 is loose, 6 is held.
		/// </summary>
		private Button NewHoldButton(string name, MouseEventHandler mouseDown)
		{
			Button button = new Button();
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.FlatStyle = FlatStyle.Flat;
			button.ImageList = this.AppImageList;
			button.ImageIndex = 5;
			button.Location = new Point(196, 8);
			button.Name = name;
			button.Size = new Size(20, 20);
			button.MouseDown += mouseDown;
			return button;
		}
	}
}
