using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Globalization;

namespace XMLQuikBuilder
{
	/// <summary>
	/// Dialog for editing the user preferences.
	/// </summary>
	public class Preference : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox grpColor;
		private System.Windows.Forms.Label lblAtrribute;
		private System.Windows.Forms.ColorDialog colorDialog;
		SchemeApp MainApp;
		private System.Windows.Forms.Button cmdAttribute;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdComplexType;
		private System.Windows.Forms.Label lblComplexType;
		private System.Windows.Forms.Label lblReference;
		private System.Windows.Forms.Button cmdReference;
		private System.Windows.Forms.Button cmdOthers;
		private System.Windows.Forms.Label lblOthers;
		/// <summary>
		/// These track the fade-in: the form starts at Opacity 0, and each timer tick raises it
		/// until it reaches full brightness.
		/// </summary>
		bool DisplayFullBright = false; 
		double OpacityDegree =0.0;

		private System.Windows.Forms.RadioButton rbCombo;
		private System.Windows.Forms.RadioButton rbOption;
		private System.Windows.Forms.GroupBox grpSimpleType;
		private System.Windows.Forms.GroupBox grpBooleanDefault;
		private System.Windows.Forms.RadioButton rbDefaultNo;
		private System.Windows.Forms.RadioButton rbDefaultYes;
		private System.Windows.Forms.GroupBox grpTreeSlider;
		private System.Windows.Forms.RadioButton rbLeft;
		private System.Windows.Forms.RadioButton rbRight;
		private System.Windows.Forms.NumericUpDown numTree;
		private System.Windows.Forms.Label lblnumTree;
		private System.Windows.Forms.NumericUpDown numErrors;
		private System.Windows.Forms.Label lblErrorSlider;
		private System.Windows.Forms.Timer TimerPreference;
		private System.Windows.Forms.ComboBox cbCulture;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblCulture;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbYesOrNo;
		private System.Windows.Forms.RadioButton rbTrueOrFalse;
		private System.ComponentModel.IContainer components;

		public Preference(SchemeApp App) 
		{
			// Every handler writes through MainApp, so a null App fails on the first Load.
			MainApp = App;

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbCulture = new System.Windows.Forms.ComboBox();
			this.lblCulture = new System.Windows.Forms.Label();
			this.numTree = new System.Windows.Forms.NumericUpDown();
			this.grpTreeSlider = new System.Windows.Forms.GroupBox();
			this.rbLeft = new System.Windows.Forms.RadioButton();
			this.rbRight = new System.Windows.Forms.RadioButton();
			this.grpSimpleType = new System.Windows.Forms.GroupBox();
			this.rbOption = new System.Windows.Forms.RadioButton();
			this.rbCombo = new System.Windows.Forms.RadioButton();
			this.grpColor = new System.Windows.Forms.GroupBox();
			this.cmdAttribute = new System.Windows.Forms.Button();
			this.lblAtrribute = new System.Windows.Forms.Label();
			this.cmdComplexType = new System.Windows.Forms.Button();
			this.lblComplexType = new System.Windows.Forms.Label();
			this.lblReference = new System.Windows.Forms.Label();
			this.cmdReference = new System.Windows.Forms.Button();
			this.cmdOthers = new System.Windows.Forms.Button();
			this.lblOthers = new System.Windows.Forms.Label();
			this.grpBooleanDefault = new System.Windows.Forms.GroupBox();
			this.rbDefaultNo = new System.Windows.Forms.RadioButton();
			this.rbDefaultYes = new System.Windows.Forms.RadioButton();
			this.lblnumTree = new System.Windows.Forms.Label();
			this.lblErrorSlider = new System.Windows.Forms.Label();
			this.numErrors = new System.Windows.Forms.NumericUpDown();
			this.cmdOK = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.TimerPreference = new System.Windows.Forms.Timer(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbYesOrNo = new System.Windows.Forms.RadioButton();
			this.rbTrueOrFalse = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTree)).BeginInit();
			this.grpTreeSlider.SuspendLayout();
			this.grpSimpleType.SuspendLayout();
			this.grpColor.SuspendLayout();
			this.grpBooleanDefault.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numErrors)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.groupBox2,
																					this.numTree,
																					this.grpTreeSlider,
																					this.grpSimpleType,
																					this.grpColor,
																					this.grpBooleanDefault,
																					this.lblnumTree,
																					this.lblErrorSlider,
																					this.numErrors,
																					this.groupBox3});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 344);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cbCulture,
																					this.lblCulture});
			this.groupBox2.Location = new System.Drawing.Point(16, 272);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(352, 56);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Culture";
			// 
			// cbCulture
			// 
			this.cbCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCulture.Location = new System.Drawing.Point(168, 24);
			this.cbCulture.Name = "cbCulture";
			this.cbCulture.Size = new System.Drawing.Size(168, 21);
			this.cbCulture.TabIndex = 7;
			this.cbCulture.SelectedIndexChanged += new System.EventHandler(this.cbCulture_SelectedIndexChanged);
			// 
			// lblCulture
			// 
			this.lblCulture.Location = new System.Drawing.Point(24, 24);
			this.lblCulture.Name = "lblCulture";
			this.lblCulture.Size = new System.Drawing.Size(128, 16);
			this.lblCulture.TabIndex = 0;
			this.lblCulture.Text = "Select the Culture";
			// 
			// numTree
			// 
			this.numTree.Location = new System.Drawing.Point(144, 200);
			this.numTree.Maximum = new System.Decimal(new int[] {
																	500,
																	0,
																	0,
																	0});
			this.numTree.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	0});
			this.numTree.Name = "numTree";
			this.numTree.ReadOnly = true;
			this.numTree.Size = new System.Drawing.Size(48, 20);
			this.numTree.TabIndex = 6;
			this.numTree.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numTree.Value = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  0});
			this.numTree.ValueChanged += new System.EventHandler(this.numTree_ValueChanged);
			// 
			// grpTreeSlider
			// 
			this.grpTreeSlider.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.rbLeft,
																						this.rbRight});
			this.grpTreeSlider.Location = new System.Drawing.Point(208, 200);
			this.grpTreeSlider.Name = "grpTreeSlider";
			this.grpTreeSlider.Size = new System.Drawing.Size(184, 48);
			this.grpTreeSlider.TabIndex = 5;
			this.grpTreeSlider.TabStop = false;
			this.grpTreeSlider.Text = "Display Tree Slider ";
			// 
			// rbLeft
			// 
			this.rbLeft.Location = new System.Drawing.Point(32, 16);
			this.rbLeft.Name = "rbLeft";
			this.rbLeft.Size = new System.Drawing.Size(48, 24);
			this.rbLeft.TabIndex = 3;
			this.rbLeft.Text = "Left";
			this.rbLeft.Click += new System.EventHandler(this.rbLeft_Click);
			// 
			// rbRight
			// 
			this.rbRight.Location = new System.Drawing.Point(112, 15);
			this.rbRight.Name = "rbRight";
			this.rbRight.Size = new System.Drawing.Size(56, 24);
			this.rbRight.TabIndex = 3;
			this.rbRight.Text = "Right";
			this.rbRight.Click += new System.EventHandler(this.rbRight_Click);
			// 
			// grpSimpleType
			// 
			this.grpSimpleType.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.rbOption,
																						this.rbCombo});
			this.grpSimpleType.Location = new System.Drawing.Point(208, 24);
			this.grpSimpleType.Name = "grpSimpleType";
			this.grpSimpleType.Size = new System.Drawing.Size(192, 48);
			this.grpSimpleType.TabIndex = 4;
			this.grpSimpleType.TabStop = false;
			this.grpSimpleType.Text = "For Boolean Type use";
			// 
			// rbOption
			// 
			this.rbOption.Location = new System.Drawing.Point(96, 16);
			this.rbOption.Name = "rbOption";
			this.rbOption.Size = new System.Drawing.Size(88, 24);
			this.rbOption.TabIndex = 3;
			this.rbOption.Text = "Radio Button";
			this.rbOption.CheckedChanged += new System.EventHandler(this.rbOption_CheckedChanged);
			// 
			// rbCombo
			// 
			this.rbCombo.Location = new System.Drawing.Point(8, 16);
			this.rbCombo.Name = "rbCombo";
			this.rbCombo.Size = new System.Drawing.Size(80, 24);
			this.rbCombo.TabIndex = 3;
			this.rbCombo.Text = "ComboBox";
			this.rbCombo.CheckedChanged += new System.EventHandler(this.rbCombo_CheckedChanged);
			// 
			// grpColor
			// 
			this.grpColor.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.cmdAttribute,
																				   this.lblAtrribute,
																				   this.cmdComplexType,
																				   this.lblComplexType,
																				   this.lblReference,
																				   this.cmdReference,
																				   this.cmdOthers,
																				   this.lblOthers});
			this.grpColor.Location = new System.Drawing.Point(16, 24);
			this.grpColor.Name = "grpColor";
			this.grpColor.Size = new System.Drawing.Size(176, 160);
			this.grpColor.TabIndex = 0;
			this.grpColor.TabStop = false;
			this.grpColor.Text = "Colors";
			// 
			// cmdAttribute
			// 
			this.cmdAttribute.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdAttribute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdAttribute.Location = new System.Drawing.Point(112, 16);
			this.cmdAttribute.Name = "cmdAttribute";
			this.cmdAttribute.Size = new System.Drawing.Size(48, 21);
			this.cmdAttribute.TabIndex = 1;
			this.cmdAttribute.Click += new System.EventHandler(this.cmdAttribute_Click);
			// 
			// lblAtrribute
			// 
			this.lblAtrribute.Location = new System.Drawing.Point(16, 21);
			this.lblAtrribute.Name = "lblAtrribute";
			this.lblAtrribute.Size = new System.Drawing.Size(72, 16);
			this.lblAtrribute.TabIndex = 0;
			this.lblAtrribute.Text = "Attribute";
			// 
			// cmdComplexType
			// 
			this.cmdComplexType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdComplexType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdComplexType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdComplexType.Location = new System.Drawing.Point(112, 48);
			this.cmdComplexType.Name = "cmdComplexType";
			this.cmdComplexType.Size = new System.Drawing.Size(48, 21);
			this.cmdComplexType.TabIndex = 1;
			this.cmdComplexType.Click += new System.EventHandler(this.cmdComplexType_Click);
			// 
			// lblComplexType
			// 
			this.lblComplexType.Location = new System.Drawing.Point(16, 53);
			this.lblComplexType.Name = "lblComplexType";
			this.lblComplexType.Size = new System.Drawing.Size(80, 16);
			this.lblComplexType.TabIndex = 0;
			this.lblComplexType.Text = "ComplexType";
			// 
			// lblReference
			// 
			this.lblReference.Location = new System.Drawing.Point(16, 85);
			this.lblReference.Name = "lblReference";
			this.lblReference.Size = new System.Drawing.Size(80, 16);
			this.lblReference.TabIndex = 0;
			this.lblReference.Text = "Reference";
			// 
			// cmdReference
			// 
			this.cmdReference.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdReference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdReference.Location = new System.Drawing.Point(112, 80);
			this.cmdReference.Name = "cmdReference";
			this.cmdReference.Size = new System.Drawing.Size(48, 21);
			this.cmdReference.TabIndex = 1;
			this.cmdReference.Click += new System.EventHandler(this.cmdReference_Click);
			// 
			// cmdOthers
			// 
			this.cmdOthers.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdOthers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOthers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdOthers.Location = new System.Drawing.Point(112, 112);
			this.cmdOthers.Name = "cmdOthers";
			this.cmdOthers.Size = new System.Drawing.Size(48, 21);
			this.cmdOthers.TabIndex = 1;
			this.cmdOthers.Click += new System.EventHandler(this.cmdOthers_Click);
			// 
			// lblOthers
			// 
			this.lblOthers.Location = new System.Drawing.Point(16, 117);
			this.lblOthers.Name = "lblOthers";
			this.lblOthers.Size = new System.Drawing.Size(80, 16);
			this.lblOthers.TabIndex = 0;
			this.lblOthers.Text = "Others";
			// 
			// grpBooleanDefault
			// 
			this.grpBooleanDefault.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.rbDefaultNo,
																							this.rbDefaultYes});
			this.grpBooleanDefault.Location = new System.Drawing.Point(208, 144);
			this.grpBooleanDefault.Name = "grpBooleanDefault";
			this.grpBooleanDefault.Size = new System.Drawing.Size(192, 48);
			this.grpBooleanDefault.TabIndex = 4;
			this.grpBooleanDefault.TabStop = false;
			this.grpBooleanDefault.Text = "Use Default Boolean as";
			// 
			// rbDefaultNo
			// 
			this.rbDefaultNo.Location = new System.Drawing.Point(120, 16);
			this.rbDefaultNo.Name = "rbDefaultNo";
			this.rbDefaultNo.Size = new System.Drawing.Size(64, 24);
			this.rbDefaultNo.TabIndex = 3;
			this.rbDefaultNo.Text = "No";
			this.rbDefaultNo.CheckedChanged += new System.EventHandler(this.rbDefaultNo_CheckedChanged);
			// 
			// rbDefaultYes
			// 
			this.rbDefaultYes.Location = new System.Drawing.Point(32, 16);
			this.rbDefaultYes.Name = "rbDefaultYes";
			this.rbDefaultYes.Size = new System.Drawing.Size(64, 24);
			this.rbDefaultYes.TabIndex = 3;
			this.rbDefaultYes.Text = "Yes";
			this.rbDefaultYes.CheckedChanged += new System.EventHandler(this.rbDefaultYes_CheckedChanged);
			// 
			// lblnumTree
			// 
			this.lblnumTree.Location = new System.Drawing.Point(16, 200);
			this.lblnumTree.Name = "lblnumTree";
			this.lblnumTree.Size = new System.Drawing.Size(128, 16);
			this.lblnumTree.TabIndex = 0;
			this.lblnumTree.Text = "Display File Tree Width";
			// 
			// lblErrorSlider
			// 
			this.lblErrorSlider.Location = new System.Drawing.Point(16, 232);
			this.lblErrorSlider.Name = "lblErrorSlider";
			this.lblErrorSlider.Size = new System.Drawing.Size(128, 16);
			this.lblErrorSlider.TabIndex = 0;
			this.lblErrorSlider.Text = "Display Error Box Height";
			// 
			// numErrors
			// 
			this.numErrors.Location = new System.Drawing.Point(144, 232);
			this.numErrors.Maximum = new System.Decimal(new int[] {
																	  500,
																	  0,
																	  0,
																	  0});
			this.numErrors.Minimum = new System.Decimal(new int[] {
																	  100,
																	  0,
																	  0,
																	  0});
			this.numErrors.Name = "numErrors";
			this.numErrors.ReadOnly = true;
			this.numErrors.Size = new System.Drawing.Size(48, 20);
			this.numErrors.TabIndex = 6;
			this.numErrors.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numErrors.Value = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	0});
			this.numErrors.ValueChanged += new System.EventHandler(this.numErrors_ValueChanged);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdOK.Location = new System.Drawing.Point(184, 360);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(56, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// TimerPreference
			// 
			this.TimerPreference.Enabled = true;
			this.TimerPreference.Tick += new System.EventHandler(this.TimerPreference_Tick);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rbYesOrNo,
																					this.rbTrueOrFalse});
			this.groupBox3.Location = new System.Drawing.Point(208, 80);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 48);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Use Boolean value as";
			// 
			// rbYesOrNo
			// 
			this.rbYesOrNo.Location = new System.Drawing.Point(112, 16);
			this.rbYesOrNo.Name = "rbYesOrNo";
			this.rbYesOrNo.Size = new System.Drawing.Size(72, 24);
			this.rbYesOrNo.TabIndex = 3;
			this.rbYesOrNo.Text = "Yes/No";
			this.rbYesOrNo.CheckedChanged += new System.EventHandler(this.rbYesOrNo_CheckedChanged);
			// 
			// rbTrueOrFalse
			// 
			this.rbTrueOrFalse.Location = new System.Drawing.Point(16, 16);
			this.rbTrueOrFalse.Name = "rbTrueOrFalse";
			this.rbTrueOrFalse.Size = new System.Drawing.Size(80, 24);
			this.rbTrueOrFalse.TabIndex = 3;
			this.rbTrueOrFalse.Text = "True/False";
			this.rbTrueOrFalse.CheckedChanged += new System.EventHandler(this.rbTrueOrFalse_CheckedChanged);
			// 
			// Preference
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 391);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.cmdOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Preference";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.Load += new System.EventHandler(this.SchemaProperties_Load);
			this.Closed += new System.EventHandler(this.Preference_Closed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numTree)).EndInit();
			this.grpTreeSlider.ResumeLayout(false);
			this.grpSimpleType.ResumeLayout(false);
			this.grpColor.ResumeLayout(false);
			this.grpBooleanDefault.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numErrors)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Prepare the main window and load the current preferences
		private void SchemaProperties_Load(object sender, System.EventArgs e)
		{
			// Reset the Hold Button
			MainApp.cmdHoldSlide.ImageIndex = 5; 
			// The docking handlers test these indexes. 6 keeps a panel at full width, and
			// everything else is treated like 5.
			MainApp.cmdHoldCompilationError.ImageIndex = 5; 
			MainApp.cmdHoldException.ImageIndex = 5; 
			MainApp.cmdHoldProperties.ImageIndex = 5;
			
			// Hide the Tree & Properties as User is gonna set Preferences
			MainApp.grpTree.Visible = false;
			MainApp.grpCompilationError.Visible = false;
			MainApp.grpException.Visible = false;
			MainApp.SlideCompilationErrorList(false);
			MainApp.SlideRuntimeErrorList(false);
			MainApp.SlideProperties(false);
			MainApp.SlideTree(false);
			MainApp.AdjustFilesAndPropertiesSlider();

			// Stop the Slider while the Preferences are open
			MainApp.AppTimer.Enabled = false;
			
			// Set preview color for Colored Boxes
			cmdAttribute.BackColor = MainApp.mPreferences.AttributeColor;
			cmdComplexType.BackColor = MainApp.mPreferences.ComplexTypeColor;
			cmdReference.BackColor = MainApp.mPreferences.ReferenceColor;
			cmdOthers.BackColor = MainApp.mPreferences.OtherColor;

			// Select the Appropriate Simple Type
			if(MainApp.mPreferences.BooleanTypeControl == "COMBO")
				rbCombo.Checked = true;
			else
				rbOption.Checked = true;

			// Set the Boolean for Yes/No or True/False
			if(MainApp.mPreferences.Boolean == "YES/NO")
			{
				// Checking the button raises its CheckedChanged handler, which writes this same
				// setting back to the registry and also sets the default captions. The same
				// happens for every Checked assignment in Load.
				rbYesOrNo.Checked = true;
				rbDefaultYes.Text = "Yes";
				rbDefaultNo.Text = "No";
			}
			else
			{
				rbTrueOrFalse.Checked = true;
				rbDefaultYes.Text = "True";
				rbDefaultNo.Text = "False";
			}

			// Select the Appropriate Default Boolean Value
			if(MainApp.mPreferences.DefaultBooleanValue == "Yes")
			{
				rbDefaultYes.Checked = true;
			}
			else
				rbDefaultNo.Checked = true;

			// Select the Appropritae Tree Slider Docking View
			if(MainApp.mPreferences.getSliderDisplay() == "LEFT")
				rbLeft.Checked = true;
			else
				rbRight.Checked = true;

			// Select the Horizontal File Tree Width to Display
			numTree.Value = MainApp.mPreferences.MaxHorizontalSliderWidth;
			numErrors.Value = MainApp.mPreferences.MaxVerticalSliderHeight;

			foreach(CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
				cbCulture.Items.Add(ci.EnglishName);

			// Items must be filled before this line, because a DropDownList combo can only select
			// text that is already in its list. A match raises SelectedIndexChanged, which saves
			// the culture again.
			cbCulture.Text = MainApp.mPreferences.Culture;
		}

		/// <summary>
		/// Method to popup Color Dialog box and set preferred color based on user selection
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cmdAttribute_Click(object sender, System.EventArgs e)
		{
			// Let the user pick the background color
			if(colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdAttribute.BackColor = colorDialog.Color;
				MainApp.mPreferences.AttributeColor = colorDialog.Color;
			}
		}

		/// <summary>
		/// Method to close the dialog box; Preference_Closed restarts the main timer
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Method to restart the main timer, which Load stopped, however the dialog is closed
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void Preference_Closed(object sender, System.EventArgs e)
		{
			MainApp.AppTimer.Enabled = true; // Restart the timer
		}

		/// <summary>
		/// Method to popup Color Dialog box and set preferred color based on user selection
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cmdComplexType_Click(object sender, System.EventArgs e)
		{
			// Let the user pick the background color
			if(colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdComplexType.BackColor = colorDialog.Color;
				MainApp.mPreferences.ComplexTypeColor = colorDialog.Color;
			}
		}

		/// <summary>
		/// Method to popup Color Dialog box and set preferred color based on user selection
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cmdReference_Click(object sender, System.EventArgs e)
		{
			// Let the user pick the background color
			if(colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdReference.BackColor = colorDialog.Color;
				MainApp.mPreferences.ReferenceColor = colorDialog.Color;
			}
		}

		/// <summary>
		/// Method to popup Color Dialog box and set preferred color based on user selection
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cmdOthers_Click(object sender, System.EventArgs e)
		{
			// Let the user pick the background color
			if(colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdOthers.BackColor = colorDialog.Color;
				MainApp.mPreferences.OtherColor = colorDialog.Color;
			}
		}

		/// <summary>
		/// Method to Set the simply type to Combo Box - Default
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbCombo_CheckedChanged(object sender, System.EventArgs e)
		{
			// This saves the choice at once, both in memory and in the registry, with no separate
			// apply step.
			MainApp.mPreferences.BooleanTypeControl = "COMBO";
			MainApp.mRegistry.setRegistryKeyValue("BooleanType","COMBO");
		}

		/// <summary>
		/// Method to Set the simply type to Radio Button
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbOption_CheckedChanged(object sender, System.EventArgs e)
		{
			MainApp.mPreferences.BooleanTypeControl = "RADIO";
			MainApp.mRegistry.setRegistryKeyValue("BooleanType","RADIO");
		}

		/// <summary>
		/// Method to Set the Default Boolean Value to String Yes
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbDefaultYes_CheckedChanged(object sender, System.EventArgs e)
		{
			// The stored default stays "Yes" or "No" whether True/False or Yes/No is displayed;
			// only the captions differ.
			MainApp.mPreferences.DefaultBooleanValue = "Yes";
			MainApp.mRegistry.setRegistryKeyValue("BooleanValue","Yes");
		}

		/// <summary>
		/// Method to Set the Default Boolean Value to String No
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbDefaultNo_CheckedChanged(object sender, System.EventArgs e)
		{
			MainApp.mPreferences.DefaultBooleanValue = "No";
			MainApp.mRegistry.setRegistryKeyValue("BooleanValue","No");
		}

		/// <summary>
		/// Method to Dock the File Tree Slider to Left
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbLeft_Click(object sender, System.EventArgs e)
		{
			// Click also fires when the button is already checked. The guard keeps this handler to
			// the checked state only.
			if(rbLeft.Checked)
			{
				MainApp.mPreferences.setSliderDisplay("LEFT");
				// Dock is changed first so that pnlslider.Left and Width already reflect the new
				// side when the panels are placed against it. For example, a slider at Left 0 with
				// Width 20 puts the tree at 20.
				MainApp.pnlslider.Dock = DockStyle.Left;
				
				// Tree View Slider
				MainApp.grpTree.Left = MainApp.pnlslider.Left + MainApp.pnlslider.Width;
				// The panel starts as a 1-pixel strip. It keeps the full preferred width only when
				// its hold button shows image 6.
				MainApp.grpTree.Width = 1;
				MainApp.cmdTreeSlider.Cursor = System.Windows.Forms.Cursors.PanNE;
			    MainApp.mRegistry.setRegistryKeyValue("SliderDock","LEFT");
			    // Index 6 keeps the panel open at full width; any other index is reset to 5.
			    if(MainApp.cmdHoldSlide.ImageIndex != 6)
			    {
			        MainApp.cmdHoldSlide.ImageIndex = 5;
			        MainApp.grpTree.Visible = true;
			    }
			    else
			    {
			        MainApp.grpTree.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			        MainApp.grpTree.Visible = true;
			    }

				// Properties Viewer
				MainApp.grpProperties.Left = MainApp.pnlslider.Left + MainApp.pnlslider.Width;
				MainApp.grpProperties.Width = 1;
				MainApp.cmdProperties.Cursor = System.Windows.Forms.Cursors.PanNE;
			    if(MainApp.cmdHoldProperties.ImageIndex != 6)
			    {
			        MainApp.cmdHoldProperties.ImageIndex = 5;
			        MainApp.grpProperties.Visible = true;
			    }
			    else
			    {
			        MainApp.grpProperties.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			        MainApp.grpProperties.Visible = true;
			    }
			}
		}

		/// <summary>
		/// Method to Dock the File Tree Slider to Right
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbRight_Click(object sender, System.EventArgs e)
		{
			if(rbRight.Checked)
			{
				MainApp.mPreferences.setSliderDisplay("RIGHT");
				MainApp.pnlslider.Dock = DockStyle.Right;
				
				// Tree View Slider
				MainApp.grpTree.Left = MainApp.pnlslider.Left;
				MainApp.grpTree.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			    MainApp.cmdHoldSlide.ImageIndex = 5;
				MainApp.cmdTreeSlider.Cursor = System.Windows.Forms.Cursors.PanNW;
			    MainApp.mRegistry.setRegistryKeyValue("SliderDock","RIGHT");
			    if(MainApp.cmdHoldSlide.ImageIndex != 6)
			    {
			        MainApp.cmdHoldSlide.ImageIndex = 5;
			        MainApp.grpTree.Visible = true;
			    }
			    else
			    {
			        MainApp.grpTree.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			        MainApp.grpTree.Visible = true;
			    }

				// Properties Viewer
				MainApp.grpProperties.Left = MainApp.pnlslider.Left;
				MainApp.grpProperties.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
				MainApp.cmdHoldProperties.ImageIndex = 5;
				MainApp.cmdProperties.Cursor = System.Windows.Forms.Cursors.PanNW;
			    if(MainApp.cmdHoldProperties.ImageIndex != 6)
			    {
			        MainApp.cmdHoldProperties.ImageIndex = 5;
			        MainApp.grpProperties.Visible = true;
			    }
			    else
			    {
			        MainApp.grpProperties.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			        MainApp.grpProperties.Visible = true;
			    }
			}
		}

		/// <summary>
		/// Method to Set the User Preffered Tree Slider Size
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void numTree_ValueChanged(object sender, System.EventArgs e)
		{
			// This cast means the handler may only be attached to a NumericUpDown.
			NumericUpDown nTree = (NumericUpDown)sender;
			// The control has no decimal places and steps by 1, so the conversion loses nothing.
			// The registry string is a plain integer such as "250".
			MainApp.mPreferences.MaxHorizontalSliderWidth = Convert.ToInt32(nTree.Value);
			MainApp.mRegistry.setRegistryKeyValue("MaxHorizontalSliderWidth", nTree.Value.ToString());

			MainApp.grpTree.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;
			MainApp.grpProperties.Width = MainApp.mPreferences.MaxHorizontalSliderWidth;

		}

		/// <summary>
		/// Method to Set the User Preffered Error Slider Size
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void numErrors_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown nErrors = (NumericUpDown)sender;
			MainApp.mPreferences.MaxVerticalSliderHeight = Convert.ToInt32(nErrors.Value);
			MainApp.mRegistry.setRegistryKeyValue("MaxVerticalSliderHeight", nErrors.Value.ToString());

			// The group box is 15 pixels taller than the preference; for example, 100 gives 115.
			MainApp.grpCompilationError.Height = MainApp.mPreferences.MaxVerticalSliderHeight + 15;
			MainApp.grpException.Height = MainApp.mPreferences.MaxVerticalSliderHeight + 15;
		}

		/// <summary>
		/// Method to animate GUI changes forms show
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void TimerPreference_Tick(object sender, System.EventArgs e)
		{
			this.AnimateGUIDisplay();		
		}

		/// <summary>
		/// Method to change opacity of Form based on Timer Tick
		/// and when max opacity is reached, set the
		/// display full bright flag to true.
		/// </summary>
		private void AnimateGUIDisplay() 
		{
			if (!DisplayFullBright)                                             
			{
				// Raise the opacity while not yet full bright
				OpacityDegree = OpacityDegree + .1;                    
						
				// Ten additions of 0.1 give 0.9999999999999999, which is still below 1.0. So the
				// tenth tick sets that opacity, and only the eleventh sets it full and sets the
				// flag. With the timer's default 100 ms interval, the fade lasts about one second.
				// After that, later ticks do nothing.
				if (OpacityDegree < 1.0) 
				{
					this.Opacity = OpacityDegree;
					this.Invalidate();    
				} 
				else 
				{
					// Setting Opacity to 100%
					OpacityDegree = 1.0;
					this.Opacity = OpacityDegree;
					DisplayFullBright = true;
				}

			}
		}

		/// <summary>
		/// Event handler to Change the User Preferred Culture on selecting the combo box
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void cbCulture_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cbBox = (ComboBox)sender;

			// Save User preferred Culture
			MainApp.mPreferences.Culture = cbBox.Text;
			MainApp.mRegistry.setRegistryKeyValue("Culture", cbBox.Text);

		}

		/// <summary>
		/// Event handler to present True or False for Boolean type
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbTrueOrFalse_CheckedChanged(object sender, System.EventArgs e)
		{
			MainApp.mPreferences.Boolean = "TRUE/FALSE";
			MainApp.mRegistry.setRegistryKeyValue("Boolean","TRUE/FALSE");
			// Only the captions change here. rbDefaultYes still stores "Yes", and rbDefaultNo
			// still stores "No".
			rbDefaultYes.Text = "True";
			rbDefaultNo.Text = "False"; 	
		}

		/// <summary>
		/// Event handler to present Yes or No for Boolean type
		/// </summary>
		/// <param name="sender">sender raising the event</param>
		/// <param name="e">Event of the sender</param>
		private void rbYesOrNo_CheckedChanged(object sender, System.EventArgs e)
		{
			MainApp.mPreferences.Boolean = "YES/NO";
			MainApp.mRegistry.setRegistryKeyValue("Boolean","YES/NO");
			rbDefaultYes.Text = "Yes";
			rbDefaultNo.Text = "No"; 	
		}
	}
}
