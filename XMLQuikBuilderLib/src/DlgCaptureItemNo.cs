/*
 * A fixed dialog that asks for an item number through spinItemNo, which is internal so callers can
 * set and read it. OK returns DialogResult.OK only when the value lies within Minimum and Maximum.
 * Cancel closes with DialogResult.Cancel through its DialogResult property, without a handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for DlgCaptureItemNo.
	/// </summary>
	internal class DlgCaptureItemNo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.NumericUpDown spinItemNo;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal DlgCaptureItemNo()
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			GC.SuppressFinalize(this);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.spinItemNo = new System.Windows.Forms.NumericUpDown();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spinItemNo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Chose item number";
            // 
            // spinItemNo
            // 
            this.spinItemNo.Location = new System.Drawing.Point(160, 24);
            this.spinItemNo.Name = "spinItemNo";
            this.spinItemNo.Size = new System.Drawing.Size(48, 20);
            this.spinItemNo.TabIndex = 1;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(56, 72);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(64, 24);
            this.butOK.TabIndex = 2;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(136, 72);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(64, 24);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            // 
            // DlgCaptureItemNo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(258, 111);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.butOK,
                                                                          this.spinItemNo,
                                                                          this.label1,
                                                                          this.butCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCaptureItemNo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.spinItemNo)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 rounds the decimal Value to the nearest integer, halves going to
			// even, before both range checks.
			if(System.Convert.ToInt32(spinItemNo.Value) > spinItemNo.Maximum)
			{
				MessageBox.Show("Invalid number","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(System.Convert.ToInt32(spinItemNo.Value) < spinItemNo.Minimum)
			{
				MessageBox.Show("Invalid number","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// This value is what ShowDialog returns to the caller.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

}
