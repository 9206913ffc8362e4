/*
 * A borderless form that shows the schema file read-only and marks in red the line holding the
 * xs:any element after the current complex type. Its Load handler reads MainApp.mXsdFilename line
 * by line, then runs the same name and :any searches as the wizard's first tab.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for AnyElementWizardPage1.
	/// </summary>
	internal class AnyElementWizardPage1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox txtSchema;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private XMLGUIComponent MainApp;

		internal AnyElementWizardPage1(XMLGUIComponent pApp)
		{
			MainApp = pApp;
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
        /// With WordWrap off, each schema line is one display line, which keeps
        /// GetLineFromCharIndex and Lines in step.
        /// </summary>
        private void InitializeComponent()
		{
            this.txtSchema = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtSchema
            // 
            this.txtSchema.Location = new System.Drawing.Point(8, 72);
            this.txtSchema.Name = "txtSchema";
            this.txtSchema.ReadOnly = true;
            this.txtSchema.Size = new System.Drawing.Size(496, 184);
            this.txtSchema.TabIndex = 0;
            this.txtSchema.Text = "";
            this.txtSchema.WordWrap = false;
            // 
            // AnyElementWizardPage1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 392);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.txtSchema});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AnyElementWizardPage1";
            this.ShowInTaskbar = false;
            this.Text = "AnyElementWizardPage1";
            this.Load += new System.EventHandler(this.AnyElementWizardPage1_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void AnyElementWizardPage1_Load(object sender,System.EventArgs e)
		{
			// Any exception, such as a missing file, leaves an error message in the box instead of
			// the schema.
			try
			{
				FileStream xsdFile = new FileStream(MainApp.mXsdFilename,FileMode.Open,System.IO.FileAccess.Read);
				StringBuilder data = new StringBuilder();
				data.Length = 0;
				StreamReader sw1 = new StreamReader(xsdFile);
				sw1.BaseStream.Seek(0,SeekOrigin.Begin);
				StringBuilder stBuffer = null;
				while(sw1.Peek() > -1)
				{	
					stBuffer = new StringBuilder();
					stBuffer.Append(sw1.ReadLine());
					stBuffer.Append("\n");
					data.Append(stBuffer.ToString());
				}
				sw1.Close();
				txtSchema.Text = "";
				txtSchema.Text = data.ToString();
				string[] arrFile = txtSchema.Lines;
				// An empty or null complex type name shows the schema with nothing coloured.
				if((MainApp.mCurrentComplexTypeName != null)
					&& (MainApp.mCurrentComplexTypeName.Length != 0))
				{
					string searchComplexName = "\"" + MainApp.mCurrentComplexTypeName + "\"";
					int nComplexTypeLoc = txtSchema.Find(searchComplexName,RichTextBoxFinds.WholeWord);
					if(nComplexTypeLoc != -1)
					{
						string searchStr = ":any";
						// The search range runs from the quoted type name to the end of the text.
						int nAnyLoc = txtSchema.Find(searchStr,nComplexTypeLoc,txtSchema.Text.Length,RichTextBoxFinds.WholeWord);
						if(nAnyLoc != -1)
						{
							int nLineNo = txtSchema.GetLineFromCharIndex(nAnyLoc);
							if(nLineNo != -1)
							{
								// Searched from the line's own start, so an earlier identical line
								// is not the one coloured.
								txtSchema.Find(arrFile[nLineNo],txtSchema.GetFirstCharIndexFromLine(nLineNo),RichTextBoxFinds.None);
								txtSchema.SelectionColor = Color.Red;
							}
						}
					}
				}
			}
			catch(System.Exception)
			{
				txtSchema.Text = "Unable To display string";
			}
		}
	}
}
