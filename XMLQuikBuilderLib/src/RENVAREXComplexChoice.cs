/*
 * Shows a combo box with add and delete buttons so the user can keep a list of distinct text
 * items, which can also be filled from the inner text of an XML node list. The constructor builds
 * the child controls and wires the hover and click events. Add and delete compare items without
 * regard to case. Exceptions in every method are passed to the main component's
 * setRunTimeErrorInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace XMLQuikBuilderLib
{
	internal class RENVAREXComplexChoice : GroupBox
	{
		XmlNodeList mNodeList = null;
		private ComboBox cbChoice;
		private Button cmdAddChoice;
		private Button cmdDeleteChoice;
		private XMLGUIComponent pMainGUI;
		private NBGGUICollection GuiParent;
		internal RENVAREXComplexChoice(XMLGUIComponent pMain,NBGGUICollection pParent)
		{
			try 
			{
				pMainGUI = pMain;
				GuiParent = pParent;
				InitializeComponents();
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal RENVAREXComplexChoice()

		private void InitializeComponents()
		{// Initialize the constituent controls and items for this control
			try 
			{
				cbChoice = new ComboBox();
				cmdAddChoice  = new Button();
				cmdDeleteChoice  = new Button();
				Controls.AddRange(new System.Windows.Forms.Control[]{cbChoice,cmdAddChoice,cmdDeleteChoice});

				// Size is set before Width is read, so the drop-down spans the full 180-pixel box;
				// the combo ends at x 144 and the two buttons sit to its right.
				Size = new System.Drawing.Size(180, 32);
				ForeColor = System.Drawing.Color.Black;
				cbChoice.Location = new System.Drawing.Point(4, 8);
				cbChoice.Size = new System.Drawing.Size(140, 21);
				cbChoice.DropDownWidth = this.Width;
				

				cmdAddChoice.Cursor = System.Windows.Forms.Cursors.Hand;
				cmdAddChoice.FlatStyle = FlatStyle.Flat;
				cmdAddChoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
					System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				cmdAddChoice.Location = new System.Drawing.Point(145, 9);
				cmdAddChoice.Size = new System.Drawing.Size(15, 18);
				cmdAddChoice.Text = "+";
				cmdAddChoice.MouseHover += new EventHandler(cmdAddChoice_MouseHover);
				cmdAddChoice.Click += new EventHandler(cmdAddChoice_Click);

				cmdDeleteChoice.Cursor = System.Windows.Forms.Cursors.Hand;
				cmdDeleteChoice.FlatStyle = FlatStyle.Flat;
				cmdDeleteChoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, 
					System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				cmdDeleteChoice.Location = new System.Drawing.Point(159, 9);
				cmdDeleteChoice.Size = new System.Drawing.Size(16, 18);
				cmdDeleteChoice.Text = "-";
				cmdDeleteChoice.MouseHover += new EventHandler(cmdDeleteChoice_MouseHover);
				cmdDeleteChoice.Click += new EventHandler(cmdDeleteChoice_Click);
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//private void InitializeComponents()
		/// <summary>
		/// Replaces all items with each node's inner text, keeping any duplicates the list
		/// contains, and stores the list in mNodeList.
		/// </summary>
		private void SetItem(XmlNodeList list)
		{// Set the items from the node list passed
			try 
			{
				mNodeList = list;
				cbChoice.Items.Clear();
				foreach(XmlNode xmlNodeElement in mNodeList)
				{
					cbChoice.Items.Add(xmlNodeElement.InnerText);
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//private void SetItem(XmlNodeList list)
		#region Event Handles
		/// <summary>
		/// The tooltip is set again on each hover through the parent's shared ToolTip.
		/// </summary>
		private void cmdAddChoice_MouseHover(object sender,EventArgs e)
		{
			try 
			{
				GuiParent.GUIToolTip.SetToolTip(cmdAddChoice,"Click to Add Item");
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}

		private void cmdAddChoice_Click(object sender,EventArgs e)
		{
			try 
			{
				// Empty text is rejected before the duplicate check runs.
				if(cbChoice.Text.Length == 0)
				{
					MessageBox.Show("No text entered to add.","XML Quik Builder",
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					cbChoice.Focus();
					return;
				}
				// Items are read as strings, which holds because this class only ever adds
				// strings; typing "Apple" when "apple" is listed is refused.
				foreach(string curItem in cbChoice.Items)
				{
					if(cbChoice.Text.ToLower() == curItem.ToLower())
					{
						System.Text.StringBuilder sb=new System.Text.StringBuilder();
						sb.Append("'");
						sb.Append(cbChoice.Text);
						sb.Append("' already exists in the list.");
						MessageBox.Show(sb.ToString(),"XML Quik Builder",
							MessageBoxButtons.OK,MessageBoxIcon.Warning);
						cbChoice.Focus();
						return;
					}
				}// Now the Item doesnt exists. We need to add it.
				// Clearing the text afterwards leaves the box ready for the next entry.
				cbChoice.Items.Add(cbChoice.Text);
				cbChoice.Text="";
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//private void cmdAddChoice_Click(object sender,EventArgs e)
		private void cmdDeleteChoice_MouseHover(object sender,EventArgs e)
		{
			try 
			{
				GuiParent.GUIToolTip.SetToolTip(cmdDeleteChoice,"Click to Delete Item");
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}

		private void cmdDeleteChoice_Click(object sender,EventArgs e)
		{
			try 
			{
				if(cbChoice.Text.Length == 0)
				{
					MessageBox.Show("Select an item to delete","XML Quik Builder",
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
					cbChoice.Focus();
					return;
				}
				// Removes the first case-insensitive match and returns at once, since continuing
				// the foreach after Items changes would throw.
				foreach(string curItem in cbChoice.Items)
				{
					if(curItem.ToLower() == cbChoice.Text.ToLower())
					{
						cbChoice.Items.Remove(curItem);
						cbChoice.Text="";
						return;
					}
				}
				// Reached only when no item matched the typed text.
				System.Text.StringBuilder sb=new System.Text.StringBuilder();
				sb.Append("'");
				sb.Append(cbChoice.Text);
				sb.Append("' cannot be found in the list.");
				MessageBox.Show(sb.ToString(),"XML Quik Builder",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//private void cmdDeleteChoice_Click(object sender,EventArgs e)
		#endregion
	}//End of the class
}//End of namespace
