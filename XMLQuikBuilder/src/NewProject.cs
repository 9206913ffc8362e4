/*
 * Collects a project name, project folder, data folder and schema file for a new schema project.
 * The user either types or browses for these values on the "New" tab, or picks one of three
 * entries on the "Samples" tab to fill them. A 50 ms timer fades the form in from zero opacity,
 * and on every tick it enables Create only when all four text boxes are non-empty. Create makes
 * both folders and then writes the four values into MainApp.SchemaProjectInfo. If making a folder
 * fails, the dialog stays open. Double-clicking a sample runs the same create path directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace XMLQuikBuilder {
public class NewProject : System.Windows.Forms.Form
{
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.TextBox txtProjectName;
	private System.Windows.Forms.TextBox txtProjectFolder;
	private System.Windows.Forms.TextBox txtDataFileLocations;
	private System.Windows.Forms.Button cmdFolder;
	private System.Windows.Forms.Button cmdDataFile;
	private System.Windows.Forms.Button cmdCreate;
	private System.Windows.Forms.Button cmdCancel;

	/// <summary>
	/// Receives the project settings on Create and the error messages raised while a sample is
	/// selected, so it must be set before either of those runs.
	/// </summary>
	private SchemeApp MainApp;
	private System.Windows.Forms.OpenFileDialog FileDialog;
	private System.Windows.Forms.Button cmdSchemaFile;
	private System.Windows.Forms.Label lblSchemaFile;
	private System.Windows.Forms.TextBox txtSchemaFile;
	private System.Windows.Forms.Label lblProjectName;
	private System.Windows.Forms.Label lblProjectFolder;
	private System.Windows.Forms.Label lblDataFileLoc;
	private System.Windows.Forms.TabControl TabTemplate;
	private System.Windows.Forms.TabPage TemplateUser;
	private System.Windows.Forms.GroupBox grpLine;
	private System.Windows.Forms.ListView UserListView;
	private System.Windows.Forms.ImageList NewProjImageList;
	/// <summary>
	/// Set once the fade-in has reached full opacity, after which AnimateGUIDisplay changes
	/// nothing.
	/// </summary>
	private bool DisplayFullBright = false;
	/// <summary>
	/// Opacity being built up by the fade, from 0 towards 1.
	/// </summary>
	private double OpacityDegree = 0;
	private System.Windows.Forms.Timer Timer;
	private System.Windows.Forms.TabPage Database;
	private System.Windows.Forms.ListView lstDatabase;
	private System.ComponentModel.IContainer components;

	public NewProject(SchemeApp App)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		MainApp = App;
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
		this.components = new System.ComponentModel.Container();
		System.Windows.Forms.ListViewItem lvwItem;
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewProject));
		System.Windows.Forms.ListViewItem lvwItem1;
		System.Windows.Forms.ListViewItem lvwItem2;
		System.Windows.Forms.ListViewItem lvwItem3;
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.cmdFolder = new System.Windows.Forms.Button();
		this.lblProjectName = new System.Windows.Forms.Label();
		this.txtProjectName = new System.Windows.Forms.TextBox();
		this.txtProjectFolder = new System.Windows.Forms.TextBox();
		this.lblProjectFolder = new System.Windows.Forms.Label();
		this.txtDataFileLocations = new System.Windows.Forms.TextBox();
		this.lblDataFileLoc = new System.Windows.Forms.Label();
		this.cmdDataFile = new System.Windows.Forms.Button();
		this.cmdSchemaFile = new System.Windows.Forms.Button();
		this.lblSchemaFile = new System.Windows.Forms.Label();
		this.txtSchemaFile = new System.Windows.Forms.TextBox();
		this.cmdCreate = new System.Windows.Forms.Button();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.FileDialog = new System.Windows.Forms.OpenFileDialog();
		this.TabTemplate = new System.Windows.Forms.TabControl();
		this.TemplateUser = new System.Windows.Forms.TabPage();
		this.UserListView = new System.Windows.Forms.ListView();
		this.NewProjImageList = new System.Windows.Forms.ImageList(this.components);
		this.Database = new System.Windows.Forms.TabPage();
		this.lstDatabase = new System.Windows.Forms.ListView();
		this.grpLine = new System.Windows.Forms.GroupBox();
		this.Timer = new System.Windows.Forms.Timer(this.components);
		this.groupBox1.SuspendLayout();
		this.TabTemplate.SuspendLayout();
		this.TemplateUser.SuspendLayout();
		this.Database.SuspendLayout();
		this.SuspendLayout();
		//
		// groupBox1
		//
		this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.cmdFolder,
			this.lblProjectName,
			this.txtProjectName,
			this.txtProjectFolder,
			this.lblProjectFolder,
			this.txtDataFileLocations,
			this.lblDataFileLoc,
			this.cmdDataFile,
			this.cmdSchemaFile,
			this.lblSchemaFile,
			this.txtSchemaFile});
		this.groupBox1.Location = new System.Drawing.Point(392, 24);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(224, 312);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		//
		// cmdFolder
		//
		this.cmdFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdFolder.Location = new System.Drawing.Point(192, 96);
		this.cmdFolder.Name = "cmdFolder";
		this.cmdFolder.Size = new System.Drawing.Size(24, 20);
		this.cmdFolder.TabIndex = 2;
		this.cmdFolder.Text = "...";
		this.cmdFolder.Click += new System.EventHandler(this.cmdFolder_Click);
		//
		// lblProjectName
		//
		this.lblProjectName.Location = new System.Drawing.Point(8, 24);
		this.lblProjectName.Name = "lblProjectName";
		this.lblProjectName.Size = new System.Drawing.Size(88, 16);
		this.lblProjectName.TabIndex = 1;
		this.lblProjectName.Text = "Project Name";
		//
		// txtProjectName
		//
		this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.txtProjectName.Location = new System.Drawing.Point(8, 40);
		this.txtProjectName.Name = "txtProjectName";
		this.txtProjectName.Size = new System.Drawing.Size(152, 20);
		this.txtProjectName.TabIndex = 0;
		this.txtProjectName.Text = "";
		this.txtProjectName.LostFocus += new System.EventHandler(this.txtProjectName_LostFocus);
		this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
		//
		// txtProjectFolder
		//
		this.txtProjectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.txtProjectFolder.Location = new System.Drawing.Point(8, 96);
		this.txtProjectFolder.Name = "txtProjectFolder";
		this.txtProjectFolder.Size = new System.Drawing.Size(176, 20);
		this.txtProjectFolder.TabIndex = 0;
		this.txtProjectFolder.Text = "";
		this.txtProjectFolder.LostFocus += new System.EventHandler(this.txtProjectFolder_LostFocus);
		this.txtProjectFolder.TextChanged += new System.EventHandler(this.txtProjectFolder_TextChanged);
		this.txtProjectFolder.Enter += new System.EventHandler(this.txtProjectFolder_Enter);
		
		//
		// lblProjectFolder
		//
		this.lblProjectFolder.Location = new System.Drawing.Point(8, 72);
		this.lblProjectFolder.Name = "lblProjectFolder";
		this.lblProjectFolder.Size = new System.Drawing.Size(88, 16);
		this.lblProjectFolder.TabIndex = 1;
		this.lblProjectFolder.Text = "Project Folder";
		//
		// txtDataFileLocations
		//
		this.txtDataFileLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.txtDataFileLocations.Location = new System.Drawing.Point(8, 152);
		this.txtDataFileLocations.Name = "txtDataFileLocations";
		this.txtDataFileLocations.Size = new System.Drawing.Size(176, 20);
		this.txtDataFileLocations.TabIndex = 0;
		this.txtDataFileLocations.Text = "";
		this.txtDataFileLocations.LostFocus += new System.EventHandler(this.txtDataFileLocations_LostFocus);
		this.txtDataFileLocations.Enter += new System.EventHandler(this.txtDataFileLocations_Enter);
		//
		// lblDataFileLoc
		//
		this.lblDataFileLoc.Location = new System.Drawing.Point(8, 128);
		this.lblDataFileLoc.Name = "lblDataFileLoc";
		this.lblDataFileLoc.Size = new System.Drawing.Size(104, 16);
		this.lblDataFileLoc.TabIndex = 1;
		this.lblDataFileLoc.Text = "Data File Locations";
		//
		// cmdDataFile
		//
		this.cmdDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdDataFile.Location = new System.Drawing.Point(192, 152);
		this.cmdDataFile.Name = "cmdDataFile";
		this.cmdDataFile.Size = new System.Drawing.Size(24, 20);
		this.cmdDataFile.TabIndex = 2;
		this.cmdDataFile.Text = "...";
		this.cmdDataFile.Click += new System.EventHandler(this.cmdDataFile_Click);
		//
		// cmdSchemaFile
		//
		this.cmdSchemaFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdSchemaFile.Location = new System.Drawing.Point(192, 208);
		this.cmdSchemaFile.Name = "cmdSchemaFile";
		this.cmdSchemaFile.Size = new System.Drawing.Size(24, 20);
		this.cmdSchemaFile.TabIndex = 2;
		this.cmdSchemaFile.Text = "...";
		this.cmdSchemaFile.Click += new System.EventHandler(this.cmdSchemaFile_Click);
		//
		// lblSchemaFile
		//
		this.lblSchemaFile.Location = new System.Drawing.Point(8, 184);
		this.lblSchemaFile.Name = "lblSchemaFile";
		this.lblSchemaFile.Size = new System.Drawing.Size(104, 16);
		this.lblSchemaFile.TabIndex = 1;
		this.lblSchemaFile.Text = "Schema File (.xsd)";
		//
		// txtSchemaFile
		//
		this.txtSchemaFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.txtSchemaFile.Location = new System.Drawing.Point(8, 208);
		this.txtSchemaFile.Name = "txtSchemaFile";
		this.txtSchemaFile.Size = new System.Drawing.Size(176, 20);
		this.txtSchemaFile.TabIndex = 0;
		this.txtSchemaFile.Text = "";
		this.txtSchemaFile.LostFocus += new System.EventHandler(this.txtSchemaFile_LostFocus);
		//
		// cmdCreate
		//
		this.cmdCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.cmdCreate.Location = new System.Drawing.Point(480, 368);
		this.cmdCreate.Name = "cmdCreate";
		this.cmdCreate.Size = new System.Drawing.Size(64, 24);
		this.cmdCreate.TabIndex = 3;
		this.cmdCreate.Text = "C&reate";
		this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
		//
		// cmdCancel
		//
		this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(552, 368);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(64, 24);
		this.cmdCancel.TabIndex = 3;
		this.cmdCancel.Text = "&Cancel";
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		//
		// FileDialog
		//
		this.FileDialog.AddExtension = false;
		//
		// TabTemplate
		//
		this.TabTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.TabTemplate.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.TemplateUser,
			this.Database});
		this.TabTemplate.Location = new System.Drawing.Point(8, 8);
		this.TabTemplate.Name = "TabTemplate";
		this.TabTemplate.SelectedIndex = 0;
		this.TabTemplate.Size = new System.Drawing.Size(376, 328);
		this.TabTemplate.TabIndex = 4;
		this.TabTemplate.SelectedIndexChanged += new System.EventHandler(this.TabTemplate_SelectedIndexChanged);
		//
		// TemplateUser
		//
		this.TemplateUser.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.UserListView});
		this.TemplateUser.Location = new System.Drawing.Point(4, 22);
		this.TemplateUser.Name = "TemplateUser";
		this.TemplateUser.Size = new System.Drawing.Size(368, 302);
		this.TemplateUser.TabIndex = 0;
		this.TemplateUser.Text = "New";
		//
		// UserListView
		//
		lvwItem = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
			new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "User Defined Schema", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))))}, 0);
		this.UserListView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
		this.UserListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.UserListView.GridLines = true;
		this.UserListView.HideSelection = false;
		this.UserListView.HoverSelection = true;
		this.UserListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			lvwItem});
		this.UserListView.LargeImageList = this.NewProjImageList;
		this.UserListView.Location = new System.Drawing.Point(8, 8);
		this.UserListView.MultiSelect = false;
		this.UserListView.Name = "UserListView";
		this.UserListView.Scrollable = false;
		this.UserListView.Size = new System.Drawing.Size(352, 288);
		this.UserListView.TabIndex = 0;
		this.UserListView.SelectedIndexChanged += new System.EventHandler(this.UserListView_SelectedIndexChanged);
		//
		// NewProjImageList
		//
		this.NewProjImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
		this.NewProjImageList.ImageSize = new System.Drawing.Size(31, 32);
		this.NewProjImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("NewProjImageList.ImageStream")));
		this.NewProjImageList.TransparentColor = System.Drawing.Color.Transparent;
		//
		// Database
		//
		this.Database.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lstDatabase});
		this.Database.Location = new System.Drawing.Point(4, 22);
		this.Database.Name = "Database";
		this.Database.Size = new System.Drawing.Size(368, 302);
		this.Database.TabIndex = 1;
		this.Database.Text = "Samples";
		//
		// lstDatabase
		//
		lvwItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
			new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "PurchaseOrder", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))))}, 0);
		lvwItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
			new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Books", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))))}, 0);
		lvwItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
			new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Library", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))))}, 0);
		this.lstDatabase.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
		this.lstDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.lstDatabase.GridLines = true;
		this.lstDatabase.HideSelection = false;
		this.lstDatabase.HoverSelection = true;
		lvwItem2.StateImageIndex = 0;
		this.lstDatabase.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			lvwItem1,
			lvwItem2,
			lvwItem3});
		this.lstDatabase.LargeImageList = this.NewProjImageList;
		this.lstDatabase.Location = new System.Drawing.Point(8, 8);
		this.lstDatabase.MultiSelect = false;
		this.lstDatabase.Name = "lstDatabase";
		this.lstDatabase.Scrollable = false;
		this.lstDatabase.Size = new System.Drawing.Size(352, 288);
		this.lstDatabase.TabIndex = 1;
		this.lstDatabase.DoubleClick += new System.EventHandler(this.lstDatabase_DoubleClick);
		this.lstDatabase.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstDatabase_ColumnClick);
		this.lstDatabase.SelectedIndexChanged += new System.EventHandler(this.lstDatabase_SelectedIndexChanged);
		//
		// grpLine
		//
		this.grpLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.grpLine.Location = new System.Drawing.Point(8, 352);
		this.grpLine.Name = "grpLine";
		this.grpLine.Size = new System.Drawing.Size(608, 8);
		this.grpLine.TabIndex = 5;
		this.grpLine.TabStop = false;
		//
		// Timer
		//
		this.Timer.Enabled = true;
		this.Timer.Interval = 50;
		this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
		//
		// NewProject
		//
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(626, 399);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.grpLine,
			this.TabTemplate,
			this.groupBox1,
			this.cmdCreate,
			this.cmdCancel});
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "NewProject";
		this.Opacity = 0;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "New Schema Project";
		this.Load += new System.EventHandler(this.NewProject_Load);
		this.groupBox1.ResumeLayout(false);
		this.TabTemplate.ResumeLayout(false);
		this.TemplateUser.ResumeLayout(false);
		this.Database.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion

	private void cmdCancel_Click(object sender, System.EventArgs e) {
		this.Close();

	}

	private void NewProject_Load(object sender, System.EventArgs e) {
		this.txtProjectName.Text = "";
		this.txtProjectFolder.Text = "";
		this.txtDataFileLocations.Text = "";
		// InitializeComponent adds exactly one item to this list, so index 0 always exists.
		this.UserListView.Items[0].Selected = true;
		// The "New" tab is selected first (SelectedIndex = 0), so the schema box starts editable
		// to match it.
		this.txtSchemaFile.ReadOnly = false;
	}

	/// <summary>
	/// Both paths get a trailing backslash, so "C:\Proj" is stored as "C:\Proj\". This button's
	/// DialogResult is OK, so the form returns OK unless the catch below resets it.
	/// </summary>
	private void cmdCreate_Click(object sender, System.EventArgs e) {
		string ProjectDir = this.txtProjectFolder.Text;

		if (!ProjectDir.EndsWith(@"\"))
		{
			ProjectDir += @"\";
		}

		string DataDir = this.txtDataFileLocations.Text;
		try {
			// The project folder is made before the data folder, so if it fails the data folder is
			// not attempted. An existing folder is not an error here.
			System.IO.Directory.CreateDirectory(ProjectDir);

			if (!DataDir.EndsWith(@"\"))
			{
				DataDir += @"\";
			}

			System.IO.Directory.CreateDirectory(DataDir);
		}
		catch (Exception ex) {
			// A folder that can't be made is reported, and the dialog is not closed as created
			MessageBox.Show(ex.Message, "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// Without this reset, the button's OK result would close the modal form even though
			// the folders were not made.
			this.DialogResult = DialogResult.None;
			return;
		}

		// The settings are stored only after both folders were made or already existed.
		MainApp.SchemaProjectInfo.SetProjectName(this.txtProjectName.Text);
		MainApp.SchemaProjectInfo.SetProjectDirectory(ProjectDir);
		MainApp.SchemaProjectInfo.SetSchemaFile(this.txtSchemaFile.Text);
		MainApp.SchemaProjectInfo.SetDataFileLocations(DataDir);

		this.Close();
	}

	private void cmdFolder_Click(object sender, System.EventArgs e) {
		DirectorySelector DirSel = new DirectorySelector();
		DialogResult Result = DirSel.ShowDialog();
		if (Result == DialogResult.OK)
		{
			// Choosing a project folder also sets the data folder to the same path, and the
			// data-folder button can change it afterwards.
			this.txtProjectFolder.Text = DirSel.txtPath.Text;
			this.txtDataFileLocations.Text = DirSel.txtPath.Text;
		}
		DirSel.Dispose();
	}

	private void cmdSchemaFile_Click(object sender, System.EventArgs e) {
		// Setting initial directory first
		if (System.IO.Directory.Exists(this.txtProjectFolder.Text))
		{
			this.FileDialog.InitialDirectory = this.txtProjectFolder.Text;
		}
		else
		{
			// Used when the typed project folder does not exist, which includes an empty box.
			this.FileDialog.InitialDirectory = "c:\\";
		}
		this.FileDialog.Filter = "Schema Files (*.xsd)|*.xsd";
		// Puts the process's current directory back after the dialog closes.
		this.FileDialog.RestoreDirectory = true;
		DialogResult DlgResult = this.FileDialog.ShowDialog();
		if (DlgResult == DialogResult.OK)
		{
			this.txtSchemaFile.Text = this.FileDialog.FileName;
		}
	}

	private void cmdDataFile_Click(object sender, System.EventArgs e) {
		DirectorySelector DirSel = new DirectorySelector();
		DialogResult Result = DirSel.ShowDialog();
		if (Result == DialogResult.OK)
		{
			this.txtDataFileLocations.Text = DirSel.txtPath.Text;
		}
		DirSel.Dispose();
	}

	void UserListView_SelectedIndexChanged(object sender, System.EventArgs e) {
	}

	private void txtProjectFolder_TextChanged(object sender, System.EventArgs e)
	{
	}

	private void txtProjectFolder_LostFocus(object sender, System.EventArgs e)
	{
		
	}

	private void txtProjectName_LostFocus(object sender, System.EventArgs e)
	{
		
	}

	private void txtDataFileLocations_LostFocus(object sender, System.EventArgs e)
	{
		
	}

	private void txtSchemaFile_LostFocus(object sender, System.EventArgs e)
	{
		
	}

	private void txtProjectName_TextChanged(object sender, System.EventArgs e) {
	}

	private void Timer_Tick(object sender, System.EventArgs e) {
		AnimateGUIDisplay();

		// The timer stays enabled after the fade ends, so this check keeps running. For example,
		// clearing any one box disables Create within about 50 ms. The double-click path depends
		// on this flag.
		if (this.txtProjectFolder.Text == "" || this.txtProjectName.Text == "" || this.txtDataFileLocations.Text == "" || this.txtSchemaFile.Text == "")
		{
			cmdCreate.Enabled = false;
		}
		else
		{
			cmdCreate.Enabled = true;
		}
	}

	private void lstDatabase_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
	}

	private void lstDatabase_SelectedIndexChanged(object sender, System.EventArgs e) {
		// FocusedItem can be null, for instance when nothing has focus yet, and every branch below
		// tests for that.
		System.Windows.Forms.ListViewItem li = lstDatabase.FocusedItem;

		try {
			string exeDirectory = System.Windows.Forms.Application.ExecutablePath;
			string baseDirectory;
			// Keeps the executable's folder with its trailing separator. For example,
			// "C:\App\X.exe" becomes "C:\App\", so "Samples" can be appended directly.
			baseDirectory = System.IO.Path.GetDirectoryName(exeDirectory) + System.IO.Path.DirectorySeparatorChar;
			// Samples are matched by their display text, so these strings must match the item
			// texts set in InitializeComponent.
			if ((li != null) && (li.Text == "PurchaseOrder"))
			{
				this.txtProjectName.Text = li.Text;
				this.txtProjectFolder.Text = baseDirectory + @"Samples";
				this.txtDataFileLocations.Text = baseDirectory + @"Samples";
				this.txtSchemaFile.Text = baseDirectory + @"Samples\po.xsd";
				// The schema box is made read-only and browsing is turned off, so a sample's
				// schema path cannot be changed.
				this.txtSchemaFile.ReadOnly = true;
				this.txtSchemaFile.Enabled = true;
				this.cmdSchemaFile.Enabled = false;
			}
			else if ((li != null) && (li.Text == "Books"))
			{
				this.txtProjectName.Text = li.Text;
				this.txtProjectFolder.Text = baseDirectory + @"Samples";
				this.txtDataFileLocations.Text = baseDirectory + @"Samples";
				this.txtSchemaFile.Text = baseDirectory + @"Samples\books.xsd";
				this.txtSchemaFile.ReadOnly = true;
				this.txtSchemaFile.Enabled = true;
				this.cmdSchemaFile.Enabled = false;
			}
			else if ((li != null) && (li.Text == "Library"))
			{
				this.txtProjectName.Text = li.Text;
				this.txtProjectFolder.Text = baseDirectory + @"Samples";
				this.txtDataFileLocations.Text = baseDirectory + @"Samples";
				this.txtSchemaFile.Text = baseDirectory + @"Samples\Library.xsd";
				this.txtSchemaFile.ReadOnly = true;
				this.txtSchemaFile.Enabled = true;
				this.cmdSchemaFile.Enabled = false;
			}
			else
			{
				// Any other item, or no focused item, disables the schema box and the browse
				// button but leaves the text boxes as they were.
				this.txtSchemaFile.Enabled = false;
				this.cmdSchemaFile.Enabled = false;
			}
		}
		catch (Exception ex) {
			// Failures are not shown here; they are added to the main application's exception
			// list, which is then shown through SlideRuntimeErrorList(true).
			this.MainApp.lstException.Items.Add(ex.Message);
			this.MainApp.SlideRuntimeErrorList(true);
		}
	}

	private void TabTemplate_SelectedIndexChanged(object sender, System.EventArgs e) {
		System.Windows.Forms.TabControl curTabC = (System.Windows.Forms.TabControl) sender;
		if (curTabC == null) {
			return;
		}

		//Clear out the Textboxes when selected
		this.txtProjectName.Text = "";
		this.txtProjectFolder.Text = "";
		this.txtDataFileLocations.Text = "";
		this.txtSchemaFile.Text = "";
	
		if (curTabC.SelectedTab.Text == "New") {
			this.txtSchemaFile.ReadOnly = false;
			this.txtSchemaFile.Enabled = true;
			this.cmdSchemaFile.Enabled = true;
		}
		else if (curTabC.SelectedTab.Text == "Samples") {
			this.txtSchemaFile.ReadOnly = true;
			this.txtSchemaFile.Enabled = true;
			this.cmdSchemaFile.Enabled = false;
		}
	}

	private void AnimateGUIDisplay() {
		if (DisplayFullBright == false) {
			// The opacity grows by 0.1 per 50 ms tick. Repeated 0.1 additions give
			// 0.9999999999999999 on the tenth tick, so the else branch first runs on the eleventh,
			// about 550 ms after start.
			OpacityDegree = OpacityDegree + 0.1;
			if (OpacityDegree < 1) {
				this.Opacity = OpacityDegree;
				this.Invalidate();
			}
			else {
				// Pins the value to exactly 1 instead of leaving the overshoot.
				OpacityDegree = 1;
				this.Opacity = 1;
				DisplayFullBright = true;
			}
		}
	}

	private void txtDataFileLocations_Enter(object sender, System.EventArgs e) {
	}

	private void txtProjectFolder_Enter(object sender, System.EventArgs e) {
	}

	private void lstDatabase_DoubleClick(object sender, System.EventArgs e) {
		// Create is enabled only when all four boxes are non-empty, which a matched sample
		// selection guarantees.
		if (this.cmdCreate.Enabled == true) {
			this.cmdCreate_Click(this.cmdCreate, 
				new System.EventArgs());

			// Calling the handler directly does not apply the button's DialogResult, so OK is set
			// here before closing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}


	}
	}
}
