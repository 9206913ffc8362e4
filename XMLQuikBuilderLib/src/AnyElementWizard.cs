/*
 * A wizard form opened for an xs:any schema particle. It holds that particle, the tab control, tab
 * page or group box that new controls go into, and the main component that supplies the schema
 * file name. On load it resizes the tab control, forces a selection change onto the first tab and
 * sets TotalPages from the particle's namespace. The first tab then shows the schema text with the
 * xs:any line in red. A timer enables Back, Next and Finish from CurrentPage and TotalPages, and
 * Finish adds an xhtml text control only for the XHTML namespace.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml.Schema;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for AnyElementWizard.
	/// </summary>
	internal partial class AnyElementWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdBack;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdFinish;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer Timer;
		private System.Windows.Forms.PictureBox PicLogo;
		private System.Windows.Forms.GroupBox Line;
		/// <summary>
		/// The constructor reads this particle's Namespace, so a null particle throws there.
		/// </summary>
		private XmlSchemaAny element = null;
		private RENVAREXTabPage pTabPage;
		private RENVAREXGroupBox pGroupBox;
		private RENVAREXTabControl pTabControl;
		/// <summary>
		/// Page count the timer compares CurrentPage against; the Load handler resets it.
		/// </summary>
		private int TotalPages = 3;
		/// <summary>
		/// 1-based page counter moved by Back and Next; only the XHTML branch of Next also changes
		/// the selected tab.
		/// </summary>
		private int CurrentPage = 1;
		private string NameSpace = "";
		private System.Windows.Forms.RichTextBox txtSchema;
		private System.Windows.Forms.TabControl tabAnyWizard;
		private XMLGUIComponent MainApp;
		private System.Windows.Forms.TabPage tpFirst;
		private System.Windows.Forms.TabPage tpXHTML;
		private System.Windows.Forms.RadioButton rbXHTMLNo;
		private System.Windows.Forms.RadioButton rbXHTMLYes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RichTextBox txtXHTML;
		internal AnyElementWizard(XMLGUIComponent pApp,XmlSchemaAny ele,RENVAREXTabControl pTab,RENVAREXTabPage pTpage,RENVAREXGroupBox group)
		{
			element = ele;
			pTabPage = pTpage;
			pGroupBox = group;
			pTabControl = pTab;
			MainApp = pApp;
			NameSpace = element.Namespace;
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
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		private void AnyElementWizard_Load(object sender,System.EventArgs e)
		{
			// Moving the top up 25 and growing the height by 30 leaves the bottom edge 5 pixels
			// lower.
			tabAnyWizard.Top = tabAnyWizard.Top - 25;
			tabAnyWizard.Height = tabAnyWizard.Height + 25 + 5;
			// Selecting another tab first makes the switch to tpFirst a real index change, so
			// SelectedIndexChanged runs and loads the schema text.
			tabAnyWizard.SelectedTab = tpXHTML;
			tabAnyWizard.SelectedTab = tpFirst;
			// For XHTML the wizard has two pages; otherwise it has one page fewer than the tab
			// control holds, e.g. 3 tabs give TotalPages 2.
			if(string.Compare(NameSpace,"http://www.w3.org/1999/xhtml") == 0)
			{
				TotalPages = 2;
			}
			else
			{
				TotalPages = tabAnyWizard.TabPages.Count - 1;
			}
		}
		/// <summary>
		/// The page 1 test comes first, so with TotalPages of 1 it offers Finish instead of Next.
		/// </summary>
		private void Timer_Tick(object sender,System.EventArgs e)
		{
			if(CurrentPage == 1)
			{
				cmdBack.Enabled = false;
				cmdNext.Enabled = (TotalPages > 1);
				cmdFinish.Enabled = (TotalPages == 1);
			}
			else if(CurrentPage == TotalPages)
			{
				cmdBack.Enabled = true;
				cmdNext.Enabled = false;
				cmdFinish.Enabled = true;
			}
			else
			{
				cmdBack.Enabled = true;
				cmdNext.Enabled = true;
				cmdFinish.Enabled = false;
			}
		}

		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			// Only the counter moves; the timer disables Back again on page 1 at its next tick.
			CurrentPage --;
		}

		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			if(string.Compare(NameSpace,"http://www.w3.org/1999/xhtml") == 0)
			{
				// For XHTML the second tab is shown before the counter advances.
				tabAnyWizard.SelectedIndex = 1;
			}
			CurrentPage ++;
		}

		private void tabAnyWizard_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			// Only the first tab loads the schema; any failure in reading or searching replaces
			// the text with an error message.
			if(tabAnyWizard.SelectedIndex == 0)
			{
				try
				{
					FileStream xsdFile = new FileStream(MainApp.mXsdFilename,FileMode.Open,System.IO.FileAccess.Read);
					StringBuilder data = new StringBuilder();
					data.Length = 0;
					StreamReader sw1 = new StreamReader(xsdFile);
					sw1.BaseStream.Seek(0,SeekOrigin.Begin);
					StringBuilder stBuffer = null;
					// Each line is re-joined with a plain line feed, so CRLF files show only line
					// feeds in the box.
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
					// Lines is read after the text is set, so its indices match those from
					// GetLineFromCharIndex below.
					string[] arrFile = txtSchema.Lines;
					if((MainApp.mCurrentComplexTypeName != null)
						&& (MainApp.mCurrentComplexTypeName.Length != 0))
					{
						// The quotes make the search hit an attribute value, e.g. type name Order
						// becomes "Order".
						string searchComplexName = "\"" + MainApp.mCurrentComplexTypeName + "\"";
						int nComplexTypeLoc = txtSchema.Find(searchComplexName,RichTextBoxFinds.WholeWord);
						if(nComplexTypeLoc != -1)
						{
							string searchStr = ":any";
							// The search runs from the type name to the end of the text, so the
							// first whole-word :any after it is taken, even if it lies in a later
							// type.
							int nAnyLoc = txtSchema.Find(searchStr,nComplexTypeLoc,txtSchema.Text.Length,RichTextBoxFinds.WholeWord);
							if(nAnyLoc != -1)
							{
								int nLineNo = txtSchema.GetLineFromCharIndex(nAnyLoc);
								if(nLineNo != -1)
								{
									// Find selects that line's full text, searched from the line's
									// own start, and the red colour applies to that selection.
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

		private void rbXHTMLNo_Click(object sender, System.EventArgs e)
		{
			txtXHTML.Enabled = false;
		}

		private void rbXHTMLYes_Click(object sender, System.EventArgs e)
		{
			txtXHTML.Enabled = true;
		}

		private void cmdFinish_Click(object sender, System.EventArgs e)
		{
			// For any other namespace, Finish only closes the form.
			Cursor.Current = Cursors.WaitCursor;
			if(string.Compare(NameSpace,"http://www.w3.org/1999/xhtml") == 0)
			{
				this.ProcessXHTML();
			}
			Cursor.Current = Cursors.Default;
			this.Close();
		}
		private void ProcessXHTML()
		{
			// The new control is named after its container plus _xhtml, e.g. group box Address
			// gives Address_xhtml.
			string NodeName = "xhtml";
			NBGxhtmlTextBox NewControl = new NBGxhtmlTextBox(MainApp,MainApp.GuiCollection);
			StringBuilder name=null;
			if(pGroupBox != null)
			{
				name = new StringBuilder();
				name.Append(pGroupBox.Name);
				name.Append("_");
				name.Append(NodeName);
                NewControl.Name = name.ToString();
				pGroupBox.AddControl(NewControl,System.Xml.XmlNodeType.Element,NodeName,"",ObreVia.NAMESPACE_TYPE.NONE,true);
			}
			else
			{
				// With no group box, a new group box is created and, when a tab page exists, named
				// from it in the same way.
				RENVAREXGroupBox pNewGroup = new RENVAREXGroupBox(MainApp.GuiCollection,MainApp);
				if(pTabPage != null)
				{
					name = new StringBuilder();
					name.Append(pTabPage.Name);
					name.Append("_");
					name.Append(NodeName);
					pNewGroup.Name = name.ToString();
				}
			}
		}
	}
}
