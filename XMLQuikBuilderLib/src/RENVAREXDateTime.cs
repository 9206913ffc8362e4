/*
 * Binds a date picker to one XML node and keeps that node's text as a year-month-day string with a
 * zero-padded month and day. SetItem attaches the node, fills empty text from the picker, and
 * loads the stored text into the picker. Leaving the control and ResetItem both write the picked
 * date back. The display pattern comes from the culture whose English name matches the main
 * component's Culture, while the stored pattern stays fixed. The two GetXmlNode methods swap the
 * bound node for a clone, so later writes go to that clone.
 */
using System;
using Microsoft.Win32;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

namespace XMLQuikBuilderLib
{
	internal class RENVAREXDateTime : DateTimePicker
	{
		/// <summary>
		/// Owning collection: its status bar, tooltip and saved flag are changed by the event
		/// handlers.
		/// </summary>
		internal NBGGUICollection GuiParent;
		/// <summary>
		/// Bound node; stays null until SetItem is called, and any write before then throws and is
		/// only reported.
		/// </summary>
		internal XmlNode mDataNode;
		private XMLGUIComponent pMainGUI;

		internal RENVAREXDateTime(XMLGUIComponent pMain, NBGGUICollection pParent)
		{
			try
			{
				pMainGUI = pMain;
				GuiParent = pParent;
				base.Height = 25;
				base.Width = 100;
				// The pattern is year-month-day unless a culture below matches, which replaces it
				// with that culture's short date pattern.
				base.Format = DateTimePickerFormat.Custom;
				base.CustomFormat = "yyyy-MM-dd";
				string pCulture = pMain.Culture;
				CultureInfo[] pAllCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
				foreach(CultureInfo pInfo in pAllCultures)
				{
					// Every culture with a matching English name overwrites the pattern, so the
					// last match in the list wins.
					if(pInfo.EnglishName == pMain.Culture)
					{
						base.CustomFormat = pInfo.DateTimeFormat.ShortDatePattern;
					}
				}
				base.Enter += new EventHandler(DateTime_Enter);
				base.LostFocus += new EventHandler(DateTime_LostFocus);
				base.MouseHover += new EventHandler(RENVAREXDateTime_MouseHover);
				base.ValueChanged +=new EventHandler(RENVAREXDateTime_ValueChanged);
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		private void DateTime_Enter(object sender, EventArgs e)
		{
			try
			{
				GuiParent.statusBarPanelInfo.Text = "Select a Date  ";
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		private void RENVAREXDateTime_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Any change, including one made by SetItem loading a value, marks the
				// collection's data as unsaved.
				GuiParent.mDataSaved=false;
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		private void RENVAREXDateTime_MouseHover(object sender, EventArgs e)
		{
			try
			{
				// Cleared first so the tooltip shows only this control's current text and culture.
				GuiParent.GUIToolTip.RemoveAll();
				StringBuilder vToolTip = new StringBuilder();
				vToolTip.Append(this.Text);
				vToolTip.Append("  Culture - ");
				vToolTip.Append(pMainGUI.Culture);
				GuiParent.GUIToolTip.SetToolTip(this, vToolTip.ToString());
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		private void DateTime_LostFocus(object sender, EventArgs e)
		{
			try
			{
				string vMonth = "";
				string vDay = "";
				StringBuilder vSb = null;
				// Pads to two digits: month 3 becomes "03" and day 5 becomes "05". The year is
				// appended as is.
				if(base.Value.Month.ToString().Length == 1)
				{
					vSb = new StringBuilder();
					vSb.Append("0");
					vSb.Append(base.Value.Month.ToString());
					vMonth = vSb.ToString();
				}
				else
				{
					vMonth = base.Value.Month.ToString();
				}
				if(base.Value.Day.ToString().Length == 1)
				{
					vSb = new StringBuilder();
					vSb.Append("0");
					vSb.Append(base.Value.Day.ToString());
					vDay = vSb.ToString();
				}
				else
				{
					vDay = base.Value.Day.ToString();
				}
				vSb = new StringBuilder();
				vSb.Append(base.Value.Year);
				vSb.Append("-");
				vSb.Append(vMonth);
				vSb.Append("-");
				vSb.Append(vDay);
				// Replaces the node's whole content with the date text.
				mDataNode.InnerText = vSb.ToString();	
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		/// <summary>
		/// Writes the picker's current value into the bound node in the same format as leaving the
		/// control does.
		/// </summary>
		internal void ResetItem()
		{
			try
			{
				string vMonth = "";
				string vDay = "";
				StringBuilder vSb = null;
				if(base.Value.Month.ToString().Length == 1)
				{
					vSb = new StringBuilder();
					vSb.Append("0");
					vSb.Append(base.Value.Month.ToString());
					vMonth = vSb.ToString();
				}
				else
				{
					vMonth = base.Value.Month.ToString();
				}
				if(base.Value.Day.ToString().Length == 1)
				{
					vSb = new StringBuilder();
					vSb.Append("0");
					vSb.Append(base.Value.Day.ToString());
					vDay = vSb.ToString();
				}
				else
				{
					vDay = base.Value.Day.ToString();
				}
				vSb = new StringBuilder();
				vSb.Append(base.Value.Year);
				vSb.Append("-");
				vSb.Append(vMonth);
				vSb.Append("-");
				vSb.Append(vDay);
				mDataNode.InnerText = vSb.ToString();
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		internal void SetItem(XmlNode pNode)
		{
			try
			{
				mDataNode = pNode;
				StringBuilder vSb = null;
				// An empty node gets the picker's current date so that the exact parse below has
				// text to read.
				if(mDataNode.InnerText.Length == 0)
				{
					string vMonth = "";
					string vDay = "";
					if(base.Value.Month.ToString().Length == 1)
					{
						vSb = new StringBuilder();
						vSb.Append("0");
						vSb.Append(base.Value.Month.ToString());
						vMonth = vSb.ToString();
					}
					else
					{
						vMonth = base.Value.Month.ToString();
					}
					if(base.Value.Day.ToString().Length == 1)
					{
						vSb = new StringBuilder();
						vSb.Append("0");
						vSb.Append(base.Value.Day.ToString());
						vDay = vSb.ToString();
					}
					else
					{
						vDay = base.Value.Day.ToString();
					}
					vSb = new StringBuilder();
					vSb.Append(base.Value.Year);
					vSb.Append("-");
					vSb.Append(vMonth);
					vSb.Append("-");
					vSb.Append(vDay);
					mDataNode.InnerText = vSb.ToString();
				}
				// The stored text is year-month-day, not the display pattern, so it is read as such.
				this.Value = DateTime.ParseExact(mDataNode.InnerText, "yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
			}
		}

		internal XmlNode GetXmlNode()
		{
			try
			{
				// A shallow clone keeps the element and its attributes but drops its children.
				// ResetItem then fills it with the picked date.
				XmlNode vNode = mDataNode.CloneNode(false);
				mDataNode = vNode;
				ResetItem();
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
				// On failure the caller gets null, and the bound node may already be the clone.
				return null;
			}
			return mDataNode;
		}

		internal XmlNode GetXmlNodeWithData()
		{
			try
			{
				// A deep clone keeps the existing text. The control is then bound to the copy, so
				// the node it returns receives later edits.
				XmlNode vNode = mDataNode.CloneNode(true);
				mDataNode = vNode;
			}
			catch(Exception pExp)
			{
				pMainGUI.setRunTimeErrorInfo(pExp.Message);
				return null;
			}
			return mDataNode;
		}



	}
}
