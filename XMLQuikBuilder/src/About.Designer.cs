namespace XMLQuikBuilder
{
	using System.Drawing;
	using System.Windows.Forms;

	public partial class About
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerAbout = new Timer(this.components);
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.groupBox1 = new GroupBox();
			this.cmdOK = new Button();
			this.SuspendLayout();
			// 
			// timerAbout
			// 
			this.timerAbout.Enabled = true;
			this.timerAbout.Interval = 50;
			this.timerAbout.Tick += new System.EventHandler(this.timerAbout_Tick);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = new Bitmap(64, 64);
			this.pictureBox1.Location = new Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(64, 64);
			// 
			// labels
			// 
			this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.label1.Location = new Point(88, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(240, 20);
			this.label1.Text = "XML Quik Builder";
			this.label2.Location = new Point(88, 36);
			this.label2.Name = "label2";
			this.label2.Size = new Size(240, 16);
			this.label2.Text = "Version 1.6";
			this.label3.Location = new Point(88, 56);
			this.label3.Name = "label3";
			this.label3.Size = new Size(240, 16);
			this.label3.Text = "Data-entry forms from XML Schemas";
			this.label4.Location = new Point(12, 96);
			this.label4.Name = "label4";
			this.label4.Size = new Size(316, 16);
			this.label4.Text = "Copyright DradaTor";
			this.label5.Location = new Point(12, 116);
			this.label5.Name = "label5";
			this.label5.Size = new Size(316, 16);
			this.label5.Text = "All rights reserved.";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new Point(12, 84);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(316, 4);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new Point(256, 140);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(72, 24);
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// About
			// 
			this.AcceptButton = this.cmdOK;
			this.ClientSize = new Size(340, 176);
			this.Controls.AddRange(new Control[] {this.pictureBox1, this.label1, this.label2, this.label3, this.groupBox1, this.label4, this.label5, this.cmdOK});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About XML Quik Builder";
			this.Load += new System.EventHandler(this.About_Load);
			this.ResumeLayout(false);
		}
	}
}
