using System;
using Microsoft.Win32;

namespace XMLQuikBuilder
{
	public class RENVAREXRegistry
	{
		public RENVAREXRegistry()
		{
		}

		/// <summary>
		/// Writes under HKEY_LOCAL_MACHINE, creating the key when it is missing.
		/// </summary>
		public void setRegistryKeyValue(string KeyName, string KeyValue)
		{
			RegistryKey ThisRegKey = Registry.LocalMachine.CreateSubKey ( "SOFTWARE\\DradaTor\\XMLQuikBuilder\\1.1");

			ThisRegKey.SetValue(KeyName, KeyValue);
			
			ThisRegKey.Close();
		}

		/// <summary>
		/// If the key is missing it is created. A missing value makes GetValue return null and
		/// ToString throw, so the catch stores an empty string. A first read of any name returns ""
		/// and leaves that value saved.
		/// </summary>
		public string getRegistryKeyValue(string KeyName)
		{
			RegistryKey ThisRegKey;
			try
			{
				ThisRegKey = Registry.LocalMachine.OpenSubKey ( "SOFTWARE\\DradaTor\\XMLQuikBuilder\\1.1",true); 
			}
			catch (System.Security.SecurityException)
			{
				// A user who may not write reads the value as it stands; a missing one is ""
				using (RegistryKey ReadOnlyKey = Registry.LocalMachine.OpenSubKey ( "SOFTWARE\\DradaTor\\XMLQuikBuilder\\1.1"))
					return ReadOnlyKey == null ? "" : ReadOnlyKey.GetValue(KeyName, "").ToString();
			}
			
			if(ThisRegKey == null)
			{
				Registry.LocalMachine.CreateSubKey("SOFTWARE\\DradaTor\\XMLQuikBuilder\\1.1").Close();
				ThisRegKey = Registry.LocalMachine.OpenSubKey ( "SOFTWARE\\DradaTor\\XMLQuikBuilder\\1.1",true);
			}

			string KeyValue = "";

			try
			{
				KeyValue = ThisRegKey.GetValue(KeyName).ToString();
			}
			catch(Exception)
			{
				ThisRegKey.SetValue(KeyName, "");
				KeyValue = ThisRegKey.GetValue(KeyName).ToString();
			}

			ThisRegKey.Close();

			return KeyValue;
		}
	}
}
