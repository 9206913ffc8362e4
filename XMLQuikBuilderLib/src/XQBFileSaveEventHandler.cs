/*
 * Declares the handler signature that receives a sender and an XQBFileSaveEventArgs.
 */
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
  public delegate void XQBFileSaveEventHandler(object sender, XQBFileSaveEventArgs e);
}
