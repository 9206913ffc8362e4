/*
 * A radio button that stands for one option inside a RENVAREXChoiceGroupBox. SetChildControl links
 * it to that option's control and to the group box, and enables the control and checks the button
 * together. When the button becomes checked it hands itself to the group box's ProcessItemCheck.
 * pParentGroupBox is set only in SetChildControl, so that call must come before the user can check
 * the button.
 */
using System;
using System.Windows.Forms;

using ObreVia;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXRadioButton.
	/// </summary>
	internal class RENVAREXRadioButton:RadioButton
	{
		internal NBGGUICollection GuiParent;
		internal XMLGUIComponent pMainGUI;
		internal RENVAREXChoiceGroupBox pParentGroupBox;
		private Control mChildControl = null;
		/// <summary>
		/// Each button switches on one child control inside a RENVAREXChoiceGroupBox.
		/// </summary>
		internal RENVAREXRadioButton(XMLGUIComponent pMain,NBGGUICollection pParent)
		{
			this.pMainGUI = pMain;
			this.GuiParent = pParent;
			this.Height = 35;
			this.Width = 60;
			this.Text = "Select";
			this.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
		}
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			try 
			{
				RadioButton radioButton = (RadioButton) sender;

				// Only the newly checked button reports; the button being unchecked in the same
				// change returns here.
				if (!radioButton.Checked)
					return;
				pParentGroupBox.ProcessItemCheck((RENVAREXRadioButton)sender);
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal void SetChildControl(Control pAnyControl,RENVAREXChoiceGroupBox pParentControl,bool bEnable)
		{
			try 
			{
				mChildControl = pAnyControl;
				this.pParentGroupBox = pParentControl;
				mChildControl.Enabled = bEnable;
				// Set after pParentGroupBox, because checking can raise CheckedChanged, which
				// reports to the group box.
				this.Checked = bEnable;	
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal Control GetChildControl()
		{
			return this.mChildControl;
		}
	}
}
