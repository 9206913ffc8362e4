using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXStatusBarPanel.
	/// </summary>
	internal class RENVAREXStatusBarPanel:StatusBarPanel
	{
		/// <summary>
		/// Adds nothing to StatusBarPanel, but gives this component its own distinct panel type.
		/// </summary>
		internal RENVAREXStatusBarPanel()
		{
		}
	}
}
