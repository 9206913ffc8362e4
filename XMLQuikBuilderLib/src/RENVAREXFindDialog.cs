using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Only sets its size, name and title. No controls are added, so the dialog shows empty.
	/// </summary>
	internal class RENVAREXFindDialog : Form
	{
		internal RENVAREXFindDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				InitializeComponent();
			}
			catch
			{;}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			try
			{
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(292, 273);
				this.Name = "FindDialog";
				this.Text = "Find Dialog";
				this.ResumeLayout(false);
			}
			catch
			{;}
		}
		#endregion

	}
}
