/*
 * Event data carrying a number of columns, fixed at construction.
 */
using System;

namespace XMLQuikBuilderLib
{
	public class XQBColumnChangeEventArgs : System.EventArgs
	{
		public readonly int NoOfColumns;

		public XQBColumnChangeEventArgs(int NoOfCols)
		{
			NoOfColumns = NoOfCols;
		}
	}
}
