/*
 * Fades the about form in. Each tick of timerAbout calls AnimateGUIDisplay, which raises the
 * form's Opacity in steps of 0.1 until the running total reaches 1, and then stops. cmdOK closes
 * the form.
 */
namespace XMLQuikBuilder {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ObreVia;

	public partial class About : System.Windows.Forms.Form {
		private System.Windows.Forms.Timer timerAbout;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Latch set once the fade finishes; while it is true, later timer ticks change nothing.
		/// </summary>
		private bool DisplayFullBright = false;
		/// <summary>
		/// Running opacity total; it starts at 0.0 and is clamped to 1 when the fade ends.
		/// </summary>
		private double OpacityDegree = 0.0;
		public About() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void timerAbout_Tick(object sender, System.EventArgs e) {
			AnimateGUIDisplay();
		}

		private void About_Load(object sender, System.EventArgs e) {
		}

		private void AnimateGUIDisplay() {
			if(!DisplayFullBright) {
				// Each step adds 0.1, so it takes roughly ten ticks to go from fully transparent
				// to the end of the fade.
				OpacityDegree += 0.1;
				if(OpacityDegree<1) {
					this.Opacity = OpacityDegree;
					Invalidate();
				}
				else {
					OpacityDegree = 1;
					DisplayFullBright = true;
				}
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e) {
			this.Close();
		}

	}
}
