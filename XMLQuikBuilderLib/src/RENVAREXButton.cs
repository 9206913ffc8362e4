/*
 * A button whose behaviour is chosen by its Name. On focus it puts a hint for that name in the
 * owning collection's status bar. On click it closes the GUI, saves, renames the XML file, closes
 * a find dialog or shows a placeholder message. The constructor keeps the parent as GuiParent or
 * FindDialog depending on its type. Exceptions in each handler go to pMainGUI.setRunTimeErrorInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXButton.
	/// </summary>
	internal class RENVAREXButton : System.Windows.Forms.Button
	{
		internal long MinLimitValue = 0;
		internal long MaxLimitValue = 0;
		internal NBGGUICollection GuiParent = null;
		internal RENVAREXFindDialog FindDialog = null;
		XMLGUIComponent pMainGUI = null;

		internal RENVAREXButton(object pParent,XMLGUIComponent pMain)
		{
			try
			{
				pMainGUI = pMain;
				MinLimitValue = 0;
				MaxLimitValue = 0;
				if(pParent is NBGGUICollection)
				{
					GuiParent = (NBGGUICollection)pParent;
				}
				if(pParent is RENVAREXFindDialog)
				{
					FindDialog = (RENVAREXFindDialog)pParent;
				}
				this.Width = 55;
				this.Height = 22;
               
				this.ForeColor = Color.Black;
				this.ForeColor = Color.Black;
				this.GotFocus += new EventHandler(Button_GotFocus);
				this.Click += new EventHandler(Button_Click);
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private void Button_GotFocus(object sender,EventArgs e)
		{
			try
			{
				RENVAREXButton pButton = (RENVAREXButton)sender;
				// Names with no match leave an empty hint, which still overwrites the status text.
				string Str = "";
				if(string.Compare(pButton.Name, "cmdClose") == 0)
				{
					Str = "Click to close the dialog";
				}
				else if(string.Compare(pButton.Name,"cmdSave") == 0)
				{
					Str = "Click to save the data";
				}
				else if(string.Compare(pButton.Name,"cmdPrevious") == 0)
				{
					Str = "Click to view Previous data";
				}
				else if(string.Compare(pButton.Name,"cmdNext") == 0)
				{
					Str = "Click to view Next data";
				}
				if(GuiParent != null)
				{
					GuiParent.statusBarPanelInfo.Text = Str;
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private void Button_Click(object sender,EventArgs e)
		{
			try
			{
				RENVAREXButton pButton = (RENVAREXButton)sender;
				if(string.Compare(pButton.Name, "cmdClose") == 0)
				{
					// Any open editor is closed before the GUI is destroyed.
					if(GuiParent.mEditor != null)
					{
						GuiParent.mEditor.Close();
					}
					pMainGUI.DestroyGUI();
				}
				else if(string.Compare(pButton.Name, "cmdSave") == 0)
				{
					GuiParent.SaveXmlFile();
				}
				else if(string.Compare(pButton.Name, "cmdPrevious") == 0)
				{
					MessageBox.Show("Previous data here");
				}
				else if(string.Compare(pButton.Name, "cmdNext") == 0)
				{
					MessageBox.Show("Next data here");
				}
				else if(string.Compare(pButton.Name, "cmdFindDialogClose") == 0)
				{
					if(FindDialog != null)
					{
						FindDialog.Close();
					}
				}
				else if(string.Compare(pButton.Name, "cmdRenameXml") == 0)
				{
					// Get the file Name
					RENVAREXInputBox InputBox = new RENVAREXInputBox();
					InputBox.txtText.Text = pMainGUI.mXmlFileName;
					InputBox.lblLabel.Text = "Enter the new Data File Name";
					if(InputBox.ShowDialog() == DialogResult.OK)
					{
						// Everything up to and including the last dot is dropped, e.g. data.xml
						// gives xml, which is checked as XML. A name with no dot is kept whole, so
						// it fails unless the whole name is xml.
						string strExt = InputBox.txtText.Text.Remove(0,InputBox.txtText.Text.LastIndexOf(".")+1);
						strExt = strExt.ToUpper();
						if(strExt != "XML")
						{
							MessageBox.Show("Invalid extension in the file name","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							InputBox.Dispose();
							return;
						}
						// The stored name is trimmed, but the extension check above used the
						// untrimmed text, so a name ending in spaces is rejected.
						pMainGUI.mXmlFileName = InputBox.txtText.Text.Trim();
						// The new name is shown as the collection's title.
						GuiParent.AddTitle(pMainGUI.mXmlFileName);
						InputBox.Close();
					}
					InputBox.Dispose();
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
	}
}
