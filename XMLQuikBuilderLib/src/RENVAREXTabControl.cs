/*
 * A tab control tied to a form and the main component. Pages are added with AddControl and removed
 * with RemoveControl, and errors from either go to the main component's error reporting. On mouse
 * hover it shows mToolTipText through the form's shared GUIToolTip; an empty text leaves the
 * tooltips as they are.
 */
using System;
using System.Windows.Forms;

using ObreVia;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXTabControl.
	/// </summary>
	internal class RENVAREXTabControl:TabControl
	{
		internal NBGGUICollection mGuiParent;
		private XMLGUIComponent pMainGUI;
		internal string mToolTipText;
		internal RENVAREXTabControl(XMLGUIComponent pMain,NBGGUICollection pParent)
		{
			pMainGUI = pMain;
			mGuiParent = pParent;
			mToolTipText = "";
			this.MouseHover += new System.EventHandler(this.TabControl_MouseHover);
		}
		/// <summary>
		/// Only RENVAREXTabPage instances are removed, and any other control passed in is ignored
		/// without an error.
		/// </summary>
		internal void RemoveControl(Control pAnyControl)
		{
			try 
			{
				if (pAnyControl is RENVAREXTabPage)
				{
					this.Controls.Remove(pAnyControl);
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal void AddControl(Control pAnyControl)
		{	
			try 
			{
				// Unlike RemoveControl, this accepts a control of any type.
				this.Controls.Add(pAnyControl);
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		private void TabControl_MouseHover(object sender, System.EventArgs e)
		{
			try 
			{
				if (mToolTipText.Length > 0)
				{
					// The form's controls share one ToolTip, so RemoveAll clears every control's
					// tip and only this control's text remains.
					mGuiParent.GUIToolTip.RemoveAll();
					mGuiParent.GUIToolTip.SetToolTip(this,mToolTipText);
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
	}
}
