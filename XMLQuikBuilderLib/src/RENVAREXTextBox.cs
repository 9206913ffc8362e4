/*
 * Edits one value as plain text bound to the inner text of an XML node, and checks it against
 * numeric limits and a data type before writing it back. When focus leaves, ValidateTextBox runs
 * the enabled range, sign, length and type checks. On failure, focus returns with the text
 * selected; otherwise the text becomes the node's inner text. Text changes mark the parent's data
 * as unsaved and are mirrored into the parent's editor when it is visible. A fixed value, when
 * set, overrides what SetItem and ResetItem load, and GetXmlNode or GetXmlNodeWithData return
 * shallow or deep clones of the bound node.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Drawing;

namespace XMLQuikBuilderLib 
{
	internal class RENVAREXTextBox : System.Windows.Forms.TextBox
	{
		private NBGGUICollection GuiParent;
		internal XmlNode mDataNode = null;
		private XMLGUIComponent pMainGUI;
		
		/// <summary>
		/// When not empty, SetItem and ResetItem put this value in the box instead of the node's
		/// text.
		/// </summary>
		internal string mFixedValue;
		
		/// <summary>
		/// Each flag turns on the check that uses the value after it; a limit is ignored while its
		/// flag is false.
		/// </summary>
		internal bool mbMaxExclusiveFlag = false;
		internal double mMaxExclusive = 0;
		internal bool mbMinExclusiveFlag = false;
		internal double mMinExclusive = 0;
		internal bool mbRequiredFlag = false;
		internal bool mbPositiveValueFlag = false;
		internal bool mbMaxInclusiveFlag = false;
		internal double mMaxInclusive = 0;
		internal bool mbMinInclusiveFlag = false;
		internal double mMinInclusive = 0;
		internal bool mbTotalDigitsFlag = false;
		internal int mTotalDigits = 0;
		internal string mToolTipText = "";
		/// <summary>
		/// Compared in ValidateTextBox against "SINGLE", "DOUBLE" and "DECIMAL" to choose a
		/// conversion check; any other value gets none.
		/// </summary>
		internal string mDataType = "";


		internal RENVAREXTextBox(XMLGUIComponent pMain, NBGGUICollection pParent, string dType)
		{
			pMainGUI = pMain;
			GuiParent = pParent;
			mFixedValue  = "";
			mDataType = dType;
			this.ForeColor = System.Drawing.Color.Black;
			
			GotFocus += new EventHandler(Txt_GotFocus);
			LostFocus += new EventHandler(Txt_LostFocus);
			TextChanged += new EventHandler(Txt_TextChanged);
			MouseHover += new EventHandler(Txt_MouseHover);
		}

		private void Txt_GotFocus(object sender, EventArgs e)
		{
			try
			{
				RENVAREXTextBox pText = (RENVAREXTextBox)sender;

				int Index = pText.Name.LastIndexOf("_");
				string Name = pText.Name.Remove(0,Index+1);
				// The status bar prefers the tooltip text; without it, a name like "order_qty"
				// gives "Enter qty".
				if(this.mToolTipText.Length!=0)
					GuiParent.statusBarPanelInfo.Text = this.mToolTipText;
				else
				{
					StringBuilder bldMessage = new StringBuilder();
					bldMessage.Append("Enter ");
					bldMessage.Append(Name);
					GuiParent.statusBarPanelInfo.Text = bldMessage.ToString();
				}
				
				if(GuiParent.mEditor != null)
				{
					if(GuiParent.mEditor.Visible)
					{	
						// The shared editor is made writable and loaded from this box, so it
						// follows whichever box has focus.
						GuiParent.mEditor.txtEditor.ReadOnly = false;
						GuiParent.mEditor.SyncText(this);
					}	
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private void Txt_LostFocus(object sender, EventArgs e)
		{
			try
			{
				RENVAREXTextBox pText = (RENVAREXTextBox)sender;
				if(ValidateTextBox(pText)==false)
				{
					// Focus is forced back and the text selected, so the bad value is neither lost
					// nor written to the node.
					pText.Focus();
					pText.SelectAll(); // Select the Text since the text contains an error
					return;
				}
				if(mDataNode != null)
				{	
					mDataNode.InnerText = pText.Text;
				
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private void Txt_TextChanged(object sender, EventArgs e)
		{
			// Any change to Text, by typing or through SetItem and ResetItem, marks the parent's
			// data as unsaved.
			GuiParent.mDataSaved = false;
			if(GuiParent.mEditor != null)
			{
				if(GuiParent.mEditor.Visible)
				{
					GuiParent.mEditor.SyncText(this);
				}
			}
		}

		private void Txt_MouseHover(object sender, EventArgs e)
		{
			// With tip "Port" the tooltip reads "Port" on an empty box and "Port (80)" once the
			// box holds 80; without tooltip text nothing is set.
			if(mToolTipText.Length!=0 && this.Text.Length==0)
				GuiParent.GUIToolTip.SetToolTip(this,mToolTipText);
			else if(mToolTipText.Length!=0 && this.Text.Length!=0)
			{
				StringBuilder strTip = new StringBuilder();
				strTip.Append(mToolTipText);
				strTip.Append(" (");
				strTip.Append(this.Text);
				strTip.Append(")");
				GuiParent.GUIToolTip.SetToolTip(this,strTip.ToString() );
			}
			else if(this.Text.Length==0 )
				return;
		}

		internal void ResetItem()
		{
			try
			{
				// The node is emptied even when a fixed value is shown, so that value reaches the
				// node only through SetItem or the next focus loss.
				mDataNode.InnerText = "";
				if(this.mFixedValue.Length != 0)
				{
					this.Text = this.mFixedValue;
				}
				else
				{
					this.Text = "";
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		/// <summary>
		/// A null node fails on its first use and is reported by the catch.
		/// </summary>
		internal void SetItem(XmlNode pNode)
		{
			try
			{
				mDataNode = pNode;
				if(this.mFixedValue.Length != 0)
				{
					this.Text = this.mFixedValue;
					// The fixed value is written into the node too, so any loaded data is
					// overwritten by it.
					mDataNode.InnerText = mFixedValue;
				}
				else
				{
					this.Text = pNode.InnerText;
				}
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
		}

		private bool ValidateTextBox(RENVAREXTextBox pTextBox)
		{
			try
			{
				StringBuilder strMessage = null;
				// Empty text counts as valid, so no limit applies to a blank box.
				if( pTextBox.Text.Length == 0 || (pTextBox.Text==null) )
					return true;
			

				// Checks run in this order and stop at the first failure. Each range check parses
				// the text as a long under NumberStyles.Number in the current culture, which
				// accepts thousands separators, so "1,000" reads as 1000.
				if(pTextBox.mbMaxExclusiveFlag)
				{
					if(CheckValidNumber(pTextBox.Text)==true)
					{
						// With mMaxExclusive 100, the text 100 is rejected and the message names
						// 99 as the maximum.
						if( (long.Parse(pTextBox.Text, System.Globalization.NumberStyles.Number)) >= pTextBox.mMaxExclusive)
						{
							strMessage = new StringBuilder();
							strMessage.Append("Maximum value allowed = ");
							strMessage.Append(pTextBox.mMaxExclusive - 1);
							MessageBox.Show( strMessage.ToString(), "XML Quik Builder",MessageBoxButtons.OK, MessageBoxIcon.Warning );
							return false;
						}

					}
					else
					{
						// CheckValidNumber has already shown its message, so only focus is reset
						// here.
						pTextBox.Focus();
						return false;
					}
				}

				if(pTextBox.mbMinExclusiveFlag)
				{
					if(CheckValidNumber(pTextBox.Text)==true)
					{
						// With mMinExclusive 0, the text 0 is rejected and the message names 1 as
						// the minimum.
						if( (long.Parse(pTextBox.Text, System.Globalization.NumberStyles.Number)) <= pTextBox.mMinExclusive)
						{
							strMessage = new StringBuilder();
							strMessage.Append("Minimum value allowed = ");
							strMessage.Append(pTextBox.mMinExclusive + 1);
							MessageBox.Show( strMessage.ToString(), "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
							return false;
						}
					}
					else
					{
						pTextBox.Focus();
						return false;
					}
				}

				if(pTextBox.mbMaxInclusiveFlag)
				{
					if(CheckValidNumber(pTextBox.Text)==true)
					{
						if( (long.Parse(pTextBox.Text, System.Globalization.NumberStyles.Number)) > pTextBox.mMaxInclusive)
						{
							strMessage = new StringBuilder();
							strMessage.Append("Maximum value allowed = ");
							strMessage.Append(pTextBox.mMaxInclusive);
							MessageBox.Show( strMessage.ToString(), "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
							return false;
						}
					}
					else
					{
						pTextBox.Focus();
						return false;
					}
				}


				if(pTextBox.mbMinInclusiveFlag)
				{
					if(CheckValidNumber(pTextBox.Text)==true)
					{
						if( (long.Parse(pTextBox.Text, System.Globalization.NumberStyles.Number)) < pTextBox.mMinInclusive)
						{
							strMessage = new StringBuilder();
							strMessage.Append("Minimum value allowed = ");
							strMessage.Append(pTextBox.mMinInclusive);
							MessageBox.Show( strMessage.ToString(), "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
							return false;
						}
					}
					else
					{
						pTextBox.Focus();
						return false;
					}
				}

				if(pTextBox.mbPositiveValueFlag)
				{
					if(CheckValidNumber(pTextBox.Text)==true)
					{
						
						// Zero passes; only values below zero are refused.
						if( (long.Parse(pTextBox.Text, System.Globalization.NumberStyles.Number)) < 0 )
						{	
							MessageBox.Show( "Positive Value only allowed.", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
							return false;
						}
					}
					else
					{
						pTextBox.Focus();
						return false;
					}
				}

				if(pTextBox.mbTotalDigitsFlag)
				{
					// Compares the full text length, so signs and separators count: with
					// mTotalDigits 3, "-12" passes and "1234" fails.
					if(pTextBox.Text.Length > this.mTotalDigits)
					{
						strMessage = new StringBuilder();
						strMessage.Append("Total Digits allowed =");
						strMessage.Append(this.mTotalDigits);
						MessageBox.Show( strMessage.ToString(), "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
						return false;
					}
				}

				// These type checks run after the numeric ones and convert with the current
				// culture; the converted value is discarded.
				if(String.Compare(pTextBox.mDataType,"SINGLE")==0)
				{
					try
					{
						Convert.ToSingle(pTextBox.Text);
					}
					catch(Exception)
					{
						MessageBox.Show( "Invalid Input. Enter float value", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
						pTextBox.Focus();
						return false;
					}
				}

					
				if(String.Compare(pTextBox.mDataType,"DOUBLE")==0)
				{
					try
					{
						Convert.ToDouble(pTextBox.Text);
					}
					catch(Exception)
					{
						MessageBox.Show( "Invalid Input. Enter double value", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
						pTextBox.Focus();
						return false;
					}
				}

				if(String.Compare(pTextBox.mDataType,"DECIMAL")==0)
				{
					try
					{
						Convert.ToDecimal(pTextBox.Text);
					}
					catch(Exception)
					{
						MessageBox.Show( "Invalid Input. Enter integer value", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning );
						pTextBox.Focus();
						return false;
					}
				}

			}
			catch(Exception ex)
			{
				// An unexpected exception is reported and falls through to return true, so the
				// text is then treated as valid.
				pMainGUI.setRunTimeErrorInfo(ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Shows its own warning on failure, so callers only need to return false.
		/// </summary>
		private bool CheckValidNumber(string Value)
		{
			try
			{
				long.Parse(Value, System.Globalization.NumberStyles.Number);
			}
			catch(Exception )
			{
				MessageBox.Show("Invalid number format entered.", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}	
			return true;
		}


		internal XmlNode GetXmlNode()
		{
			try
			{
				// The shallow clone holds the element and attributes without children; ResetItem
				// then empties it and resets the box, and the clone returned has no parent.
				XmlNode pNode = mDataNode.CloneNode(false);
				mDataNode = pNode;
				this.ResetItem();
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
				return null;
			}
			return mDataNode;
		}

		internal XmlNode GetXmlNodeWithData()
		{
			try
			{
				// The deep clone keeps the content, and the box is not reset.
				XmlNode pNode = mDataNode.CloneNode(true);
				mDataNode = pNode;
			}
			catch(Exception ex)
			{
				pMainGUI.setRunTimeErrorInfo(ex.Message);
				return null;
			}
			return mDataNode;
		}
	}
}
