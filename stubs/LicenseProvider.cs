// Stand-in for the maker's licence service (ObreVia.LicenseProvider), which can't be had here.
// As a stand-in for a licence server it always refuses: no licence is ever found, and the
// program ends after the message.
using System;
using System.Windows.Forms;

namespace ObreVia
{
	public class LicenseProvider
	{
		public string ProductCode = "";
		public string NetworkRegPath = "";
		public string NetworkRegKey = "";

		public void CheckLicense()
		{
			MessageBox.Show("No licence was found for " + ProductCode + ". Program cannot proceed.", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Environment.Exit(1);
		}
	}
}
