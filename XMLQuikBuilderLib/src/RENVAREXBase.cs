/*
 * Holds one Windows Forms control, gives it a default size and styling, and keeps the XmlNode
 * whose value it edits. SetLocation places the control in the current row and advances the
 * caller's layout counters. SetItem, ResetItem and GetDuplicateXmlNode bind, clear and clone that
 * node. ProcessControlData finds the node under a parent element: it creates a new one while
 * pMainGUI.mXmlParsingHandled is false, and looks up an existing one through the shared namespace
 * manager once input XML has been parsed. Exceptions are caught and passed to
 * pMainGUI.setRunTimeErrorInfo rather than thrown.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObreVia;

namespace XMLQuikBuilderLib
{
    public class RENVAREXBase
    {
        /// <summary>
        /// Owner component that supplies the namespace manager, the parsing flag and the error
        /// reporter used by every catch block here.
        /// </summary>
        private XMLGUIComponent pMainGUI;
        //Current ctrl
        private Control mControl;
        //Data node rep by ctrl
        private XmlNode mDataNode;
        /// <summary>
        /// Horizontal gap in pixels that SetLocation adds after each control before the next
        /// column.
        /// </summary>
        private int ColumnSpace = 7;
        private string mToolTipText = "";

        public RENVAREXBase(Control pCtrl, XMLGUIComponent pMain)
        {
            pMainGUI = pMain;
            mControl = pCtrl;
            mDataNode = null;
            SetDefaultProperties();
        }

        public virtual Control GetControl()
        {
            return mControl;
        }
        internal XmlNode XmlDataNode
        {
            get { return mDataNode; }
            set { mDataNode = value; }
        }
        internal string ToolTip
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }

        /// <summary>
        /// Every control gets 25 by 130 pixels and black text. Only the RENVAREX label, combo box
        /// and tab page types get extra settings, and a control that matches one branch skips the
        /// later ones.
        /// </summary>
        private void SetDefaultProperties()
        {
            //Apply the default gloobal properties
            mControl.Height = 25;
            mControl.Width = 130;
            mControl.ForeColor = Color.Black;
            // Labels are right-aligned and moved to the back of the z-order, so overlapping
            // controls draw above them.
            if (mControl is RENVAREXLabelBox)
            {
                ((RENVAREXLabelBox)mControl).TextAlign = ContentAlignment.MiddleRight;
                ((RENVAREXLabelBox)mControl).SendToBack();
            }
            else if (mControl is RENVAREXComboBox)
            {
                ((RENVAREXComboBox)mControl).DropDownWidth = 150;
                ((RENVAREXComboBox)mControl).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else if (mControl is RENVAREXTabPage)
            {
                ((RENVAREXTabPage)mControl).AutoScroll = true;
            }
        }
        /// <summary>
        /// Places the control at (Left, Top) and moves Left one column to the right. Only the first
        /// control of a row (ColumnStopCount 0) records Height as its bottom edge and adds 25 to
        /// TopPositionTracker. Example with the default size: Left 5, Top 15 and count 0 put the
        /// control at (5,15) and leave Left 142 (5+130+7), Height 40, the tracker 25 higher and the
        /// count at 1. The next call places its control at (142,15) and changes only Left and the
        /// count.
        /// </summary>
        internal void SetLocation(ref int Left, ref int Top, ref int Height, ref int TopPositionTracker, ref int ColumnStopCount)
        {
            mControl.Left = Left;
            mControl.Top = Top;
            Left = Left + mControl.Width + ColumnSpace;
            if (ColumnStopCount == 0)
            {
                Height = mControl.Top + mControl.Height;
                TopPositionTracker = TopPositionTracker + 25;
            }
            ColumnStopCount = ColumnStopCount + 1;
        }
        /// <summary>
        /// Binds the node and enables the control. A null node changes nothing, so the previous
        /// binding and enabled state stay.
        /// </summary>
        internal void SetItem(XmlNode pNode)
        {
            try
            {
                if (pNode != null)
                {
                    XmlDataNode = pNode;
                    mControl.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                pMainGUI.setRunTimeErrorInfo(exp.Message);
            }
        }
        /// <summary>
        /// Binds the new node and clears it in place. Setting an element's InnerText replaces all
        /// of its child nodes, and an attribute's value is emptied. Other node kinds are bound
        /// unchanged.
        /// </summary>
        internal void ResetItem(XmlNode pNewNode)
        {
            try
            {
                if (pNewNode != null)
                {
                    XmlDataNode = pNewNode;
                    if (XmlDataNode is XmlElement)
                    {
                        XmlDataNode.InnerText = "";
                    }
                    else if (XmlDataNode is XmlAttribute)
                    {
                        XmlDataNode.Value = "";
                    }
                }
            }
            catch (Exception exp)
            {
                pMainGUI.setRunTimeErrorInfo(exp.Message);
            }
        }
        /// <summary>
        /// Returns an unattached copy of the bound node, or null when no node is bound or cloning
        /// throws.
        /// </summary>
        internal XmlNode GetDuplicateXmlNode(bool bDeepCopy)
        {
            XmlNode pDuplicateNode = null;
            try
            {
                if (XmlDataNode != null)
                {
                    //Create new node
                    pDuplicateNode = XmlDataNode.CloneNode(bDeepCopy);
                    // Cloning an attribute copies its value even when shallow, so a shallow
                    // attribute copy is emptied here to match a shallow element copy, which has no
                    // children.
                    if (!bDeepCopy && pDuplicateNode is XmlAttribute)
                    {
                        pDuplicateNode.Value = "";
                    }
                }
            }
            catch (Exception exp)
            {
                pMainGUI.setRunTimeErrorInfo(exp.Message);
                return null;
            }
            return pDuplicateNode;
        }
        /// <summary>
        /// Returns the node this control reads or writes under parentNode. It returns null when
        /// parentNode is null, when nothing matches, or when an exception is caught. An empty
        /// nodeName is handled only for NBGxhtmlTextBox controls.
        /// </summary>
        internal XmlNode ProcessControlData(XmlElement parentNode, XmlNodeType eControlType, string nodeName, string ElementNameSpace, NAMESPACE_TYPE ElementNSType, bool bCreateNode)
        {
            XmlNode xDataNode = null;
            try
            {
                if (parentNode != null)
                {
                    // A null nodeName throws here, and the catch reports it and returns null.
                    if (nodeName.Length > 0)
                    {
                        if (eControlType == XmlNodeType.Element)
                        {
                            String strNodeName = nodeName;
                            string strNamespacePrefix = "";
                            // An unregistered namespace gives a null prefix, which CreateElement
                            // accepts as no prefix, and the parsing branch looks up unprefixed.
                            strNamespacePrefix = pMainGUI.mNameSpaceMgr.LookupPrefix(pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace));
                            //Only add namespace if we are not parsing input xml
                            if (!pMainGUI.mXmlParsingHandled)
                            {
                                // An element is created only when bCreateNode is set; otherwise
                                // null is returned while a fresh document is being built.
                                if (bCreateNode)
                                {
                                    // The new element is placed in ElementNameSpace and appended
                                    // as the last child, so controls processed in order produce
                                    // sibling elements in that order.
                                    xDataNode = parentNode.OwnerDocument.CreateElement(strNamespacePrefix, nodeName, ElementNameSpace);
                                    parentNode.AppendChild(xDataNode);
                                }
                            }
                            else
                            {	//xml file is parsed and loaded
                                // A registered prefix lets XPath name the namespace through
                                // mNameSpaceMgr. For example, prefix p and name item give the
                                // query p:item, which returns the first matching child element.
                                if (strNamespacePrefix != null && strNamespacePrefix.Length > 0)
                                {
                                    StringBuilder sbNsNodeName = new StringBuilder();
                                    sbNsNodeName.Append(strNamespacePrefix);
                                    sbNsNodeName.Append(":");
                                    sbNsNodeName.Append(nodeName);
                                    strNodeName = sbNsNodeName.ToString();
                                    xDataNode = (XmlElement)parentNode.SelectSingleNode(strNodeName, pMainGUI.mNameSpaceMgr);
                                }
                                else
                                {
                                    // By name and namespace, as an unprefixed XPath name matches
                                    // only elements in no namespace
                                    xDataNode = parentNode[nodeName, ElementNameSpace];
                                }
                            }
                        }
                        else if (eControlType == XmlNodeType.Attribute)
                        {
                            //Only add namespace if we are not parsing input xml
                            if (!pMainGUI.mXmlParsingHandled)
                            {
                                // The attribute is created without a namespace and without
                                // checking bCreateNode. SetAttributeNode replaces any existing
                                // attribute with the same name.
                                xDataNode = parentNode.OwnerDocument.CreateAttribute(nodeName);
                                parentNode.SetAttributeNode((XmlAttribute)xDataNode);
                            }
                            else
                            {
                                // Null when the parsed element has no such attribute.
                                xDataNode = parentNode.GetAttributeNode(nodeName);
                            }
                        }
                    }
                    else
                    {	
                        //sometime xiting node may have nested node in this case the xhtml control is 
                        //on text node inside this nested node
                        //example: <element name="xhtmlType">
                        //            <node1>
                        //              text
                        //            </node1>
                        //         </element>
                        //the xmlNode for label control will have element 'xhtmlType'.
                        if (mControl is NBGxhtmlTextBox)
                        {
                            NBGxhtmlTextBox xhtmlControl = (NBGxhtmlTextBox)mControl;
                            if (pMainGUI.mXmlParsingHandled)
                            {
                                // The data sits under the parent element itself; a path made from
                                // the control name would split element names holding "_".
                                //We are not supporting multiple namespace for each node.
                                XmlNode xParentDataNode = parentNode;
                                XmlNodeList xDataNodeList = xParentDataNode.ChildNodes;
                                // Every child is checked and the last match wins. With no
                                // NameSpace on the control, that is simply the last child node,
                                // text and comments included. Otherwise it is the last child that
                                // has any attribute whose value equals NameSpace.
                                foreach (XmlNode xChildNode in xDataNodeList)
                                {
                                    if (xhtmlControl.NameSpace == null)
                                        xDataNode = xChildNode;
                                    else
                                    {
                                        //check if the namespace of the parent node is same as that of the children
                                        XmlAttributeCollection attrColl = xChildNode.Attributes;
                                        // Text and comment children have no attributes
                                        if (attrColl == null)
                                            continue;
                                        foreach (XmlAttribute atrr in attrColl)
                                        {
                                            // Only attribute values are compared, so an attribute
                                            // of any name counts if its text equals the namespace.
                                            if (atrr.InnerText == xhtmlControl.NameSpace)
                                                xDataNode = xChildNode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                pMainGUI.setRunTimeErrorInfo(exp.Message);
            }
            return xDataNode;
        }
    }
}
