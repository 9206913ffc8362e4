/*
 * A right-aligned label, 130 by 25 at the start, coloured with pMain.OtherColor;
 * NBGGUICollection.AddControl recolours it when it labels an attribute.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXLabelBox.
	/// </summary>
	internal class RENVAREXLabelBox:Label
	{
		private XMLGUIComponent pMainGUI;
		internal RENVAREXLabelBox(XMLGUIComponent pMain)
		{
			try 
			{
				if (pMain == null)
					throw new System.ArgumentNullException();
				this.Height = 25;
				this.Width = 130;
				this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.SendToBack();
				pMainGUI = pMain;
				this.ForeColor = pMain.OtherColor;
			}
			catch(Exception exceptionObj)
			{
				pMainGUI.setRunTimeErrorInfo(exceptionObj.Message);
			}
		}
	}
}
