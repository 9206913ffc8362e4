/*
 * A drop-down list used to pick one branch of a choice: selecting an item enables the matching
 * control in ParentGroupBox and disables the rest. ParentGroupBox must be set before the selection
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXChoiceComboBox.
	/// </summary>
	internal class RENVAREXChoiceComboBox : System.Windows.Forms.ComboBox
	{
		internal NBGGUICollection GuiParent;
		internal RENVAREXGroupBox ParentGroupBox = null;
		internal XMLGUIComponent pMainGUI = null;
		internal RENVAREXChoiceComboBox(XMLGUIComponent pMain,NBGGUICollection pParent)
		{
			pMainGUI = pMain;
			try
			{
				GuiParent = pParent;
				this.ForeColor = Color.Black;
				this.Height = 35;
                this.Width = 75;
				this.DropDownStyle = ComboBoxStyle.DropDownList;
				this.SelectedIndexChanged += new EventHandler(Combo_SelectedIndexChanged);
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}	

		private void Combo_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				// Disabling everything first leaves only the chosen control enabled.
				for(int i = 2; i < ParentGroupBox.Controls.Count;i++)
				{
					ParentGroupBox.Controls[i].Enabled = false;
				}
				// Controls from index 2 on are counted with labels skipped, so SelectedIndex 1
				// enables the second non-label control; labels stay disabled.
				int selIndex = this.SelectedIndex + 1;
				int cntr = 0;
				for(int i = 2; i < ParentGroupBox.Controls.Count; i++)
				{
					if(!(ParentGroupBox.Controls[i] is RENVAREXLabelBox))
					{
						cntr++;
						if(selIndex == cntr)
						{
							ParentGroupBox.Controls[i].Enabled = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
	}
}
