/*
 * A strip of navigation and editing buttons that steps through the repeated records of one group
 * box. It keeps a zero-based record index into the group box's mNodeList. First, Previous, Next,
 * Last and GoTo move that index, write "<group text> --> n" to the shared status bar, and load the
 * chosen XmlElement's child nodes and attributes into the group box's matching child controls.
 * New, Insert, Delete and Copy change the XML through the group box and then rebuild its node
 * list. Hover handlers set status text and tooltips, and leave handlers clear the status text; all
 * but the Find click report exceptions through pMainGUI.setRunTimeErrorInfo instead of rethrowing
 * them.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Text;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// It derives from GroupBox so the buttons and separators sit in a framed strip of 370 by 40;
	/// the records it navigates belong to mpGroupBox, not to this control.
	/// </summary>
	internal class RENVAREXControlBox : GroupBox
	{
		#region Variables
		/// <summary>
		/// Supplies statusBarPanelInfo and GUIToolTip, which every hover, leave and navigation
		/// method writes to.
		/// </summary>
		internal NBGGUICollection GuiParent;
		System.Windows.Forms.Button cmdFirst;
		System.Windows.Forms.Button cmdPrevious;
		System.Windows.Forms.Button cmdNext;
		System.Windows.Forms.Button cmdLast;
		System.Windows.Forms.Button cmdNew;
		System.Windows.Forms.Button cmdDelete;
		System.Windows.Forms.Button cmdFind;
		System.Windows.Forms.Button cmdInsert;
		System.Windows.Forms.Button cmdCopy;
		System.Windows.Forms.Button cmdGoTo;
		System.Windows.Forms.GroupBox Sep1;
		System.Windows.Forms.GroupBox Sep2;
		/// <summary>
		/// Receives every caught exception message, and also supplies the namespace manager used
		/// after a delete and the column count used when laying out the find dialog.
		/// </summary>
		XMLGUIComponent pMainGUI = null;
		/// <summary>
		/// A cap on the number of records that New can reach; 0 or less means no cap. For example,
		/// a value of 3 with 3 records makes New show a warning and stop.
		/// </summary>
		internal int mMaxOccursValue = 0;
		/// <summary>
		/// A zero-based position in mpGroupBox.mNodeList, shown to the user as mItemIndex + 1.
		/// Insert, Delete and Copy read the current record through it.
		/// </summary>
		internal int mItemIndex=0;
		/// <summary>
		/// Created empty in InitializeComponent. ArrangeGroupBoxComponents adds plain copies of the
		/// group's fields, and InsertControlButtons adds the Search and Close buttons.
		/// </summary>
		internal RENVAREXFindDialog FindDialog;
		/// <summary>
		/// The owning group box. Its mElement is the current record element and its mNodeList is
		/// the record set that every index here refers to.
		/// </summary>
		internal RENVAREXGroupBox mpGroupBox;
		#endregion

		//---------------------------------------------------------------------------------
		//
		// Construction
		//
		//---------------------------------------------------------------------------------
		// Called to create (and fully construct) a new instance of a RENVAREXControlBox
		//---------------------------------------------------------------------------------
		internal RENVAREXControlBox(XMLGUIComponent pMain,NBGGUICollection pParent,RENVAREXGroupBox parentGroupBox)
		{
			// The references are stored before InitializeComponent runs because its catch block
			// reports through pMainGUI, which must already be set.
			try
			{
				this.pMainGUI = pMain;
				this.GuiParent = pParent;
				this.mpGroupBox = parentGroupBox;
				this.InitializeComponent();
			}
			catch (Exception mError)
			{
				// If pMain itself is null, this call throws from inside the catch and the
				// exception leaves the constructor.
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//---------------------------------------------------------------------------------
		

		#region Private methods
		//---------------------------------------------------------------------------------
		//
		// InitializeComponent()
		//
		//---------------------------------------------------------------------------------
		// Called to create the individual components for a ControlBox.
		//---------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			try
			{
				this.FindDialog = new RENVAREXFindDialog();
				this.cmdFirst = new System.Windows.Forms.Button();
				this.cmdPrevious = new System.Windows.Forms.Button();
				this.cmdNext = new System.Windows.Forms.Button();
				this.cmdLast = new System.Windows.Forms.Button();
				this.cmdNew = new System.Windows.Forms.Button();
				this.cmdDelete = new System.Windows.Forms.Button();
				this.cmdFind = new System.Windows.Forms.Button();
				this.cmdInsert = new System.Windows.Forms.Button();
				this.cmdCopy = new System.Windows.Forms.Button();
				this.cmdGoTo = new System.Windows.Forms.Button();
				this.Sep1 = new System.Windows.Forms.GroupBox();
				this.Sep2 = new System.Windows.Forms.GroupBox();
				this.Controls.AddRange(new System.Windows.Forms.Control[] {this.cmdFirst,
																			  this.cmdPrevious,
																			  this.cmdNext,
																			  this.cmdLast,
																			  this.Sep1,
																			  this.cmdNew,
																			  this.cmdInsert,
																			  this.cmdDelete,
																			  this.cmdCopy,
																			  this.cmdGoTo,
																			  this.cmdFind,
																			  this.Sep2});
				// 
				// ControlBox
				// 
				this.Name = "ControlBox";
				this.ForeColor = System.Drawing.Color.Black;
				this.Size = new System.Drawing.Size(370,40);
				// 
				// cmdFirst
				//
				this.cmdFirst.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdFirst.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdFirst.Location = new System.Drawing.Point(8,13);
				this.cmdFirst.Name = "cmdFirst";
				this.cmdFirst.Size = new System.Drawing.Size(32,19);
				this.cmdFirst.Text = "<<";
				// 
				// cmdPrevious
				// 
				this.cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdPrevious.Location = new System.Drawing.Point(40,13);
				this.cmdPrevious.Name = "cmdPrevious";
				this.cmdPrevious.Size = new System.Drawing.Size(32,19);
				this.cmdPrevious.Text = "<";
				// 
				// cmdNext
				// 
				this.cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdNext.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdNext.Location = new System.Drawing.Point(72,13);
				this.cmdNext.Name = "cmdNext";
				this.cmdNext.Size = new System.Drawing.Size(32,19);
				this.cmdNext.Text = ">";
				// 
				// cmdLast
				// 
				this.cmdLast.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdLast.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdLast.Location = new System.Drawing.Point(104,13);
				this.cmdLast.Name = "cmdLast";
				this.cmdLast.Size = new System.Drawing.Size(32,19);
				this.cmdLast.Text = ">>";
				// 
				// Sep1
				// 
				this.Sep1.Location = new System.Drawing.Point(141,8);
				this.Sep1.Name = "Sep1";
				this.Sep1.Size = new System.Drawing.Size(3,24);
				this.Sep1.TabStop = false;
				// 
				// cmdNew
				// 
				this.cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdNew.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdNew.Location = new System.Drawing.Point(148,13);
				this.cmdNew.Name = "cmdNew";
				this.cmdNew.Size = new System.Drawing.Size(37,19);
				this.cmdNew.Text = "New";
				this.cmdNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// cmdInsert
				// 
				this.cmdInsert.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdInsert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdInsert.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdInsert.Location = new System.Drawing.Point(186,13);
				this.cmdInsert.Name = "cmdInsert";
				this.cmdInsert.Size = new System.Drawing.Size(34,19);
				this.cmdInsert.Text = "Ins";
				// 
				// cmdDelete
				// 
				this.cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdDelete.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdDelete.Location = new System.Drawing.Point(223,13);
				this.cmdDelete.Name = "cmdDelete";
				this.cmdDelete.Size = new System.Drawing.Size(34,19);
				this.cmdDelete.Text = "Delete";
				// 
				// cmdCopy
				// 
				this.cmdCopy.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdCopy.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F);
				this.cmdCopy.Location = new System.Drawing.Point(269,13);
				this.cmdCopy.Name = "cmdCopy";
				this.cmdCopy.Size = new System.Drawing.Size(44,19);
				this.cmdCopy.Text = "Copy";
				// 
				// cmdGoTo
				// 
				this.cmdGoTo.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdGoTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdGoTo.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F);
				this.cmdGoTo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
				this.cmdGoTo.Location = new System.Drawing.Point(317,13);
				this.cmdGoTo.Name = "cmdGoTo";
				this.cmdGoTo.Size = new System.Drawing.Size(44,20);
				this.cmdGoTo.Text = "GoTo";
				// 
				// Sep2
				// 
				this.Sep2.Location = new System.Drawing.Point(262,9);
				this.Sep2.Name = "Sep2";
				this.Sep2.Size = new System.Drawing.Size(3,24);
				this.Sep2.TabStop = false;
				// 
				// cmdFind
				// 
				this.cmdFind.Cursor = System.Windows.Forms.Cursors.Hand;
				this.cmdFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.cmdFind.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
				this.cmdFind.Location = new System.Drawing.Point(432,16);
				this.cmdFind.Name = "cmdFind";
				this.cmdFind.Size = new System.Drawing.Size(48,19);
				this.cmdFind.Text = "Find";
				//
				// Hook - Events
				//
				this.cmdFirst.Click +=new EventHandler(cmdFirst_Click);
				this.cmdFirst.MouseHover +=new EventHandler(cmdFirst_MouseHover);
				this.cmdFirst.MouseLeave +=new EventHandler(cmdFirst_MouseLeave);
				this.cmdPrevious.Click +=new EventHandler(cmdPrevious_Click);
				this.cmdPrevious.MouseHover +=new EventHandler(cmdPrevious_MouseHover);
				this.cmdPrevious.MouseLeave +=new EventHandler(cmdPrevious_MouseLeave);
				this.cmdNext.Click +=new EventHandler(cmdNext_Click);
				this.cmdNext.MouseHover +=new EventHandler(cmdNext_MouseHover);
				this.cmdNext.MouseLeave +=new EventHandler(cmdNext_MouseLeave);
				this.cmdLast.Click +=new EventHandler(cmdLast_Click);
				this.cmdLast.MouseHover +=new EventHandler(cmdLast_MouseHover);
				this.cmdLast.MouseLeave +=new EventHandler(cmdLast_MouseLeave);
				this.cmdNew.Click +=new EventHandler(cmdNew_Click);
				this.cmdNew.MouseHover +=new EventHandler(cmdNew_MouseHover);
				this.cmdNew.MouseLeave +=new EventHandler(cmdNew_MouseLeave);
				this.cmdInsert.Click +=new EventHandler(cmdInsert_Click);
				this.cmdInsert.MouseHover +=new EventHandler(cmdInsert_MouseHover);
				this.cmdInsert.MouseLeave +=new EventHandler(cmdInsert_MouseLeave);
				this.cmdDelete.Click +=new EventHandler(cmdDelete_Click);
				this.cmdDelete.MouseHover +=new EventHandler(cmdDelete_MouseHover);
				this.cmdDelete.MouseLeave +=new EventHandler(cmdDelete_MouseLeave);
				this.cmdCopy.Click +=new EventHandler(cmdCopy_Click);
				this.cmdCopy.MouseHover +=new EventHandler(cmdCopy_MouseHover);
				this.cmdCopy.MouseLeave +=new EventHandler(cmdCopy_MouseLeave);
				this.cmdGoTo.Click +=new EventHandler(cmdGoTo_Click);
				this.cmdGoTo.MouseHover +=new EventHandler(cmdGoTo_MouseHover);
				this.cmdGoTo.MouseLeave +=new EventHandler(cmdGoTo_MouseLeave);
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdFirst_MouseHover
		// 
		private void cmdFirst_MouseHover(object sender, System.EventArgs e)
		{
			// Shows the target of the First button in both the status bar and a tooltip. The
			// record number is always 1, whatever the count.
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "Click to view the First set of data";
				int mGoTo = 1;
				// RemoveAll clears every tooltip held by the shared GUIToolTip, so only the button
				// under the mouse keeps a tip.
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Go To Record - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdFirst, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdPrevious_MouseHover
		// 
		private void cmdPrevious_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// Previous and Next only set status text and set no tooltip.
				this.GuiParent.statusBarPanelInfo.Text = "Click to view the Previous set of data";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdNext_MouseHover
		// 
		private void cmdNext_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// The text is replaced by an empty string when the mouse leaves the button.
				this.GuiParent.statusBarPanelInfo.Text = "Click to view the Next set of data";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdLast_MouseHover
		// 
		private void cmdLast_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "Click to view the Last set of data";
				// The last record number equals the node count; with 5 records the tip reads "Go
				// To Record - 5", and with an empty list it reads 0.
				int mGoTo = this.mpGroupBox.mNodeList.Count;
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Go To Record - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdLast, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdNew_MouseHover
		// 
		private void cmdNew_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// The number shown is the current one-based position, mItemIndex + 1, not the node
				// count. With mItemIndex 2 the tip reads 3.
				this.GuiParent.statusBarPanelInfo.Text = "Click to create a new set of data";
				this.GuiParent.GUIToolTip.RemoveAll();
				int mGoTo = this.mItemIndex + 1;
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Total Records -"); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdNew, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdInsert_MouseHover
		// 
		private void cmdInsert_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "Click to insert a new set of data";
				// This follows the same rule as the New tooltip: the current position plus one,
				// under the "Total Records" label.
				int mGoTo = mItemIndex + 1;
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Total Records - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdInsert, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdDelete_MouseHover
		// 
		private void cmdDelete_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "Click to Delete the current set of data";
				// The Delete tooltip shows the position of the record that a click would remove.
				int mGoTo = this.mItemIndex + 1;
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Total Records - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdDelete, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdFind_MouseHover
		// 
		private void cmdFind_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// Only the status text is set here; no tooltip is set.
				this.GuiParent.statusBarPanelInfo.Text = "Click to Find a particular set of data";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdGoTo_MouseHover
		// 
		private void cmdGoTo_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// The GoTo tooltip again reports the current one-based position.
				this.GuiParent.statusBarPanelInfo.Text = "Click to Go to the particular set of data";
				int mGoTo = this.mItemIndex + 1;
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Total Records - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdGoTo, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdCopy_MouseHover
		// 
		private void cmdCopy_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// The Copy tooltip shows the position of the record that would be copied.
				this.GuiParent.statusBarPanelInfo.Text = "Click to copy the particular set of data to the next record";
				int mGoTo = this.mItemIndex + 1;
				this.GuiParent.GUIToolTip.RemoveAll();
				StringBuilder mMsg = new StringBuilder();
				mMsg.Append("Total Records - "); mMsg.Append(mGoTo.ToString());
				this.GuiParent.GUIToolTip.SetToolTip(this.cmdCopy, mMsg.ToString());
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdFirst_MouseLeave
		//
		private void cmdFirst_MouseLeave(object	sender, System.EventArgs e)
		{
			try
			{
				// Each leave handler only clears the status text. The tooltip set on hover stays
				// attached to the button until the next RemoveAll.
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdPrevious_MouseLeave
		//
		private void cmdPrevious_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdNext_MouseLeave
		//
		private void cmdNext_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdLast_MouseLeave
		//
		private void cmdLast_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdNew_MouseLeave
		//
		private void cmdNew_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdInsert_MouseLeave
		//
		private void cmdInsert_MouseLeave(object	sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdDelete_MouseLeave
		//
		private void cmdDelete_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdFind_MouseLeave
		//
		private void cmdFind_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdGoTo_MouseLeave
		//
		private void cmdGoTo_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// cmdCopy_MouseLeave
		//
		private void cmdCopy_MouseLeave(object	sender, System.EventArgs e)
		{
			try
			{
				this.GuiParent.statusBarPanelInfo.Text = "";
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdFirst_Click
		// 
		private void cmdFirst_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no current element there is no record set to move in, so a warning is shown
				// and the index is left unchanged.
				if(this.mpGroupBox.mElement == null)
				{
					MessageBox.Show("Cannot Move First","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				this.MoveFirstRecord();
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdPrevious_Click
		// 
		private void cmdPrevious_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Previous has the same guard. A null element stops the move before mItemIndex is
				// touched.
				if(this.mpGroupBox.mElement == null)
				{
					MessageBox.Show("Cannot Move Previous","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				this.MovePreviousRecord();
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdNext_Click
		// 
		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Next has the same guard. MoveNextRecord itself also refuses to pass the last
				// index.
				if(this.mpGroupBox.mElement == null)
				{
					MessageBox.Show("Cannot Move Next","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				this.MoveNextRecord();
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdLast_Click
		// 
		private void cmdLast_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Last has the same guard. MoveLastRecord jumps to index Count - 1.
				if(this.mpGroupBox.mElement == null)
				{
					MessageBox.Show("Cannot Move Last","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				this.MoveLastRecord();
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdNew_Click
		// 
		private void cmdNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The cap applies only when it is positive. For example, with a cap of 2 and 2
				// records the warning reads "Maximum Items Allowed = 2".
				if((this.mMaxOccursValue > 0) && (this.mpGroupBox.mNodeList.Count >= this.mMaxOccursValue))
				{
					StringBuilder mMsg = new StringBuilder();
					mMsg.Append("Maximum Items Allowed = "); mMsg.Append(mMaxOccursValue.ToString());
					MessageBox.Show(mMsg.ToString(),"XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);									
					return;
				}
				// The new set is created under the parent of the current element, so mElement must
				// be non-null here; otherwise ParentNode throws and the catch block reports it.
				XmlNode pNewGroup = this.CreateNewXmlGroup(this.mpGroupBox.mElement.ParentNode);
				// With no new set the current record stays as it is.
				if(pNewGroup == null)
					return;
				// The new node becomes the current element before RefreshNodeList, so the rebuilt
				// list is found from it.
				this.mpGroupBox.mElement = (XmlElement)pNewGroup;
				this.mpGroupBox.RefreshNodeList();
				if(this.mpGroupBox.mNodeList.Count > 0)
				{
					// The index points at the last node of the rebuilt list; with 4 nodes it
					// becomes 3. The status bar is not updated here.
					this.mItemIndex = this.mpGroupBox.mNodeList.Count-1;
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdInsert_Click
		// 
		private void cmdInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// XmlNodeList.Item returns null for an index outside the list, so a stale
				// mItemIndex ends the insert quietly.
				XmlNode pCurNode = this.mpGroupBox.mNodeList.Item(this.mItemIndex);
				if(pCurNode != null)
				{
					XmlNode pParentNode = pCurNode.ParentNode;
					if(pParentNode != null)
					{
						// The group box builds the new set from the current node under the same
						// parent. Only a non-null result triggers the reset and refresh;
						// mItemIndex is not changed.
						XmlNode pNewGotNode = mpGroupBox.InsertNewSetByCopy(pParentNode,pCurNode);
						if(pNewGotNode != null)
						{
							this.mpGroupBox.ResetChildren();
							this.mpGroupBox.RefreshNodeList();
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdDelete_Click
		// 
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When only one record is left, the node is kept in the document and only the
				// child controls are reset. This way the group's element is never removed
				// completely.
				if(this.mpGroupBox.mNodeList.Count == 1)
				{
					this.mpGroupBox.ResetChildren();
					return;
				}
				XmlNode pCurNode = this.mpGroupBox.mNodeList.Item(this.mItemIndex);
				if(pCurNode != null)
				{
					XmlNode pParentNode = pCurNode.ParentNode;
					if(pParentNode != null)
					{
						// RemoveChild returns the removed node, and a non-null result is required
						// before the current element and node list are rebuilt.
						XmlNode pReturnNode = pParentNode.RemoveChild(pCurNode);
						if(pReturnNode != null)
						{
							// A remaining item of the group becomes the current element, since the
							// removed node can no longer serve as the anchor for RefreshNodeList.
							this.mpGroupBox.mElement = (XmlElement)pParentNode.SelectSingleNode(pCurNode.Name, pMainGUI.mNameSpaceMgr);
							this.mpGroupBox.RefreshNodeList();
						}
						// The display is reloaded after the removal. At index 0, MoveFirstRecord
						// shows the record that was second; otherwise, deleting at index 2 moves
						// to index 1.
						if(this.mItemIndex == 0)this.MoveFirstRecord();
						else this.MovePreviousRecord();
					}
				}				
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdFind_Click
		// 
		private void cmdFind_Click(object sender, System.EventArgs e)
		{
			// Find has no try block; the click only shows this warning.
			MessageBox.Show("Feature under implementation","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		// 
		// cmdGoTo_Click
		// 
		private void cmdGoTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.mpGroupBox.mElement == null)
				{
					MessageBox.Show("Failed to GoTo","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				// The spin box is limited to 1 through the node count, so GoToRecord receives a
				// one-based position. The decimal value is converted to int.
				DlgCaptureItemNo mDlgCaptureItemNo = new DlgCaptureItemNo();
				mDlgCaptureItemNo.Text = "Go To...";
				mDlgCaptureItemNo.spinItemNo.Minimum = 1;
				mDlgCaptureItemNo.spinItemNo.Maximum = this.mpGroupBox.mNodeList.Count;
				if (mDlgCaptureItemNo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.GoToRecord(Convert.ToInt32(mDlgCaptureItemNo.spinItemNo.Value));					
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// cmdCopy_Click
		// 
		private void cmdCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlNode pCurNode = this.mpGroupBox.mNodeList.Item(this.mItemIndex);
				if(pCurNode != null)
				{
					XmlNode pParentNode = pCurNode.ParentNode;
					if(pParentNode != null)
					{
						// Like Insert, this uses the current node and its parent. Here the group
						// box's copy routine is used, and no ResetChildren follows it.
						XmlNode pNewGotNode = mpGroupBox.CopyExistingSetByCopy(pParentNode,pCurNode);
						if(pNewGotNode != null)
						{
							this.mpGroupBox.RefreshNodeList();
							// The confirmation appears only after a non-null copy and a list
							// refresh. The current index stays on the source record.
							MessageBox.Show("Data Copied","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// ArrangeGroupBoxComponents
		// 
		private void ArrangeGroupBoxComponents(RENVAREXGroupBox GroupBox)
		{
			try
			{
				// Layout state for the find dialog. mTop is the y of the current row and mLeft the
				// next x. mBottom is the y where the next row starts, growing by 25 each time a
				// row gets its first field. mTopOrgin is the lowest edge seen and is used to grow
				// the dialog height.
				int mTop = 15;
				int mBottom = 15;
				int mLeftOrgin = 10;
				int mLeft = mLeftOrgin;
				int mTopOrgin = 5;
				int mColCount = 0;
				// The enumerator is advanced once per loop pass, so it stays in step with the
				// index over the group's controls.
				IEnumerator mItems = GroupBox.Controls.GetEnumerator();
				mItems.Reset();
				for(int i=0; i < GroupBox.Controls.Count; i++)
				{
					mItems.MoveNext();
					// The match is on the exact runtime type name, so a subclass of these field
					// types would not match and would be skipped.
					string szXMLType = mItems.Current.GetType().Name;
					if(String.Compare(szXMLType,"RENVAREXLabelBox") == 0)
					{
						RENVAREXLabelBox pLabelBox = (RENVAREXLabelBox)mItems.Current;
						Label pNewLabel = new System.Windows.Forms.Label();
						this.FindDialog.Controls.Add(pNewLabel);
						pNewLabel.Text = pLabelBox.Text;
						pNewLabel.Left = mLeft;
						pNewLabel.Top = mTop;
						// Each field advances mLeft by its own width plus a gap: 10 pixels for
						// labels and combo boxes, and 15 for text boxes.
						mLeft = mLeft + pNewLabel.Width + 10;
						// Only the first field in a row sets the row's bottom edge and adds 25 to
						// mBottom. For example, mBottom goes from 15 to 40 for the first row and
						// from 40 to 65 for the second.
						if(mColCount == 0)
						{
							mTopOrgin = pNewLabel.Top + pNewLabel.Height + 5;
							mBottom = mBottom + 25;
						}
						mColCount = mColCount + 1;
					}
					else if(String.Compare(szXMLType,"RENVAREXTextBox") == 0)
					{
						RENVAREXTextBox pTextBox = (RENVAREXTextBox)mItems.Current;
						TextBox pNewTextBox = new System.Windows.Forms.TextBox();
						this.FindDialog.Controls.Add(pNewTextBox);
						pNewTextBox.Left = mLeft;
						pNewTextBox.Top = mTop;
						mLeft = mLeft + pNewTextBox.Width + 15;
						if(mColCount == 0)
						{
							// Unlike the label and combo box branches, no 5-pixel margin is added
							// below a text box.
							mTopOrgin = pNewTextBox.Top+ pNewTextBox.Height;
							mBottom = mBottom + 25;
						}
						mColCount = mColCount + 1;
					}
					else if(String.Compare(szXMLType,"RENVAREXComboBox") == 0)
					{
						RENVAREXComboBox pComboBox = (RENVAREXComboBox)mItems.Current;
						ComboBox pNewComboBox = new System.Windows.Forms.ComboBox();
						this.FindDialog.Controls.Add(pNewComboBox);
						pNewComboBox.Left = mLeft;
						pNewComboBox.Top = mTop;
						mLeft = mLeft + pNewComboBox.Width + 10;
						if(mColCount == 0)
						{
							mTopOrgin = pNewComboBox.Top + pNewComboBox.Height + 5;
							mBottom = mBottom + 25;
						}
						mColCount = mColCount + 1;
					}
					else if(String.Compare(szXMLType,"RENVAREXDateTime") == 0)
					{
						RENVAREXDateTime pvTimeControl = (RENVAREXDateTime)mItems.Current;
						DateTimePicker pNewTimeControl = new DateTimePicker();
						// The date picker gets a fixed width of 100 and sits 5 pixels lower than
						// the row's other fields.
						pNewTimeControl.Width = 100;
						this.FindDialog.Controls.Add(pNewTimeControl);
						pNewTimeControl.Left = mLeft;
						pNewTimeControl.Top = mTop + 5;
						// A date picker that is not first in its row closes the row. It sets
						// mColCount to the column limit, so the check below wraps to mBottom =
						// mTopOrgin + 15. A date picker that starts a row leaves mColCount
						// unchanged.
						if(mLeft != mLeftOrgin)
						{
							mTopOrgin = pNewTimeControl.Top + pNewTimeControl.Height + 5;
							mBottom = mTopOrgin + 15;
							mColCount = this.pMainGUI.NoOfElementColumns;
						}
						mLeft = mLeft + pNewTimeControl.Width + 10;
					}
					// Select next line
					if(mColCount >= this.pMainGUI.NoOfElementColumns)
					{
						mLeft = mLeftOrgin;
						mTop = mBottom;
						mColCount = 0;
					}
					// Arrange the Dialog Height, if increased.
					if(mTopOrgin > this.FindDialog.Height)this.FindDialog.Height = mTopOrgin;
				}
				// The width is fixed at 265 no matter how wide the rows grew.
				this.FindDialog.Width = 265;
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}

		//
		// InsertControlButtons()
		//
		private void InsertControlButtons()
		{
			// Both buttons are placed from the dialog's current height, so the fields must already
			// have set that height. The 55 added below makes room for the buttons.
			try
			{
				// Create Control Buttons
				RENVAREXButton cmdSearch = new RENVAREXButton(this.FindDialog,null);
				// Both buttons are created with the find dialog as their first argument and null
				// as the second.
				RENVAREXButton cmdClose = new RENVAREXButton(this.FindDialog,null);
				// Set Forecolor, just to avoid hidden characters.
				cmdSearch.ForeColor = System.Drawing.Color.Black;
				// The text color is forced to black on both buttons.
				cmdClose.ForeColor = System.Drawing.Color.Black;
				// Add new buttons
				cmdSearch.Name = "cmdFindDialogSearch";
				cmdSearch.Text = "Search";
				FindDialog.Controls.Add(cmdSearch);
				// The Search and Close buttons are found by these names, not by variable.
				cmdClose.Name = "cmdFindDialogClose";
				cmdClose.Text = "Close";
				FindDialog.Controls.Add(cmdClose);
				// Set Positions
				this.FindDialog.Height = this.FindDialog.Height + 55;
				// The top is Height - 2 * buttonHeight - 10. For example, a height of 200 grows to
				// 255, and a button height of 23 gives a top of 199.
				cmdSearch.Top = this.FindDialog.Height - (2 * cmdSearch.Height) - 10;
				cmdSearch.Left = (this.FindDialog.Width/2) - cmdSearch.Width - 10;
				cmdClose.Top = this.FindDialog.Height - (2 * cmdClose.Height) - 10;
				// Search ends 10 pixels left of the dialog's horizontal center, and Close starts
				// at the center. For example, the center is 132 for a width of 265.
				cmdClose.Left = (this.FindDialog.Width/2);
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		//
		// CreateNewXmlGroup()
		//
		//----------------------------------------------------------------------------------------
		private XmlNode CreateNewXmlGroup(XmlNode pParent)
		{
			try
			{
				// Returns null when the group box creates no set or when an exception is reported,
				// and the caller then keeps its current record.
				XmlNode pNewNode = this.mpGroupBox.CreateNewSetByCopy(pParent);
				if(pNewNode != null)
				{
					// The child controls are reset only when a node was actually created. The
					// caller then makes that node the current element.
					this.mpGroupBox.ResetChildren();
					return pNewNode;
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
			return null;
		}
		//
		// ProcessControlNavigation()
		//
		/// <summary> 
		/// This function changes the position and updates the flags
		/// depending on the New Postion. The function handles both Previous
		/// and Next type of movements.
		/// </summary>
		private void ProcessControlNavigation(XmlElement pNode)
		{
			// mElement is set before the controls are filled, so the group box's current element
			// matches the record on display. A null pNode (an index outside the list) throws at
			// ChildNodes, after mElement has already been set to null.
			try
			{
				this.mpGroupBox.mElement = pNode;
				// Child nodes are loaded first and attributes second. A control named like both an
				// element and an attribute therefore ends up holding the attribute.
				this.ProcessXmlNodeList(pNode.ChildNodes);
				this.ProcessXmlNodeList(pNode.Attributes);
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// ProcessXmlNodeList()
		// 
		private void ProcessXmlNodeList(XmlNodeList pList)
		{
			try
			{
				foreach (XmlNode itemNode in pList)
				{
					// Each node is matched to a child control by its Name. Nodes with no control
					// of that name are skipped.
					Control pCtrl = this.mpGroupBox.GetChildControl(itemNode.Name);
					if(pCtrl != null)
					{
						if(pCtrl is RENVAREXTextBox)
						{
							RENVAREXTextBox pTextBox = (RENVAREXTextBox)pCtrl;
							pTextBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXComboBox)
						{
							RENVAREXComboBox pComboBox = (RENVAREXComboBox)pCtrl;
							pComboBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXBooleanType)
						{
							RENVAREXBooleanType pBoolType = (RENVAREXBooleanType)pCtrl;
							pBoolType.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXGroupBox)
						{
							// A nested group has SetItem called first. If the nested group has its
							// own control box, MoveFirstRecord then reloads it from its own node
							// list.
							RENVAREXGroupBox pGroupBox = (RENVAREXGroupBox)pCtrl;
							RENVAREXControlBox pCtlBox = pGroupBox.GetControlBox();
							pGroupBox.SetItem(itemNode);
							if(pCtlBox != null)
							{
								pCtlBox.MoveFirstRecord();
							}
							else
							{
								// A nested group with no control box of its own is filled in
								// place, with names resolved against that inner group.
								this.ProcessXmlNodeListForInnerGroup(itemNode.ChildNodes,pGroupBox);
								this.ProcessXmlNodeListForInnerGroup(itemNode.Attributes,pGroupBox);
							}
						}
						else if(pCtrl is RENVAREXDateTime)
						{
							RENVAREXDateTime pDTime = (RENVAREXDateTime)pCtrl;
							pDTime.SetItem(itemNode);
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// ProcessXmlNodeList()
		// 
		private void ProcessXmlNodeList(XmlAttributeCollection pList)
		{
			try
			{
				// Attributes cannot contain elements, so this overload has no nested-group branch.
				foreach (XmlNode itemNode in pList)
				{
					Control pCtrl = this.mpGroupBox.GetChildControl(itemNode.Name);
					if(pCtrl != null)
					{
						if(pCtrl is RENVAREXTextBox)
						{
							RENVAREXTextBox pTextBox = (RENVAREXTextBox)pCtrl;
							pTextBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXComboBox)
						{
							RENVAREXComboBox pComboBox = (RENVAREXComboBox)pCtrl;
							pComboBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXBooleanType)
						{
							RENVAREXBooleanType pBoolType = (RENVAREXBooleanType)pCtrl;
							pBoolType.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXDateTime)
						{
							RENVAREXDateTime pDTime = (RENVAREXDateTime)pCtrl;
							pDTime.SetItem(itemNode);
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// ProcessXmlNodeListForInnerGroup()
		// 
		private void ProcessXmlNodeListForInnerGroup(XmlNodeList pList,RENVAREXGroupBox pGroupBox)
		{
			try
			{
				foreach (XmlNode itemNode in pList)
				{
					Control pCtrl = null;
					// A text node is looked up by its parent element's name, and the control
					// receives that parent element instead of the text node. This lets an
					// element's direct text fill the control named after the element.
					if(itemNode is XmlText){pCtrl = pGroupBox.GetChildControl(itemNode.ParentNode.Name);}
					else {pCtrl = pGroupBox.GetChildControl(itemNode.Name);}
					if(pCtrl != null)
					{
						if(pCtrl is RENVAREXTextBox)
						{
							RENVAREXTextBox pTextBox = (RENVAREXTextBox)pCtrl;
							if(itemNode is XmlText)pTextBox.SetItem(itemNode.ParentNode);
							else pTextBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXComboBox)
						{
							RENVAREXComboBox pComboBox = (RENVAREXComboBox)pCtrl;
							if(itemNode is XmlText)pComboBox.SetItem(itemNode.ParentNode);
							else pComboBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXBooleanType)
						{
							RENVAREXBooleanType pBoolType = (RENVAREXBooleanType)pCtrl;
							if(itemNode is XmlText)pBoolType.SetItem(itemNode.ParentNode);
							else pBoolType.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXGroupBox)
						{
							// The same rule applies at every depth. The recursion ends at groups
							// that have a control box or that have no matching nested groups.
							RENVAREXGroupBox pCGroupBox = (RENVAREXGroupBox)pCtrl;
							RENVAREXControlBox pCtlBox = pCGroupBox.GetControlBox();
							pCGroupBox.SetItem(itemNode);
							// Nested groups are handled as above, their child elements resolved
							// against the inner group.
							if(pCtlBox != null)pCtlBox.MoveFirstRecord();
							else 
							{
								this.ProcessXmlNodeListForInnerGroup(itemNode.ChildNodes,pCGroupBox);
								this.ProcessXmlNodeListForInnerGroup(itemNode.Attributes,pCGroupBox);
							}
						}
						else if(pCtrl is RENVAREXDateTime)
						{
							RENVAREXDateTime pDTime = (RENVAREXDateTime)pCtrl;
							if(itemNode is XmlText)pDTime.SetItem(itemNode.ParentNode);
							else pDTime.SetItem(itemNode);
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		// 
		// ProcessXmlNodeListForInnerGroup()
		// 
		private void ProcessXmlNodeListForInnerGroup(XmlAttributeCollection pList,RENVAREXGroupBox pGroupBox)
		{
			try
			{
				foreach (XmlNode itemNode in pList)
				{
					// Attributes of an inner group are matched against that inner group's
					// controls, not against mpGroupBox.
					Control pCtrl = pGroupBox.GetChildControl(itemNode.Name);
					if(pCtrl != null)
					{
						if(pCtrl is RENVAREXTextBox)
						{
							RENVAREXTextBox pTextBox = (RENVAREXTextBox)pCtrl;
							pTextBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXComboBox)
						{
							RENVAREXComboBox pComboBox = (RENVAREXComboBox)pCtrl;
							pComboBox.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXBooleanType)
						{
							RENVAREXBooleanType pBoolType = (RENVAREXBooleanType)pCtrl;
							pBoolType.SetItem(itemNode);
						}
						else if(pCtrl is RENVAREXDateTime)
						{
							RENVAREXDateTime pDTime = (RENVAREXDateTime)pCtrl;
							pDTime.SetItem(itemNode);
						}
					}
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		}
		#endregion

		#region Navigation
		// 
		// MoveFirstRecord()
		// 
		// Moves the navigator to the first record in the mpNodeList.
		//--------------------------------------------------------------------
		internal void MoveFirstRecord()
		{
			try
			{
				// The index is set to 0 even for an empty list. Item(0) then returns null, and the
				// resulting error is reported from ProcessControlNavigation.
				this.mItemIndex = 0;
				int mGoTo = this.mItemIndex + 1;
				// Update the count on the status bar panel
				StringBuilder mMesg = new StringBuilder();
				// The status bar reads the group's caption, an arrow and the one-based position.
				// For example, a group captioned Item shows "Item --> 1".
				mMesg.Append(mpGroupBox.Text); mMesg.Append(" --> "); mMesg.Append(mGoTo.ToString());
				GuiParent.statusBarPanelInfo.Text = mMesg.ToString();
				this.ProcessControlNavigation((XmlElement)this.mpGroupBox.mNodeList.Item(this.mItemIndex));
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		} // End of MoveFirstRecord()

		//
		// MoveNextRecord()
		//
		//------------------------------------------------------------------------------------
		internal void MoveNextRecord()
		{
			try
			{
				// The move happens only below the last index. For example, with 4 records and
				// index 3, nothing changes and the status bar is left as it was.
				if (this.mItemIndex < (this.mpGroupBox.mNodeList.Count - 1))
				{
					this.mItemIndex = this.mItemIndex + 1;
					
					if(this.mItemIndex >= this.mpGroupBox.mNodeList.Count)
					{
						return;
					}
					int mGoTo = mItemIndex+ 1;
					// Update the count on the status bar panel
					StringBuilder mMesg = new StringBuilder();
					mMesg.Append(mpGroupBox.Text); mMesg.Append(" --> "); mMesg.Append(mGoTo.ToString());
					GuiParent.statusBarPanelInfo.Text = mMesg.ToString();
					this.ProcessControlNavigation((XmlElement)this.mpGroupBox.mNodeList.Item(this.mItemIndex));
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		} //MoveNextRecord End
		//
		// MovePreviousRecord()
		//
		//------------------------------------------------------------------------------------		
		internal void MovePreviousRecord()
		{
			try
			{
				// At index 0 the method does nothing, so repeated Previous clicks stop at the
				// first record.
				if (this.mItemIndex > 0) 
				{
					// Set the Active item to that specified
					this.mItemIndex = this.mItemIndex - 1;
					
					int mGoTo = mItemIndex+ 1;
					// Update the count on the status bar panel
					StringBuilder mMesg = new StringBuilder();
					mMesg.Append(mpGroupBox.Text); mMesg.Append(" --> "); mMesg.Append(mGoTo.ToString());
					GuiParent.statusBarPanelInfo.Text = mMesg.ToString();
					
					this.ProcessControlNavigation((XmlElement)this.mpGroupBox.mNodeList.Item(this.mItemIndex));
				}
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		} //MovePreviousRecord End
		
		// 
		// MoveLastRecord()
		// 
		internal void MoveLastRecord()
		{
			try
			{
				// With an empty list the index becomes -1. Item(-1) returns null, and that case is
				// reported from ProcessControlNavigation.
				this.mItemIndex = this.mpGroupBox.mNodeList.Count - 1;
				
				// The displayed number is the count, which equals the new index plus one.
				int mGoTo = this.mpGroupBox.mNodeList.Count;
				// Update the count on the status bar panel
				StringBuilder mMesg = new StringBuilder();
				mMesg.Append(mpGroupBox.Text); mMesg.Append(" --> "); mMesg.Append(mGoTo.ToString());
				GuiParent.statusBarPanelInfo.Text = mMesg.ToString();
				
				// Display the data for the new current item in the array
				this.ProcessControlNavigation((XmlElement)this.mpGroupBox.mNodeList.Item(this.mItemIndex));
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		} // End of MoveLastRecord()
		//---------------------------------------------------
		// 
		// GoToRecord()
		// 
		internal void GoToRecord(int Pos)
		{
			try
			{
				// Only positions above the count are rejected here. The GoTo dialog's minimum of 1
				// supplies the lower bound for clicks.
				if(Pos > this.mpGroupBox.mNodeList.Count)
				{
					System.Windows.Forms.MessageBox.Show("Invalid Index","XML Quik Builder",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				// A one-based position becomes a zero-based index; for example, Pos 3 selects
				// Item(2).
				this.mItemIndex = Pos - 1;
				int mGoTo = this.mItemIndex + 1;
				// Update the count on the status bar panel
				StringBuilder mMesg = new StringBuilder();
				mMesg.Append(mpGroupBox.Text); mMesg.Append(" --> "); mMesg.Append(mGoTo.ToString());
				GuiParent.statusBarPanelInfo.Text = mMesg.ToString();
				// Display the data for the new current item in the array
				this.ProcessControlNavigation((XmlElement)this.mpGroupBox.mNodeList.Item(this.mItemIndex));
			}
			catch(Exception mError)
			{
				pMainGUI.setRunTimeErrorInfo (mError.Message);
			}
		} // End of GoToRecord()
		//---------------------------------------------------
		#endregion
	}
}
