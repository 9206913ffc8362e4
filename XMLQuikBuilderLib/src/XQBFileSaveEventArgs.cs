/*
 * Event data carrying a saved file's name; an empty name throws ArgumentNullException.
 */
using System;

namespace XMLQuikBuilderLib
{
	public class XQBFileSaveEventArgs : System.EventArgs
	{
		public readonly string FileName;

		public XQBFileSaveEventArgs(string fName)
		{
			if(fName.Length == 0)
			{
				throw new ArgumentNullException();
			}
			FileName = fName;
		}
	}
}
