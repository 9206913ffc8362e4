/*
 * Dialog for picking a folder. Choosing a drive points the directory list at that drive, and
 * double-clicking a directory copies its path into the read-only txtPath. OK and Cancel close the
 * form with the matching DialogResult, so the caller can read txtPath afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilder
{
	public class DirectorySelector : System.Windows.Forms.Form
	{
		private Microsoft.VisualBasic.Compatibility.VB6.DriveListBox driveListBox;
		private Microsoft.VisualBasic.Compatibility.VB6.DirListBox dirListBox;
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// Public so the caller can read the chosen path; users cannot type into it, so only the
		/// handlers below change it.
		/// </summary>
		public System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button OK;
		private System.ComponentModel.Container components = null;

		public DirectorySelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.driveListBox = new Microsoft.VisualBasic.Compatibility.VB6.DriveListBox();
			this.dirListBox = new Microsoft.VisualBasic.Compatibility.VB6.DirListBox();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// driveListBox
			// 
			this.driveListBox.Location = new System.Drawing.Point(8, 8);
			this.driveListBox.Name = "driveListBox";
			this.driveListBox.Size = new System.Drawing.Size(408, 21);
			this.driveListBox.TabIndex = 0;
			this.driveListBox.SelectedIndexChanged += new System.EventHandler(this.driveListBox_SelectedIndexChanged);
			// 
			// dirListBox
			// 
			this.dirListBox.IntegralHeight = false;
			this.dirListBox.Location = new System.Drawing.Point(8, 40);
			this.dirListBox.Name = "dirListBox";
			this.dirListBox.Size = new System.Drawing.Size(456, 176);
			this.dirListBox.TabIndex = 1;
			this.dirListBox.DoubleClick += new System.EventHandler(this.dirListBox_DoubleClick);
			this.dirListBox.SelectedIndexChanged += new System.EventHandler(this.dirListBox_SelectedIndexChanged);
			// 
			// txtPath
			// 
			this.txtPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPath.Location = new System.Drawing.Point(16, 232);
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(368, 20);
			this.txtPath.TabIndex = 2;
			this.txtPath.Text = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(392, 264);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(392, 232);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(72, 24);
			this.OK.TabIndex = 4;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// DirectorySelector
			// 
			this.AcceptButton = this.OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(474, 295);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.OK,
																		  this.cmdCancel,
																		  this.txtPath,
																		  this.dirListBox,
																		  this.driveListBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DirectorySelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Directory";
			this.Load += new System.EventHandler(this.DirectorySelector_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DirectorySelector_Load(object sender, System.EventArgs e)
		{
			this.txtPath.Text = "";
			// Shows the list's starting folder, so pressing OK without any double-click still
			// returns a path.
			this.txtPath.Text = this.dirListBox.Path;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void dirListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void dirListBox_DoubleClick(object sender, System.EventArgs e)
		{
			this.txtPath.Text = this.dirListBox.Path;
		}

		private void driveListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.dirListBox.Path = this.driveListBox.Drive;
		}

	}
}
