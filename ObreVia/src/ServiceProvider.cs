/*
 * Gathers text and file helpers: reading a file, StreamReader or Stream into one string with "\n"
 * line ends, overwriting a file with text, turning an HTML file into XHTML through the TidyCOM
 * library, naming the Windows version, picking a numbered file name not yet taken, and writing an
 * XmlNode tree as tab-indented text. ConvertHTMLToXML takes its input from GetContentFromFile; the
 * other methods stand alone and share no state, so they can be called in any order.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;


namespace ObreVia
{
	/// <summary>
	/// Summary description for ServiceProvider.
	/// </summary>
	public class ServiceProvider
	{
		public ServiceProvider ()
		{
		}

		/// <summary>
		/// Rebuilds the text line by line, so "\r\n" and "\r" ends become "\n" and a "\n" also
		/// follows the last line; an empty file gives "".
		/// </summary>
		public string GetContentFromFile(string filename)
		{
			StringBuilder sbOut = new StringBuilder();
			sbOut.Length = 0;
			StreamReader streamReader=null;
			streamReader = new StreamReader(filename);
			streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
			StringBuilder line=null;
			while (streamReader.Peek()>-1) 
			{
				line=new StringBuilder();
				line.Append(streamReader.ReadLine());
				line.Append("\n");
				sbOut.Append(line.ToString());
			}
			streamReader.Close();
			return sbOut.ToString();
		}
		/// <summary>
		/// Same rebuilding on the caller's reader: the Seek rewinds its base stream to byte 0, and
		/// the final Close also closes that stream, so the caller can't read it again.
		/// </summary>
		public string GetContentFromFileSream(StreamReader r)
		{
			StringBuilder sbOut = new StringBuilder();
			sbOut.Length = 0;
			StreamReader streamReader=null;
			streamReader=r;
			streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
			StringBuilder line=null;
			while (streamReader.Peek()>-1) 
			{
				line=new StringBuilder();
				line.Append(streamReader.ReadLine());
				line.Append("\n");
				sbOut.Append(line.ToString());
			}
			streamReader.Close();
			return sbOut.ToString();
		}
		public void SaveContentToFile(string fileName, string Content)
		{
			// OpenWrite doesn't truncate, so deleting first keeps the tail of a longer old file
			// from surviving; File.Delete does nothing when the file is absent.
			File.Delete(fileName);
			FileStream fs = File.OpenWrite(fileName);
			using (StreamWriter sw = new StreamWriter(fs))
			{
				sw.Write(Content);
			}
			fs.Close();

		}
		/// <summary>
		/// The stream must be seekable or the Seek throws; it is read from its start whatever its
		/// position, and closing the reader also closes the caller's stream.
		/// </summary>
		public string GetContentFromStream(Stream fileStream)
		{
			StringBuilder sbOut = new StringBuilder();
			sbOut.Length = 0;
			StreamReader streamReader=null;
			streamReader = new StreamReader(fileStream);
			streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
			StringBuilder line=null;
			while (streamReader.Peek()>-1) 
			{
				line=new StringBuilder();
				line.Append(streamReader.ReadLine());
				line.Append("\n");
				sbOut.Append(line.ToString());
			}
			streamReader.Close();
			return sbOut.ToString();
		}

		/// <summary>
		/// Passes the file's text through Tidy in memory, asking for strict XHTML with an XML
		/// declaration, quoted ampersands and empty paragraphs dropped. Any failure shows a warning
		/// box and returns "", so "" marks failure to the caller.
		/// </summary>
		public string ConvertHTMLToXML(string HTMLFile)
		{
			string strOut="";
			try
			{
				

				string strHTMLInput=this.GetContentFromFile(HTMLFile);
				TidyCOM.TidyObjectClass Tidy = new TidyCOM.TidyObjectClass();
				Tidy.Options.Doctype = "strict";
				Tidy.Options.Clean = false;
				Tidy.Options.QuoteAmpersand = true;
				Tidy.Options.QuoteNbsp = false;
				Tidy.Options.DropEmptyParas = true;
				Tidy.Options.DropFontTags = false;
				Tidy.Options.OutputXhtml = true;
				Tidy.Options.AddXmlDecl = true;
				strOut=Tidy.TidyMemToMem(strHTMLInput);
			}
			catch(Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			

			return strOut;
		}

		/// <summary>
		/// Maps Environment.OSVersion to a name: on Win32NT, 5.0 gives 2000, 5.1 and higher minors
		/// give XP, major 4 or below gives NT 4. Any case no branch matches, such as Win32NT 6.x,
		/// returns "".
		/// </summary>
		public string GetOperatingSystemName() 
		{
			string aName = "";
			try
			{
				OperatingSystem osSystem;
				Version osVersion; 
				osSystem = Environment.OSVersion;
				osVersion = osSystem.Version;
				if (osSystem.Platform == PlatformID.Win32NT && 
					osVersion.Major == 5) 
				{
					if (osVersion.Minor > 0)
						aName = "Windows XP";
					else
						aName = "Windows 2000";
                
				}
				else if (osSystem.Platform == PlatformID.Win32NT && 
					osVersion.Major <= 4) 
				{
					aName = "Windows NT 4";
				}
				else if (osSystem.Platform == PlatformID.Win32Windows) 
				{
					// Win32Windows 4.10 gives 98, 4.90 gives ME, and minor 0 or a major below 4
					// gives 95.
					if (osVersion.Major >=4 && osVersion.Minor > 0) 
					{
						if (osVersion.Minor < 90 ) 
							aName = "Windows 98";
						else
							aName = "Windows ME";
					}
					else
						aName="Windows 95";
				}        
				else if (osSystem.Platform == PlatformID.Win32S) 
					aName = "Windows 32s"; 
			}
			catch(Exception)
			{
				return "";
			}
			

			return aName;
		}

		/// <summary>
		/// Counts the files in Path with the extension whose names start with SearchName, ignoring
		/// case, and returns the base name followed by count+1, or by the next number no file has
		/// yet. With "Doc.xml" and Doc1.xml and Doc2.xml present, this gives "Doc3.xml".
		/// </summary>
		public string GetNextOrderFileName(string Path, string SearchExtension, string SearchName)
		{
			
			string outName="";
			try
			{
				StringBuilder sbName = new StringBuilder();
				sbName.Append("*.");
				sbName.Append(SearchExtension);
			
				string[] fileNames=Directory.GetFiles(Path, sbName.ToString());
				// Only the base is matched, so "Doc.xml" becomes "Doc"; a name without a dot is
				// kept whole.
				int exPos = SearchName.LastIndexOf(".");
				if (exPos!=-1)
					SearchName=SearchName.Remove(exPos,(SearchName.Length-exPos));
				string sName = SearchName;
				string baseName=SearchName;
				// An empty base, as from "" or ".xml", becomes "Untitled", giving results like
				// "Untitled1.xml".
				if (sName.Length==0)
				{
					baseName="Untitled";
					sName = baseName;
				}
				
				sName=sName.ToUpper();
				int nSkipLength=sName.Length+SearchExtension.Length+2;
				int nMaxCount=1;
				string _fName;
				string _fileName;
				// Starting from 1, each listed file whose name is longer than the base and starts
				// with it, ignoring case, adds one. That includes the base file itself and names
				// such as "Docket.xml"; with Doc.xml and Doc2.xml present the count reaches 3.
				foreach (string fileName in fileNames)
				{
					_fName = System.IO.Path.GetFileName(fileName);
					_fileName="";
					if (_fName.Length>sName.Length)
					{
						_fileName=_fName.Substring(0,sName.Length);
						_fileName=_fileName.ToUpper();
						if (_fileName==sName)
							nMaxCount++;
					}

				}
				// With gaps in the numbering the count can hit a taken name, so it steps up; with
				// Doc2.xml and Doc3.xml the count 3 is taken and 4 gives "Doc4.xml".
				while (File.Exists(System.IO.Path.Combine(Path, baseName + nMaxCount + "." + SearchExtension)))
					nMaxCount++;

				sbName = new StringBuilder();
				sbName.Append(baseName);
				sbName.Append(nMaxCount.ToString());
				sbName.Append(".");
				sbName.Append(SearchExtension);
				
				
				outName = sbName.ToString();
			}
			catch(Exception)
			{
			}

			// Any exception, such as a missing directory, leaves outName as "".
			return outName;


		}

		/// <summary>
		/// Writes pNode and its subtree, indenting by Level-1 tabs (a node at Level 3 gets two) and
		/// recursing into children at Level+1. lastElem means the output still sits on an
		/// unfinished line after a start tag, so an element, doctype or comment first breaks the
		/// line.
		/// </summary>
		public void FormatXMLDOM(System.Xml.XmlNode pNode, int Level, bool lastElem, ref System.IO.StringWriter strFormatedXML)
		{
			string NodeName="";
			char TAB='\t';
			NodeName = pNode.Name;
			XmlNodeType nType = pNode.NodeType;
			StringBuilder sbNode = new StringBuilder();
			

			switch (nType)
			{
				case XmlNodeType.Element:
					if (lastElem)
						strFormatedXML.WriteLine(""); 
					for (int i=1; i < Level; i++) sbNode.Append(TAB);
					sbNode.Append("<");
					sbNode.Append(NodeName);
					// Each attribute is written as its own OuterXml after a space, so quoting and
					// escaping come from the DOM.
					if (pNode.Attributes!=null)
					{
						StringBuilder sbNodeAttr=new StringBuilder();
						foreach (XmlAttribute attr in pNode.Attributes)
						{
							sbNodeAttr.Append(" ");
							string strOuterAttr=attr.OuterXml;
							sbNodeAttr.Append(strOuterAttr);

						}
						sbNode.Append(sbNodeAttr.ToString());
						sbNode.Append(">");
					}
					
					

					// Leaves the start tag's line open, so a first child element starts a new line
					// and a childless element closes on this line, as in <a></a>.
					lastElem=true;
					strFormatedXML.Write(sbNode.ToString());
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Comment:
					lastElem=false;
					string strOuterXml = pNode.OuterXml;
					if (strOuterXml.Length>0)
					{
						if (nType==XmlNodeType.Comment || nType==XmlNodeType.CDATA)
						{
							if (lastElem) 
								strFormatedXML.WriteLine(""); 
							for (long i=1; i < Level; i++) sbNode.Append(TAB);
							sbNode.Append(strOuterXml);
						}
						else if (nType==XmlNodeType.Text)
						{
							strOuterXml.Trim();
							sbNode.Append(strOuterXml);
						}
						lastElem=true;
						// Text stays right after its parent's start tag and then ends the line, so
						// the parent's closing tag comes on the next line, indented.
						strFormatedXML.WriteLine(sbNode);
					}
					break;

				case XmlNodeType.DocumentType:
					string strOuter = pNode.OuterXml;
					if (lastElem)
						strFormatedXML.WriteLine(""); 
					for (long i=1; i < Level; i++) sbNode.Append(TAB);
					sbNode.Append(strOuter);
					strFormatedXML.WriteLine(sbNode);
					break;

				case XmlNodeType.XmlDeclaration:
					string strDeclaration = pNode.OuterXml;
					for (long i=1; i < Level; i++) sbNode.Append(TAB);
					sbNode.Append(strDeclaration);
					strFormatedXML.WriteLine(sbNode);
					break;

				case XmlNodeType.Whitespace:
					// A whitespace node adds at most one line break, and only when the output
					// doesn't already end in "\n".
					if (!strFormatedXML.GetStringBuilder().ToString().EndsWith("\n"))
						strFormatedXML.GetStringBuilder().Append("\r\n");
					break;

				default:
					break;
			}



			// Children go in document order; after the first, each gets lastElem false, since
			// element, comment and CDATA children end their output with a line break.
			XmlNode parentNode = pNode.FirstChild;
			XmlNode nextSibling=null;

			while(parentNode!=null) 
			{
				FormatXMLDOM(parentNode, Level+1, lastElem,ref strFormatedXML);
				lastElem=false;
				nextSibling=parentNode.NextSibling;
				parentNode=nextSibling;
			}
			// lastElem is still true here only for a childless element, whose closing tag then
			// follows the start tag unindented; otherwise it gets Level-1 tabs. The tag always
			// ends its line.
			if (nType==XmlNodeType.Element)
			{
				StringBuilder sbEndElem = new StringBuilder();
				if (lastElem == false)
				{
					for (int i=1;i<Level;i++) sbEndElem.Append(TAB);
				}
				sbEndElem.Append("</");
				sbEndElem.Append(NodeName);
				sbEndElem.Append(">");
				strFormatedXML.Write(sbEndElem.ToString());
				strFormatedXML.WriteLine("");

			}
			else if (nType==XmlNodeType.Document)
			{
				strFormatedXML.WriteLine("");
			}
			else if (nType==XmlNodeType.Comment)
			{
				strFormatedXML.WriteLine("");
			}
			else if (nType==XmlNodeType.CDATA)
			{
				strFormatedXML.WriteLine("");
			}
			else if (nType==XmlNodeType.Entity)
			{
				return;
			}
			else if (nType==XmlNodeType.ProcessingInstruction)
			{
				strFormatedXML.WriteLine("");
			}

				

		}

	}

}
