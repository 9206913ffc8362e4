/*
 * Edits a whole XML fragment in a rich text box and writes it back into the parent's shared data
 * document. When focus leaves, the text is parsed. The element found by turning the control's Name
 * into an XPath is then emptied and refilled with the imported fragment, and an empty box just
 * empties that element. SetItem loads a node's outer XML into the box, and GetXmlNode or
 * GetXmlNodeWithData hand back a shallow or deep clone of that node. A right-click context menu
 * offers validation and clipboard commands, with their enabled states set at the moment of the
 * click.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using XMLQuikBuilderLib;

internal class NBGxhtmlTextBox : RichTextBox
{
	/// <summary>
	/// Owner that supplies the data document, the status bar panel and the shared tooltip used by
	/// the handlers below.
	/// </summary>
	internal NBGGUICollection GuiParent;
	private XMLGUIComponent pMainGUI;
	private System.Windows.Forms.ContextMenu xHTMLContext;
	private System.Windows.Forms.MenuItem mnuValidate;
	private System.Windows.Forms.MenuItem mnuSep1;
	private System.Windows.Forms.MenuItem mnuCut;
	private System.Windows.Forms.MenuItem mnuCopy;
	private System.Windows.Forms.MenuItem mnuPaste;
	private System.Windows.Forms.MenuItem mnuSep2;
	private System.Windows.Forms.MenuItem mnuSelectAll;
	/// <summary>
	/// Node last loaded by SetItem; the Get methods replace it with their clone, so later calls
	/// work on that clone.
	/// </summary>
	internal XmlNode mDataNode = null;
	/// <summary>
	/// Written as an xmlns attribute on each imported element; since it starts empty, the attribute
	/// is added unless it is set to null.
	/// </summary>
	internal string NameSpace = "";

	internal NBGxhtmlTextBox(XMLGUIComponent pMain, NBGGUICollection pParent)
	{
		pMainGUI = pMain;
		GuiParent = pParent;

		this.WordWrap = false;
		this.Height = 300;
		this.Width = 300;

		this.xHTMLContext = new System.Windows.Forms.ContextMenu();
		this.mnuValidate = new System.Windows.Forms.MenuItem();
		this.mnuSep1 = new System.Windows.Forms.MenuItem();
		this.mnuCut = new System.Windows.Forms.MenuItem();
		this.mnuCopy = new System.Windows.Forms.MenuItem();
		this.mnuPaste = new System.Windows.Forms.MenuItem();
		this.mnuSep2 = new System.Windows.Forms.MenuItem();
		this.mnuSelectAll = new System.Windows.Forms.MenuItem();


		// Item order here is the order shown in the menu; the two "-" items become separators.
		this.xHTMLContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnuValidate
																					  ,this.mnuSep1
																					  ,this.mnuCut
																					  ,this.mnuCopy
																					  ,this.mnuPaste
																					  ,this.mnuSep2
																					  ,this.mnuSelectAll});
		// 
		// mnuValidate
		// 
		
		this.mnuValidate.Text = "Validate";
		this.mnuValidate.Click += new System.EventHandler(this.mnuValidate_Click);
		// 
		// mnuSep1
		// 
		this.mnuSep1.Text = "-";
		// 
		// mnuCut
		// 
		this.mnuCut.Text = "Cu&t";
		this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
		// 
		// mnuCopy
		// 
		this.mnuCopy.Text = "Cop&y";
		this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
		// 
		// mnuPaste
		// 
		this.mnuPaste.Text = "&Paste";
		this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
		// 
		// mnuSep2
		// 
		this.mnuSep2.Text = "-";
		// 
		// mnuSelectAll
		// 
		
		this.mnuSelectAll.Text = "Select &All";
		this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
	
		// Focus loss commits the text to the data document, and focus gain updates the status bar.
		this.LostFocus += new System.EventHandler(Txt_LostFocus);
		this.GotFocus += new System.EventHandler(Txt_GotFocus);
		this.MouseHover += new System.EventHandler(Txt_MouseHover);
		this.MouseDown += new System.Windows.Forms.MouseEventHandler(Txt_MouseDown);
	

	}	

	private void Txt_LostFocus(object sender, EventArgs e)
	{
		string strNode = this.Name;
		// A name such as "root_item_body" becomes the XPath "root/item/body", evaluated against
		// the data document.
		strNode = strNode.Replace("_","/");//XPath

		try
		{ 
			XmlNode pNode = null;
			if(this.Text.Length !=0)
			{
				XmlDocument textDoc = new XmlDocument();
				try
				{
					// Invalid XML shows the parser message and pulls focus back, so the data
					// document stays unchanged until the text parses.
					textDoc.LoadXml ( this.Text.Trim() );
				}
				catch(Exception exp)
				{
					MessageBox.Show( exp.Message, "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Focus();
					return;
				}
				// Only top-level nodes are walked; non-element ones such as comments or an XML
				// declaration fail the cast below and are skipped.
				XmlNodeList pList = textDoc.ChildNodes;
				XmlElement pDataNode = (XmlElement)GuiParent.mDataDocument.SelectSingleNode(strNode);
				if(pDataNode != null)
					pDataNode.RemoveAll();
				XmlElement pNewNode;
				XmlAttribute pAttr;
				foreach(XmlNode cnode in pList)
				{
					// ImportNode with deep set copies the element and its subtree into the data
					// document, which AppendChild requires.
					pNewNode = GuiParent.mDataDocument.ImportNode(cnode,true) as XmlElement;
					if(pNewNode != null)
					{
						if(NameSpace!=null)
						{
							pAttr = GuiParent.mDataDocument.CreateAttribute("xmlns");
							pAttr.InnerText = this.NameSpace;
							pNewNode.SetAttributeNode(pAttr);
						}
						pDataNode.AppendChild(pNewNode);
					}
				}
			}
			else
			{
				// An empty box clears the matching node instead of parsing anything.
				pNode = GuiParent.mDataDocument.SelectSingleNode(strNode);
				if(pNode!=null)
					pNode.RemoveAll();
			}
		}
		catch(Exception ex)
		{
			pMainGUI.setRunTimeErrorInfo(ex.Message);
		}
	}

	private void Txt_GotFocus(object sender, EventArgs e)
	{
		try
		{
			NBGxhtmlTextBox pText = (NBGxhtmlTextBox)sender;

			// For "root_item_body" the last underscore gives "body", so the status reads "Enter
			// body"; a name without an underscore gives -1 and keeps the whole name.
			int Index = pText.Name.LastIndexOf("_");
			string Name = pText.Name.Remove(0,Index+1);
			StringBuilder bldMessage = new StringBuilder();
			bldMessage.Append("Enter ");
			bldMessage.Append(Name);
			GuiParent.statusBarPanelInfo.Text = bldMessage.ToString();
		}
		catch(Exception ex)
		{
			pMainGUI.setRunTimeErrorInfo(ex.Message);
		}
	}

	private void Txt_MouseHover(object sender, EventArgs e)
	{
		// Clearing first drops tips left on any control by the shared tooltip.
		GuiParent.GUIToolTip.RemoveAll();
		GuiParent.GUIToolTip.SetToolTip(this,"Enter XML. Right click for more options");
	}

	private void mnuValidate_Click(object sender,EventArgs e)
	{
		// Only checks that the text parses; nothing is written to the data document.
		XmlDocument textDoc = new XmlDocument();
		try
		{
			textDoc.LoadXml ( this.Text.Trim() );
			MessageBox.Show( "No Errors", "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		catch(Exception exp)
		{
			MessageBox.Show( exp.Message, "XML Quik Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
			this.Focus();
			return;
		}
	}

	private void mnuCut_Click(object sender,EventArgs e)
	{
		this.Cut();
	}
	private void mnuCopy_Click(object sender,EventArgs e)
	{
		this.Copy();
	}
	private void mnuPaste_Click(object sender,EventArgs e)
	{
		this.Paste();
	}
	private void mnuSelectAll_Click(object sender,EventArgs e)
	{
		this.SelectAll();
	}

	private void Txt_MouseDown(object sender,MouseEventArgs e)
	{
		if(e.Button == System.Windows.Forms.MouseButtons.Right)
		{
			// Menu states are refreshed on each right-click before the menu is attached. Paste is
			// offered when the clipboard holds RTF-compatible data or plain text.
			if(this.CanPaste(DataFormats.GetFormat(DataFormats.Rtf)) || this.CanPaste(DataFormats.GetFormat(DataFormats.Text)))
				this.mnuPaste.Enabled = true;
			else
				this.mnuPaste.Enabled = false;
			
			// Cut and Copy need a selection, so both follow SelectionLength.
			if(this.SelectionLength>0)
				this.mnuCut.Enabled = true;
			else
				this.mnuCut.Enabled = false;

			if(this.SelectionLength>0)
				this.mnuCopy.Enabled = true;
			else
				this.mnuCopy.Enabled = false;

			this.ContextMenu = xHTMLContext;
		}
	}


	/// <summary>
	/// Shows the node's full markup including its own tags; a null node clears the box but keeps
	/// the previous mDataNode.
	/// </summary>
	internal void SetItem(XmlNode pNode)
	{
		
		try
		{   
			if(pNode!=null)
			{	
				mDataNode = pNode;
				this.Text = pNode.OuterXml;
			}
			else
				this.Text = "";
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
			// Setting InnerText to empty removes the node's children; with no node set this throws
			// and the catch reports it.
			mDataNode.InnerText = "";
			this.Text = "";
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
			// A shallow clone keeps the element and its attributes but no children; ResetItem then
			// clears the clone and the box, and the clone returned has no parent.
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
			// A deep clone keeps the content, and the box text is left as it is.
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
