using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using ObreVia;

namespace XMLQuikBuilderLib
{
	/// <summary>
	/// Summary description for RENVAREXRegistry.
	/// </summary>
	internal class RENVAREXRegistry
	{
		internal RENVAREXRegistry()
		{

		}
		/// <summary>
		/// Writes a string value under the component's key in HKEY_LOCAL_MACHINE, creating the key
		/// when it is missing. Any failure, such as no write access, is ignored.
		/// </summary>
		internal void setRegistryKeyValue(string KeyName,string KeyValue)
		{
			try 
			{
				RegistryKey pXMLQuikBuilderRegistryKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.0");
				pXMLQuikBuilderRegistryKey.SetValue(KeyName,KeyValue);
				pXMLQuikBuilderRegistryKey.Close();
			}
			catch
			{}
		}
		/// <summary>
		/// Creates the key when it is absent. A missing value is stored as an empty string, so
		/// unknown names return "".
		/// </summary>
		internal string getRegistryKeyValue(string KeyName)
		{
			RegistryKey pXMLQuikBuilderRegistryKey;
			try
			{
				pXMLQuikBuilderRegistryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.0",true);
			}
			catch (System.Security.SecurityException)
			{
				// A user who may not write reads the value as it stands; a missing one is ""
				using (RegistryKey pReadOnlyKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.0"))
					return pReadOnlyKey == null ? "" : pReadOnlyKey.GetValue(KeyName, "").ToString();
			}
			if (pXMLQuikBuilderRegistryKey == null)
			{
				Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.0").Close();
				pXMLQuikBuilderRegistryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.0",true);
			}
			string output = "";
			try 
			{
				output = pXMLQuikBuilderRegistryKey.GetValue(KeyName).ToString();
			}
			catch(Exception)
			{
				pXMLQuikBuilderRegistryKey.SetValue(KeyName,"");
				output = pXMLQuikBuilderRegistryKey.GetValue(KeyName).ToString();
			}
			pXMLQuikBuilderRegistryKey.Close();

			return output;
		}
	}
}
