using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Asks for the document element of a new data file. OK builds the form for the chosen
	/// element; Cancel, closing the window or a failed build end with DialogResult.Abort.
	/// </summary>
	internal class MIVANORDocNodeSelect : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ComboBox cbElements;
		private System.Windows.Forms.Label lblElements;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private XMLGUIComponent pMainGUI;

		internal MIVANORDocNodeSelect(XMLGUIComponent pMain)
		{
			pMainGUI = pMain;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblElements = new System.Windows.Forms.Label();
			this.cbElements = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblElements
			// 
			this.lblElements.Location = new System.Drawing.Point(8, 8);
			this.lblElements.Name = "lblElements";
			this.lblElements.Size = new System.Drawing.Size(232, 20);
			this.lblElements.Text = "Select the document element";
			// 
			// cbElements
			// 
			this.cbElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbElements.Location = new System.Drawing.Point(8, 32);
			this.cbElements.Name = "cbElements";
			this.cbElements.Size = new System.Drawing.Size(232, 21);
			this.cbElements.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(48, 64);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.cmdCancel.Location = new System.Drawing.Point(136, 64);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			// 
			// MIVANORDocNodeSelect
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(248, 96);
			this.Controls.Add(this.lblElements);
			this.Controls.Add(this.cbElements);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MIVANORDocNodeSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XML Quik Builder";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The form for the chosen element is built here, before the dialog closes.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (pMainGUI.PreProcessAllElements(cbElements.Text))
				this.DialogResult = DialogResult.OK;
			else
				this.DialogResult = DialogResult.Abort;
		}

		/// <summary>
		/// Closing the window any other way than OK counts as cancel.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Abort;
			base.OnClosing(e);
		}
	}
}
