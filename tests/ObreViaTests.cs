using System;
using System.IO;
using System.Text;
using System.Xml;
using ObreVia;
using Xunit;

namespace XMLQuikBuilder.Tests
{
	public class ObreViaTests
	{
		static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "xqb-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void GetFileFromServerDownloadsFromLocalFtpServer()
		{
			// tests/run starts the FTP server on 127.0.0.1 and names its port and root folder
			string root = Environment.GetEnvironmentVariable("FTP_ROOT");
			int port = int.Parse(Environment.GetEnvironmentVariable("FTP_PORT"));
			string remote = Path.Combine(root, "pub" + Guid.NewGuid().ToString("N").Substring(0, 6));
			Directory.CreateDirectory(remote);
			File.WriteAllText(Path.Combine(remote, "data file.txt"), "line one\r\nline two\r\n");
			string local = NewFolder() + "/";

			MivaNorFTPTransfer ftp = new MivaNorFTPTransfer("127.0.0.1", port, "xqb", "secret");
			ftp.GetFileFromServer(Path.GetFileName(remote), "data file.txt", local);
			ftp.GetFileFromServer("", "missing.txt", local);
			ftp.CloseFTPConnection();

			Assert.Equal("line one\r\nline two\r\n", File.ReadAllText(local + "data file.txt"));
			Assert.False(File.Exists(local + "missing.txt"));
		}

		[Fact]
		public void FileInfoNodeParsesListingLines()
		{
			FileInfoNode file = new FileInfoNode("-rw-r--r--   1 owner    group        1234 Mar 05  2021 my notes.txt");
			Assert.True(file.Parse());
			Assert.False(file.IsDirectory);
			Assert.Equal("my notes.txt", file.Filename);
			Assert.Equal(1234, file.Size);
			Assert.Equal("3/5/2021 12:00 AM", file.Date);

			FileInfoNode dir = new FileInfoNode("drwxr-xr-x   2 owner    group        4096 Dec 13 15:42 pub");
			Assert.True(dir.Parse());
			Assert.True(dir.IsDirectory);
			Assert.Equal("pub", dir.Filename);
			Assert.EndsWith(" 3:42 PM", dir.Date);

			Assert.False(new FileInfoNode("total 8").Parse());
		}

		[Fact]
		public void ContentIsReadFromFilesAndStreamsAndSaved()
		{
			ServiceProvider provider = new ServiceProvider();
			string file = Path.Combine(NewFolder(), "content.txt");
			File.WriteAllText(file, "a much longer first text that is replaced");
			provider.SaveContentToFile(file, "one\r\ntwo");
			Assert.Equal("one\r\ntwo", File.ReadAllText(file));

			Assert.Equal("one\ntwo\n", provider.GetContentFromFile(file));
			Assert.Equal("one\ntwo\n", provider.GetContentFromStream(new MemoryStream(Encoding.ASCII.GetBytes("one\r\ntwo"))));
			Assert.Equal("one\ntwo\n", provider.GetContentFromFileSream(new StreamReader(file)));
		}

		[Fact]
		public void ConvertHTMLToXMLGivesWellFormedXhtml()
		{
			string file = Path.Combine(NewFolder(), "page.html");
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>A & B<br><p></p></body></html>");

			string xhtml = new ServiceProvider().ConvertHTMLToXML(file);

			Assert.StartsWith("<?xml", xhtml);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xhtml);
			Assert.Equal("html", doc.DocumentElement.LocalName);
			Assert.Contains("A &amp; B<br />", xhtml);
			Assert.DoesNotContain("<p></p>", xhtml);

			// text outside ASCII comes back as it was, whatever the locale (tests/run sets none)
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>Caf\u00e9 \u00d8kland \u2014 \u20ac</p></body></html>");
			Assert.Contains("<p>Caf\u00e9 \u00d8kland \u2014 \u20ac</p>", new ServiceProvider().ConvertHTMLToXML(file));

			// HTML tidy cannot mend gives "" and a warning that names tidy's error
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>x<o:p></o:p></p></body></html>");
			string warning = null;
			Gui.Run(() =>
			{
				Gui.Answer(box => { warning = MainWindowTests.Field<string>(box, "msgbox_text"); return Gui.Press(box, "OK"); });
				xhtml = new ServiceProvider().ConvertHTMLToXML(file);
			});
			Assert.Equal("", xhtml);
			Assert.Contains("<o:p> is not recognized", warning);
		}

		[Fact]
		public void GetNextOrderFileNameCountsExistingFiles()
		{
			ServiceProvider provider = new ServiceProvider();
			string folder = NewFolder();
			Assert.Equal("Doc1.xml", provider.GetNextOrderFileName(folder, "xml", "Doc.xml"));
			File.WriteAllText(Path.Combine(folder, "Doc1.xml"), "");
			File.WriteAllText(Path.Combine(folder, "doc2.xml"), "");
			File.WriteAllText(Path.Combine(folder, "Other.xml"), "");
			Assert.Equal("Doc3.xml", provider.GetNextOrderFileName(folder, "xml", "Doc.xml"));
			Assert.Equal("Untitled1.xml", provider.GetNextOrderFileName(folder, "xml", ".xml"));
		}

		[Fact]
		public void FormatXMLDOMIndentsElementsByLevel()
		{
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.LoadXml("<?xml version=\"1.0\"?><root a=\"1\"><child>text</child><!--note--><empty></empty></root>");
			StringWriter writer = new StringWriter();

			new ServiceProvider().FormatXMLDOM(doc, 0, false, ref writer);

			string[] lines = writer.ToString().Replace("\r", "").Split('\n');
			Assert.Equal("<?xml version=\"1.0\"?>", lines[0]);
			Assert.Equal("<root a=\"1\">", lines[1]);
			Assert.Equal("\t<child>text", lines[2]);
			Assert.Equal("\t</child>", lines[3]);
			Assert.Equal("\t<!--note-->", lines[4]);
		}
	}
}
