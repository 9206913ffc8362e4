using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;

using ObreVia;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXTabPage.
	/// </summary>
	internal class RENVAREXTabPage:TabPage
	{
		internal NBGGUICollection mGuiParent;
		internal XmlElement mElement;
		private XMLGUIComponent pMainGUI;
		internal string mToolTipText;
		internal RENVAREXTabPage(NBGGUICollection pParent,XMLGUIComponent pMain)
		{
			this.mGuiParent = pParent;
			this.Height = 25;
			this.Width = 25;
			pMainGUI = pMain;
			// Lets content larger than the page be reached by scrolling.
			this.AutoScroll = true;
			this.AutoScroll = true;
			mToolTipText = "";
			this.MouseHover += new System.EventHandler(this.TabPage_MouseHover);
		}
		/// <summary>
		/// A named group box is bound to an element: a new child of the root for a new document, or
		/// the first matching child for a loaded one. The element is stored on the group box, so
		/// RemoveControl can detach it later, and on the page.
		/// </summary>
		internal void AddControl(Control pAnyControl,string nodeName,string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType)
		{
			try 
			{
				this.Controls.Add(pAnyControl);
				if (pAnyControl is RENVAREXGroupBox && nodeName.Length > 0)
				{
					XmlDocument contentDoc = mGuiParent.mRootElement.OwnerDocument;
					if (contentDoc != null)
					{
						XmlElement newGroupNode = null;
						string searchNodeName = nodeName;
						XmlNode newGroupXmlNode = null;
						string prefix = "";
						prefix = pMainGUI.mNameSpaceMgr.LookupPrefix(pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace));
						if (pMainGUI.mXmlParsingHandled == false)
						{
							newGroupNode = contentDoc.CreateElement(prefix,nodeName,ElementNameSpace);
							mGuiParent.mRootElement.AppendChild(newGroupNode);
						}
						else
						{
							if (prefix != null && prefix.Length > 0)
							{
								StringBuilder myStringBuilder = new StringBuilder();
								myStringBuilder.Append(prefix);
								myStringBuilder.Append(":");
								myStringBuilder.Append(nodeName);
								searchNodeName = myStringBuilder.ToString();
								newGroupXmlNode = contentDoc.DocumentElement.SelectSingleNode(searchNodeName,pMainGUI.mNameSpaceMgr);
							}
							else
							{
								// By name and namespace, as an unprefixed XPath name matches only
								// elements in no namespace
								newGroupXmlNode = contentDoc.DocumentElement[nodeName, ElementNameSpace];
							}
							// If the lookup finds nothing, the group box and the page both get
							// null.
							newGroupNode = (XmlElement)newGroupXmlNode;
						}
						if (pAnyControl is RENVAREXGroupBox)
						{
							RENVAREXGroupBox pGroupBox = (RENVAREXGroupBox)pAnyControl;
							pGroupBox.mElement = newGroupNode;
						}
						// The page tracks only one element. Adding a second group box replaces the
						// reference to the first.
						this.mElement = newGroupNode;
					}
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Detaches the removed group box's element from the root before the control is removed.
		/// Clearing its mElement keeps a later removal from detaching it again.
		/// </summary>
		internal void RemoveControl(Control pAnyControl)
		{
			try 
			{
				RENVAREXGroupBox pGroupBox = pAnyControl as RENVAREXGroupBox;
				if (pGroupBox != null && pGroupBox.mElement != null)
				{
					mGuiParent.mRootElement.RemoveChild(pGroupBox.mElement);
					pGroupBox.mElement = null;
				}
				this.Controls.Remove(pAnyControl);
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		private void TabPage_MouseHover(object sender, System.EventArgs e)
		{
			if (mToolTipText.Length > 0)
			{
				mGuiParent.GUIToolTip.RemoveAll();
				mGuiParent.GUIToolTip.SetToolTip(this,mToolTipText);
			}
		}
	}
}
