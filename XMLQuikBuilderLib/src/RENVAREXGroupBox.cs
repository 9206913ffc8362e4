/*
 * Binds a WinForms group box to one XML element and keeps its child input controls tied to nodes
 * under that element. AddControl places a control and hands it to ProcessControlData. Depending on
 * the main GUI's mXmlParsingHandled flag, that method either creates the matching element or
 * attribute or looks up the existing one, then passes a node to the control's SetItem. GetChildren
 * unpacks tab strips so that reset, lookup and the copy methods also see controls moved into tab
 * pages. The copy methods shallow-clone mElement, fill the clone from each child control and
 * nested group, put it into the tree, and rebind nested groups that have a control box to their
 * new copy. Every method except GetChildren catches exceptions and passes the message to the main
 * GUI's setRunTimeErrorInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObreVia;


namespace XMLQuikBuilderLib
{
    /// <summary>
    /// A container for one complex XML element. mElement, mNodeList and the child controls have to
    /// agree, because the copy methods rebuild an item's children from the child controls rather
    /// than from the XML.
    /// </summary>
    class RENVAREXGroupBox:GroupBox
    {
        /// <summary>
        /// The element this group shows. ProcessControlData binds nothing while it is null, so it
        /// has to be set, through SetItem or by a parent group, before controls are added.
        /// RemoveControl sets it to null on a child group it removes.
        /// </summary>
        internal XmlElement mElement;
        XMLGUIComponent pMainGUI=null;
        /// <summary>
        /// Hover text added after the caption. The constructor sets it to empty, which keeps the
        /// tooltip off until something fills it.
        /// </summary>
        internal string mToolTipText;
        /// <summary>
        /// The owning collection, whose shared GUIToolTip shows this group's hover text.
        /// </summary>
        internal NBGGUICollection mGuiParent;
        /// <summary>
        /// All elements under mElement's parent that have mElement's qualified name, mElement among
        /// them. The copy methods read its Count to point a nested control box at the last item. It
        /// stays null until AddControl or RefreshNodeList runs with a bound element.
        /// </summary>
        internal XmlNodeList mNodeList=null;
       
         internal RENVAREXGroupBox(NBGGUICollection pParent, XMLGUIComponent pMain)
        {
            try
            {
                this.mGuiParent = pParent;
                this.Height = 20;
                this.Width = 20;
                this.mToolTipText = "";
                pMainGUI = pMain;
                // Group captions take the complex-type colour, while AddControl gives attribute
                // labels AttributeColor.
                this.ForeColor = pMainGUI.ComplexTypeColor;
                // The tooltip is built on each hover, so changes to Text or mToolTipText show up
                // the next time the pointer rests here.
                this.MouseHover+=new EventHandler(GroupBox_MouseHover);
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
        }

         private void GroupBox_MouseHover(object sender, EventArgs e)
         {
             // Set the ToolTip description and display it.
             // using the mouse Hover event
             try
             {
                 // An empty mToolTipText leaves the tooltip as it is. Otherwise the caption and
                 // text are joined, so a caption of Address with text Postal address shows as
                 // Address - Postal address.
                 if (this.mToolTipText.Length != 0)
                 {
                     StringBuilder sbTempToolTipText = new StringBuilder();
                     sbTempToolTipText.Append(this.Text);
                     sbTempToolTipText.Append(" - ");
                     sbTempToolTipText.Append(this.mToolTipText);
                     mGuiParent.GUIToolTip.SetToolTip(this, sbTempToolTipText.ToString());
                 }
             }
             catch (Exception ex)
             {
                 pMainGUI.setRunTimeErrorInfo(ex.Message);
             }
         }

        /// <summary>
        /// Adds a control to this group and, for the data control types, binds it to a node under
        /// mElement through ProcessControlData. eControlType chooses element or attribute, and
        /// nodeName with ElementNameSpace names the node. bCreateNode picks between binding the
        /// child node and binding this group's own element. The control is added to Controls before
        /// any binding, so it stays even if binding fails.
        /// </summary>
        internal void AddControl(Control pAnyControl,
                                XmlNodeType eControlType,
                                string nodeName, string ElementNameSpace, NAMESPACE_TYPE ElementNSType,
                                bool bCreateNode)
                                
        {
            try
            {
                this.Controls.Add(pAnyControl);
                if (pAnyControl is RENVAREXControlBox)
                {
                    // Index 0 puts the control box at the top of the z-order and first in the
                    // Controls collection, where GetControlBox's scan meets it first.
                    this.Controls.SetChildIndex(pAnyControl, 0);
                }
               // Controls of any other type are added without being bound to a node.
               if ((pAnyControl is RENVAREXDateTime) ||
                   (pAnyControl is RENVAREXComboBox) ||
                   (pAnyControl is RENVAREXBooleanType) ||
                   (pAnyControl is RENVAREXTextBox) ||
                   (pAnyControl is RENVAREXGroupBox)||(pAnyControl is NBGxhtmlTextBox))
                {
                    ProcessControlData(pAnyControl,
                                       eControlType, nodeName,ElementNameSpace,ElementNSType,
                                       bCreateNode);
                }

                // A label for an attribute is recoloured so attributes stand apart from elements
                // in the form.
                if ((pAnyControl is RENVAREXLabelBox) && (eControlType == XmlNodeType.Attribute))
                {
                    RENVAREXLabelBox lbl = (RENVAREXLabelBox)pAnyControl;
                    lbl.ForeColor = pMainGUI.AttributeColor;
                }
                //--Find out how many elements in the parent exists, set the mNodeList Accordingly
                if (this.mElement != null)
                {
                    // This is the same query as RefreshNodeList but without its parent check. With
                    // a detached mElement the call throws, the error is reported, and the
                    // choice-group step below does not run.
                    mNodeList = this.mElement.ParentNode.SelectNodes(this.mElement.Name, pMainGUI.mNameSpaceMgr);
                }

                //-- Set the Reference to this GroupBox to ChoiceGroupBox
                if (pAnyControl is RENVAREXChoiceGroupBox)
                {
                    RENVAREXChoiceGroupBox nCh = (RENVAREXChoiceGroupBox)pAnyControl;
                    // A choice group is given this group's element as its parent, whether or not
                    // it was also bound above.
                    nCh.SetParent(this.mElement);
                }

            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }

        }

        /// <summary>
        /// The child controls, with the group boxes that the layout moved into a tab strip in
        /// the strip's place, so that nested sets are built, reset and found with the rest.
        /// </summary>
        private ArrayList GetChildren()
        {
            ArrayList children = new ArrayList();
            foreach (Control cntl in this.Controls)
            {
                // Only one level is unpacked: each page's controls are taken as they are, and the
                // tab control and its pages are themselves left out.
                if (cntl is RENVAREXTabControl)
                {
                    foreach (TabPage page in ((RENVAREXTabControl)cntl).TabPages)
                        children.AddRange(page.Controls);
                }
                else
                    children.Add(cntl);
            }
            return children;
        }

        /// <summary>
        /// Walks the flattened children and resets each text, combo and date control, recursing
        /// into nested groups. Other controls are left untouched.
        /// </summary>
        internal void ResetChildren()
        {
            try
            {
                ArrayList children = GetChildren();
                IEnumerator controlEnum = children.GetEnumerator();
                controlEnum.Reset();
                for (int i = 0; i < children.Count; i++)
                {
                    controlEnum.MoveNext();
                    // The exact runtime type name is compared, so a subclass of these types under
                    // another name is skipped, unlike with the is-checks in GetChildControl.
                    string strControlType = controlEnum.Current.GetType().Name;

                    if (String.Compare(strControlType, "RENVAREXTextBox") == 0)
                    {
                        RENVAREXTextBox textBox = (RENVAREXTextBox)controlEnum.Current;
                        textBox.ResetItem();
                    }
                    else if (String.Compare(strControlType, "RENVAREXComboBox") == 0)
                    {
                        RENVAREXComboBox comboBox = (RENVAREXComboBox)controlEnum.Current;
                        comboBox.ResetItem();
                    }
                    else if (String.Compare(strControlType, "RENVAREXGroupBox") == 0)
                    {
                        RENVAREXGroupBox groupBox = (RENVAREXGroupBox)controlEnum.Current;
                        // Nested groups reset their own children, so a whole subtree is cleared
                        // from the top group down.
                        groupBox.ResetChildren();
                    }
                    else if (String.Compare(strControlType, "RENVAREXDateTime") == 0)
                    {
                        RENVAREXDateTime dateTime = (RENVAREXDateTime)controlEnum.Current;
                        dateTime.ResetItem();
                    }
                }
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
        }
        /// <summary>
        /// Returns the first child, in GetChildren order, whose bound node's qualified name equals
        /// controlName, or null when none matches. Text, combo and date controls are matched on
        /// mDataNode, and groups on mElement. An exception, such as one from a child with no node,
        /// ends the search, is reported, and also yields null.
        /// </summary>
        internal Control GetChildControl(string controlName)
        {
            try
            {
                foreach (Control cntl in GetChildren())
                {
                    if (cntl is RENVAREXTextBox)
                    {

                        RENVAREXTextBox nTb = (RENVAREXTextBox)cntl;
                        // Node names include any prefix, so a node written as ns:City matches
                        // ns:City and not City.
                        if (nTb.mDataNode.Name == controlName)
                        {
                            return nTb;
                        }
                    }
                    else if (cntl is RENVAREXComboBox)
                    {
                        RENVAREXComboBox nCb = (RENVAREXComboBox)cntl;
                        if (nCb.mDataNode.Name == controlName)
                        {
                            return nCb;
                        }
                    }
                    else if (cntl is RENVAREXGroupBox)
                    {
                        RENVAREXGroupBox nGb = (RENVAREXGroupBox)cntl;
                        if (String.Compare(nGb.mElement.Name, controlName) == 0)
                        {
                            return nGb;
                        }
                    }
                    else if (cntl is RENVAREXDateTime)
                    {
                        RENVAREXDateTime nDt = (RENVAREXDateTime)cntl;
                        if (String.Compare(nDt.mDataNode.Name, controlName) == 0)
                        {
                            return nDt;
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
            return null;
        }
        /// <summary>
        /// Removes a child control. For a group box, its element is first taken out of this group's
        /// element and the group's mElement is cleared.
        /// </summary>
        internal void RemoveControl(Control pAnyControl)
        {
            try
            {
                if (pAnyControl is RENVAREXGroupBox)
                {

                    RENVAREXGroupBox nGb= (RENVAREXGroupBox)pAnyControl;
                    XmlElement nElementLevel1 = nGb.mElement;

                    if (nElementLevel1 != null)
                    {
                        // RemoveChild throws when the element is not a direct child of mElement.
                        // The catch then skips the Controls.Remove below, so the control stays on
                        // the form.
                        this.mElement.RemoveChild(nElementLevel1);
                        nGb.mElement = null;
                    }

                }
                this.Controls.Remove(pAnyControl);
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
        }
        /// <summary>
        /// Finds or makes the node that a newly added control shows and hands it over through
        /// SetItem. With mXmlParsingHandled false the element or attribute is created under
        /// mElement; with it true the existing one is looked up. A non-empty nodeName takes the
        /// element or attribute path, and an empty one takes the xhtml path, which binds to
        /// children of mElement. A null nodeName throws on Length and is reported.
        /// </summary>
        private void ProcessControlData(Control pAnyControl, XmlNodeType eControlType, string nodeName, string ElementNameSpace, NAMESPACE_TYPE ElementNSType, Boolean bCreateNode)
        {
            try
            {
                XmlNode xmlNode=null;
                if (this.mElement != null)
                {
                    if (nodeName.Length != 0)
                    {
                        if(eControlType == XmlNodeType.Element)
                        {
                            string nodeXpath =nodeName;
                            string prefix = "";

                            // The namespace URI goes through the manager's NameTable first. This
                            // gives the table's own instance of the string, or null when the table
                            // holds no such string.
                            prefix = pMainGUI.mNameSpaceMgr.LookupPrefix(
                                    pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace));

                            // When building a fresh document, an element is only created if
                            // bCreateNode is set. Otherwise xmlNode stays null and the control
                            // below is bound to mElement.
                            if (!pMainGUI.mXmlParsingHandled)
                            {
                                if (bCreateNode)
                                {
                                    //--Set the Namespace aware node, if there is a prefix for this namespace
                                    xmlNode = this.mElement.OwnerDocument.CreateElement(prefix, nodeName, ElementNameSpace);
                                    // The new element goes after any existing children of
                                    // mElement, so controls added in order give elements in that
                                    // order.
                                    this.mElement.AppendChild(xmlNode);
                                }
                            }
                            else
                            {
                                //--Set the Namespace aware node, if there is a prefix for this namespace

                                if (prefix != null && prefix.Length != 0)
                                {
                                    StringBuilder localXpath = new StringBuilder();
                                    localXpath.Append(prefix); 
                                    localXpath.Append(":"); 
                                    localXpath.Append(nodeName);
                                    nodeXpath = localXpath.ToString();

                                    // The XPath query returns the first matching child in document
                                    // order, or null when there is none.
                                    xmlNode = (XmlElement)this.mElement.SelectSingleNode(nodeXpath, pMainGUI.mNameSpaceMgr);
                                }
                                else
                                {
                                    // By name and namespace, as an unprefixed XPath name matches
                                    // only elements in no namespace
                                    xmlNode = this.mElement[nodeName, ElementNameSpace];
                                }
                            }
                        }
                        else if (eControlType == XmlNodeType.Attribute)
                        {
                            if (!pMainGUI.mXmlParsingHandled)
                            {
                                // The attribute is created from nodeName alone with no namespace
                                // URI passed, and SetAttributeNode replaces any attribute of that
                                // name already on mElement. This happens whatever bCreateNode is.
                                xmlNode = this.mElement.OwnerDocument.CreateAttribute(nodeName);
                                this.mElement.SetAttributeNode((XmlAttribute)xmlNode);
                            }
                            else
                            {
                                // GetAttributeNode returns null when mElement has no such
                                // attribute, and the control is then given null if bCreateNode is
                                // set.
                                xmlNode = this.mElement.GetAttributeNode(nodeName);
                            }
                        }
                        // Every data type follows the same rule. With bCreateNode clear, the
                        // control receives this group's element; with it set, it receives the node
                        // found or created above, which may be null.
                        if (pAnyControl is RENVAREXDateTime)
                        {
                            RENVAREXDateTime dt = (RENVAREXDateTime)pAnyControl;
                            if (!bCreateNode)
                            {
                                dt.SetItem(mElement);
                            }
                            else
                            {
                                dt.SetItem(xmlNode);
                            }
                        }
                        else if (pAnyControl is RENVAREXTextBox)
                        {
                            RENVAREXTextBox tb = (RENVAREXTextBox)pAnyControl;
                            if (!bCreateNode)
                            {
                                tb.SetItem(mElement);
                            }
                            else
                            {
                                tb.SetItem(xmlNode);
                            }
                        }
                        else if (pAnyControl is RENVAREXComboBox)
                        {
                            RENVAREXComboBox cb = (RENVAREXComboBox)pAnyControl;
                            if (!bCreateNode)
                            {
                                cb.SetItem(mElement);
                            }
                            else
                            {
                                cb.SetItem(xmlNode);
                            }
                        }
                        else if (pAnyControl is RENVAREXBooleanType)
                        {
                            RENVAREXBooleanType bTypeCb = (RENVAREXBooleanType)pAnyControl;
                            if (!bCreateNode)
                            {
                                bTypeCb.SetItem(this.mElement);
                            }
                            else
                            {
                                bTypeCb.SetItem(xmlNode);
                            }
                        }
                        else if (pAnyControl is RENVAREXGroupBox)
                        {
                            RENVAREXGroupBox gb = (RENVAREXGroupBox)pAnyControl;
                            // On the create branch, a nested group gets the node straight into
                            // mElement, skipping SetItem, so its mNodeList is not refreshed. The
                            // other branch goes through SetItem, which refreshes it.
                            if (!bCreateNode)
                            {
                                gb.SetItem(mElement);
                            }
                            else
                            {
                                gb.mElement = ((XmlElement)xmlNode);
                            }

                        }
                    }
                        else // To support xhtml Text
                        {

                            //--Datanode name is the datasource

                            if(pAnyControl is NBGxhtmlTextBox)
                            {
                                NBGxhtmlTextBox xhtmlTb = (NBGxhtmlTextBox)pAnyControl;

                                // On parsed input the box is offered children of mElement rather
                                // than one chosen node.
                                if (pMainGUI.mXmlParsingHandled)
                                {
                                    // The data sits under this group's own element; a path made
                                    // from the control name would split element names holding "_".
                                    XmlNode parentNode = mElement;
                                    XmlNodeList nodeList=parentNode.ChildNodes;
                                    foreach (XmlNode node in nodeList)
                                    {
                                        //-- If Parent does not have a name space, then
                                        if (xhtmlTb.NameSpace == null)
                                        {
                                            // Without a namespace, every child is passed in
                                            // document order, text and comment nodes included, so
                                            // SetItem runs once per child.
                                            xhtmlTb.SetItem(node);
                                        }
                                        else
                                        {
                                            //--If parent node has namespace, then just check that any of the xmlns attribute has the same namespace
                                            XmlAttributeCollection attrColl = node.Attributes;
                                            // Text and comment children have no attributes
                                            if (attrColl == null)
                                                continue;
                                            foreach (XmlAttribute attr in attrColl)
                                            {
                                                // Every attribute's value is compared, not only
                                                // xmlns ones, and a child with several matching
                                                // attributes is passed once per match.
                                                if (attr.InnerText == xhtmlTb.NameSpace)
                                                {
                                                    xhtmlTb.SetItem(node);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // No node is made when nodeName is empty, so xmlNode is still
                                    // null and the box receives null.
                                    xhtmlTb.SetItem(xmlNode);
                                }
                            }

                        }
                }
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }

        }

        /// <summary>
        /// Returns the first control box directly in Controls, or null. Controls inside tab pages
        /// are not searched. The copy methods use a non-null result to choose the ByCopy path for a
        /// nested group and rebind it.
        /// </summary>
        internal RENVAREXControlBox GetControlBox()
        {
            try
            {
                foreach (Control cntl in this.Controls)
                {
                    if (cntl is RENVAREXControlBox)
                    {

                        RENVAREXControlBox cBox = (RENVAREXControlBox)cntl;
                        return cBox;
                    }
                }
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
            return null;
        }

        //-- Cloning Methods
        
	   internal XmlNode CreateNewSetByCopy(XmlNode pParent)
	   {
           // Builds a new item of this group's element beside the existing ones under pParent and
           // returns it, or null if cloning fails. Children contribute through GetXmlNode. Nested
           // groups with a control box recurse through this method and are rebound to their new
           // copy; the rest go through CreateNewSet.
           XmlNode retVal=null;
           try
           {
               //--Create Node representation of Current Groupbox
               retVal = mElement.CloneNode(false);
               // CloneNode(false) on an element keeps its name, namespace and attributes with
               // their current values, but no children. The child controls fill in the rest, and
               // an attribute of the same name from a child replaces the cloned one.
               if (retVal != null)
               {
                   foreach (Control cntl in GetChildren())
                   {
                       XmlNode childNode = null;
                       if (cntl is RENVAREXTextBox)
                       {
                           RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                           childNode = tB.GetXmlNode();
                       }
                       else if (cntl is RENVAREXComboBox)
                       {
                           RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                           childNode = tB.GetXmlNode();
                       }
                       else if (cntl is RENVAREXDateTime)
                       {
                           RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                           childNode = tB.GetXmlNode();
                       }
                       else if (cntl is RENVAREXGroupBox)
                       {
                           RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                           if (tB.GetControlBox() != null)
                           {
                               // The nested copy is cloned from tB's current element before tB is
                               // rebound, then tB points at the copy. If the copy is the only
                               // element of its name under retVal, Count is 1 and the control box
                               // index becomes 0. In every case the index names the last item.
                               childNode = tB.CreateNewSetByCopy(retVal);
                               tB.mElement = (XmlElement)childNode;
                               tB.RefreshNodeList();
                               if (tB.mNodeList.Count > 0)
                               {
                                   tB.GetControlBox().mItemIndex = tB.mNodeList.Count - 1;
                               }
                           }
                           //--- There is no control box for tiis type
                           else
                           {
                               childNode = tB.CreateNewSet(retVal);
                           }
                       }
                       if (childNode != null)
                       {
                           if (childNode is XmlElement)
                           {
                               // AppendChild on a node already under retVal, as a nested copy is,
                               // moves it to the end of retVal's children rather than adding it
                               // twice.
                               retVal.AppendChild(childNode);
                           }
                           else if (childNode is XmlAttribute)
                           {
                               XmlElement cn = (XmlElement)retVal;
                               cn.SetAttributeNode((XmlAttribute)childNode);
                           }
                       }
                   }
                   // The new set goes after the group's last item, so it keeps its place in the
                   // schema's sequence.
                   if (pParent.LastChild != null)
                   {
                       // With three item elements under pParent, item[last()] is the third one and
                       // the copy lands right after it. When no element of that name is there, the
                       // selection is null and InsertAfter puts the copy first.
                       pParent.InsertAfter(retVal, pParent.SelectSingleNode(mElement.Name + "[last()]", pMainGUI.mNameSpaceMgr));
                   }
                   else if ((pParent.FirstChild == null) && (pParent.FirstChild == null))
                   {
                       // A parent with no children takes the copy as its only child.
                       pParent.AppendChild(retVal);
                   }
                   else
                   {
                       pParent.InsertAfter(retVal, mElement);
                   }
               }

           }
           catch (Exception e)
           {
               pMainGUI.setRunTimeErrorInfo(e.Message);
           }

           return retVal;
	   }
       /// <summary>
       /// Builds an item of this group's element for a group without a control box, appends it as
       /// pParent's last child and returns it. Children contribute through GetXmlNode, and nested
       /// groups recurse here without being rebound.
       /// </summary>
       private XmlNode CreateNewSet(XmlNode pParent)
       {
           XmlNode retVal = null;
           XmlNode childNode = null;
           try
           {
               //--Create Node representation of Current Groupbox
               retVal = mElement.CloneNode(false);
               foreach (Control cntl in GetChildren())
               {
                   if (cntl is RENVAREXTextBox)
                   {
                       RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                       childNode = tB.GetXmlNode();
                   }
                   else if (cntl is RENVAREXComboBox)
                   {
                       RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                       childNode = tB.GetXmlNode();
                   }
                   else if (cntl is RENVAREXDateTime)
                   {
                       RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                       childNode = tB.GetXmlNode();
                   }
                   else if (cntl is RENVAREXGroupBox)
                   {
                       RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                       RENVAREXControlBox cBox = tB.GetControlBox();
                       childNode = tB.CreateNewSet(retVal);
                   }
                   if (childNode != null)
                   {
                       if (childNode is XmlElement)
                       {
                           if (childNode.Name != retVal.Name)
                           {
                               retVal.AppendChild(childNode);
                           }
                           else
                           {
                               // A nested group that returns an element named like this clone
                               // takes the clone's place. The nested call already appended that
                               // element under the clone, so the AppendChild below moves it out to
                               // pParent, and the first clone is dropped along with anything
                               // attached to it so far.
                               retVal = childNode;
                           }
                       }
                       else if (childNode is XmlAttribute)
                       {
                           XmlElement cn = (XmlElement)retVal;
                           cn.SetAttributeNode((XmlAttribute)childNode);
                       }
                   }
               }
               // Appending puts the item at the end of pParent's children, unlike
               // CreateNewSetByCopy, which places it after the last item of the same name.
               pParent.AppendChild(retVal);
           }
           catch (Exception e)
           {
               pMainGUI.setRunTimeErrorInfo(e.Message);
           }
           return retVal;
       }
        /// <summary>
        /// Binds this group to pNode and recomputes mNodeList. A null pNode clears mElement but
        /// leaves mNodeList as it was. A node that is not an element fails the cast, is reported,
        /// and leaves both unchanged.
        /// </summary>
        internal void SetItem(XmlNode pNode)
        {
            try
            {
                mElement = (XmlElement)pNode;
                RefreshNodeList();
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
        }

        /// <summary>
        /// Recomputes mNodeList from mElement's parent. With no element or no parent, the old list
        /// is kept.
        /// </summary>
        internal void RefreshNodeList()
        {
            try
            {
                if ((this.mElement != null) && (this.mElement.ParentNode != null))
                {
                    // The name is taken as XPath, with any prefix resolved through the main GUI's
                    // namespace manager. For a parent holding entry, entry and note children in no
                    // namespace, an entry group gets a list of two.
                    mNodeList = this.mElement.ParentNode.SelectNodes(this.mElement.Name, pMainGUI.mNameSpaceMgr);
                }
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
        }

        //-- Created as part of deleting and adding again

        internal XmlNode InsertNewSetByCopy(XmlNode pParent, XmlNode refNode)
        {
            // Works like CreateNewSetByCopy, but the new item is placed before refNode instead of
            // after the last item. A null refNode makes InsertBefore append at the end. A refNode
            // that is not a child of pParent throws; the reported error leaves the built item out
            // of the tree, though it is still returned.
            XmlNode retVal = null;
            try
            {
                //--Create Node representation of Current Groupbox
                retVal = mElement.CloneNode(false);
                if (retVal != null)
                {
                    foreach (Control cntl in GetChildren())
                    {
                        XmlNode childNode = null;
                        if (cntl is RENVAREXTextBox)
                        {
                            RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                            childNode = tB.GetXmlNode();
                        }
                        else if (cntl is RENVAREXComboBox)
                        {
                            RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                            childNode = tB.GetXmlNode();
                        }
                        else if (cntl is RENVAREXDateTime)
                        {
                            RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                            childNode = tB.GetXmlNode();
                        }
                        else if (cntl is RENVAREXGroupBox)
                        {
                            RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                            if (tB.GetControlBox() != null)
                            {
                                childNode = tB.CreateNewSetByCopy(retVal);
                                tB.mElement = (XmlElement)childNode;
                                tB.RefreshNodeList();
                                if (tB.mNodeList.Count > 0)
                                {
                                    tB.GetControlBox().mItemIndex = tB.mNodeList.Count - 1;
                                }
                            }
                            else
                            {
                                childNode = tB.CreateNewSet(retVal);
                            }
                        }
                        if (childNode != null)
                        {
                            if (childNode is XmlElement)
                            {
                                retVal.AppendChild(childNode);
                            }
                            else if (childNode is XmlAttribute)
                            {
                                XmlElement cn = (XmlElement)retVal;
                                cn.SetAttributeNode((XmlAttribute)childNode);
                            }
                        }
                    }
                    //--Make sure that the new element is inserted
                    pParent.InsertBefore(retVal, refNode);
                }
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }

            return retVal;
        }
        /// <summary>
        /// Copies this group's item with its current values into pParent before refNode. Children
        /// contribute through GetXmlNodeWithData, and nested groups go through
        /// CreateExistingSetByCopy or CreateExistingSet. Placement and rebinding follow
        /// InsertNewSetByCopy.
        /// </summary>
        internal XmlNode CopyExistingSetByCopy(XmlNode pParent, XmlNode refNode)
        {
            XmlNode retVal = null;
            try
            {
                //--Create Node representation of Current Groupbox
                retVal = mElement.CloneNode(false);
                if (retVal != null)
                {
                    foreach (Control cntl in GetChildren())
                    {
                        XmlNode childNode = null;
                        if (cntl is RENVAREXTextBox)
                        {
                            RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                            childNode = tB.GetXmlNodeWithData();
                        }
                        else if (cntl is RENVAREXComboBox)
                        {
                            RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                            childNode = tB.GetXmlNodeWithData();
                        }
                        else if (cntl is RENVAREXDateTime)
                        {
                            RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                            childNode = tB.GetXmlNodeWithData();
                        }
                        else if (cntl is RENVAREXGroupBox)
                        {
                            RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                            if (tB.GetControlBox() != null)
                            {
                                // The nested group is rebound to its copy, and its control box is
                                // set to the copy's index, the last one, just as in the empty copy
                                // methods.
                                childNode = tB.CreateExistingSetByCopy(retVal);
                                tB.mElement = (XmlElement)childNode;
                                tB.RefreshNodeList();
                                if (tB.mNodeList.Count > 0)
                                {
                                    tB.GetControlBox().mItemIndex = tB.mNodeList.Count - 1;
                                }
                            }
                            else
                            {
                                childNode = tB.CreateExistingSet(retVal);
                            }
                        }
                        if (childNode != null)
                        {
                            if (childNode is XmlElement)
                            {
                                retVal.AppendChild(childNode);
                            }
                            else if (childNode is XmlAttribute)
                            {
                                XmlElement cn = (XmlElement)retVal;
                                cn.SetAttributeNode((XmlAttribute)childNode);
                            }
                        }
                    }
                    //--Make sure that the new element is inserted
                    pParent.InsertBefore(retVal, refNode);
                }

            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Copies this group's item with its current values, rebinds nested groups as
        /// CreateNewSetByCopy does, and adds the copy under pParent. Placement differs from
        /// CreateNewSetByCopy: the copy goes after pParent's last child of any name, not after the
        /// last item of its own name.
        /// </summary>
        internal XmlNode CreateExistingSetByCopy(XmlNode pParent)
        {
            XmlNode retVal = null;
            try
            {
                //--Create Node representation of Current Groupbox
               retVal=mElement.CloneNode(false);
               if (retVal != null)
               {
                   foreach (Control cntl in GetChildren())
                   {
                       XmlNode childNode = null;
                       if (cntl is RENVAREXTextBox)
                       {
                           RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                           childNode = tB.GetXmlNodeWithData();
                       }
                       else if (cntl is RENVAREXComboBox)
                       {
                           RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                           childNode=tB.GetXmlNodeWithData();
                       }
                       else if (cntl is RENVAREXDateTime)
                       {
                           RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                           childNode=tB.GetXmlNodeWithData();
                       }
                       else if (cntl is RENVAREXGroupBox)
                       {
                           RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                           if (tB.GetControlBox() != null)
                           {
                               childNode = tB.CreateExistingSetByCopy(retVal);
                               tB.mElement = (XmlElement)childNode; 
                               tB.RefreshNodeList();
                               if (tB.mNodeList.Count > 0)
                               {
                                   tB.GetControlBox().mItemIndex = tB.mNodeList.Count - 1;
                               }
                           }
                           //--Create child elements for group that does not have Control Box
                           else
                           {
                               childNode = tB.CreateExistingSet(retVal);
                           }
                       }
                       if (childNode != null)
                       {
                           if (childNode is XmlElement)
                           {
                               retVal.AppendChild (childNode);
                           }
                           else if (childNode is XmlAttribute)
                           {
                               XmlElement cn = (XmlElement)retVal;
                               cn.SetAttributeNode((XmlAttribute)childNode);
                           }
                       }
                   }
                   if (pParent.LastChild != null)
                   {
                       // Inserting after LastChild puts the copy at the very end of pParent's
                       // children, the same place AppendChild would.
                       pParent.InsertAfter(retVal, pParent.LastChild);
                   }
                   else if ((pParent.FirstChild == null) && (pParent.FirstChild == null))
                   {
                       pParent.AppendChild(retVal);
                   }
                   else
                   {
                       pParent.InsertAfter(retVal, mElement);
                   }
               }

            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }

            return retVal;
        }
        /// <summary>
        /// Counterpart of CreateNewSet that takes values through GetXmlNodeWithData. Nested groups
        /// recurse here and are not rebound, and the item is appended as pParent's last child.
        /// </summary>
        private XmlNode CreateExistingSet(XmlNode pParent)
        {
            XmlNode retVal = null;
            XmlNode childNode = null;
            try
            {
                //--Create Node representation of Current Groupbox
                retVal = mElement.CloneNode(false);
                foreach (Control cntl in GetChildren())
                {
                    if (cntl is RENVAREXTextBox)
                    {
                        RENVAREXTextBox tB = (RENVAREXTextBox)cntl;
                        childNode = tB.GetXmlNodeWithData();
                    }
                    else if (cntl is RENVAREXComboBox)
                    {
                        RENVAREXComboBox tB = (RENVAREXComboBox)cntl;
                        childNode = tB.GetXmlNodeWithData();
                    }
                    else if (cntl is RENVAREXDateTime)
                    {
                        RENVAREXDateTime tB = (RENVAREXDateTime)cntl;
                        childNode = tB.GetXmlNodeWithData();
                    }
                    else if (cntl is RENVAREXGroupBox)
                    {
                        RENVAREXGroupBox tB = (RENVAREXGroupBox)cntl;
                        tB.GetControlBox();
                        childNode = tB.CreateExistingSet(retVal);
                    }
                    if (childNode != null)
                    {
                        if (childNode is XmlElement)
                        {
                            if (childNode.Name != retVal.Name)
                            {
                                retVal.AppendChild(childNode);
                            }
                            else
                            {
                                // As in CreateNewSet, a nested element named like the clone
                                // replaces it, and the AppendChild below moves that element out of
                                // the dropped clone into pParent.
                                retVal = childNode;
                            }
                        }
                        else if (childNode is XmlAttribute)
                        {
                            XmlElement cn = (XmlElement)retVal;
                            cn.SetAttributeNode((XmlAttribute)childNode);
                        }
                    }
                }
                pParent.AppendChild(retVal);
            }
            catch (Exception e)
            {
                pMainGUI.setRunTimeErrorInfo(e.Message);
            }
            return retVal;
        }
    }
}
