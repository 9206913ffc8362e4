/*
 * Groups alternative controls for one XML element. Each added control gets a radio button with the
 * same name. Checking a radio enables its control, disables and blanks the others, and makes that
 * control's node the one child tracked in mCurrentNode under mParentElement. SetParent must run
 * before AddControl, because ProcessControlData reads mParentElement to find or create nodes.
 * While pMainGUI.mXmlParsingHandled is false, nodes are created and written into the tree. While
 * it is true, existing children are looked up and only tracked, and SelectDefaultChoice checks the
 * radio whose node held text instead of the first radio.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace XMLQuikBuilderLib
{
	internal class RENVAREXChoiceGroupBox : System.Windows.Forms.GroupBox
	{
	
		/// <summary>
		/// Node that currently stands for the chosen alternative; in build mode AddItem replaces
		/// it, so the parent holds one choice node at a time.
		/// </summary>
		internal System.Xml.XmlNode mCurrentNode;
		internal System.Xml.XmlNodeList mNodeList = null;
		internal System.Xml.XmlElement mParentElement; 
		/// <summary>
		/// Radio to check when loading existing XML; it is set when a looked-up node already has
		/// text, and updated on every selection.
		/// </summary>
		private RENVAREXRadioButton mDataRadio = null;
		private XMLGUIComponent pMainGUI;
		internal string mToolTipText;
		internal NBGGUICollection mGuiParent;
	
	
		internal RENVAREXChoiceGroupBox(NBGGUICollection pParent,XMLGUIComponent pMain)
		{
			try 
			{
				mGuiParent = pParent;
				Height = 20;
				Width = 20;
				mToolTipText="";
				pMainGUI = pMain;
				ForeColor = pMainGUI.ComplexTypeColor;
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal RENVAREXChoiceGroupBox()

		/// <summary>
		/// Every control except an RENVAREXLabelBox is paired with a radio button named like the
		/// control, and ProcessItemCheck matches on that name. Only date, complex choice, combo and
		/// text controls are tied to XML nodes.
		/// </summary>
		internal void AddControl(Control pAnyControl,XmlNodeType eControlType,string nodeName,
			string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType,bool bCreateNode)
		{
			try 
			{
				Controls.Add(pAnyControl);
				RENVAREXRadioButton rButton = null;
				if(!(pAnyControl is RENVAREXLabelBox))
				{
					rButton = new RENVAREXRadioButton(pMainGUI,this.mGuiParent);
					Controls.Add(rButton);
					// The shared name is the key ProcessItemCheck matches against the sender, so
					// two controls with the same name would be enabled together.
					rButton.Name = pAnyControl.Name;				
					rButton.SetChildControl(pAnyControl,this,false);
					Controls.Add(rButton);
				}
				if(	(pAnyControl is RENVAREXDateTime) || (pAnyControl is RENVAREXComplexChoice) ||(pAnyControl is RENVAREXComboBox)
					|| (pAnyControl is RENVAREXTextBox) || (pAnyControl is NBGxhtmlTextBox) )
				{
					ProcessControlData(pAnyControl,rButton,eControlType,nodeName,ElementNameSpace,ElementNSType,bCreateNode);
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal void AddControl(Control pAnyControl)

		/// <summary>
		/// Compares exact runtime types, so an instance of a subclass does not match its base type;
		/// returns false when nothing matches or the scan throws.
		/// </summary>
		private bool IsChildTypeAreadyExists(Control newControl)
		{
			try 
			{
				foreach(Control curControl in Controls)
				{
					if(curControl.GetType() == newControl.GetType())
					{
						return true;	
					}
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
			return false;
		}//private bool IsChildTypeAreadyExists(Control newControl)

		private void ProcessControlData(Control pAnyControl,RENVAREXRadioButton pRadio,XmlNodeType eControlType,string nodeName,
				string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType,bool bCreateNode)
		{
			try 
			{
				System.Xml.XmlNode pNode = null;
				string finalNodeName = nodeName;
				string prefix="";

				System.Text.StringBuilder sb=null;
				// Prefix registered for ElementNameSpace in the main namespace manager, used both
				// to create elements and to build the qualified XPath below.
				prefix = pMainGUI.mNameSpaceMgr.LookupPrefix((pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace)));
				if(nodeName.Length != 0)
				{
					if(!pMainGUI.mXmlParsingHandled)
					{
						// In build mode a node is created here only when bCreateNode is set;
						// otherwise pNode stays null and the fallback below creates the same
						// element anyway.
						if(bCreateNode)
						{
							pNode = mParentElement.OwnerDocument.CreateElement(prefix, nodeName, ElementNameSpace);
						}
					}
					else
					{
						// A prefixed lookup needs the namespace manager, e.g. prefix "ns" and
						// nodeName "Amount" give the XPath "ns:Amount".
						if((prefix != null) && (prefix.Length >0))
						{
							sb=new System.Text.StringBuilder();
							sb.Append(prefix);
							sb.Append(":");
							sb.Append(nodeName);
							finalNodeName = sb.ToString();
							pNode = (System.Xml.XmlElement)mParentElement.SelectSingleNode(finalNodeName, pMainGUI.mNameSpaceMgr);
						}
						else
						{
							if(pAnyControl is RENVAREXComplexChoice)
							{
								mParentElement.SelectNodes(nodeName);
							}
							else
							{
								pNode = (System.Xml.XmlElement)mParentElement.SelectSingleNode(nodeName);
							}
						}
					}

					// A node created here is not attached to mParentElement; only a found node
					// goes through AddItem, which in parsing mode just records it as mCurrentNode.
					if(pNode == null) // Couldnt find the child
					{
						pNode = mParentElement.OwnerDocument.CreateElement(prefix, nodeName, ElementNameSpace);
					}
					else
					{// Same node is there in xml. 
						AddItem(pNode);
					}
					// A node that already holds text marks its radio as the one
					// SelectDefaultChoice will check.
					if(pNode.InnerText.Length != 0) // Data against that node exists.
					{// This data relates to some textfield or combobox. 
						mDataRadio = pRadio;
					}
					if(pAnyControl is RENVAREXDateTime)
					{
						RENVAREXDateTime pDate = (RENVAREXDateTime)pAnyControl;
						pDate.SetItem(pNode);
					}
					else if(pAnyControl is RENVAREXTextBox)
					{
						RENVAREXTextBox pText = (RENVAREXTextBox)pAnyControl;
						pText.SetItem(pNode);
					}
					else if(pAnyControl is RENVAREXComboBox)
					{
						RENVAREXComboBox pComboOrList = (RENVAREXComboBox)pAnyControl;
						pComboOrList.SetItem(pNode);
					}
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//private void ProcessControlData(Control pAnyControl,XmlNodeType eControlType,string nodeName)

		internal void SetParent(System.Xml.XmlElement pNode)
		{
			try 
			{
				mParentElement = pNode;
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal void SetParent(XmlElement pNode)

		/// <summary>
		/// In build mode the previous choice node is swapped out with ReplaceChild, or the first
		/// one is appended; in parsing mode the tree is left alone and only mCurrentNode changes. A
		/// null node leaves mCurrentNode as it was.
		/// </summary>
		internal void AddItem(System.Xml.XmlNode pNode)
		{
			try 
			{
				if(!pMainGUI.mXmlParsingHandled)
				{
					if(mCurrentNode!=null)
					{
						mParentElement.ReplaceChild(pNode,mCurrentNode);
					}
					else
					{
						mParentElement.AppendChild(pNode);
					}
				}
				if(pNode != null)
				{
					mCurrentNode = pNode;
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal void AddItem(XmlNode pNode)
		
		/// <summary>
		/// Build mode checks the first radio in Controls order; parsing mode checks the radio
		/// recorded for data, and checks none if no looked-up node had text.
		/// </summary>
		internal void SelectDefaultChoice()
		{
			try 
			{
				if(!pMainGUI.mXmlParsingHandled)
				{
					foreach(System.Windows.Forms.Control aCtrl in this.Controls)
					{
						if(aCtrl is RENVAREXRadioButton)
						{
							RENVAREXRadioButton pRadio = (RENVAREXRadioButton)aCtrl;
							pRadio.Checked = true;
							break;
						}
					}
				}
				else
				{
					if(mDataRadio != null)
					{
						mDataRadio.Checked = true;
					}
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal void SelectDefaultChoice()

		internal void ProcessItemCheck(System.Windows.Forms.Control sender)
		{
			try 
			{
				System.Windows.Forms.Control childControl=null;
				foreach(System.Windows.Forms.Control aCtrl in this.Controls)
				{
					if(aCtrl is RENVAREXRadioButton)
					{
						RENVAREXRadioButton pRadio = (RENVAREXRadioButton)aCtrl;
						// Every radio not named like the sender has its control disabled and its
						// text cleared, so only one alternative keeps a value.
						if(pRadio.Name != sender.Name)
						{
							childControl = pRadio.GetChildControl();
							if(childControl != null)
							{
								childControl.Enabled = false;
								childControl.Text="";
							}
						}
						else
						{
							childControl = pRadio.GetChildControl();
							mDataRadio = pRadio;
							if(childControl != null)
							{
								childControl.Enabled = true;
								// Text is kept while parsing so that values loaded from the XML
								// survive the selection.
								if(!pMainGUI.mXmlParsingHandled)
								{
									childControl.Text= "";
								}
								// The status bar shows the part after the last underscore, e.g.
								// "grp_Amount" gives "'Amount' choice selected"; with no
								// underscore LastIndexOf is -1, so Remove(0,0) keeps the whole
								// name.
								int index = childControl.Name.LastIndexOf("_");
								string strRemov = childControl.Name.Remove(0,index+1);
								System.Text.StringBuilder sb=new System.Text.StringBuilder();
								sb.Append("'");
								sb.Append(strRemov);
								sb.Append("' choice selected");
								mGuiParent.statusBarPanelInfo.Text = sb.ToString();
								// The chosen control's data node becomes the current child under
								// the parent through AddItem.
								if(childControl is RENVAREXTextBox)
								{
									RENVAREXTextBox childText = (RENVAREXTextBox)childControl;
									this.AddItem(childText.mDataNode);
								}
								else if(childControl is RENVAREXComboBox)
								{
									RENVAREXComboBox childCombo = (RENVAREXComboBox)childControl;
									this.AddItem(childCombo.mDataNode);
								}
								else if(childControl is RENVAREXDateTime)
								{
									RENVAREXDateTime childDateTime = (RENVAREXDateTime)childControl;
									this.AddItem(childDateTime.mDataNode);
								}
							}
						}
					}
				}
			}
			catch(Exception genExc)
			{
				pMainGUI.setRunTimeErrorInfo(genExc.Message);
			}
		}//internal void ProcessItemCheck(Control sender)
	}//End of the class
}//End of namespace
