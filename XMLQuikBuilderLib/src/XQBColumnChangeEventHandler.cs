/*
 * Declares the handler signature that receives a sender and an XQBColumnChangeEventArgs.
 */
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
  public delegate void XQBColumnChangeEventHandler(object sender, XQBColumnChangeEventArgs e);
}
