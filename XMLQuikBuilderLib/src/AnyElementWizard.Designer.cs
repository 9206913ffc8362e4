namespace XMLQuikBuilderLib
{
	internal partial class AnyElementWizard
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdBack = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdFinish = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.PicLogo = new System.Windows.Forms.PictureBox();
			this.Line = new System.Windows.Forms.GroupBox();
			this.tabAnyWizard = new System.Windows.Forms.TabControl();
			this.tpFirst = new System.Windows.Forms.TabPage();
			this.txtSchema = new System.Windows.Forms.RichTextBox();
			this.tpXHTML = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.rbXHTMLYes = new System.Windows.Forms.RadioButton();
			this.rbXHTMLNo = new System.Windows.Forms.RadioButton();
			this.txtXHTML = new System.Windows.Forms.RichTextBox();
			this.tabAnyWizard.SuspendLayout();
			this.tpFirst.SuspendLayout();
			this.tpXHTML.SuspendLayout();
			this.SuspendLayout();
			// 
			// PicLogo
			// 
			this.PicLogo.Location = new System.Drawing.Point(0, 0);
			this.PicLogo.Name = "PicLogo";
			this.PicLogo.Size = new System.Drawing.Size(480, 48);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(0, 48);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(480, 2);
			// 
			// tabAnyWizard
			// 
			this.tabAnyWizard.Controls.Add(this.tpFirst);
			this.tabAnyWizard.Controls.Add(this.tpXHTML);
			this.tabAnyWizard.Location = new System.Drawing.Point(8, 56);
			this.tabAnyWizard.Name = "tabAnyWizard";
			this.tabAnyWizard.Size = new System.Drawing.Size(464, 240);
			this.tabAnyWizard.SelectedIndexChanged += new System.EventHandler(this.tabAnyWizard_SelectedIndexChanged);
			// 
			// tpFirst
			// 
			this.tpFirst.Controls.Add(this.txtSchema);
			this.tpFirst.Name = "tpFirst";
			this.tpFirst.Text = "Schema";
			// 
			// txtSchema
			// 
			this.txtSchema.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSchema.Name = "txtSchema";
			this.txtSchema.ReadOnly = true;
			// 
			// tpXHTML
			// 
			this.tpXHTML.Controls.Add(this.label1);
			this.tpXHTML.Controls.Add(this.rbXHTMLYes);
			this.tpXHTML.Controls.Add(this.rbXHTMLNo);
			this.tpXHTML.Controls.Add(this.txtXHTML);
			this.tpXHTML.Name = "tpXHTML";
			this.tpXHTML.Text = "XHTML";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.Text = "Add XHTML text for this element?";
			// 
			// rbXHTMLYes
			// 
			this.rbXHTMLYes.Location = new System.Drawing.Point(8, 32);
			this.rbXHTMLYes.Name = "rbXHTMLYes";
			this.rbXHTMLYes.Text = "Yes";
			this.rbXHTMLYes.Click += new System.EventHandler(this.rbXHTMLYes_Click);
			// 
			// rbXHTMLNo
			// 
			this.rbXHTMLNo.Checked = true;
			this.rbXHTMLNo.Location = new System.Drawing.Point(120, 32);
			this.rbXHTMLNo.Name = "rbXHTMLNo";
			this.rbXHTMLNo.Text = "No";
			this.rbXHTMLNo.Click += new System.EventHandler(this.rbXHTMLNo_Click);
			// 
			// txtXHTML
			// 
			this.txtXHTML.Enabled = false;
			this.txtXHTML.Location = new System.Drawing.Point(8, 60);
			this.txtXHTML.Name = "txtXHTML";
			this.txtXHTML.Size = new System.Drawing.Size(440, 140);
			// 
			// Line
			// 
			this.Line.Location = new System.Drawing.Point(8, 300);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(464, 4);
			// 
			// cmdBack
			// 
			this.cmdBack.Location = new System.Drawing.Point(152, 312);
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.Size = new System.Drawing.Size(72, 24);
			this.cmdBack.Text = "< &Back";
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.Location = new System.Drawing.Point(232, 312);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.Text = "&Next >";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdFinish
			// 
			this.cmdFinish.Location = new System.Drawing.Point(312, 312);
			this.cmdFinish.Name = "cmdFinish";
			this.cmdFinish.Size = new System.Drawing.Size(72, 24);
			this.cmdFinish.Text = "&Finish";
			this.cmdFinish.Click += new System.EventHandler(this.cmdFinish_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(392, 312);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// Timer
			// 
			this.Timer.Enabled = true;
			this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// AnyElementWizard
			// 
			this.ClientSize = new System.Drawing.Size(480, 344);
			this.Controls.Add(this.PicLogo);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.tabAnyWizard);
			this.Controls.Add(this.Line);
			this.Controls.Add(this.cmdBack);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.cmdFinish);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AnyElementWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Any Element Wizard";
			this.Load += new System.EventHandler(this.AnyElementWizard_Load);
			this.tabAnyWizard.ResumeLayout(false);
			this.tpFirst.ResumeLayout(false);
			this.tpXHTML.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
