/*
 * Holds four Hashtable fields as static, assembly-internal state that any code in the library can
 * share.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Xml.Schema;

internal class TableRegistry
{
	internal static Hashtable ColumnTable;
	internal static Hashtable FileTable;
	internal static Hashtable EventTable;
	internal static Hashtable SettingTable;
}
