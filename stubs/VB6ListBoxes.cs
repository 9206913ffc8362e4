// Stand-in for the VB6 compatibility controls DriveListBox and DirListBox
// (Microsoft.VisualBasic.Compatibility.VB6), which are not on these machines and not served.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
	/// <summary>
	/// Lists the machine's drives (on Linux its mount points); the chosen one is Drive.
	/// </summary>
	public class DriveListBox : ComboBox
	{
		public DriveListBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Items.AddRange(Directory.GetLogicalDrives());
			SelectedItem = System.IO.Path.GetPathRoot(Directory.GetCurrentDirectory());
		}

		public string Drive
		{
			get { return Text; }
		}
	}

	/// <summary>
	/// Lists the folders of Path, with ".." for the folder above; double-clicking a folder opens it.
	/// </summary>
	public class DirListBox : ListBox
	{
		string path;

		public DirListBox()
		{
			Path = Directory.GetCurrentDirectory();
		}

		public string Path
		{
			get { return path; }
			set
			{
				path = System.IO.Path.GetFullPath(value);
				Items.Clear();
				if (Directory.GetParent(path) != null)
					Items.Add("..");
				foreach (string folder in Directory.GetDirectories(path))
					Items.Add(System.IO.Path.GetFileName(folder));
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (SelectedItem != null)
				Path = System.IO.Path.Combine(path, (string)SelectedItem);
			base.OnDoubleClick(e);
		}
	}
}
