/*
 * Declares one static Hashtable shared process-wide, which is null until assigned.
 */
using System.Collections;

internal class FtpCommandTable
{
	internal static Hashtable Commands;
}
