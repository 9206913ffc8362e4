/*
 * Holds the generated input controls and the XML document they edit. Each constructor gives the
 * form a document: either a new one with a header, or one passed in. AddRootAndTitle must run
 * next, because it picks a file name and creates or finds mRootElement. AddControl then binds each
 * data control to a node under that root, so AddControl does nothing useful before it.
 * pMainGUI.mXmlParsingHandled selects the mode: false builds new nodes, true looks up nodes in a
 * loaded document. SaveXmlFile writes the document and raises the main component's save event, and
 * exceptions are passed to pMainGUI.setRunTimeErrorInfo instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for NBGGUICollection.
	/// </summary>
	internal partial class NBGGUICollection : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.StatusBarPanel statusBarPanelInfo;
		internal System.Windows.Forms.StatusBar StatusBar;
		/// <summary>
		/// Editor window opened by the editor button; it is kept so it can follow the form when it
		/// moves and be closed along with it.
		/// </summary>
		internal RENVAREXEditor					mEditor;
		internal XmlDocument				mDataDocument;
		private Timer Timer;
		private System.ComponentModel.IContainer components;
		internal System.Xml.XmlElement mRootElement;
		internal System.Windows.Forms.Button cmdEditor;
		private XMLGUIComponent pMainGUI;
		internal System.Windows.Forms.Label lblLicenseStatus;
		internal System.Windows.Forms.ToolTip GUIToolTip;
		/// <summary>
		/// The form's position and the target point, recorded by ShrinkGUIToIcon when it enables
		/// Timer.
		/// </summary>
		private int originalX = 0;
		private int originalY = 0;
		private int newX = 0;
		private int newY = 0;
		/// <summary>
		/// Fade-in state for AnimateGUIDisplay: the opacity reached so far, and whether the fade
		/// has finished.
		/// </summary>
		private bool DisplayFullBright = false;
		private double OpacityDegree = 0.0;
		/// <summary>
		/// Set only by SaveXmlFile; while it is false, closing the form asks whether to save.
		/// </summary>
		internal bool	mDataSaved = false;

		internal NBGGUICollection(XMLGUIComponent pMain)
		{
			try 
			{
				// The root element is not added here; AddRootAndTitle appends it after the header
				// nodes.
				mDataDocument = new XmlDocument();
				AddDocumentHeader(mDataDocument);
				pMainGUI = pMain;
				InitializeComponent();
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal NBGGUICollection(XmlDocument pXmlDoc,XMLGUIComponent pMain)
		{
			try 
			{
				pMainGUI = pMain;
				// A null document is replaced by a new one with a header, as in the other
				// constructor.
				if (pXmlDoc != null)
					mDataDocument = pXmlDoc;
				else
				{
					mDataDocument = new XmlDocument();
					AddDocumentHeader(mDataDocument);
				}
				InitializeComponent();
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// The folder and file name are joined as they stand, so mDataFileLocations must end with a
		/// path separator. On success the full path goes to pMainGUI.OnFileSave.
		/// </summary>
		internal void SaveXmlFile()
		{
			try
			{
				if (mDataDocument == null)
					MessageBox.Show("Failed while saving XML");
				mDataDocument.Save(pMainGUI.mDataFileLocations + pMainGUI.mXmlFileName);
				mDataSaved = true;
				XQBFileSaveEventArgs saveArgs = new XQBFileSaveEventArgs(pMainGUI.mDataFileLocations + pMainGUI.mXmlFileName);
				pMainGUI.OnFileSave(saveArgs);
			}	
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal void AddRootAndTitle(string titleName,string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType)
		{
			try 
			{
                // An empty name means none is chosen yet, so DetectXmlFileName picks one; the form
                // title then shows it.
                if (pMainGUI.mXmlFileName.Length == 0)
                    DetectXmlFileName();
				AddTitle(pMainGUI.mXmlFileName);
				StringBuilder myStringBuilder; 
				if(mDataDocument != null)
				{
					string prefix = "";
					// Gets the prefix the main component's namespace manager binds to
					// ElementNameSpace; a null or empty prefix leads to the unprefixed branch
					// below.
					prefix = pMainGUI.mNameSpaceMgr.LookupPrefix(pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace));
					if (pMainGUI.mXmlParsingHandled == false)
					{
						if (prefix != null && prefix.Length > 0)
						{
							myStringBuilder = new StringBuilder();
							myStringBuilder.Append(prefix);
							myStringBuilder.Append(":");
							myStringBuilder.Append(titleName);
							myStringBuilder.ToString();

							mRootElement = mDataDocument.CreateElement(prefix,titleName,ElementNameSpace);
						}
						else
						{
							// A name without a colon creates the root in no namespace, even when
							// ElementNameSpace is set.
							mRootElement = mDataDocument.CreateElement(titleName);
						}

						XmlSerializerNamespaces nameSpaceMgr = pMainGUI.mSchema.Namespaces;
						XmlQualifiedName[]  nameSpaceArray = nameSpaceMgr.ToArray();
						// Copies the schema's namespace declarations onto the new root, except the
						// XML Schema namespace. The target namespace is always declared with the
						// prefix "mivanor", whatever name the schema gave it.
						foreach (XmlQualifiedName nameSpaceObj in nameSpaceArray)
						{
							if (nameSpaceObj.Namespace !="http://www.w3.org/2001/XMLSchema")
							{
								XmlAttribute nameSpaceAttr = null;
								if (nameSpaceObj.Namespace == pMainGUI.mSchema.TargetNamespace)
									nameSpaceAttr = mDataDocument.CreateAttribute("xmlns:mivanor");
								else
								{
									myStringBuilder = new StringBuilder();
									myStringBuilder.Append("xmlns:");
									myStringBuilder.Append(nameSpaceObj.Name);
									nameSpaceAttr = mDataDocument.CreateAttribute(myStringBuilder.ToString());
								}
								nameSpaceAttr.InnerText = nameSpaceObj.Namespace;
								mRootElement.SetAttributeNode(nameSpaceAttr);
							}
						}
						// Appended after the declaration and comment, so the root follows them in
						// the saved file.
						mDataDocument.AppendChild(mRootElement);
					}
					else
					{
						// A loaded document keeps its own root and namespace declarations
						// unchanged.
						mRootElement = mDataDocument.DocumentElement;
					}

					this.Name = titleName;
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal void AddControl(Control pAnyControl,XmlNodeType eControlType,string nodeName,string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				this.Controls.Add(pAnyControl);
				// Only these six types are bound to a node; other controls are just placed on the
				// form.
				if (pAnyControl is RENVAREXDateTime || 
					pAnyControl is RENVAREXComboBox || 
					pAnyControl is RENVAREXBooleanType ||
					pAnyControl is RENVAREXTextBox ||
					pAnyControl is RENVAREXGroupBox ||
					pAnyControl is NBGxhtmlTextBox)
				{
					ProcessControlData(pAnyControl,eControlType,nodeName,ElementNameSpace,ElementNSType);
				}
				// A choice placed on the form itself binds its options under the root element.
				if (pAnyControl is RENVAREXChoiceGroupBox)
				{
					((RENVAREXChoiceGroupBox)pAnyControl).SetParent(mRootElement);
				}
				// Labels for attributes take the attribute colour; other labels keep the colour
				// their constructor set.
				if (pAnyControl is RENVAREXLabelBox)
				{
					if (eControlType == XmlNodeType.Attribute)
					{
						RENVAREXLabelBox pAttributeLabel = (RENVAREXLabelBox)pAnyControl;
						pAttributeLabel.ForeColor = pMainGUI.AttributeColor;
					}
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Builds the name from the schema's base name, or "Untitled", plus a number and ".xml".
		/// For example, if the folder holds order1.xml and Order2.xml, both match "ORDER", so index
		/// goes from 1 to 3; Order3.xml does not exist, so the name is Order3.xml.
		/// </summary>
		internal void DetectXmlFileName()
		{
			try
			{
				// GetFiles returns full paths; a missing folder throws, which is reported and
				// leaves mXmlFileName as it was.
				string[] xmlFileLists = Directory.GetFiles(pMainGUI.mDataFileLocations,"*.xml");

				string rootNode = pMainGUI.GetXSDFileNameNoExt();
				string originalRootNode = pMainGUI.GetXSDFileNameNoExt();
				if (rootNode.Length == 0)
				{
					originalRootNode = "Untitled";
					rootNode = originalRootNode;
				}
				// Comparing upper-case text lets existing files match whatever their case.
				rootNode = rootNode.ToUpper();

				int index = 1;
						foreach (string xmlFilePath in xmlFileLists)
						{
							// Keeps only the file name.
							string xmlFileName = Path.GetFileName(xmlFilePath);
							string tempSubStr = "";
							if (xmlFileName.Length > rootNode.Length)
							{
								tempSubStr = xmlFileName.Substring(0,rootNode.Length);
								tempSubStr = tempSubStr.ToUpper();
								if (tempSubStr == rootNode)
								{
									index++;
								}
							}
						}
						// A gap in the numbers can make the count name a file that is there
						while (File.Exists(pMainGUI.mDataFileLocations + originalRootNode + index + ".xml"))
							index++;
						// The result is stored on pMainGUI, where AddRootAndTitle and SaveXmlFile
						// read it.
						StringBuilder myStringBuilder = new StringBuilder();
						myStringBuilder.Append(originalRootNode);
						myStringBuilder.Append(index.ToString());
						myStringBuilder.Append(".xml");
						pMainGUI.mXmlFileName = myStringBuilder.ToString();
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		internal void AddTitle(string title)
		{
			try
			{
				this.Text = title;
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Records the current position and the target point and enables Timer; passing false does
		/// nothing.
		/// </summary>
		internal void ShrinkGUIToIcon(bool bShrink,int X,int Y)
		{
			try 
			{
				if (bShrink == true)
				{
					originalX = this.Left;
					originalY = this.Top;
					this.newX = X;
					this.newY = Y;
					Timer.Enabled = true;
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Finds or creates the node a control edits and passes it to that control's SetItem.
		/// Elements are new children of the root in a new document, or existing children in a
		/// loaded one. Attributes sit on the root itself. Nothing happens while mRootElement is
		/// still null.
		/// </summary>
		private void ProcessControlData(Control pAnyControl,XmlNodeType eControlType,string nodeName, string ElementNameSpace,ObreVia.NAMESPACE_TYPE ElementNSType)
		{
			try
			{
				XmlNode itemNode = null;
				if (mRootElement != null)
				{
					// With an empty node name only an NBGxhtmlTextBox is bound.
					if (nodeName.Length > 0)
					{
						if (eControlType == XmlNodeType.Element)
						{
							string searchNodeName = nodeName;
							string prefix = "";
							prefix = pMainGUI.mNameSpaceMgr.LookupPrefix(pMainGUI.mNameSpaceMgr.NameTable.Get(ElementNameSpace));
							if (pMainGUI.mXmlParsingHandled == false)
							{
								// The new child takes ElementNameSpace and any prefix bound to it,
								// and goes after any children already added.
								itemNode = mRootElement.OwnerDocument.CreateElement(prefix,nodeName,ElementNameSpace);
								mRootElement.AppendChild(itemNode);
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
									// Returns the first child of the root with that qualified
									// name, or null when a loaded document lacks it.
									itemNode = mRootElement.SelectSingleNode(searchNodeName,pMainGUI.mNameSpaceMgr);
								}
								else
								{
									// By name and namespace, as an unprefixed XPath name matches
									// only elements in no namespace
									itemNode = mRootElement[nodeName, ElementNameSpace];
								}
							}
						}
						else if (eControlType == XmlNodeType.Attribute)
						{
							if (pMainGUI.mXmlParsingHandled == false)
							{
								// Created by local name only, so the attribute has no namespace.
								itemNode = mRootElement.OwnerDocument.CreateAttribute(nodeName);
								mRootElement.SetAttributeNode((XmlAttribute)itemNode);
							}
							else
							{
								// Null when the loaded root has no such attribute; the control
								// then receives null.
								itemNode = mRootElement.GetAttributeNode(nodeName);
							}
						}

						// Each data control type has its own SetItem; with a nonempty name, an
						// NBGxhtmlTextBox matches none of these branches.
						if (pAnyControl is RENVAREXDateTime)
						{
							RENVAREXDateTime pDateTimeBox = (RENVAREXDateTime)pAnyControl;
							pDateTimeBox.SetItem(itemNode);
						}
						else if (pAnyControl is RENVAREXTextBox)
						{
							RENVAREXTextBox pTextBox = (RENVAREXTextBox)pAnyControl;
							pTextBox.SetItem(itemNode);
						}
						else if(pAnyControl is RENVAREXComboBox)
						{
							RENVAREXComboBox pComboBox = (RENVAREXComboBox)pAnyControl;
							pComboBox.SetItem(itemNode);
						}
						else if(pAnyControl is RENVAREXBooleanType)
						{
							RENVAREXBooleanType pChoiceBox = (RENVAREXBooleanType)pAnyControl;
							pChoiceBox.SetItem(itemNode);
						}
						else if(pAnyControl is RENVAREXGroupBox)
						{
							RENVAREXGroupBox pGroupBox = (RENVAREXGroupBox)pAnyControl;
							pGroupBox.SetItem(itemNode);
						}
					}
					else if (pAnyControl is NBGxhtmlTextBox)
					{
						// In a new document itemNode is still null here, since no node is built
						// without a name.
						NBGxhtmlTextBox pHTMLBox = (NBGxhtmlTextBox)pAnyControl;
						if (pMainGUI.mXmlParsingHandled == true)
						{
                            //Special case if the document is loaded from a saved xml
                            //file. The box on the form holds the root element's content; a
                            //path made from its name would split element names holding "_".
                            XmlNode xHTMLNode = mRootElement;
							XmlNodeList xHTMLNodeChildrenNodes = xHTMLNode.ChildNodes;
							// Each child with any attribute value equal to the box's NameSpace is
							// passed to SetItem. When several children match, the box receives
							// each in turn, so the last one is what remains.
							foreach (XmlNode xHTMLNodeChildNode in xHTMLNodeChildrenNodes)
							{
								XmlAttributeCollection itemAttrList = xHTMLNodeChildNode.Attributes;
								// Text and comment children have no attributes
								if (itemAttrList == null)
									continue;
								foreach (XmlAttribute xHTMLNodeChildNodeAttribute in itemAttrList)
								{
									if (xHTMLNodeChildNodeAttribute.InnerText == pHTMLBox.NameSpace)
									{
										pHTMLBox.SetItem(xHTMLNodeChildNode);
									}
								}
							}
						}
						else
							pHTMLBox.SetItem(itemNode);
					}
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		private void Timer_Tick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens a read-only editor window just above the form, 24 pixels in from its left edge. A
		/// visible editor is left alone; a hidden one is replaced by a new instance.
		/// </summary>
		private void cmdEditor_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if (mEditor == null)
				{
					mEditor = new RENVAREXEditor();
					mEditor.txtEditor.Text = "Click on a TextBox to enter text";
					mEditor.txtEditor.ReadOnly = true;
					mEditor.TopMost = true;
					mEditor.Left = this.Left + 24;
					mEditor.Top = this.Top - 27;
					mEditor.Show();
				}
				else if (mEditor.Visible == false)
				{
					mEditor = new RENVAREXEditor();
					mEditor.txtEditor.Text = "Click on a TextBox to enter text";
					mEditor.txtEditor.ReadOnly = true;
					mEditor.TopMost = true;
					mEditor.Left = this.Left + 24;
					mEditor.Top = this.Top - 28;
					mEditor.Show();
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}

		/// <summary>
		/// Keeps a visible editor at the same offset from the form as it moves.
		/// </summary>
		private void NBGGUICollection_Move(object sender, System.EventArgs e)
		{
			try 
			{
				if (mEditor != null && mEditor.Visible == true)
				{
					mEditor.Left = this.Left + 24;
					mEditor.Top = this.Top - 27;
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}

		/// <summary>
		/// If the data was not saved, asks first; Yes saves under the current file name. The editor
		/// window is then closed with the form.
		/// </summary>
		private void NBGGUICollection_Closed(object sender, System.EventArgs e)
		{
			try 
			{
				if (mDataSaved == false)
				{
					if (MessageBox.Show("Do you want to save changes?","XML Quik Builder",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						this.SaveXmlFile();
					}
				}
				if (mEditor != null)
					mEditor.Close();
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Adds a processing instruction with target xml and version 1.0, then a comment holding
		/// the current local time; both stand before the root that AddRootAndTitle appends.
		/// </summary>
		private void AddDocumentHeader(XmlDocument pDoc)
		{
			try 
			{
				if (pDoc != null)
				{
					XmlNode pProcessingInstruction = pDoc.CreateProcessingInstruction("xml","version=\"1.0\"");
					if (pProcessingInstruction != null)
						pDoc.AppendChild(pProcessingInstruction);

					StringBuilder myStringBuilder = new StringBuilder();
					myStringBuilder.Append("Generated ");
					myStringBuilder.Append(DateTime.Now);
					myStringBuilder.Append(" by XmlQuikBuilder v1.0 ");
					string xmlComment = myStringBuilder.ToString();
					XmlNode pCommentLine = pDoc.CreateComment(xmlComment);
					if (pCommentLine != null)
						pDoc.AppendChild(pCommentLine);
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
		/// <summary>
		/// Each call adds 0.1 to the opacity until the sum reaches 1.0, then sets DisplayFullBright
		/// so later calls do nothing. In double arithmetic ten steps sum to just under 1.0, so the
		/// form's opacity rises on ten calls and the eleventh ends the fade.
		/// </summary>
		private void AnimateGUIDisplay()
		{
			try 
			{
				if (DisplayFullBright == false)
				{
					this.OpacityDegree = this.OpacityDegree + 0.1;
					if (OpacityDegree < 1.0)
					{
						this.Opacity = OpacityDegree;
						this.Invalidate();
					}
					else
					{
						OpacityDegree = 0.1;
						DisplayFullBright = true;
					}
				}
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}

		/// <summary>
		/// Fills the button with its back colour and draws its image at (5,3), covering what was
		/// painted before; a missing image throws and is reported.
		/// </summary>
		private void cmdEditor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try 
			{
				e.Graphics.Clear(cmdEditor.BackColor);
				e.Graphics.DrawImage(cmdEditor.Image,5,3);
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
	}
}
