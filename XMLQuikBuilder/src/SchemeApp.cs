namespace XMLQuikBuilder
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using XMLQuikBuilderLib;
	using System.Diagnostics;
	using ObreVia;
	using System.IO;
	using System.Xml;

	/// <summary>
	/// Summary description for SchemeApp.
	/// </summary>
	public partial class SchemeApp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu AppMenu;
		private System.Windows.Forms.MenuItem mnuEdit;		
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileNew;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuFileClose;
		private System.Windows.Forms.MenuItem mnuFileExit;
		public System.Windows.Forms.ToolBar AppToolBar;
		private System.Windows.Forms.ToolBarButton ToolBarFileNew;
		private System.Windows.Forms.ImageList AppImageList;
		private System.Windows.Forms.ToolBarButton ToolBarFileOpen;
		private System.Windows.Forms.ToolBarButton sep1;
		private System.Windows.Forms.StatusBar StatusBar;
		private System.ComponentModel.IContainer components;
		public System.Xml.Schema.XmlSchema nbSchema;
		public System.Windows.Forms.TreeView ApptreeView;
		private System.Windows.Forms.OpenFileDialog FileDialog;
		public System.Windows.Forms.Button cmdTreeSlider;
		public System.Windows.Forms.Panel pnlslider;
		public System.Windows.Forms.Timer AppTimer;
		public RENVAREXPreferences mPreferences;
		public System.Windows.Forms.GroupBox grpTree;
		public System.Windows.Forms.Button cmdHoldSlide;
		private System.Windows.Forms.MenuItem mnuPreferences;
		public System.Windows.Forms.GroupBox grpCompilationError;
		private System.Windows.Forms.Panel pnlError;
		public System.Windows.Forms.Button cmdHoldCompilationError;
		private System.Windows.Forms.Label lblCompilationError;
		private System.Windows.Forms.ListBox lstCompilationError;
		public System.Windows.Forms.Button cmdShrinkGUI;
		public System.Windows.Forms.Button cmdCompilationError;
		public System.Windows.Forms.Button cmdHoldError;
		public System.Windows.Forms.GroupBox grpException;
		public System.Windows.Forms.Button cmdHoldException;
		private System.Windows.Forms.Label lblException;
		public System.Windows.Forms.Button cmdException;
		public System.Windows.Forms.ListView lstException;
		private System.Windows.Forms.ColumnHeader colHdrDescription;
		private System.Windows.Forms.ColumnHeader colHdrLineNo;
		private System.Windows.Forms.ColumnHeader colHdrPosNo;
		private System.Windows.Forms.Panel pnlMenu;
		private System.Windows.Forms.Label lblLogo;
		private System.Windows.Forms.Timer LogoTimer;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList LogoImageList;
		private System.Windows.Forms.MenuItem mnuHelpTopics;
		private System.Windows.Forms.ContextMenu AppTreeContext;
		private System.Windows.Forms.MenuItem mnuRefresh;
		private System.Windows.Forms.ToolTip AppToolTip;
		private System.Windows.Forms.Label lblDradaTor;
		private System.Windows.Forms.MenuItem mnuFileRecent;
		private System.Windows.Forms.MenuItem mnuFileRecent1;
		private System.Windows.Forms.MenuItem mnuFileRecent2;
		private System.Windows.Forms.MenuItem mnuFileRecent3;
		private System.Windows.Forms.MenuItem mnuFileSep1;
		private System.Windows.Forms.MenuItem mnuFileSep2;
		private System.Windows.Forms.MenuItem mnuFileRecentNo;
		private System.Windows.Forms.MenuItem mnuTreeOpen;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuViewFiles;
		private System.Windows.Forms.MenuItem mnuViewFilesLock;
		private System.Windows.Forms.MenuItem mnuViewFilesUnLock;
		private System.Windows.Forms.MenuItem mnuViewError;
		private System.Windows.Forms.MenuItem mnuViewErrorLock;
		private System.Windows.Forms.MenuItem mnuViewErrorUnLock;
		private System.Windows.Forms.MenuItem mnuViewCompilation;
		private System.Windows.Forms.MenuItem mnuViewCompilationLock;
		private System.Windows.Forms.MenuItem mnuViewCompilationUnlock;
		public System.Windows.Forms.GroupBox grpProperties;
		private System.Windows.Forms.Label lblProperties;
		public System.Windows.Forms.Button cmdHoldProperties;
		public System.Windows.Forms.Button cmdProperties;
		private System.Windows.Forms.MenuItem mnuBugReport;
		private System.Windows.Forms.MenuItem mnuViewProperties;
		private System.Windows.Forms.MenuItem mnuViewPropertiesLock;
		private System.Windows.Forms.MenuItem mnuViewPropertiesUnlock;
		private System.Windows.Forms.PropertyGrid SchemaPropertyGrid;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuHelpTransfer;
		private System.Windows.Forms.MenuItem mnuFileDataFile;
		private System.Windows.Forms.ContextMenu ExceptionListViewContext;
		private System.Windows.Forms.MenuItem mnuExceptionListViewContextClear;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.PropertyGrid SchemaPropertiesGrid;
		/// <summary>
		/// Base window title. Handlers that open a project append " - " and the project name, and
		/// CloseProject puts back the bare title.
		/// </summary>
		private string mAppTitle = "DradaTor XML Quik Builder v1.6";
		/// <summary>
		/// Shared project state. An empty project name means no project is open, and the File and
		/// toolbar handlers check this before they create or open anything.
		/// </summary>
		public ProjectInfo SchemaProjectInfo = new ProjectInfo();
		/// <summary>
		/// Each panel has a start/end flag pair. Start true means the panel is moving into view,
		/// end true means it is moving out, and both false means it is at rest. Slide* sets the
		/// pair and the matching Animate* method clears it once the panel reaches its target.
		/// </summary>
		private bool mStartTreeSlide = false;
		private bool mEndTreeSlide = false;
		private bool mStartPropertiesSlide = false;
		private bool mEndPropertiesSlide = false;
		private bool mStartCompilationErrorSlide = false;
		private bool mEndCompilationErrorSlide = false;
		private bool mStartExceptionErrorSlide = false;
		private bool mEndExceptionErrorSlide = false;
		/// <summary>
		/// Phase flags for AnimateLogo. The first phase steps the image index up to 11 and back
		/// down. The mStar* flags then run a second phase between 11 and 19.
		/// </summary>
		private bool mIncrementIndex = true;
		private bool mDecrementIndex = false;
		private bool mStarFlag = false;
		private bool mStarIncrementIndex = true;
		private bool mStarDecrementIndex = false;
		/// <summary>
		/// True while the matching error button is widened to MaxButtonSize.
		/// AnimateCompilationButton and AnimateExceptionButton check these flags so that a second
		/// widen or collapse call does not shift the button again.
		/// </summary>
		private bool mCompilationButtonMove = false; 
		private bool mExceptionButtonMove = false; 
		/// <summary>
		/// Button widths in pixels, 200 widened and 30 collapsed. Widening moves the button left by
		/// their difference, 170, so its right edge stays in place.
		/// </summary>
		private int MaxButtonSize = 200;
		private int MinButtonSize = 30;
		/// <summary>
		/// Image index for lblLogo in LogoImageList. Over one full logo cycle it runs from 0 up to
		/// 19.
		/// </summary>
		private int LogoIndex = 0;
		public RENVAREXRegistry mRegistry = new RENVAREXRegistry();

		/// <summary>
		/// Underscore-joined path of element names built by TraverseTree, for example
		/// "root_item_price". It is shared by all recursive calls: each level appends its name on
		/// entry and trims it on exit.
		/// </summary>
		private string name = "";

		/// <summary>
		/// The current editor component. LaunchXMLQuikBuilder replaces it on each launch. While its
		/// GUI() form is visible, the handlers refuse to open another data file, and AppTimer_Tick
		/// copies its run-time errors into the error list.
		/// </summary>
		private XMLGUIComponent mDynamicGUI = null;

		/// <summary>
		/// Fade-in state for AnimateGUIDisplay. While DisplayFullBright is true, each call raises
		/// OpacityDegree by 0.1 until the editor form is fully opaque.
		/// </summary>
		private bool DisplayFullBright = false;
		private double OpacityDegree = 0;


		public SchemeApp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer-created components are released only on explicit disposal. During
			// finalization other managed objects are not touched.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Any exception that escapes the message loop ends up here. The dialog reports the
			// message and the exception object's hash code, which is not an error number.
			// Answering Yes calls Main again, which starts a fresh form.
			try
			{
				Application.Run(new SchemeApp());
			}
			catch (Exception ex)
			{
				string message = "This program has encountered critical Error. Application will be Terminated.\n\nDo you want to restart the application? \n\nException Message - " + ex.Message  +
					"\n\n Exception Code - "+ ex.GetHashCode() ;
				if (MessageBox.Show(message,"XML Quik Builder",MessageBoxButtons.YesNo,MessageBoxIcon.Error) == DialogResult.Yes)
				{
					Application.ExitThread();
					Application.Exit();
					Main();
				}
			}
		}

		private void SchemeApp_Load(object sender, System.EventArgs e)
		{
			// The timer stays off across the license check and component setup. The tick handlers
			// read mPreferences, which is assigned only further down in this method.
			AppTimer.Enabled = false;
			// The provider's product code and registry location are set before CheckLicense is
			// called.
			ObreVia.LicenseProvider provider = new ObreVia.LicenseProvider();
			provider.ProductCode = "XQBRelease1.5";
			provider.NetworkRegPath = @"SOFTWARE\DRADATOR\NetworkLicPath";
			provider.NetworkRegKey = @"XML_Quik_Builder_v1.5";
			provider.CheckLicense();

			// Gives mDynamicGUI a non-null instance from the start. LaunchXMLQuikBuilder later
			// replaces it with a new component for each editing session.
			mDynamicGUI = new XMLQuikBuilderLib.XMLGUIComponent("YOUR_COMPONENT_LICENSE_KEY");

			AppTimer.Enabled = true;
			try
			{
				mPreferences = new RENVAREXPreferences(this);
				ShowInTaskbar = true;
				this.WindowState = FormWindowState.Maximized;
				
				// The tree panel fills the slider strip's height minus the error strip at the
				// bottom: with a 700-pixel strip and a 100-pixel error panel it gets 600. It
				// starts hidden just right of the strip, and ApplyRegistrySettings then places it
				// by dock side and lock state.
				grpTree.Height = pnlslider.Height - pnlError.Height;
				grpTree.Top = pnlslider.Top;
				grpTree.Left = pnlslider.Left + pnlslider.Width;
				ApptreeView.Visible = true;
				grpTree.Visible = false;

				grpProperties.Height = pnlslider.Height - pnlError.Height;
				grpProperties.Top = pnlslider.Top;
				grpProperties.Left = pnlslider.Left + pnlslider.Width;
				grpProperties.Visible = false;

				// Must run after mPreferences exists and after the default geometry above, because
				// it overrides widths, the dock side and the lock state from saved values.
				ApplyRegistrySettings();

				// The error panels start level with pnlError's top, so they stay covered by the
				// error strip until they slide up. AnimateCompilationSlider and
				// AnimateExceptionSlider reset the height to MaxVerticalSliderHeight on every
				// tick.
				grpCompilationError.Left = pnlError.Left;
				grpCompilationError.Width = pnlError.Width;
				grpCompilationError.Height = mPreferences.MaxVerticalSliderHeight + 15;
				grpCompilationError.Top = pnlError.Top;
				grpCompilationError.Visible = true;


				grpException.Left = pnlError.Left;
				grpException.Width = pnlError.Width;
				grpException.Height = mPreferences.MaxVerticalSliderHeight + 15;
				grpException.Top = pnlError.Top;
				grpException.Visible = true;

				// Placeholder rows. CloseProject writes the same texts back when a project is
				// closed.
				lstCompilationError.Items.Add("No Compilation Done");
				lstException.Items.Add("No Errors Detected");

				ApptreeView.Nodes.Add("No Project Opened");

				this.mnuRefresh.Enabled = false;

				this.Text = mAppTitle;

				AppToolTip.SetToolTip(cmdCompilationError,"Schema Compilation Errors"); 
				AppToolTip.SetToolTip(cmdException,"Errors"); 
				AppToolTip.SetToolTip(cmdTreeSlider,"Files"); 
				AppToolTip.SetToolTip(cmdHoldSlide,"Click to Hold/Slide"); 
				AppToolTip.SetToolTip(cmdHoldCompilationError,"Click to Hold/Slide"); 
				AppToolTip.SetToolTip(cmdHoldException,"Click to Hold/Slide"); 

				// The property grid edits the preferences object directly, so other handlers call
				// Refresh after preferences change.
				this.SchemaPropertyGrid.SelectedObject = this.mPreferences;
			}
			catch (Exception Ex)
			{
				// A setup failure is shown as a single row in the error list, which is then slid
				// into view.
				lstException.Items.Clear();
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
			}
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only one project can be open at a time, and no new project may start while an editor
		/// form is still visible. Both remaining branches end in NewSchemaProject.
		/// </summary>
		private void mnuFileNew_Click(object sender, System.EventArgs e)
		{
			if (SchemaProjectInfo.GetProjectName().Length > 0)
			{
				MessageBox.Show("Project '" + SchemaProjectInfo.GetProjectName() + "' is already opened. Close the existing project."
					, "XML Quik Builder"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}

			if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
			{
				if (mDynamicGUI.GUI().Visible == true)
				{
					MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
						"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				NewSchemaProject();
			}
			else
			{
				NewSchemaProject();
			}
		}

		/// <summary>
		/// Same guards as New: refuse while a project or a visible editor form is open, otherwise
		/// let the user pick a .prj file.
		/// </summary>
		private void mnuFileOpen_Click(object sender, System.EventArgs e)
		{
			if (SchemaProjectInfo.GetProjectName() != "")
			{
				MessageBox.Show("Project '" + SchemaProjectInfo.GetProjectName() + "' is already opened. Close the existing project."
					, "XML Quik Builder"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
			if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
			{
				if (mDynamicGUI.GUI().Visible == true)
				{
					MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
						"You can view only One Schema at a time. Close the current Schema GUI.","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				OpenProject();
			}
			else
			{
				OpenProject();
			}

		}

		private void mnuFileClose_Click(object sender, System.EventArgs e)
		{
			CloseProject();
		}

		/// <summary>
		/// Each recent item's text is the full .prj path written by AddRecentFileList or
		/// mnuFileRecent_Popup, so it can be passed straight to OpenProject.
		/// </summary>
		private void mnuFileRecent1_Click(object sender, System.EventArgs e)
		{
			OpenProject(this.mnuFileRecent1.Text);
		}

		private void mnuFileRecent2_Click(object sender, System.EventArgs e)
		{
			OpenProject(this.mnuFileRecent2.Text);

		}

		private void mnuFileRecent3_Click(object sender, System.EventArgs e)
		{
			
			OpenProject(this.mnuFileRecent3.Text);
		}

		private void FileSave_Event(object sender, XQBFileSaveEventArgs e)
		{
			// Rebuilds the file tree after the editor saves, so a newly written data file shows up
			// under the root node.
			PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());
		}


		private void ValidationError_Event(object sender, EventArgs e)
		{
			// The sender must be the XMLGUIComponent that raised the event; any other sender makes
			// the cast throw.
			XMLGUIComponent pDynamicGUI = (XMLGUIComponent) sender;
			PopulateRuntimeErrorList(pDynamicGUI);
		}

		private void SchemeApp_Resize(object sender, System.EventArgs e)
		{
			// Keeps the tree and properties panels flush with the slider strip and above the error
			// strip after the form changes size.
			if (pnlslider.Dock == DockStyle.Left)
			{
				grpTree.Top = pnlslider.Top;
				grpTree.Height = pnlslider.Height - pnlError.Height;
				grpTree.Left = pnlslider.Left - grpTree.Width;

				grpProperties.Top = pnlslider.Top;
				grpProperties.Height = pnlslider.Height - pnlError.Height;
				grpProperties.Left = pnlslider.Left - grpProperties.Width;
			}
			else if (pnlslider.Dock == DockStyle.Right)
			{
				grpTree.Top = pnlslider.Top;
				grpTree.Height = pnlslider.Height - pnlError.Height;
				grpTree.Left = pnlslider.Left - grpTree.Width;

				grpProperties.Top = pnlslider.Top;
				grpProperties.Height = pnlslider.Height - pnlError.Height;
				grpProperties.Left = pnlslider.Left - grpProperties.Width;
			}


			// A held error panel keeps its raised position, MaxVerticalSliderHeight above
			// pnlError. A panel that is not held is tucked back level with pnlError's top.
			if (cmdHoldCompilationError.ImageIndex == 6)
			{
				grpCompilationError.Top = pnlError.Top - mPreferences.MaxVerticalSliderHeight;
			}
			else
			{
				grpCompilationError.Top = pnlError.Top;
			}
			if (cmdHoldException.ImageIndex == 6 )
			{
				grpException.Top = pnlError.Top - mPreferences.MaxVerticalSliderHeight;
			}
			else
			{
				grpException.Top = pnlError.Top;
			}
			// The description column takes whatever width the line and position columns leave.
			// With pnlError 800 wide and two 60-pixel columns: 800 - 60 - 60 - 20 = 660.
			colHdrDescription.Width = pnlError.Width - colHdrLineNo.Width - colHdrPosNo.Width - 20; 

			// Adjust runs before Dock. When both panels on a side are held, the Dock call then
			// overrides the full sizes set by Adjust with halves.
			AdjustFilesAndPropertiesSlider();
			DockFilesAndPropertiesSlider();
			AdjustErrorAndCompilationSlider();
			DockErrorAndCompilationSlider();
		}

		private void mnuPreferences_Click(object sender, System.EventArgs e)
		{
			// The dialog gets this form and may change mPreferences, so the grid is refreshed
			// afterwards to show the new values.
			Preference pref = new Preference(this);
			pref.ShowDialog();
			this.SchemaPropertyGrid.Refresh();
		}

		private void AppToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The New toolbar button opens a data file for the current project's schema, not a new
			// project, so it needs an open project.
			if (e.Button == ToolBarFileNew)
			{
				if (SchemaProjectInfo.GetSchemaFile().Equals(""))
				{
					MessageBox.Show("No Projects Open. Create a New project or Open an existing project"
						, "XML Quik Builder"
						, MessageBoxButtons.OK
						, MessageBoxIcon.Warning);
					return;
				}

				if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
				{
					if (mDynamicGUI.GUI().Visible == true)
					{
						MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
							"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					OpenSchema(SchemaProjectInfo.GetSchemaFile());
				}
				else
				{
					OpenSchema(SchemaProjectInfo.GetSchemaFile());
				}
			}
			// The Open button repeats the File > Open checks and then shows the project file
			// dialog.
			if (e.Button == ToolBarFileOpen)
			{
				if (SchemaProjectInfo.GetProjectName() != "")
				{
					MessageBox.Show("Project '" + SchemaProjectInfo.GetProjectName() + "' is already opened. Close the existing project."
						, "XML Quik Builder"
						, MessageBoxButtons.OK
						, MessageBoxIcon.Warning);
					return;
				}
				if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
				{
					if (mDynamicGUI.GUI().Visible == true)
					{
						MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
							"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					OpenProject();
				}
				else
				{
					OpenProject();
				}
			}
		}

		private void cmdTreeSlider_Click(object sender, System.EventArgs e)
		{
			// The pan cursor points the way the panel will open: north-west when the strip is
			// docked right, north-east when it is docked left.
			if (pnlslider.Dock == DockStyle.Right)
			{
				cmdTreeSlider.Cursor = Cursors.PanNW;
			}
			else
			{
				cmdTreeSlider.Cursor = Cursors.PanNE;
			}

			// The last control brought to front ends up on top. The tree goes up first so the
			// error panels, status bar and both strips stay above it while it slides.
			grpTree.BringToFront();
			grpCompilationError.BringToFront();
			grpException.BringToFront();
			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();
		
			this.AppTimer.Enabled = true;
			grpTree.Visible = true;

			// Unless the tree is held, the properties panel is sent out first because both panels
			// open into the same space.
			if (cmdHoldSlide.ImageIndex != 6)
			{
				SlideProperties(false);
				SlideTree(true);
			}
		}

		private void cmdCompilationError_Click(object sender, System.EventArgs e)
		{
			AppTimer.Enabled = true;
			grpCompilationError.Visible = true;

			// Only one error button is widened at a time, so the run-time button collapses before
			// the compilation button grows.
			if (mExceptionButtonMove == true )
			{
				AnimateExceptionButton(false);
			}

			if (mCompilationButtonMove == false)
			{
				AnimateCompilationButton(true);
			}

			// When the run-time panel is held open, the compilation panel is raised so that it
			// covers it.
			if (cmdHoldException.ImageIndex == 6 )
			{
				grpCompilationError.BringToFront();
			}

			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();

			// A panel that is not held swaps with the other one: run-time errors slide down while
			// compilation errors slide up.
			if (cmdHoldCompilationError.ImageIndex != 6)
			{
				SlideRuntimeErrorList(false);
				SlideCompilationErrorList(true);
			}
		}

		private void mnuHelpTopics_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The help file is looked for beside the executable. A failure to show it is
				// reported in the error list rather than thrown.
				string exePath = Application.ExecutablePath;
				// Keeps the executable's folder including the trailing separator; the help file is
				// expected beside the executable.
				string strName = Path.GetDirectoryName(exePath) + Path.DirectorySeparatorChar;

				Help.ShowHelp(this, strName + @"XQBHelp.chm");
			}
			catch (Exception Ex)
			{
				lstException.Items.Clear();
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
			}
		}

		private void mnuRefresh_Click(object sender, System.EventArgs e)
		{
			// Refresh has nothing to do until a project has set its data folder.
			if (SchemaProjectInfo.GetDataFileLocations() != "")
			{
				PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());
			}
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			// Shows the About box modally.
			About about = new About();
			about.ShowDialog();
		}

		private void cmdException_Click(object sender, System.EventArgs e)
		{
			// Mirror of cmdCompilationError_Click with the two error panels' roles swapped.
			AppTimer.Enabled = true;
			grpException.Visible = true;

			if (mCompilationButtonMove == true )
			{
				AnimateCompilationButton(false);
			}

			if (mExceptionButtonMove == false)
			{
				AnimateExceptionButton(true);
			}

			if (cmdHoldCompilationError.ImageIndex == 6 )
			{
				grpException.BringToFront();
			}
			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();

			if (cmdHoldException.ImageIndex != 6)
			{
				SlideCompilationErrorList(false);
				SlideRuntimeErrorList(true);
			}
		}

		private void mnuViewFilesLock_Click(object sender, System.EventArgs e)
		{
			// SlideTree runs before the hold is set, because SlideTree ignores requests for a held
			// panel. Docking then tiles the tree with the properties panel if that one is held
			// too.
			AppTimer.Enabled = true;
			SlideTree(true);
			cmdHoldSlide.ImageIndex = 6;
			DockFilesAndPropertiesSlider();
		}

		private void mnuViewFilesUnLock_Click(object sender, System.EventArgs e)
		{
			// The hold is cleared before SlideTree(false), which a held panel would ignore. The
			// panel is restored to full height first.
			AppTimer.Enabled = true;
			cmdHoldSlide.ImageIndex = 5;
			AdjustFilesAndPropertiesSlider();
			SlideTree(false);
		}

		private void mnuViewErrorLock_Click(object sender, System.EventArgs e)
		{
			// Slides the panel up before setting the hold, then tiles it beside the compilation
			// panel if that one is held too.
			AppTimer.Enabled = true;
			SlideRuntimeErrorList(true);
			cmdHoldException.ImageIndex = 6;
			DockErrorAndCompilationSlider();
		}

		private void mnuViewErrorUnLock_Click(object sender, System.EventArgs e)
		{
			AppTimer.Enabled = true;
			// Clears the hold first; a held panel would ignore the request.
			cmdHoldException.ImageIndex = 5;
			SlideRuntimeErrorList(false);
			AdjustErrorAndCompilationSlider();
		}

		private void mnuViewPropertiesLock_Click(object sender, System.EventArgs e)
		{
			// Same ordering as Files > Lock: slide first, then hold, then tile.
			AppTimer.Enabled = true;
			SlideProperties(true);
			cmdHoldProperties.ImageIndex = 6;
			DockFilesAndPropertiesSlider();
		}

		private void mnuViewPropertiesUnlock_Click(object sender, System.EventArgs e)
		{
			// Clears the hold before asking the panel to slide out.
			AppTimer.Enabled = true;
			cmdHoldProperties.ImageIndex = 5;
			AdjustFilesAndPropertiesSlider();
			SlideProperties(false);
		}

		private void cmdProperties_Click(object sender, System.EventArgs e)
		{
			// Refreshes the grid so that changes made elsewhere to mPreferences or the project are
			// shown when the panel opens.
			this.SchemaPropertyGrid.Refresh();
			if (pnlslider.Dock == DockStyle.Right)
			{
				cmdProperties.Cursor = Cursors.PanNW;
			}
			else
			{
				cmdProperties.Cursor = Cursors.PanNE;
			}

			grpProperties.BringToFront();
			grpCompilationError.BringToFront();
			grpException.BringToFront();
			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();
		
			this.AppTimer.Enabled = true;
			grpProperties.Visible = true;
			
			// Unless properties is held, the tree is sent out first because both panels share the
			// same space.
			if (cmdHoldProperties.ImageIndex != 6)
			{
				SlideTree(false);
				SlideProperties(true);
			}
		}

		private void mnuBugReport_Click(object sender, System.EventArgs e)
		{
			// Starts an external browser process with the bug report page as its argument.
			string sParameter = " http://www.dradator.example/repbug.aspx";
			
			ProcessStartInfo sStartInfo = new ProcessStartInfo("iexplore.exe", sParameter);
			Process.Start(sStartInfo);
		}

		private void mnuViewCompilationLock_Click(object sender, System.EventArgs e)
		{
			// Slides the compilation panel up before holding it, then tiles it beside the run-time
			// panel if that one is held too.
			AppTimer.Enabled = true;
			SlideCompilationErrorList(true);
			cmdHoldCompilationError.ImageIndex = 6;
			DockErrorAndCompilationSlider();
		}

		private void mnuViewCompilationUnLock_Click(object sender, System.EventArgs e)
		{
			AppTimer.Enabled = true;
			// Clears the hold first; a held panel would ignore the request.
			cmdHoldCompilationError.ImageIndex = 5;
			SlideCompilationErrorList(false);
			AdjustErrorAndCompilationSlider();
		}

		/// <summary>
		/// Context menu Open on a tree node. It loads the selected data file into a new editor in
		/// open mode.
		/// </summary>
		private void mnuTreeOpen_Click(object sender, System.EventArgs e)
		{
			if (this.ApptreeView.SelectedNode == null )
			{
				return;
			}
			if (this.ApptreeView.TopNode == null )
			{
				return;
			}
			// The root node's text is the data folder path, so matching the root skips it and
			// opens only file nodes.
			if (this.ApptreeView.SelectedNode.Text == this.ApptreeView.Nodes[0].Text )
			{
				return;
			}

			// The node text is stored as the XML file name in SchemaProjectInfo, which
			// LaunchDynamicGUI reads.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string strNodeText = ApptreeView.SelectedNode.Text;
			SchemaProjectInfo.SetXmlFileName(strNodeText);
			if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
			{
				if (mDynamicGUI.GUI().Visible == true)
				{
					MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
						"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}

			// false selects open mode, so the existing file named in SchemaProjectInfo is loaded
			// rather than a new one created.
			LaunchDynamicGUI(false);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void mnuHelpTransfer_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Opens the project's schema in a new editor in create mode. It needs an open project and
		/// no visible editor form.
		/// </summary>
		private void mnuFileDataFile_Click(object sender, System.EventArgs e)
		{
			if (SchemaProjectInfo.GetSchemaFile().Equals(""))
			{
				MessageBox.Show("No Projects Open. Create a New project or Open an existing project"
					, "XML Quik Builder"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}

			if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
			{
				if (mDynamicGUI.GUI().Visible == true)
				{
					MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
						"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}
			OpenSchema(SchemaProjectInfo.GetSchemaFile());
		}

		/// <summary>
		/// Hovering over the Files button has the same effect as clicking it.
		/// </summary>
		private void cmdTreeSlider_MouseHover(object sender, System.EventArgs e)
		{
			if (pnlslider.Dock == DockStyle.Right)
			{
				cmdTreeSlider.Cursor = Cursors.PanNW;
			}
			else
			{
				cmdTreeSlider.Cursor = Cursors.PanNE;
			}

			grpTree.BringToFront();
			grpCompilationError.BringToFront();
			grpException.BringToFront();
			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();
		
			this.AppTimer.Enabled = true;
			grpTree.Visible = true;

			if (cmdHoldSlide.ImageIndex != 6)
			{
				SlideProperties(false);
				SlideTree(true);
			}
		}

		/// <summary>
		/// Hovering over the Properties button has the same effect as clicking it.
		/// </summary>
		private void cmdProperties_MouseHover(object sender, System.EventArgs e)
		{
			this.SchemaPropertyGrid.Refresh();
			if (pnlslider.Dock == DockStyle.Right)
			{
				cmdProperties.Cursor = Cursors.PanNW;
			}
			else
			{
				cmdProperties.Cursor = Cursors.PanNE;
			}

			grpProperties.BringToFront();
			grpCompilationError.BringToFront();
			grpException.BringToFront();
			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();
		
			this.AppTimer.Enabled = true;
			grpProperties.Visible = true;
			
			if (cmdHoldProperties.ImageIndex != 6)
			{
				SlideTree(false);
				SlideProperties(true);
			}
		}

		/// <summary>
		/// Hovering over the Compilation button has the same effect as clicking it.
		/// </summary>
		private void cmdCompilationError_MouseHover(object sender, System.EventArgs e)
		{
			AppTimer.Enabled = true;
			grpCompilationError.Visible = true;

			if (mExceptionButtonMove == true )
			{
				AnimateExceptionButton(false);
			}

			if (mCompilationButtonMove == false)
			{
				AnimateCompilationButton(true);
			}

			if (cmdHoldException.ImageIndex == 6 )
			{
				grpCompilationError.BringToFront();
			}

			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();

			if (cmdHoldCompilationError.ImageIndex != 6)
			{
				SlideRuntimeErrorList(false);
				SlideCompilationErrorList(true);
			}
		}

		/// <summary>
		/// Hovering over the Errors button has the same effect as clicking it.
		/// </summary>
		private void cmdException_MouseHover(object sender, System.EventArgs e)
		{
			AppTimer.Enabled = true;
			grpException.Visible = true;

			if (mCompilationButtonMove == true )
			{
				AnimateCompilationButton(false);
			}

			if (mExceptionButtonMove == false)
			{
				AnimateExceptionButton(true);
			}

			if (cmdHoldCompilationError.ImageIndex == 6 )
			{
				grpException.BringToFront();
			}

			StatusBar.BringToFront();
			pnlslider.BringToFront();
			pnlError.BringToFront();

			if (cmdHoldException.ImageIndex != 6)
			{
				SlideCompilationErrorList(false);
				SlideRuntimeErrorList(true);
			}
		}

		private void lstException_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The tooltip follows the row under the mouse and is removed over empty space or a row
			// with empty text.
			ListViewItem eachItem = lstException.GetItemAt(e.X,e.Y);
			if (eachItem != null)
			{
				if (eachItem.Text != "")
				{
					AppToolTip.SetToolTip(lstException,eachItem.Text);
				}
				else
				{
					AppToolTip.RemoveAll();
				}
			}
			else
			{
				AppToolTip.RemoveAll();
			}
		}

		/// <summary>
		/// Toggles the hold. Holding tiles the panel beside a held run-time panel. Releasing
		/// restores it to full strip width and raises it above the other panels.
		/// </summary>
		private void cmdHoldCompilationError_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (cmdHoldCompilationError.ImageIndex != 6)
			{
				cmdHoldCompilationError.ImageIndex = 6;
				DockErrorAndCompilationSlider();
			}
			else if (cmdHoldCompilationError.ImageIndex == 6)
			{
				cmdHoldCompilationError.ImageIndex = 5;
				AdjustErrorAndCompilationSlider();
				grpCompilationError.BringToFront();
				StatusBar.BringToFront();
				pnlslider.BringToFront();
				pnlError.BringToFront();
			}
		}

		/// <summary>
		/// Toggles the hold and saves it under SlideProperties, which ApplyRegistrySettings reads
		/// at the next start.
		/// </summary>
		private void cmdHoldProperties_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (cmdHoldProperties.ImageIndex != 6)
			{
				cmdHoldProperties.ImageIndex = 6;
				DockFilesAndPropertiesSlider();

				this.mRegistry.setRegistryKeyValue("SlideProperties","Lock");
			}
			else if (cmdHoldProperties.ImageIndex == 6)
			{
				cmdHoldProperties.ImageIndex = 5;
				AdjustFilesAndPropertiesSlider();

				this.mRegistry.setRegistryKeyValue("SlideProperties","UnLock");
			}	
		}

		/// <summary>
		/// Toggles the tree panel's hold and saves it under SlideTree for ApplyRegistrySettings.
		/// </summary>
		private void cmdHoldSlide_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (cmdHoldSlide.ImageIndex != 6)
			{
				cmdHoldSlide.ImageIndex = 6;
				DockFilesAndPropertiesSlider();

				this.mRegistry.setRegistryKeyValue("SlideTree","Lock");
			}
			else if (cmdHoldSlide.ImageIndex == 6)
			{
				cmdHoldSlide.ImageIndex = 5;
				AdjustFilesAndPropertiesSlider();

				this.mRegistry.setRegistryKeyValue("SlideTree","UnLock");
			}	
		}

		private void ApptreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.TreeView tView = (System.Windows.Forms.TreeView) sender;
			// A right-click selects the node under the mouse before the context menu opens. Open
			// is enabled only for a non-empty node other than the root folder node.
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				System.Windows.Forms.TreeNode selNode = tView.GetNodeAt(e.X,e.Y);
				if (selNode != null)
				{
					tView.SelectedNode = selNode;
				}

				if (tView.SelectedNode == null)
				{
					this.mnuTreeOpen.Enabled = false;
					return;
				}

				if (tView.SelectedNode.Text == "" || tView.SelectedNode.Text == tView.TopNode.Text)
				{
					this.mnuTreeOpen.Enabled = false;
					return;
				}

				this.mnuTreeOpen.Enabled = true;
			}
		}

		/// <summary>
		/// Toggles the run-time panel's hold. Releasing it restores full width and raises it above
		/// the other panels.
		/// </summary>
		private void cmdHoldException_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (cmdHoldException.ImageIndex != 6)
			{
				cmdHoldException.ImageIndex = 6;
				DockErrorAndCompilationSlider();
			}
			else
				if (cmdHoldException.ImageIndex == 6)
			{
				cmdHoldException.ImageIndex = 5;
				AdjustErrorAndCompilationSlider();
				grpException.BringToFront();
				StatusBar.BringToFront();
				pnlslider.BringToFront();
				pnlError.BringToFront();
			}
		}

		private void cmdTreeSlider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Owner drawing replaces the button face: the image at (5,3) and the label below it at
			// (5,25). The font and format are created and disposed on every paint.
			System.Drawing.Graphics grf = e.Graphics;
			grf.Clear(cmdTreeSlider.BackColor);
			grf.DrawImage(cmdTreeSlider.Image,5,3);
			Font fnt =  new Font("Microsoft Sans Serif,", 8.25f);
			StringFormat fmt = new StringFormat(StringFormatFlags.NoClip);
			grf.DrawString("Files",fnt,System.Drawing.SystemBrushes.ControlDarkDark,5,25,fmt);
			fmt.Dispose();
			fnt.Dispose();
			System.Windows.Forms.ControlPaint.DrawBorder3D(grf,cmdTreeSlider.Left,cmdTreeSlider.Top,cmdTreeSlider.Width,cmdTreeSlider.Height,Border3DStyle.Flat);
		}

		private void cmdProperties_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics grf = e.Graphics;
			grf.Clear(cmdProperties.BackColor);
			grf.DrawImage(cmdProperties.Image,5,3);
			Font fnt =  new Font("Microsoft Sans Serif,", 8.25f);
			StringFormat fmt = new StringFormat(StringFormatFlags.NoClip);
			grf.DrawString("Properties",fnt,System.Drawing.SystemBrushes.ControlDarkDark,5,25,fmt);
			fmt.Dispose();
			fnt.Dispose();
			System.Windows.Forms.ControlPaint.DrawBorder3D(grf,cmdProperties.Left,cmdProperties.Top,cmdProperties.Width,cmdProperties.Height,Border3DStyle.Flat);		
		}

		private void cmdException_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The horizontal error buttons draw their label to the right of the image, at x = 75.
			System.Drawing.Graphics grf = e.Graphics;
			grf.Clear(cmdException.BackColor);
			grf.DrawImage(cmdException.Image,5,3);
			Font fnt =  new Font("Microsoft Sans Serif,", 8.25f);
			grf.DrawString("Errors",fnt,System.Drawing.SystemBrushes.ControlDarkDark,75,5);
			fnt.Dispose();
			System.Windows.Forms.ControlPaint.DrawBorder3D(grf,cmdException.Left,cmdException.Top,cmdException.Width,cmdException.Height,Border3DStyle.Flat);		
		}

		private void cmdCompilationError_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics grf = e.Graphics;
			grf.Clear(cmdCompilationError.BackColor);
			grf.DrawImage(cmdCompilationError.Image,5,3);
			Font fnt =  new Font("Microsoft Sans Serif,", 8.25f);
			grf.DrawString("Compilation",fnt,System.Drawing.SystemBrushes.ControlDarkDark,75,5);
			fnt.Dispose();
			System.Windows.Forms.ControlPaint.DrawBorder3D(grf,cmdCompilationError.Left,cmdCompilationError.Top,cmdCompilationError.Width,cmdCompilationError.Height,Border3DStyle.Flat);		
		}

		private void lstCompilationError_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListBox lst = (System.Windows.Forms.ListBox) sender;
			// Clearing the list leaves nothing selected
			if (lst.SelectedItem == null)
				return;

			this.lblCompilationError.Text = "Compilation Errors - " + lst.SelectedItem.ToString();
		}

		private void AppTimer_Tick(object sender, EventArgs e)
		{
			// Every tick advances all four panel animations and then syncs the error lists with
			// the editor.
			try
			{
				this.AnimateTreeSlider();
				this.AnimatePropertiesSlider();
				this.AnimateCompilationSlider();
				this.AnimateExceptionSlider();
				// While the editor form is visible, its run-time errors are copied in on each
				// tick. Once it is hidden, both lists are reset, and the compilation list gets its
				// placeholder back.
				if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
				{
					if (mDynamicGUI.GUI().Visible == true)
					{
						this.DisplayErrors();
					}
					else
					{
						lstException.Items.Clear();
						lstCompilationError.Items.Clear();
						lstCompilationError.Items.Add("No Compilation Done");
					}
				}
			}
			catch(Exception Ex)
			{
				// Any failure during a tick is shown in the error list and does not stop the
				// timer.
				lstException.Items.Clear();
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
			}
		}

		private void ApptreeView_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a file node does the same as the context menu Open. The root folder
			// node is skipped.
			System.Windows.Forms.TreeView tView = (System.Windows.Forms.TreeView) sender;
			if (tView.SelectedNode == null )
			{
				return;
			}
			if (tView.TopNode == null )
			{
				return;
			}
			if (tView.SelectedNode.Text == tView.Nodes[0].Text )
			{
				return;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string strNodeText = tView.SelectedNode.Text;
			SchemaProjectInfo.SetXmlFileName(strNodeText);
			if (mDynamicGUI != null && mDynamicGUI.GUI() != null)
			{
				if (mDynamicGUI.GUI().Visible == true)
				{
					MessageBox.Show("'" + mDynamicGUI.GUI().Text + "' is already opened." +
						"Only one Data file can be open at a time","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
			}

			LaunchDynamicGUI(false);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;		
		}

		private void LogoTimer_Tick(object sender, System.EventArgs e)
		{
			// LogoAnimate's own interval changes set how often this runs, 150 ms during the
			// animation and 8000 ms between cycles.
			this.AnimateLogo();
		}

		private void mnuFileRecent_Popup(object sender, System.EventArgs e)
		{
			// Empty registry values mean unused slots. The "no recent" item is hidden once any
			// slot holds a path, and each filled slot is shown with its path as its text.
			string strRecent1 = mRegistry.getRegistryKeyValue("Recent1");
			string strRecent2 = mRegistry.getRegistryKeyValue("Recent2");
			string strRecent3 = mRegistry.getRegistryKeyValue("Recent3");
			if (strRecent1 != "" || strRecent2 != "" || strRecent3 != "")
			{
				this.mnuFileRecentNo.Visible = false;
			}

			if (strRecent1 != "")
			{
				mnuFileRecent1.Visible = true;
				mnuFileRecent1.Text = strRecent1;
			}
			if (strRecent2 != "")
			{
				mnuFileRecent2.Visible = true;
				mnuFileRecent2.Text = strRecent2;
			}
			if (strRecent3 != "")
			{
				mnuFileRecent3.Visible = true;
				mnuFileRecent3.Text = strRecent3;
			}
		}

		private void mnuViewFiles_Popup(object sender, System.EventArgs e)
		{
			// Enables Lock or Unlock according to whether the tree panel's hold button shows 6.
			if (this.cmdHoldSlide.ImageIndex == 6)
			{
				this.mnuViewFilesLock.Enabled = false;
				this.mnuViewFilesUnLock.Enabled = true;
			}
			else
			{
				this.mnuViewFilesLock.Enabled = true;
				this.mnuViewFilesUnLock.Enabled = false;
			}
		}

		private void mnuViewError_Popup(object sender, System.EventArgs e)
		{
			// Enables Lock or Unlock according to whether the run-time panel is held.
			if (this.cmdHoldException.ImageIndex == 6)
			{
				this.mnuViewErrorLock.Enabled = false;
				this.mnuViewErrorUnLock.Enabled = true;
			}
			else
			{
				this.mnuViewErrorLock.Enabled = true;
				this.mnuViewErrorUnLock.Enabled = false;
			}
		}

		private void mnuViewCompilation_Popup(object sender, System.EventArgs e)
		{
			// Enables Lock or Unlock according to whether the compilation panel is held.
			if (this.cmdHoldCompilationError.ImageIndex == 6)
			{
				this.mnuViewCompilationLock.Enabled = false;
				this.mnuViewCompilationUnlock.Enabled = true;
			}
			else
			{
				this.mnuViewCompilationLock.Enabled = true;
				this.mnuViewCompilationUnlock.Enabled = false;
			}
		}

		private void mnuViewProperties_Popup(object sender, System.EventArgs e)
		{
			// Enables Lock or Unlock according to whether the properties panel is held.
			if (this.cmdHoldProperties.ImageIndex == 6)
			{
				this.mnuViewPropertiesLock.Enabled = false;
				this.mnuViewPropertiesUnlock.Enabled = true;
			}
			else
			{
				this.mnuViewPropertiesLock.Enabled = true;
				this.mnuViewPropertiesUnlock.Enabled = false;
			}
		}

		private void SchemaPropertyGrid_Enter(object sender, System.EventArgs e)
		{
			// Refreshes on focus changes so the grid shows preference values changed through the
			// dialog or registry.
			this.SchemaPropertyGrid.Refresh();
		}

		private void SchemaPropertyGrid_Leave(object sender, System.EventArgs e)
		{
			this.SchemaPropertyGrid.Refresh();
		}

		private void mnuExceptionListViewContextClear_Click(object sender, System.EventArgs e)
		{
			// Empties the run-time error list without adding a placeholder row.
			this.lstException.Items.Clear();
		}

		private void cmdShrinkGUI_Click(object sender, System.EventArgs e)
		{
			
		}

		private void AnimateCompilationSlider()
		{
			// The raised target is pnlError.Top - MaxVerticalSliderHeight. With Top 600 and height
			// 145 that is 455: the panel moves up 10 per tick from 600 to 460, then snaps to 455
			// and clears the start flag.
			grpCompilationError.Height = mPreferences.MaxVerticalSliderHeight; 

			if (mStartCompilationErrorSlide == true && mEndCompilationErrorSlide == false && grpCompilationError.Top >= pnlError.Top - mPreferences.MaxVerticalSliderHeight+10)
			{
				grpCompilationError.Top = grpCompilationError.Top - 10;
				grpCompilationError.Visible = true;
			}
			else if (mStartCompilationErrorSlide == true && mEndCompilationErrorSlide == false && grpCompilationError.Top > pnlError.Top - mPreferences.MaxVerticalSliderHeight)
			{
				grpCompilationError.Top = pnlError.Top - mPreferences.MaxVerticalSliderHeight;
				mStartCompilationErrorSlide = false;
			}
			else if (mStartCompilationErrorSlide == false && mEndCompilationErrorSlide == true && grpCompilationError.Top <= pnlError.Top)
			{
				grpCompilationError.Top = grpCompilationError.Top + 10;
				grpCompilationError.Visible = true;
			}
			else if (mStartCompilationErrorSlide == false && mEndCompilationErrorSlide == true && grpCompilationError.Top >= pnlError.Top)
			{
				mEndCompilationErrorSlide = false;
				grpCompilationError.Visible = false;
			}

			// Auto-close. Once the mouse is more than 50 pixels above the panel (Y < 405 for Top
			// 455), the wide button collapses. A fully raised panel that is not held slides back
			// down.
			int CursorPos = grpCompilationError.Top - 50;
			if (this.PointToClient(System.Windows.Forms.Cursor.Position).Y < CursorPos)
			{
				if (this.mCompilationButtonMove == true)
				{
					AnimateCompilationButton(false);
				}
				if (grpCompilationError.Top <= pnlError.Top - mPreferences.MaxVerticalSliderHeight && cmdHoldCompilationError.ImageIndex != 6)
				{
					SlideCompilationErrorList(false);
				}
			}
		}

		private void AnimateExceptionSlider()
		{
			grpException.Height = mPreferences.MaxVerticalSliderHeight;

			// Same state machine as AnimateCompilationSlider, applied to the run-time error panel
			// and its flags.
			if (mStartExceptionErrorSlide == true && mEndExceptionErrorSlide == false && grpException.Top >= pnlError.Top - mPreferences.MaxVerticalSliderHeight+10)
			{
				grpException.Top = grpException.Top - 10;
				grpException.Visible = true;
			}
			else if (mStartExceptionErrorSlide == true && mEndExceptionErrorSlide == false && grpException.Top > pnlError.Top - mPreferences.MaxVerticalSliderHeight)
			{
				grpException.Top = pnlError.Top - mPreferences.MaxVerticalSliderHeight;
				mStartExceptionErrorSlide = false;
			}
			else if (mStartExceptionErrorSlide == false && mEndExceptionErrorSlide == true && grpException.Top <= pnlError.Top)
			{
				grpException.Top = grpException.Top + 10;
				grpException.Visible = true;
			}
			else if (mStartExceptionErrorSlide == false && mEndExceptionErrorSlide == true && grpException.Top >= pnlError.Top)
			{
				mEndExceptionErrorSlide = false;
				grpException.Visible = false;
			}

			// Auto-close for the run-time panel, with the same 50-pixel margin above its top.
			int CursorPos = grpException.Top - 50;
			if (this.PointToClient(System.Windows.Forms.Cursor.Position).Y < CursorPos)
			{
				if (this.mExceptionButtonMove == true)
				{
					AnimateExceptionButton(false);
				}
				if (grpException.Top <= pnlError.Top - mPreferences.MaxVerticalSliderHeight && cmdHoldException.ImageIndex != 6)
				{
					SlideRuntimeErrorList(false);
				}
			}
		}

		private void AnimateTreeSlider()
		{
			int CursorPos;

			// With the strip docked left, the tree opens rightward until its left edge reaches the
			// strip's right edge. It closes leftward until its right edge passes the strip's left
			// edge, and is then hidden.
			if (mPreferences.getSliderDisplay().Equals("LEFT"))
			{
				grpTree.Width = mPreferences.MaxHorizontalSliderWidth;

				if (mStartTreeSlide == true && mEndTreeSlide == false && grpTree.Left < pnlslider.Left + pnlslider.Width)
				{
					grpTree.Left = grpTree.Left + 10;
					grpTree.Visible = true;
				}
				else if (mStartTreeSlide == true && mEndTreeSlide == false && grpTree.Left >= pnlslider.Left + pnlslider.Width)
				{
					grpTree.Left = pnlslider.Left + pnlslider.Width;
					mStartTreeSlide = false;
				}
				else if (mStartTreeSlide == false && mEndTreeSlide == true && grpTree.Left + grpTree.Width >= pnlslider.Left)
				{
					grpTree.Left = grpTree.Left - 10;
					grpTree.Visible = true;
				}
				else if (mStartTreeSlide == false && mEndTreeSlide == true && grpTree.Left + grpTree.Width <= pnlslider.Left)
				{
					mEndTreeSlide = false;
					grpTree.Visible = false;
				}

				// Auto-close when the mouse goes past the open panel. With the strip at 0 and the
				// tree 250 wide, any X beyond 300 slides it back unless it is held.
				CursorPos = pnlslider.Left + grpTree.Width + 50;
				if (this.PointToClient(System.Windows.Forms.Cursor.Position).X > CursorPos && grpTree.Left >= pnlslider.Left + pnlslider.Width)
				{
					if (cmdHoldSlide.ImageIndex != 6)
					{
						SlideTree(false);
					}
				}
			}
			else
			{
				// With the strip docked right, the tree opens leftward until Left reaches
				// pnlslider.Left minus the preferred width. It closes rightward until Left reaches
				// the strip's left edge.
				grpTree.Width = mPreferences.MaxHorizontalSliderWidth;

				if (mStartTreeSlide == true && mEndTreeSlide == false && grpTree.Left > pnlslider.Left - mPreferences.MaxHorizontalSliderWidth)
				{
					grpTree.Left = grpTree.Left - 10;
					grpTree.Visible = true;
				}
				else if (mStartTreeSlide == true && mEndTreeSlide == false && grpTree.Left <= pnlslider.Left - mPreferences.MaxHorizontalSliderWidth)
				{
					grpTree.Left = pnlslider.Left - mPreferences.MaxHorizontalSliderWidth;
					mStartTreeSlide = false;
				}
				else if (mStartTreeSlide == false && mEndTreeSlide == true && grpTree.Left <= pnlslider.Left)
				{
					grpTree.Left = grpTree.Left + 10;
					grpTree.Visible = true;
				}
				else if (mStartTreeSlide == false && mEndTreeSlide == true && grpTree.Left >= pnlslider.Left)
				{
					mEndTreeSlide = false;
					grpTree.Visible = false;
				}

				// Auto-close when the mouse moves more than 50 pixels left of the fully open
				// panel, unless it is held.
				CursorPos = grpTree.Left - 50;
				if (this.PointToClient(System.Windows.Forms.Cursor.Position).X <CursorPos && grpTree.Left <= pnlslider.Left - mPreferences.MaxHorizontalSliderWidth && cmdHoldSlide.ImageIndex != 6)
				{
					SlideTree(false);
				}
			}
		}

		private void AnimatePropertiesSlider()
		{
			int CursorPos;

			// Same left/right state machine as AnimateTreeSlider, driven by the properties flags
			// and hold button.
			if (mPreferences.getSliderDisplay().Equals("LEFT"))
			{
				grpProperties.Width = mPreferences.MaxHorizontalSliderWidth;

				if (mStartPropertiesSlide == true && mEndPropertiesSlide == false && grpProperties.Left < pnlslider.Left + pnlslider.Width)
				{
					grpProperties.Left = grpProperties.Left + 10;
					grpProperties.Visible = true;
				}
				else if (mStartPropertiesSlide == true && mEndPropertiesSlide == false && grpProperties.Left >= pnlslider.Left + pnlslider.Width)
				{
					grpProperties.Left = pnlslider.Left + pnlslider.Width;
					mStartPropertiesSlide = false;
				}
				else if (mStartPropertiesSlide == false && mEndPropertiesSlide == true && grpProperties.Left + grpProperties.Width >= pnlslider.Left)
				{
					grpProperties.Left = grpProperties.Left - 10;
					grpProperties.Visible = true;
				}
				else if (mStartPropertiesSlide == false && mEndPropertiesSlide == true && grpProperties.Left + grpProperties.Width <= pnlslider.Left)
				{
					mEndPropertiesSlide = false;
					grpProperties.Visible = false;
				}

				CursorPos = pnlslider.Left + grpProperties.Width + 50;
				if (this.PointToClient(System.Windows.Forms.Cursor.Position).X > CursorPos && grpProperties.Left >= pnlslider.Left + pnlslider.Width)
				{
					if (cmdHoldProperties.ImageIndex != 6)
					{
						SlideProperties(false);
					}
				}
			}
			else
			{
				// Right-docked case for the properties panel, mirroring the tree panel.
				grpProperties.Width = mPreferences.MaxHorizontalSliderWidth;

				if (mStartPropertiesSlide == true && mEndPropertiesSlide == false && grpProperties.Left > pnlslider.Left - mPreferences.MaxHorizontalSliderWidth)
				{
					grpProperties.Left = grpProperties.Left - 10;
					grpProperties.Visible = true;
				}
				else if (mStartPropertiesSlide == true && mEndPropertiesSlide == false && grpProperties.Left <= pnlslider.Left - mPreferences.MaxHorizontalSliderWidth)
				{
					grpProperties.Left = pnlslider.Left - mPreferences.MaxHorizontalSliderWidth;
					mStartPropertiesSlide = false;
				}
				else if (mStartPropertiesSlide == false && mEndPropertiesSlide == true && grpProperties.Left <= pnlslider.Left)
				{
					grpProperties.Left = grpProperties.Left + 10;
					grpProperties.Visible = true;
				}
				else if (mStartPropertiesSlide == false && mEndPropertiesSlide == true && grpProperties.Left >= pnlslider.Left)
				{
					mEndPropertiesSlide = false;
					grpProperties.Visible = false;
				}

				CursorPos = grpProperties.Left - 50;
				if (this.PointToClient(System.Windows.Forms.Cursor.Position).X <CursorPos && grpProperties.Left <= pnlslider.Left - mPreferences.MaxHorizontalSliderWidth && cmdHoldProperties.ImageIndex != 6)
				{
					SlideProperties(false);
				}
			}
		}

		private void AnimateCompilationButton(bool bAnimate)
		{
			if (bAnimate == true)
			{
				// Widening grows the button leftward while keeping its right edge: Left 900 and
				// width 30 become Left 730 and width 200, still ending at 930. The run-time button
				// is then placed one pixel to the left.
				if (mCompilationButtonMove == false)
				{
					cmdCompilationError.Left = cmdCompilationError.Left - MaxButtonSize + MinButtonSize;
					cmdCompilationError.Width = MaxButtonSize;

					cmdException.Left = cmdCompilationError.Left - cmdException.Width - 1;
					mCompilationButtonMove = true;
					cmdCompilationError.Text = "Compilation";
				}
			}
			else
			{
				// Collapsing reverses the shift, back to width 30 at Left 900 in that example, and
				// moves the run-time button next to it again.
				if (mCompilationButtonMove == true)
				{
					cmdCompilationError.Width = MinButtonSize;
					cmdCompilationError.Left = cmdCompilationError.Left + MaxButtonSize - MinButtonSize;

					mCompilationButtonMove = false;
					cmdException.Left = cmdCompilationError.Left - cmdException.Width - 1;
					cmdCompilationError.Text = "";
				}
			}
		}

		private void AnimateExceptionButton(bool bAnimate)
		{
			if (bAnimate == true)
			{
				// Widens the run-time button leftward by 170 pixels to 200, keeping its right
				// edge.
				if (mExceptionButtonMove == false)
				{
					cmdException.Left = cmdException.Left - MaxButtonSize + MinButtonSize;
					cmdException.Width = MaxButtonSize;

					mExceptionButtonMove = true;
					cmdException.Text = "Errors";
				}
			}
			else
			{
				if (mExceptionButtonMove == true)
				{
					// Collapsing puts it at width 30, one pixel left of the compilation button,
					// whatever that button's current width.
					cmdException.Width = MinButtonSize;
					cmdException.Left = cmdCompilationError.Left - MinButtonSize - 1;
					mExceptionButtonMove = false;
					cmdException.Text = "";
				}
			}
		}

		private void AnimateLogo()
		{
			// The index is shown before it changes, so each tick displays the value computed on
			// the previous tick.
			this.lblLogo.ImageIndex = LogoIndex;
			
			if (mIncrementIndex == true)
			{
				LogoTimer.Interval = 150;
				LogoIndex = LogoIndex + 1;
				if (LogoIndex >= 11)
				{
					mIncrementIndex = false;
					mDecrementIndex = true;
				}
			}
			else if (mDecrementIndex == true)
			{
				LogoIndex = LogoIndex - 1;
				if (LogoIndex <= 0)
				{
					LogoIndex = 11;

					mIncrementIndex = false;
					mDecrementIndex = false;

					mStarIncrementIndex = true;
					mStarDecrementIndex = false;

					mStarFlag = true;
				}
			}

			// The star phase counts up to 19 and back down to 11. It then resets to image 0 and
			// waits 8000 ms before the first phase starts again.
			if (mStarFlag == true)
			{
				if (mStarIncrementIndex == true)
				{
					LogoIndex = LogoIndex + 1;
					if (LogoIndex >= 19)
					{
						mStarIncrementIndex = false;
						mStarDecrementIndex = true;
					}
				}
				else if (mStarDecrementIndex == true)
				{
					LogoIndex = LogoIndex - 1;
					if (LogoIndex <= 11)
					{
						lblLogo.ImageIndex = 0;
						LogoIndex = 0;
						LogoTimer.Interval = 8000;

						mStarIncrementIndex = false;
						mStarDecrementIndex = false;

						mIncrementIndex = true;
						mDecrementIndex = false;

						mStarFlag = false;
					}
				}
			}
		}



		/// <summary>
		/// Only sets the flags. AnimateTreeSlider does the moving on later AppTimer ticks, so the
		/// timer must be running for the panel to move. A held panel keeps its current state.
		/// </summary>
		public void SlideTree(bool bSlide)
		{	
			if (cmdHoldSlide.ImageIndex == 6)
			{
				return;
			}
			if (bSlide)
			{
				mStartTreeSlide = true;
				mEndTreeSlide = false;
			}
			else
			{
				mEndTreeSlide = true;
				mStartTreeSlide = false;
			}
		}

		/// <summary>
		/// Flag-only request for the properties panel, ignored while it is held.
		/// </summary>
		public void SlideProperties(bool bSlide)
		{	
			if (cmdHoldProperties.ImageIndex == 6)
			{
				return;
			}
			if (bSlide)
			{
				mStartPropertiesSlide = true;
				mEndPropertiesSlide = false;
			}
			else
			{
				mEndPropertiesSlide = true;
				mStartPropertiesSlide = false;
			}
		}

	


		/// <summary>
		/// Ignored while held. Otherwise the panel is first given back the full strip width, which
		/// undoes the half width set by DockErrorAndCompilationSlider, and then its slide flags are
		/// set.
		/// </summary>
		public void SlideCompilationErrorList(bool bSlide)
		{	
			if (this.cmdHoldCompilationError.ImageIndex == 6)
			{
				return;
			}

			grpCompilationError.Width = pnlError.Width; 
			grpCompilationError.Left = pnlError.Left; 

			if (bSlide)
			{
				mStartCompilationErrorSlide = true;
				mEndCompilationErrorSlide = false;
			}
			else
			{
				mEndCompilationErrorSlide = true;
				mStartCompilationErrorSlide = false;
			}
		}

		public void SlideRuntimeErrorList(bool bSlide)
		{	
			if (this.cmdHoldException.ImageIndex == 6)
			{
				return;
			}

			grpException.Width = pnlError.Width; 
			grpException.Left = pnlError.Left; 

			if (bSlide)
			{
				mStartExceptionErrorSlide = true;
				mEndExceptionErrorSlide = false;
			}
			else
			{
				mEndExceptionErrorSlide = true;
				mStartExceptionErrorSlide = false;
			}
		}

		private void DisplayErrors()
		{
			// Called on every tick while the editor is visible. With no errors the list is left as
			// it is, so earlier rows and placeholders stay.
			if (mDynamicGUI.RunTimeErrorCount == 0 )
			{
				return;
			}

			RENVAREXRunTimeErrorInfo[] eachError = mDynamicGUI.RunTimeErrorInfo;
			lstException.Items.Clear();

			// Rebuilds the list from the first RunTimeErrorCount entries and skips null or empty
			// messages. A line or column of -1 adds no sub-item for it.
			for (int index = 0; index<mDynamicGUI.RunTimeErrorCount;index++)
			{
				if (eachError[index].ErrorMessage != null && eachError[index].ErrorMessage != "")
				{
					ListViewItem item = lstException.Items.Add(eachError[index].ErrorMessage);
					if (eachError[index].LineNumber != -1)
					{
						item.SubItems.Add(eachError[index].LineNumber.ToString());
					}
					if (eachError[index].ColumnNumber != -1)
					{
						item.SubItems.Add(eachError[index].ColumnNumber.ToString());
					}
				}
			}

			if (mDynamicGUI.RunTimeErrorCount > 0 )
			{	
				SlideRuntimeErrorList(true);
			}
		}

		private void AnimateGUIDisplay()
		{
			// Raises opacity by 0.1 per call while DisplayFullBright is set. Once the next step
			// would reach 1.0, the form is set fully opaque and the fade stops.
			if (DisplayFullBright)
			{
				OpacityDegree += 0.1;

				if (OpacityDegree < 1.0)
				{
					mDynamicGUI.GUI().Opacity = OpacityDegree;
					mDynamicGUI.GUI().Invalidate();
				}
				else
				{
					mDynamicGUI.GUI().Opacity = 1.0;
					DisplayFullBright = false;
				}
			}
		}

		private void DockErrorAndCompilationSlider()
		{
			// Only when both error panels are held are they tiled side by side, each taking half
			// of the width beside the slider strip. With a form 1000 wide and a 100 strip, each is
			// 450. Docked left they start at the strip's right edge, docked right at x = 0.
			if (cmdHoldException.ImageIndex == 6 && cmdHoldCompilationError.ImageIndex == 6)
			{
				int sliderWidth = this.Width - pnlslider.Width;
				if (pnlslider.Dock == DockStyle.Left)
				{
					grpException.Left = pnlslider.Left + pnlslider.Width;
					grpException.Width  = sliderWidth/2;
					grpCompilationError.Left = grpException.Left + grpException.Width;
					grpCompilationError.Width = sliderWidth/2;
				}
				else
				{
					grpException.Left = 0;
					grpException.Width  = sliderWidth/2;
					grpCompilationError.Left = grpException.Left + grpException.Width;
					grpCompilationError.Width = sliderWidth/2;
				}
			}
		}

		private void DockFilesAndPropertiesSlider()
		{
			// Only when both side panels are held is the tree stacked above properties, each half
			// the usable height. For a 700 strip and a 100 error panel, each gets 300.
			if (cmdHoldSlide.ImageIndex == 6 && cmdHoldProperties.ImageIndex == 6)
			{
				int sliderHeight = pnlslider.Height - pnlError.Height;

				grpTree.Top = pnlslider.Top;
				grpTree.Height  = sliderHeight/2;

				grpProperties.Top = grpTree.Top + grpTree.Height;
				grpProperties.Height  = sliderHeight/2;
			}
		}

		private void AdjustErrorAndCompilationSlider()
		{
			// When exactly one error panel is held, both are restored to the full strip width and
			// position. When both or neither are held, nothing changes here.
			if (cmdHoldException.ImageIndex == 6 && cmdHoldCompilationError.ImageIndex != 6)
			{
				grpCompilationError.Width = pnlError.Width;
				grpCompilationError.Left = pnlError.Left;

				grpException.Width = pnlError.Width;
				grpException.Left = pnlError.Left;
			}
			else if (cmdHoldException.ImageIndex != 6 && cmdHoldCompilationError.ImageIndex == 6)
			{
				grpException.Width = pnlError.Width;
				grpException.Left = pnlError.Left;				

				grpCompilationError.Width = pnlError.Width;
				grpCompilationError.Left = pnlError.Left;
			}
		}


		internal void AdjustFilesAndPropertiesSlider()
		{
			// Restores full height to both side panels, then lines up each held panel against the
			// strip: at its right edge when docked left, just left of it when docked right.
			grpTree.Height = pnlslider.Height - pnlError.Height;
			grpTree.Top = pnlslider.Top;

			grpProperties.Height = pnlslider.Height - pnlError.Height;
			grpProperties.Top = pnlslider.Top;

			if (pnlslider.Dock == DockStyle.Left)
			{
				if (cmdHoldSlide.ImageIndex == 6 )
				{
					grpTree.Left = pnlslider.Right;
				}
				if (cmdHoldProperties.ImageIndex == 6 )
				{
					grpProperties.Left = pnlslider.Right;				
				}
			}
			else
			{
				if (cmdHoldSlide.ImageIndex == 6 )
				{
					grpTree.Left = pnlslider.Left - grpTree.Width;
				}
				if (cmdHoldProperties.ImageIndex == 6 )
				{
					grpProperties.Left = pnlslider.Left - grpProperties.Width;				
				}
			}
		}

		private void WriteProjectInfo()
		{

			// The project file path is plain concatenation, so the directory must end with a
			// separator: "C:\\Work\\" plus "Orders" gives "C:\\Work\\Orders.prj".
			string strPrjFile = SchemaProjectInfo.GetProjectDirectory() + SchemaProjectInfo.GetProjectName() + ".prj";
			XmlDocument xmldoc = new XmlDocument();
			// Writes a ProjectInformation root with four child elements, which ReadProjectXmlFile
			// reads back by name. Save overwrites any existing file at that path.
			XmlElement projectInfo = xmldoc.CreateElement("ProjectInformation");
			xmldoc.AppendChild(projectInfo);
			XmlElement item = xmldoc.CreateElement("ProjectName");
			item.InnerText = SchemaProjectInfo.GetProjectName();
			projectInfo.AppendChild(item);
			item = xmldoc.CreateElement("ProjectDirectory");
			item.InnerText = SchemaProjectInfo.GetProjectDirectory();
			projectInfo.AppendChild(item);
			item = xmldoc.CreateElement("DataFileLocations");
			item.InnerText = SchemaProjectInfo.GetDataFileLocations();
			projectInfo.AppendChild(item);
			item = xmldoc.CreateElement("SchemaFile");
			item.InnerText = SchemaProjectInfo.GetSchemaFile();
			projectInfo.AppendChild(item);
			xmldoc.Save(strPrjFile);
		} // WriteProjectInfo

		private void NewSchemaProject()
		{
			// The dialog is given this form and fills SchemaProjectInfo. Any result other than
			// Cancel writes the project file, adds it to the recent list, builds the tree and
			// opens the schema in create mode.
			NewProject dlgNP = new NewProject(this);
			if (dlgNP.ShowDialog() != DialogResult.Cancel)
			{
				WriteProjectInfo();
				AddRecentFileList(SchemaProjectInfo.GetProjectDirectory() + SchemaProjectInfo.GetProjectName() + ".prj");
			
				PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());

				this.Text = mAppTitle + " - " + SchemaProjectInfo.GetProjectName();
				this.SchemaPropertyGrid.Refresh();
				LaunchDynamicGUI(true);
			}
		}

		public void PopulateTreeView(string Path)
		{
			// The root node's text is the folder path itself, and the open handlers rely on that
			// to tell the root from file nodes.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			ApptreeView.BeginUpdate();
			this.ApptreeView.Nodes.Clear();
			TreeNode tnRoot = new TreeNode(Path);
			tnRoot.ImageIndex = 8;
			tnRoot.SelectedImageIndex = 8;
			this.ApptreeView.Nodes.Add(tnRoot);
			string[] Files = new string[0];
			// Only .xml files directly in the folder are listed. If listing fails, the tree keeps
			// just the root node and the error is shown.
			try
			{
				Files = System.IO.Directory.GetFiles(Path,"*.xml");
			}
			catch (Exception Ex)
			{
				// A missing or unreadable data folder leaves the root alone and is reported
				lstException.Items.Clear();
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
			}
			foreach (string Retrieved_FileName in Files)
			{
				// Keep only the part after the last directory separator
				string FileName = System.IO.Path.GetFileName(Retrieved_FileName);

				TreeNode tnFile = new TreeNode(FileName,9,9);
				tnRoot.Nodes.Add(tnFile);
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			ApptreeView.EndUpdate();
			// Expands after EndUpdate so the new file nodes are visible straight away.
			ApptreeView.ExpandAll();
			this.mnuRefresh.Enabled = true;
		}

		private void OpenSchema(string FileName)
		{
			// An empty path does nothing. Otherwise the editor opens in create mode; the path
			// itself is not passed on, since LaunchDynamicGUI reads the schema from
			// SchemaProjectInfo.
			if (FileName != "")
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				LaunchDynamicGUI(true);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		private bool ReadProjectXmlFile(string PrjFileName)
		{
			System.Xml.XmlDocument myXmlFile = new System.Xml.XmlDocument();
			// With no resolver, loading fetches no external DTDs or entities.
			myXmlFile.XmlResolver = null;
			try
			{			
				myXmlFile.Load(PrjFileName);
				string strName;

				// Only the four known child elements are copied into SchemaProjectInfo. Unknown
				// elements are ignored, and missing ones leave the earlier values.
				foreach(XmlNode xnEachNode in myXmlFile.DocumentElement.ChildNodes)
				{
					strName = xnEachNode.Name;
					if (strName == "ProjectName")
					{
						SchemaProjectInfo.SetProjectName(xnEachNode.InnerText);
					}
					else
						if (strName == "ProjectDirectory")
					{
						SchemaProjectInfo.SetProjectDirectory(xnEachNode.InnerText);
					}
					else
						if (strName == "DataFileLocations")
					{
						SchemaProjectInfo.SetDataFileLocations(xnEachNode.InnerText);
					}
					else
						if (strName == "SchemaFile")
					{
						SchemaProjectInfo.SetSchemaFile(xnEachNode.InnerText);
					}
				} // foreach
			}
			catch(Exception Ex)
			{
				// A load failure is shown, slid into view and held open, and false makes the
				// caller skip opening the project.
				lstException.Items.Clear();
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
				cmdHoldException.ImageIndex = 6;
				return false;
			}
			
			return true;
		}

		private void OpenProject(string projectPath)
		{
			// The recent-list path is trimmed before it is read. On success the title, tree and
			// editor are set up as for the dialog path.
			if (SchemaProjectInfo.GetProjectName().Length == 0)
			{
				if (ReadProjectXmlFile(projectPath.Trim())) 
				{
					this.Text = mAppTitle + " - " + SchemaProjectInfo.GetProjectName();
					
					PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());

					OpenSchema(SchemaProjectInfo.GetSchemaFile());
				}
			}
			else
			{
				MessageBox.Show("Project '" + SchemaProjectInfo.GetProjectName() + "' is already opened. Close the existing project."
					, "XML Quik Builder"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
				return;
			}
		}

		private void OpenProject()
		{
			// The dialog starts at c:\ and filters for .prj files. Cancel leaves everything as it
			// was.
			FileDialog.InitialDirectory = "c:\\";
			FileDialog.Filter = "Schema Project files (*.prj)|*.prj";
			FileDialog.RestoreDirectory = true ;

			if ( FileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// Remove keeps the text after the last dot: "C:\\p\\Orders.prj" gives "prj", which
			// passes as "PRJ". A name without a dot has LastIndexOf -1, so Remove(0, 0) keeps the
			// whole path, which fails the check.
			if (FileDialog.FileName.Remove (0, FileDialog.FileName.LastIndexOf(".") + 1).ToUpper() != "PRJ")
			{
				MessageBox.Show("File Extension not supported", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (FileDialog.FileName != "") 
			{
				if (ReadProjectXmlFile(FileDialog.FileName) == false)
					return;

				// The recent entry is rebuilt from the directory and name stored in the project
				// file, not from the path the user picked.
				AddRecentFileList(SchemaProjectInfo.GetProjectDirectory() + SchemaProjectInfo.GetProjectName() + ".prj");

				this.Text = mAppTitle + " - " + SchemaProjectInfo.GetProjectName();

				PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());

				this.SchemaPropertyGrid.Refresh();

				OpenSchema(SchemaProjectInfo.GetSchemaFile());
			}

		}

		private bool CloseProject()
		{
			bool isSaved = true;
			try
			{
				// Restores every placeholder, clears the project info so the File handlers accept
				// a new project, and closes a visible editor form.
				if (SchemaProjectInfo.GetProjectName().Length > 0)
				{
					this.lstCompilationError.Items.Clear();
					lstException.Items.Clear();

					ApptreeView.Nodes.Clear();
					lstCompilationError.Items.Add("No Compilation Done");
					lstException.Items.Add("No Errors Detected");
					ApptreeView.Nodes.Add("No Project Opened");
					this.mnuRefresh.Enabled = false;
					SchemaProjectInfo.Initialize();
					this.Text = mAppTitle;
					this.SchemaPropertyGrid.Refresh();

					if (mDynamicGUI != null && mDynamicGUI.GUI() != null &&  mDynamicGUI.GUI().Visible == true)
					{
						mDynamicGUI.GUI().Close();							
					}
				}
				else
				{
					MessageBox.Show("No project opened to close"
						, "XML Quik Builder"
						, MessageBoxButtons.OK
						, MessageBoxIcon.Warning);
				}
			}
			catch(Exception Ex)
			{
				lstException.Items.Add(Ex.Message);
				SlideRuntimeErrorList(true);
			}
			// isSaved is set to true and never changed, so true is returned on every path.
			return isSaved;
		}

		public void parseXMLFile(string fileName)
		{
			// Loads the file without external resolution, skipping whitespace nodes, and walks it
			// from the root element with index 1. Errors are shown in a message box, and the
			// reader is closed in every case.
			XmlTextReader xmlTextReader = null;
			try
			{
				xmlTextReader = new XmlTextReader(fileName);
				xmlTextReader.XmlResolver = null;
				xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
				System.Xml.XmlDocument myXmlFile = new XmlDocument ();
				myXmlFile.Load(xmlTextReader);
				TraverseTree(myXmlFile.DocumentElement,1);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (xmlTextReader != null)
				{
					xmlTextReader.Close();
				}
			}
		}

		public void TraverseTree(System.Xml.XmlNode node,int indexNo)
		{	
			// Appends this node's name to the shared path on entry. Each branch below trims it
			// again before returning, so callers see the path they passed in.
			if (node != null )
			{
				
				// Keep appending the nodenames
				if (!this.name.Equals(""))
				{
					this.name = this.name + "_" + node.Name;
				}
				else
				{
					this.name = node.Name;
				}

				TraverseAttributeNodes(node,indexNo);

				if (node.HasChildNodes)
				{
					node = node.FirstChild;

					// Children are walked only when the first child is not a text node. The count
					// goes up only for siblings sharing the first child's name: for
					// <a><b/><b/><c/></a> the calls get b=1, b=2, c=2.
					if (node.NodeType != XmlNodeType.Text)
					{
						int count = 0;
						string currentNodeName = node.Name;

						while(null != node)
						{
							if (currentNodeName.Equals(node.Name))
							{
								count++;
							} 
							TraverseTree(node,count);
							node = node.NextSibling;
						}
					}
					removeLastNodeName(ref name);
				}
				else
				{
					removeLastNodeName(ref name);
				}
			}
		}

		public void TraverseAttributeNodes(System.Xml.XmlNode node,int indexNo)
		{
			string attr;
			// Visits attributes of element nodes only. Other node types are passed over.
			if (XmlNodeType.Element == node.NodeType)
			{
				XmlNamedNodeMap attributes = node.Attributes;
				foreach(XmlNode xn in attributes)
				{
					attr = xn.Name;
				}
			}
		}

		public void removeLastNodeName(ref string text)
		{
			// Drops the last "_segment": "a_b_c" becomes "a_b". A single name such as "a", or one
			// whose only underscore is at position 0, is left unchanged.
			if (!text.Equals(""))
			{
				int index = text.LastIndexOf('_');
				if (index > 0)
				{
					text = text.Substring(0,index);
				}
			}
		}

		private void ApplyRegistrySettings()
		{
			// Tree slider size
			string strTreeSliderWidth = mRegistry.getRegistryKeyValue("MaxHorizontalSliderWidth");
			// An empty registry value keeps the preference default. Convert.ToInt32 throws on
			// non-numeric text, and the exception reaches the caller's catch.
			if (strTreeSliderWidth  != "" )
			{
				mPreferences.MaxHorizontalSliderWidth = Convert.ToInt32(strTreeSliderWidth);
			}

			// Slide Error size
			string strMaxVerticalSliderHeight = mRegistry.getRegistryKeyValue("MaxVerticalSliderHeight");
			if (strMaxVerticalSliderHeight != "")
			{
				mPreferences.MaxVerticalSliderHeight = Convert.ToInt32(strMaxVerticalSliderHeight);
			}

			// Slide app status
			string strCmdTreeSlider = mRegistry.getRegistryKeyValue("SlideTree");
			this.grpTree.Width = mPreferences.MaxHorizontalSliderWidth;
			
			// Slider left or right
			string strSliderDock = mRegistry.getRegistryKeyValue("SliderDock");
			// Only the exact value "RIGHT" docks the strip right. Anything else, including an
			// empty value, docks it left.
			if (strSliderDock.Equals("RIGHT"))
			{
				mPreferences.setSliderDisplay("RIGHT");
				pnlslider.Dock = DockStyle.Right;
				// When docked right, Left = strip left minus width is the open position, so only
				// visibility depends on the saved "Lock".
				grpTree.Left = pnlslider.Left - grpTree.Width;
				this.cmdTreeSlider.Cursor = Cursors.PanNW;
				grpTree.Width = mPreferences.MaxHorizontalSliderWidth;


				if (strCmdTreeSlider.Equals("Lock"))
				{
					grpTree.Visible = true;
					cmdHoldSlide.ImageIndex = 6;
				}
				else
				{
					grpTree.Visible = false;
					cmdHoldSlide.ImageIndex = 5;
				}
			}
			else
			{
				mPreferences.setSliderDisplay("LEFT");
				pnlslider.Dock = DockStyle.Left;
				// When docked left, this Left puts the panel behind the strip's left side. A saved
				// "Lock" moves it out to the strip's right edge and shows it.
				grpTree.Left = pnlslider.Left - grpTree.Width;
				this.cmdTreeSlider.Cursor = Cursors.PanNE;

				if (strCmdTreeSlider.Equals("Lock"))
				{
					grpTree.Visible = true;
					grpTree.Left = pnlslider.Left + pnlslider.Width;
					cmdHoldSlide.ImageIndex = 6;
				}
				else
				{
					grpTree.Visible = false;
					cmdHoldSlide.ImageIndex = 5;
				}
			}

			string strPropertiesSliderSize = this.mRegistry.getRegistryKeyValue("SlidePropertiesWidth");
			string strCmdPropertiesSlider = mRegistry.getRegistryKeyValue("SlideProperties");
			this.grpProperties.Width = mPreferences.MaxHorizontalSliderWidth;
			// The properties panel follows the same dock and lock rules as the tree, using the
			// SlideProperties value.
			if (strSliderDock.Equals("RIGHT"))
			{
				mPreferences.setSliderDisplay("RIGHT");
				pnlslider.Dock = DockStyle.Right;
				grpProperties.Left = pnlslider.Left - grpProperties.Width;
				this.cmdProperties.Cursor = Cursors.PanNW;
				grpProperties.Width = mPreferences.MaxHorizontalSliderWidth;


				if (strCmdPropertiesSlider.Equals("Lock"))
				{
					grpProperties.Visible = true;
					cmdHoldProperties.ImageIndex = 6;
				}
				else
				{
					grpProperties.Visible = false;
					cmdHoldProperties.ImageIndex = 5;
				}
			}
			else
			{
				mPreferences.setSliderDisplay("LEFT");
				pnlslider.Dock = DockStyle.Left;
				grpProperties.Left = pnlslider.Left - grpProperties.Width;
				this.cmdProperties.Cursor = Cursors.PanNE;

				if (strCmdPropertiesSlider.Equals("Lock"))
				{
					grpProperties.Visible = true;
					grpProperties.Left = pnlslider.Left + pnlslider.Width;
					cmdHoldProperties.ImageIndex = 6;
				}
				else
				{
					grpProperties.Visible = false;
					cmdHoldProperties.ImageIndex = 5;
				}
			}
			// Same order as in Resize: full-size placement first, then halving when both panels
			// are held.
			this.AdjustFilesAndPropertiesSlider();
			this.DockFilesAndPropertiesSlider();
			
			// Culture
			string strCulture = mRegistry.getRegistryKeyValue("Culture");
			// These strings are stored as they are. LaunchXMLQuikBuilder compares them with
			// "COMBO", "TRUE/FALSE" and "Yes".
			if (strCulture != "")
			{
				mPreferences.Culture = strCulture;
			}

			// Boolean settings
			string strBooleanControlType = mRegistry.getRegistryKeyValue("BooleanType");
			if (strBooleanControlType != "")
			{
				mPreferences.BooleanTypeControl = strBooleanControlType;
			}

			string strBoolean = mRegistry.getRegistryKeyValue("Boolean");
			if (strBoolean != "")
			{
				mPreferences.Boolean = strBoolean;
			}

			string strBooleanValue = mRegistry.getRegistryKeyValue("BooleanValue");
			if (strBooleanValue != "")
			{
				mPreferences.DefaultBooleanValue = strBooleanValue;
			}
		}

		internal void LaunchXMLQuikBuilder(bool bCreateNew,string xsdFolder,string xsdName,
							string xmlFolder,string xmlName,string guiConfigName)
		{
				// The schema path is folder plus name, rebuilt from the pieces LaunchDynamicGUI
				// split apart.
				System.Text.StringBuilder sbXSD = new System.Text.StringBuilder();
				sbXSD.Append(xsdFolder);
				sbXSD.Append(xsdName);

				System.Text.StringBuilder sbGUIConfig = new System.Text.StringBuilder();
				sbGUIConfig.Append(xsdFolder);
				sbGUIConfig.Append(guiConfigName);

				try
				{
					Cursor.Current = Cursors.WaitCursor;
						XMLQuikBuilderLib.XMLGUIComponent dynamicGUI ;
						// A new component is made for every launch and becomes mDynamicGUI. Its
						// save and validation events refresh the tree and the run-time error list.
						dynamicGUI = new XMLQuikBuilderLib.XMLGUIComponent("YOUR_EDITOR_COMPONENT_LICENSE_KEY");
						mDynamicGUI = dynamicGUI;
						dynamicGUI.XQBFileSaveEvent += new XQBFileSaveEventHandler(this.FileSave_Event);
						dynamicGUI.XQBValidationErrorEvent += new XQBValidationErrorEventHandler(this.ValidationError_Event);						
						dynamicGUI.NoOfElementColumns = 2;
						dynamicGUI.AttributeColor = mPreferences.AttributeColor;
						dynamicGUI.ComplexTypeColor = mPreferences.ComplexTypeColor;
						dynamicGUI.ReferenceColor = mPreferences.ReferenceColor;
						dynamicGUI.OtherColor = mPreferences.OtherColor;
						dynamicGUI.Culture = mPreferences.Culture;
						// Tab pages get the form's bottom minus 250, but at least 225: Bottom 900
						// gives 650, Bottom 400 gives 225.
						dynamicGUI.MaxTabPageHeight = Math.Max(this.Bottom - 250, 225);
						dynamicGUI.BooleanTypeCombo = (mPreferences.BooleanTypeControl == "COMBO");
						dynamicGUI.BooleanTRUEFALSE = (mPreferences.Boolean == "TRUE/FALSE");
						dynamicGUI.DefaultBooleanValue = (mPreferences.DefaultBooleanValue == "Yes");

						if (guiConfigName.Length > 0)
						{
							// Create mode builds a new data file in xmlFolder with xmlName;
							// otherwise the named existing file is opened. Both error lists are
							// filled right after.
							if (bCreateNew)
							{
								dynamicGUI.CreateXML(sbXSD.ToString(),
									xmlFolder,
									xmlName);
							}
							else
							{
								dynamicGUI.OpenXML(sbXSD.ToString(),
									xmlFolder,
									xmlName);
							}
							this.PopulateCompilationErrorList();
							this.PopulateRuntimeErrorList(dynamicGUI);
						}
						else
						{
							if (bCreateNew)
							{
								dynamicGUI.CreateXML(sbXSD.ToString(),
									xmlFolder,
									xmlName );
							}
							else
							{
								dynamicGUI.OpenXML(sbXSD.ToString(),
									xmlFolder,
									xmlName);						
							}

							this.PopulateCompilationErrorList();
							this.PopulateRuntimeErrorList(dynamicGUI);
						}

						// The editor is shown modally and owned by this form, so this call returns
						// only when it closes. A null form means the component could not build
						// one.
						Form frm = dynamicGUI.GUI();
						if (frm != null )
						{
							frm.StartPosition = FormStartPosition.CenterParent;
							frm.Owner = this;
							frm.ShowDialog();
						}
						else
						{
							MessageBox.Show("Failed to create Visual Editor. ","XML Enterprise Studio",MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
				}
				catch (Exception ex)
				{
					// Any failure while building or showing the editor is reported in a warning
					// box and does not reach the caller.
					MessageBox.Show(ex.Message, "XML Enterprise Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
		}

		private void PopulateCompilationErrorList()
		{
			this.lstCompilationError.Items.Clear();
			// Between header and footer, messages are listed until the first null entry, skipping
			// empty ones. For [e1, "", e2, null, e3], two errors are listed and e3 is never
			// reached.
			lstCompilationError.Items.Add("------------- Compiling " + this.SchemaProjectInfo.GetSchemaFile()
				+ " -------------");
			lstCompilationError.Items.Add("  ");
			lstCompilationError.Items.Add("  ");
			int errCount = 0;
			RENVAREXSchemaErrorInfo[] arrSchemaErrors = mDynamicGUI.SchemaCompilationError;
			int loopMax = arrSchemaErrors.Length;
			int index = 0;

			for (index = 0; index < loopMax; index++)
			{
				if (arrSchemaErrors[index] == null)
					break;
				if (arrSchemaErrors[index].ErrorMessage != "")
				{

					lstCompilationError.Items.Add(arrSchemaErrors[index].ErrorMessage);
					errCount = errCount + 1;
				}
			}
			lstCompilationError.Items.Add("  ");
			lstCompilationError.Items.Add("  ");
			lstCompilationError.Items.Add(" -------------" + errCount + " Errors found -------------");
			lstCompilationError.Items.Add("  ");
			lstCompilationError.Items.Add("  ");

			// Slide runs before the hold is set, because a held panel ignores slide requests.
			if (errCount > 0 )
			{
				SlideCompilationErrorList(true);
				cmdHoldCompilationError.ImageIndex = 6;
			}
		}

		internal void PopulateRuntimeErrorList(XMLGUIComponent pDynamicGui)
		{
			RENVAREXRunTimeErrorInfo[] eachError = pDynamicGui.RunTimeErrorInfo;
			int loopMax = pDynamicGui.RunTimeErrorCount;


			this.lstException.Items.Clear();

			// With no errors a single placeholder row is shown. In every case the panel is slid
			// into view and then held open.
			if (loopMax > 0)
			{
				for (int index = 0; index < loopMax; index++)
				{
					if (eachError[index].ErrorMessage != "" && eachError[index].ErrorMessage != null)
					{
						ListViewItem item = lstException.Items.Add(eachError[index].ErrorMessage);
						if (eachError[index].LineNumber != -1)
						{
							item.SubItems.Add(eachError[index].LineNumber.ToString() );
						}
						if (eachError[index].ColumnNumber != -1)
						{
							item.SubItems.Add(eachError[index].ColumnNumber.ToString() );
						}
					}
				}
			}
			else
			{
				lstException.Items.Add("No validation errors.");
			}

			SlideRuntimeErrorList(true);
			cmdHoldException.ImageIndex = 6;
		}

		private void LaunchDynamicGUI(bool bCreateNew)
		{
			string xsdFullPath = this.SchemaProjectInfo.GetSchemaFile();
			// Splits the schema path at its last backslash: "C:\\S\\order.xsd" gives folder
			// "C:\\S\\" and name "order.xsd". With no backslash, LastIndexOf is -1, so the folder
			// is "" and the name is the whole path.
			string xsdFolder = xsdFullPath.Substring(0,xsdFullPath.LastIndexOf("\\") + 1);
			string xsdName = xsdFullPath.Substring(xsdFullPath.LastIndexOf("\\") + 1);
			string dataFileLocation =  this.SchemaProjectInfo.GetDataFileLocations();
			string xmlName = this.SchemaProjectInfo.GetXmlFileName();
			this.LaunchXMLQuikBuilder(bCreateNew,
                xsdFolder 
				, xsdName
				, dataFileLocation
				, xmlName
				, "");
			
			// Runs after the modal editor has closed: re-tiles held error panels and rescans the
			// data folder for files the editor wrote.
			this.DockErrorAndCompilationSlider();
			this.PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());
		}
		/// <summary>
		/// Alternative launch that reuses the existing mDynamicGUI and shows its form as a
		/// non-modal MDI child placed by hand. false creates a data file with an empty name, true
		/// opens the file recorded in SchemaProjectInfo.
		/// </summary>
		private void LaunchDynamicGUI_bak(bool bAdvanced)
		{
			try
			{
				this.lstCompilationError.Items.Clear();
				this.lstException.Items.Clear();

				this.lblCompilationError.Text = "Schema Compilation Errors - ";

				mDynamicGUI.AttributeColor = this.mPreferences.AttributeColor;
				mDynamicGUI.ComplexTypeColor = this.mPreferences.ComplexTypeColor;
				mDynamicGUI.ReferenceColor = this.mPreferences.ReferenceColor;
				mDynamicGUI.OtherColor = this.mPreferences.OtherColor;
				mDynamicGUI.Culture = this.mPreferences.Culture;

				mDynamicGUI.XQBFileSaveEvent +=new XQBFileSaveEventHandler(this.FileSave_Event);

				mDynamicGUI.RenameButton = true;
				mDynamicGUI.MaxTabPageHeight = this.Bottom - 250;
				if (mDynamicGUI.MaxTabPageHeight < 225)
				{
					mDynamicGUI.MaxTabPageHeight = 225;
				}
				if (mPreferences.BooleanTypeControl == "COMBO")
				{
					mDynamicGUI.BooleanTypeCombo = true;
				}
				else
				{
					mDynamicGUI.BooleanTypeCombo = false;
				}
				if (mPreferences.Boolean == "TRUE/FALSE")
				{
					mDynamicGUI.BooleanTRUEFALSE = true;
				}
				else
				{
					mDynamicGUI.BooleanTRUEFALSE = false;
				}
				if (mPreferences.DefaultBooleanValue == "Yes")
				{
					mDynamicGUI.DefaultBooleanValue = true;
				}
				else
				{
					mDynamicGUI.DefaultBooleanValue = false;
				}

				if (!bAdvanced)
				{
					mDynamicGUI.CreateXML(SchemaProjectInfo.GetSchemaFile(),SchemaProjectInfo.GetDataFileLocations(),"");
				}
				else
				{
					mDynamicGUI.OpenXML(SchemaProjectInfo.GetSchemaFile(),SchemaProjectInfo.GetDataFileLocations(),SchemaProjectInfo.GetXmlFileName());
				}

				lstCompilationError.Items.Clear();
				lstCompilationError.Items.Add("------------- Compiling " + this.SchemaProjectInfo.GetSchemaFile() 
					+ " -------------");
				lstCompilationError.Items.Add("  ");
				lstCompilationError.Items.Add("  ");
				int errCount = 0;
				RENVAREXSchemaErrorInfo[] arrSchemaErrors = mDynamicGUI.SchemaCompilationError;
				int loopMax = arrSchemaErrors.Length;
				int index = 0;
				for (index=0;index<loopMax;index++)
				{
					if ( arrSchemaErrors[index]  == null )
						break;
					if  ( arrSchemaErrors[index].ErrorMessage != "" )
					{
					
						lstCompilationError.Items.Add(arrSchemaErrors[index].ErrorMessage);
						errCount = errCount + 1;
					}
				}
				lstCompilationError.Items.Add("  ");
				lstCompilationError.Items.Add("  ");
				lstCompilationError.Items.Add(" -------------" + errCount + " Errors found -------------");
				lstCompilationError.Items.Add("  ");
				lstCompilationError.Items.Add("  ");
				if (errCount > 0 )
				{
					SlideCompilationErrorList(true);
					cmdHoldCompilationError.ImageIndex = 6;
				}

				RENVAREXRunTimeErrorInfo[] eachError = mDynamicGUI.RunTimeErrorInfo;
				int iRunTimeErrCount = 0;
				iRunTimeErrCount = mDynamicGUI.RunTimeErrorCount;
				for (index = 0; index<iRunTimeErrCount;index++)
				{
					if (eachError[index].ErrorMessage != "" && eachError[index].ErrorMessage != null)
					{
						ListViewItem item = lstException.Items.Add(eachError[index].ErrorMessage);
						if (eachError[index].LineNumber != -1)
						{
							item.SubItems.Add(eachError[index].LineNumber.ToString() );
						}
						if (eachError[index].ColumnNumber != -1)
						{
							item.SubItems.Add(eachError[index].ColumnNumber.ToString() );
						}
					}
				}

				if (mDynamicGUI.RunTimeErrorCount > 0 )
				{	
					SlideRuntimeErrorList(true);
					cmdHoldException.ImageIndex = 6;
				}

				Form frm = mDynamicGUI.GUI();
				if (frm != null )
				{
					frm.MdiParent = this;
					frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
					int appTreeWidth = ApptreeView.Width;
					// Centres the editor in the area beside a held tree. Docked left with a
					// 250-wide tree, a 1200-wide window and a 600-wide editor: 250 + 475 - 300 =
					// 425.
					if (pnlslider.Dock == DockStyle.Left)
					{
						if (cmdHoldSlide.ImageIndex == 6)
						{
							frm.Left = (appTreeWidth + (this.Width - appTreeWidth)/2 - frm.Width/2);
						}
						else
						{
							frm.Left = this.Left +  (this.Width/2) - (frm.Width/2);
						}
						frm.Top = ( this.Bottom/2) - (frm.Height/2) - 75;
					}
					else
					{
						if (cmdHoldSlide.ImageIndex == 6)
						{
							frm.Left = this.Left + ((this.Width - appTreeWidth)/2 - frm.Width/2);
						}
						else
						{
							frm.Left = this.Left +  (this.Width/2) - (frm.Width/2);
						}
						frm.Top = ( this.Bottom/2) - (frm.Height/2) - 75;
					}
					frm.Show();
				}

				this.DockErrorAndCompilationSlider();
				this.PopulateTreeView(SchemaProjectInfo.GetDataFileLocations());
			}
			catch (Exception ex)
			{
				lstException.Items.Clear();
				lstException.Items.Add(ex.Message);
				SlideRuntimeErrorList(true);
				cmdHoldException.ImageIndex = 6;
			}
		}

		private void AddRecentFileList(string projectName)
		{
			try
			{
				// Three registry slots are filled in turn, driven by RecentNo: first Recent3, then
				// Recent2, then Recent1, then Recent3 again, overwriting its oldest entry.
				int iRecentNo = 0;
				string strRecent1 = mRegistry.getRegistryKeyValue("Recent1");
				string strRecent2 = mRegistry.getRegistryKeyValue("Recent2");
				string strRecent3 = mRegistry.getRegistryKeyValue("Recent3");
				string strRecentNo = mRegistry.getRegistryKeyValue("RecentNo");
	
				// A path already in any slot is not added again, and RecentNo is left as it is.
				if ( projectName == strRecent1 || projectName == strRecent2 || projectName == strRecent3)
				{
					return;
				}

				if (strRecentNo == "")
				{
					iRecentNo = 1;
				}
				else
				{
					// A non-numeric RecentNo throws and is reported through the error list below.
					iRecentNo = Convert.ToInt32(strRecentNo);
				}

				if (iRecentNo == 1 )
				{
					this.mnuFileRecent3.Text = projectName;
					iRecentNo = 2;
					mRegistry.setRegistryKeyValue("Recent3",projectName);
					mRegistry.setRegistryKeyValue("RecentNo",iRecentNo.ToString());
				}
				else
				{
					if (iRecentNo == 2 )
					{
						this.mnuFileRecent2.Text = projectName;
						iRecentNo = 3;
						mRegistry.setRegistryKeyValue("Recent2",projectName);
						mRegistry.setRegistryKeyValue("RecentNo",iRecentNo.ToString());
					}
					else if (iRecentNo == 3)
					{
						this.mnuFileRecent1.Text = projectName;
						iRecentNo = 1;
						mRegistry.setRegistryKeyValue("Recent1",projectName);
						mRegistry.setRegistryKeyValue("RecentNo",iRecentNo.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				lstException.Items.Clear();
				lstException.Items.Add(ex.Message);
				SlideRuntimeErrorList(true);
			}
		}
	}	
}
