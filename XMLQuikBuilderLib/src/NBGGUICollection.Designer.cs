namespace XMLQuikBuilderLib
{
	internal partial class NBGGUICollection
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.GUIToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanelInfo = new System.Windows.Forms.StatusBarPanel();
			this.cmdEditor = new System.Windows.Forms.Button();
			this.lblLicenseStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// Timer
			// 
			this.Timer.Interval = 50;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// StatusBar
			// 
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Panels.Add(this.statusBarPanelInfo);
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(292, 22);
			// 
			// statusBarPanelInfo
			// 
			this.statusBarPanelInfo.Text = "Ready";
			this.statusBarPanelInfo.Width = 292;
			// 
			// cmdEditor
			// 
			this.cmdEditor.Image = new System.Drawing.Bitmap(16, 16);
			this.cmdEditor.Location = new System.Drawing.Point(0, 0);
			this.cmdEditor.Name = "cmdEditor";
			this.cmdEditor.Size = new System.Drawing.Size(26, 22);
			this.GUIToolTip.SetToolTip(this.cmdEditor, "Text editor");
			this.cmdEditor.Click += new System.EventHandler(this.cmdEditor_Click);
			this.cmdEditor.Paint += new System.Windows.Forms.PaintEventHandler(this.cmdEditor_Paint);
			// 
			// lblLicenseStatus
			// 
			this.lblLicenseStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblLicenseStatus.Location = new System.Drawing.Point(130, 2);
			this.lblLicenseStatus.Name = "lblLicenseStatus";
			this.lblLicenseStatus.Size = new System.Drawing.Size(160, 16);
			this.lblLicenseStatus.Text = "XML Quik Builder";
			this.lblLicenseStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NBGGUICollection
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.cmdEditor);
			this.Controls.Add(this.lblLicenseStatus);
			this.Controls.Add(this.StatusBar);
			this.Name = "NBGGUICollection";
			this.Text = "XML Quik Builder";
			this.Move += new System.EventHandler(this.NBGGUICollection_Move);
			this.Closed += new System.EventHandler(this.NBGGUICollection_Closed);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
