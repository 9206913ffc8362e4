/*
 * A drop-down-only combo box bound to one XML node: when it loses focus it copies its text into
 * the node and marks the parent form's data as unsaved. SetItem binds a node and shows its value,
 * filling an empty node with the default and showing True/Yes and False/No in the application's
 * chosen boolean wording. ResetItem writes the default back, or clears the node and selects the
 * first item. The node must be bound by SetItem before focus loss, reset or the GetXmlNode calls
 * use it, and most exceptions are passed to the application's error reporter.
 */
using System;
using ObreVia;
using System.Windows.Forms;
using System.Xml;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXComboBox.
	/// </summary>
	internal class RENVAREXComboBox : System.Windows.Forms.ComboBox
	{
		//App env
		internal XMLGUIComponent pMainGUI;
		//Parent form
		internal NBGGUICollection GuiParent;
		//Combo item component
		internal XmlNode mDataNode;
		/// <summary>
		/// Empty means no default, so ResetItem and SetItem clear the node instead of writing a
		/// default.
		/// </summary>
		internal string mDefaultValue;

		#region Constructors
		/****************************************************************************/
		/*    Constructor 
		/****************************************************************************/	
		internal RENVAREXComboBox(XMLGUIComponent pMain, NBGGUICollection pParent)
		{
			pMainGUI = pMain;
			try
			{
				GuiParent = pParent;
				ForeColor = System.Drawing.Color.Black;
				Height = 35;
				Width = 100;
				DropDownWidth = 150;
				mDefaultValue  = "";
				// Users can only pick listed items, so the text written back on focus loss is
				// normally one of the items.
				DropDownStyle = ComboBoxStyle.DropDownList;
				GotFocus += new System.EventHandler(this.Combo_GotFocus);
				LostFocus += new System.EventHandler(this.Combo_LostFocus);
			}
			catch(Exception ex)
			{   
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private void Combo_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				GuiParent.statusBarPanelInfo.Text = "Select one item  ";
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}


		private void Combo_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				RENVAREXComboBox pCombo = (RENVAREXComboBox)sender;
				// If no node has been bound yet, mDataNode is null and the exception is reported,
				// not thrown.
				mDataNode.InnerText =pCombo.Text;
				// The form is marked unsaved on every focus loss, even when the text did not
				// change.
				GuiParent.mDataSaved = false;
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		/****************************************************************************/
		/*    Reset Combo selection
		/****************************************************************************/	
		internal void ResetItem()
		{
			try
			{
				if(mDefaultValue.Length!=0)
				{
					mDataNode.InnerText = mDefaultValue;
					Text = mDefaultValue;
				}
				else
				{
					mDataNode.InnerText =null;
					// With an empty item list this index is out of range, and the exception is
					// reported.
					SelectedIndex =0;
				}
			}
			catch(Exception ex)
			{   
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		/****************************************************************************/
		/*    Initialize the combo selection
		/****************************************************************************/	
		internal void SetItem(XmlNode pNode)
		{
			try
			{
				mDataNode = pNode;
				string strValue = pNode.InnerText;

				if(pNode.InnerText.Length == 0)
				{
					if(mDefaultValue.Length!=0)
						mDataNode.InnerText = strValue = mDefaultValue;
				}
				// An empty node that has just taken the default shows it; otherwise it shows no
				// selection.
				if(strValue.Length!=0)
				{
					// The comparison is case-sensitive, so "yes" falls through and is shown as is.
					// A node holding "Yes" shows "True" when BooleanTRUEFALSE is set, but the node
					// keeps "Yes" until focus loss writes "True".
					if(string.Compare( strValue,"True")==0 || string.Compare( strValue,"Yes")==0)
					{
						if(pMainGUI.BooleanTRUEFALSE)
							Text="True";
						else
							Text="Yes";


					}
					else
						if(string.Compare( strValue,"False")==0 || string.Compare( strValue,"No")==0)
					{
						if(pMainGUI.BooleanTRUEFALSE)
							Text="False";
						else
							Text="No";
					}
					else
						Text = strValue;
				}
				else
					SelectedIndex =-1;
			}
			catch(Exception ex)
			{   
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		#endregion
		#region Return internal xml node using mDataNode
		
		internal XmlNode GetXmlNode()
		{
			try
			{
				XmlNode pNode;
				bool bWithData=false;
				// A shallow clone drops the node's children, including its text. The control then
				// rebinds to the copy, and ResetItem gives it the default or an empty value.
				pNode = mDataNode.CloneNode(bWithData);
				mDataNode = pNode;
				ResetItem();
			}
			catch(Exception)
			{
				return null;		
			}
			return mDataNode;
		}
		
		internal XmlNode GetXmlNodeWithData()
		{
			try
			{
				XmlNode pNode;
				bool bWithData=true;
				// The deep clone keeps the current value, and rebinding means later edits go to
				// the returned copy, not the original.
				pNode = mDataNode.CloneNode(bWithData);
				mDataNode = pNode;
				return mDataNode;
			}
			catch(Exception)
			{
				return null;		
			}
		}
		#endregion

	}
}
