/*
 * A group box with Yes and No radio buttons bound to one XML node's text. SetItem binds the node
 * and either fills empty text from the current button or checks a button from the text. After
 * that, each button's CheckedChanged writes True/False or Yes/No into the node, chosen by
 * pMainGUI.BooleanTRUEFALSE, and marks GuiParent unsaved. GetXmlNode and GetXmlNodeWithData return
 * a clone and rebind the control to it. Errors go to pMainGUI.setRunTimeErrorInfo instead of
 * propagating, except in the Get methods, which return null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ObreVia;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXBooleanType.
	/// </summary>
	internal class RENVAREXBooleanType : System.Windows.Forms.GroupBox
	{
		internal System.Windows.Forms.RadioButton rbYes;
		internal System.Windows.Forms.RadioButton rbNo;
		internal NBGGUICollection GuiParent;

		/// <summary>
		/// Null until SetItem runs; the change handlers skip writing while it is null.
		/// </summary>
		internal XmlNode mDataNode = null;	
		internal XMLGUIComponent pMainGUI = null;
		internal RENVAREXBooleanType(XMLGUIComponent pMain,NBGGUICollection pParent)
		{
			pMainGUI = pMain;
			try
			{
				rbYes = new RadioButton();
				rbNo = new RadioButton();

				Controls.AddRange(new Control[] {rbYes,rbNo});
                // This sets the size of the container
                this.Size = new Size(100,25);
				this.TabIndex = 0;
				this.TabStop = false;
				rbYes.Location = new Point(8,8);
				rbYes.Name = "rbYes";
				rbYes.Size = new Size(48,16);
				rbYes.TabIndex = 0;
				rbYes.Text = "Yes";
                rbYes.ForeColor = Color.Black;

				rbNo.Location = new Point(56,8);
				rbNo.Name = "rbNo";
				rbNo.Size = new Size(40,16);
				rbNo.TabIndex = 0;
				rbNo.Text = "No";
                rbNo.ForeColor = Color.Black;
				GuiParent = pParent;
				rbYes.CheckedChanged += new System.EventHandler(rbYes_CheckedChanged);
				rbNo.CheckedChanged  += new System.EventHandler(rbNo_CheckedChanged);
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		internal void ResetItem()
		{
			try
			{
				// Setting InnerText to null clears the node's content.
				mDataNode.InnerText = null;
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		internal void SetItem(XmlNode pNode)
		{
			try
			{
				mDataNode = pNode;
				string test = pNode.InnerText;
				// Empty text is filled from whichever button is checked; with neither checked it
				// gets the No value.
				if(test.Length == 0)
				{
					if(rbYes.Checked == true)
					{
						if(pMainGUI.BooleanTRUEFALSE == true)
						{
							mDataNode.InnerText = "True";
						}
						else
						{
							mDataNode.InnerText = "Yes";
						}
					}
					else
					{
						if(pMainGUI.mBooleanTRUEFALSE == true)
						{
							mDataNode.InnerText = "False";
						}
						else
						{
							mDataNode.InnerText = "No";
						}
					}					
				}
				else
				{
					// The match ignores case, so "true", "yes" and the schema's "1" check Yes.
					if((string.Compare(test,"True",true) == 0)
						|| (string.Compare(test,"Yes",true) == 0) || (test == "1"))
					{
						rbYes.Checked = true;
					}
					else
					{
						rbNo.Checked = true;
					}
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		internal XmlNode GetXmlNode()
		{
			try
			{
				bool val = false;
				// A shallow clone keeps an element's name and attributes but not its text. The
				// control is then bound to this copy, so later clicks change the copy rather than
				// the original.
				XmlNode pNewNode = mDataNode.CloneNode(val);
				mDataNode = pNewNode;
				ResetItem();
			}
			catch(Exception)
			{
				// A null mDataNode ends up here, returning null.
				return null;
			}
			return mDataNode;
		}

		internal XmlNode GetXmlNodeWithData()
		{
			try
			{
				bool val = true;
				// A deep clone keeps the current text, and the control is rebound to the copy as
				// in GetXmlNode.
				XmlNode pNewNode = mDataNode.CloneNode(val);
				mDataNode = pNewNode;
			}
			catch(Exception)
			{
				return null;
			}			
			return mDataNode;
		}

		#region "Events"
		private void rbYes_CheckedChanged(object sender,EventArgs e)
		{
			try
			{
				// The data is marked unsaved even when no node is bound yet.
				GuiParent.mDataSaved = false;
				if(mDataNode != null)
				{
					if(pMainGUI.BooleanTRUEFALSE == true)
					{
						mDataNode.InnerText = "True";
					}
					else
					{
						mDataNode.InnerText = "Yes";
					}
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}
		private void rbNo_CheckedChanged(object sender,EventArgs e)
		{
			try
			{
				GuiParent.mDataSaved = false;
				if(mDataNode != null)
				{
					if(pMainGUI.BooleanTRUEFALSE == true)
					{
						mDataNode.InnerText = "False";
					}
					else
					{
						mDataNode.InnerText = "No";
					}
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
			
		}
		#endregion
	}
}
