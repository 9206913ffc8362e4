using System;
using System.Text;

namespace ObreVia
{
	/// <summary>
	/// Summary description for FileInfoNode.
	/// </summary>
	internal class FileInfoNode
	{
		private DateTime dt;
		private string permissions;
		private string owner;
		private string group;
		private string month;
		private string day;
		private string filename;
		private string time;
		private string date;
		private string list;
		private long	 size;
		private int inode;
		private int year;
		private bool autoAppend;
		private bool autoResume;
		private bool isDir;
		internal FileInfoNode(string theList)
		{
			this.list = theList;
		}
		internal bool Parse()
		{
			string oStr = this.list;
			// A line must split into at least 16 pieces on single spaces, padding runs included,
			// before it is tried as a listing entry.
			string[] oChars = oStr.Split(Convert.ToChar(" "));
			if (oChars.Length < 16)
				return false;

			string[] toks = new string[9];

			// Takes the first eight space-separated fields, then drops the run of spaces after
			// each one. Whatever is left becomes the file name, so names with spaces stay whole.
			for (int x=0; x<8; x++)
			{
				toks[x] = list.Substring(0, list.IndexOf(" "));
				list = list.Remove(0, list.IndexOf(" "));
				while (list.IndexOf(" ") == 0)
					list = list.Remove(0, 1);
			}
			time="";
      
			permissions = toks[0];
			
				// A Unix mode string such as "drwxr-xr-x" has exactly 10 characters; anything else
				// is treated as a header or total line.
				if (permissions.Length!=10)
					return false; //NOT A File/Dir attrib string

				if (permissions.StartsWith("d"))
					this.isDir=true;
				else
					this.isDir=false;

				// A non-numeric inode or size throws FormatException out of Parse instead of
				// returning false.
				inode = Convert.ToInt32(toks[1]);  //int
				owner = toks[2];    //string
				group = toks[3];    //string
				size = Convert.ToInt64(toks[4]);      //long
				month = toks[5];    //month
				day = toks[6];     //day
				int hour = 0;       
				string min="00";
				string ITSPM="AM";

				// Unix listings show "HH:MM" for recent files and a year for older ones. With a
				// year, the time stays 12:00 AM.
				if (toks[7].IndexOf(":") == -1)
				{
					//The year supplied is the file's year
					year = Convert.ToInt32(toks[7]);
				}
				else
				{
					// The file's year is the server's year, or the one before (below),
					// because a time was supplied
					year = System.DateTime.Now.Year; 
					time = toks[7];  
					hour = Convert.ToInt32(time.Substring(0, time.IndexOf(":")));
					min=time.Substring(time.IndexOf(":")+1);
				}
				

				filename = list; //remainding string
            
				StringBuilder oDate=null;
				oDate=new StringBuilder();
				
				//make date object then parse out month m/d/year
				//
				oDate.Append(month);
				oDate.Append(" "); //space
				oDate.Append(day);
				oDate.Append(" ");
				oDate.Append(year); //current year or later
				//
				//strutc date
				dt = System.DateTime.Parse(oDate.ToString());
				// A time is shown only for the last months, so a date after today is last year's
				if (time.Length > 0 && dt > System.DateTime.Now)
					dt = dt.AddYears(-1);
				year = dt.Year;
				

				//create date string m/d/year starting from original format
				//
				oDate=new StringBuilder();
				oDate.Append(this.dt.Month);
				oDate.Append("/");
				oDate.Append(this.dt.Day);
				oDate.Append("/");
				oDate.Append(year);
				
				date = oDate.ToString(); //date str to add to listview column in m/d/y

				//create string HH:SS AM/PM
				if (hour >= 12) // military time
				{
					ITSPM = "PM" ;//set conversion
					hour-=12;//convert to regular time
				}
				if (hour == 0)
					hour = 12;

				//add to date (append time)
				//
				oDate=new StringBuilder();
				oDate.Append(date);
				oDate.Append(" ");
				oDate.Append(hour);
				oDate.Append(":");
				oDate.Append(min);
				oDate.Append(" ");
				oDate.Append(ITSPM);
				date=oDate.ToString();
            
			
			return true;
		}
		
		internal bool IsDirectory
		{
			get { return this.isDir;}

		}
		internal string Permissions
		{
			get{return permissions;}
		}
		internal string Owner
		{
			get{return owner;}
		}

		internal string Group
		{
			get{return group;}
		}
		internal string Date
		{
			get{return date;}
		}
		internal string Filename
		{
			get{return filename;}
		}
		internal long Size
		{
			get{return size;}
		}
	}//END Dir Class
}
