/*
 * Declares a validation-error event delegate and the internal contract that form controls follow
 * to be placed on a form and bound to an XML node.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ObreVia;

namespace XMLQuikBuilderLib
{
	public delegate void XQBValidationErrorEventHandler(Object sender, EventArgs e);

	internal interface INBGControl
	{
		XmlNode GetXmlDataNode();
		void SetXmlDataNode(XmlNode pNode);
		/// <summary>
		/// Layout values are passed by ref, so each placement advances the cursor that the next
		/// control reads.
		/// </summary>
		void SetLocation(ref int Left, ref int Top, ref int Height,  ref int TopPositionTracker, ref int ColumnStopCount);
        void SetToolTip(String strTooltip);
		void SetItem(XmlNode pNode);
		void ResetItem(XmlNode pNode);
		XmlNode GetDuplicateXmlNode(bool bDeepCopy);
        XmlNode ProcessControlData(XmlElement parentNode, XmlNodeType eControlType, string nodeName, string ElementNameSpace, NAMESPACE_TYPE ElementNSType, bool bCreateNode);
	}
}
