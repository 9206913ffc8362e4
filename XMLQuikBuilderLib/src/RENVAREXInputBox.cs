/*
 * A fixed dialog, centred on screen and kept out of the taskbar, with a prompt label, one text box
 * and OK and Cancel buttons. The label and text box are internal so the caller can set the prompt
 * and read the answer. OK carries DialogResult.OK, which ends a ShowDialog call with that result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXInputBox.
	/// </summary>
	internal class RENVAREXInputBox : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblLabel;
		internal System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.ComponentModel.Container components = null;

		internal RENVAREXInputBox()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			GC.SuppressFinalize(this);
		}
		private void InitializeComponent()
		{
			this.lblLabel = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLabel
			// 
			this.lblLabel.Location = new System.Drawing.Point(8, 8);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(160, 24);
			this.lblLabel.TabIndex = 0;
			this.lblLabel.Text = "generate text dynamically";
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(40, 40);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(200, 20);
			this.txtText.TabIndex = 1;
			this.txtText.Text = "";
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(56, 72);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(56, 24);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "&OK";
			this.butOK.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(136, 72);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(56, 24);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "&Cancel";
			this.butCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// RENVAREXInputBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(250, 103);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.butOK,
																		  this.txtText,
																		  this.lblLabel,
																		  this.butCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RENVAREXInputBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XML Quik Builder";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Cancel sets no DialogResult; closing a modal dialog this way returns Cancel.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				this.Close();
			}
			catch{}
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
		}
	}
}
