/*
 * Tests the ObreVia FTP client and its service helpers in three ways: against an FTP server
 * started outside the tests and located through FTP_ROOT and FTP_PORT, against small scripted
 * servers built here on TcpListener, and against temp files. The interactive loop FtpCmdBuilder is
 * driven by swapping Console.In for a scripted reader. Its file dialogs are answered through Gui,
 * and Console.In is restored in a finally block so later tests read the real input. Every test
 * makes uniquely named folders, so tests can share the server root without clashing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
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
			// A six-character slice of a new GUID names the folder. The sibling folder with a "b"
			// suffix is reached later through an absolute path.
			string remote = Path.Combine(root, "pub" + Guid.NewGuid().ToString("N").Substring(0, 6));
			string other = remote + "b";
			Directory.CreateDirectory(remote);
			Directory.CreateDirectory(other);
			File.WriteAllText(Path.Combine(remote, "data file.txt"), "line one\r\nline two\r\n");
			File.WriteAllText(Path.Combine(other, "other.txt"), "other");
			// A trailing slash is added because the asserts join file names to these folders by
			// plain concatenation.
			string local = NewFolder() + "/";
			string again = NewFolder() + "/";

			// The constructor connects and logs in, as ControlConnectionClosedMidLineEndsInError
			// shows by failing inside it.
			MivaNorFTPTransfer ftp = new MivaNorFTPTransfer("127.0.0.1", port, "xqb", "secret");
			// a missing file before any listing, then a file gone since the last listing
			ftp.GetFileFromServer("", "missing.txt", local);
			ftp.GetFileFromServer(Path.GetFileName(remote), "data file.txt", local);
			File.Delete(Path.Combine(remote, "data file.txt"));
			// The file is now gone from the server, so this call must leave "again" without a
			// copy.
			ftp.GetFileFromServer("", "data file.txt", again);
			// an absolute folder is not joined to the current one
			ftp.GetFileFromServer("/" + Path.GetFileName(other), "other.txt", again);
			ftp.CloseFTPConnection();

			Assert.Equal("line one\r\nline two\r\n", File.ReadAllText(local + "data file.txt"));
			Assert.False(File.Exists(local + "missing.txt"));
			Assert.False(File.Exists(again + "data file.txt"));
			Assert.Equal("other", File.ReadAllText(again + "other.txt"));
		}

		[Fact]
		public void FtpCommandsSendFilesAndChangeFolders()
		{
			string root = Environment.GetEnvironmentVariable("FTP_ROOT");
			int port = int.Parse(Environment.GetEnvironmentVariable("FTP_PORT"));
			string name = "up" + Guid.NewGuid().ToString("N").Substring(0, 6);
			Directory.CreateDirectory(Path.Combine(root, name + "a"));
			// the target folder holds more than one entry already
			Directory.CreateDirectory(Path.Combine(root, name));
			File.WriteAllText(Path.Combine(root, name, "one.txt"), "1");
			File.WriteAllText(Path.Combine(root, name, "two.txt"), "2");
			string local = Path.Combine(NewFolder(), "upload.txt");
			File.WriteAllText(local, "sent\r\n");

			MivaNorFTPTransfer ftp = new MivaNorFTPTransfer("127.0.0.1", port, "xqb", "secret");
			// With a 10-second timeout, a reply that never comes fails the test rather than
			// hanging it.
			MainWindowTests.Field<Socket>(ftp, "ctrlConn").ReceiveTimeout = 10000;
			// The later "get one.txt" has its save cancelled, so no one.txt may appear in the
			// working folder. Clearing it first makes that assert meaningful.
			File.Delete("one.txt");
			TextReader input = Console.In;
			// cancelled picks for queuesend and send, a relative and an absolute cd, then a send
			// and a get whose save is cancelled
			Console.SetIn(new StringReader("queuesend\nsend\ncd " + name + "a\ncd /" + name + "\nsend\nget one.txt\nexit\n"));
			try
			{
				Gui.Run(() =>
				{
					// One answer per dialog, in the order the script opens them: the queuesend and
					// first send pickers are cancelled, the second send picks the local file, and
					// the save for get is cancelled.
					Gui.Answer(dialog => Gui.Press(dialog, "Cancel"), dialog => Gui.Press(dialog, "Cancel"), dialog => ProjectTests.OpenFile(dialog, local), dialog => Gui.Press(dialog, "Cancel"));
					// Runs on the Gui thread because each command can open a modal dialog. It
					// reads the script from Console.In until "exit".
					MainWindowTests.Call(ftp, "FtpCmdBuilder");
				});
			}
			finally
			{
				Console.SetIn(input);
			}

			// The upload lands in the folder reached by "cd /" plus the folder name, so the
			// absolute cd took effect after the relative one.
			Assert.Equal("sent\r\n", File.ReadAllText(Path.Combine(root, name, "upload.txt")));
			Assert.False(File.Exists("one.txt"));
		}

		/// <summary>
		/// A scripted FTP server on 127.0.0.1 that takes each passive data connection before it
		/// answers the transfer command, and so answers with 125; gives the bytes uploaded.
		/// </summary>
		static Task<string> DataConnectionOpenServer(out int port)
		{
			// Port 0 lets the system choose a free port, which is read back once the listener has
			// started.
			TcpListener control = new TcpListener(IPAddress.Loopback, 0);
			control.Start();
			port = ((IPEndPoint)control.LocalEndpoint).Port;
			return Task.Run(() =>
			{
				using (Socket client = control.AcceptSocket())
				using (StreamReader reader = new StreamReader(new NetworkStream(client)))
				{
					TcpListener passive = null;
					string stored = null;
					Action<string> reply = text => client.Send(Encoding.ASCII.GetBytes(text + "\r\n"));
					reply("220 ready");
					// Handles one verb per line until QUIT. Any arguments after the first space
					// are ignored.
					for (string verb; (verb = reader.ReadLine().Split(' ')[0]) != "QUIT";)
					{
						if (verb == "PASV")
						{
							passive = new TcpListener(IPAddress.Loopback, 0);
							passive.Start();
							int data = ((IPEndPoint)passive.LocalEndpoint).Port;
							// The data port is sent as its high and low bytes; for example, 50000
							// becomes 195,80, since 195 × 256 + 80 = 50000.
							reply("227 Entering Passive Mode (127,0,0,1," + data / 256 + "," + data % 256 + ")");
						}
						else if (verb == "LIST" || verb == "STOR")
						{
							// The data connection is accepted before the reply is sent, which is
							// why the reply is 125 rather than 150.
							using (Socket data = passive.AcceptSocket())
							{
								reply("125 Data connection already open");
								if (verb == "STOR")
									stored = new StreamReader(new NetworkStream(data)).ReadToEnd();
							}
							reply("226 Transfer complete");
						}
						else
							reply(verb == "PWD" ? "257 \"/\" is the current directory" : verb == "USER" ? "331 Password" : "200 OK");
					}
					reply("221 Goodbye");
					// After QUIT the control listener stops, so the task finishes and gives back
					// what was stored.
					control.Stop();
					return stored;
				}
			});
		}

		[Fact]
		public void SendUploadsWhenDataConnectionIsAlreadyOpen()
		{
			int port;
			Task<string> server = DataConnectionOpenServer(out port);
			string local = Path.Combine(NewFolder(), "upload.txt");
			File.WriteAllText(local, "sent\r\n");

			MivaNorFTPTransfer ftp = new MivaNorFTPTransfer("127.0.0.1", port, "xqb", "secret");
			MainWindowTests.Field<Socket>(ftp, "ctrlConn").ReceiveTimeout = 10000;
			TextReader input = Console.In;
			Console.SetIn(new StringReader("send\nexit\n"));
			try
			{
				Gui.Run(() =>
				{
					Gui.Answer(dialog => ProjectTests.OpenFile(dialog, local));
					MainWindowTests.Call(ftp, "FtpCmdBuilder");
				});
			}
			finally
			{
				Console.SetIn(input);
			}

			// Result blocks until the scripted server has seen QUIT, so the upload has finished by
			// the time it is compared.
			Assert.Equal("sent\r\n", server.Result);
		}

		[Fact]
		public void ControlConnectionClosedMidLineEndsInError()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// The peer sends a greeting cut off before its line end and then closes the
			// connection.
			Task.Run(() => { using (Socket peer = listener.AcceptSocket()) peer.Send(Encoding.ASCII.GetBytes("220 Wel")); });

			// The constructor runs on a task so that a hang cannot block the test; the wait below
			// allows at most 10 seconds.
			Task<MivaNorFTPTransfer> client = Task.Run(() => new MivaNorFTPTransfer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "xqb", "secret"));

			Assert.True(((IAsyncResult)client).AsyncWaitHandle.WaitOne(10000));
			// The task's fault is an AggregateException, and the SocketException is its inner
			// exception.
			Assert.IsType<SocketException>(client.Exception.InnerException);
			listener.Stop();
		}

		[Fact]
		public void FileInfoNodeParsesListingLines()
		{
			FileInfoNode file = new FileInfoNode("-rw-r--r--   1 owner    group        1234 Mar 05  2021 my notes.txt");
			Assert.True(file.Parse());
			Assert.False(file.IsDirectory);
			Assert.Equal("my notes.txt", file.Filename);
			Assert.Equal(1234, file.Size);
			// A listing line with a year has no time, so the time part is midnight.
			Assert.Equal("3/5/2021 12:00 AM", file.Date);

			FileInfoNode dir = new FileInfoNode("drwxr-xr-x   2 owner    group        4096 Dec 13 15:42 pub");
			Assert.True(dir.Parse());
			Assert.True(dir.IsDirectory);
			Assert.Equal("pub", dir.Filename);
			// A line with a time instead of a year gives a 12-hour clock: 12:05 stays 12:05 PM,
			// and 13:05 becomes 1:05 PM.
			Assert.EndsWith(" 3:42 PM", dir.Date);
			FileInfoNode noon = new FileInfoNode("-rw-r--r--   1 owner    group        1234 Jan 02 12:05 a.txt");
			Assert.True(noon.Parse());
			Assert.EndsWith(" 12:05 PM", noon.Date);
			FileInfoNode one = new FileInfoNode("-rw-r--r--   1 owner    group        1234 Jan 02 13:05 a.txt");
			Assert.True(one.Parse());
			Assert.EndsWith(" 1:05 PM", one.Date);

			// The "total" header line of a listing is not a file entry.
			Assert.False(new FileInfoNode("total 8").Parse());
		}

		[Fact]
		public void ContentIsReadFromFilesAndStreamsAndSaved()
		{
			ServiceProvider provider = new ServiceProvider();
			string file = Path.Combine(NewFolder(), "content.txt");
			// The text written first is longer than the saved content, so the assert shows the
			// save leaves no tail of the old text.
			File.WriteAllText(file, "a much longer first text that is replaced");
			provider.SaveContentToFile(file, "one\r\ntwo");
			Assert.Equal("one\r\ntwo", File.ReadAllText(file));

			// All three readers join lines with "\n" and end with "\n" even when the input has
			// "\r\n" and no final newline.
			Assert.Equal("one\ntwo\n", provider.GetContentFromFile(file));
			Assert.Equal("one\ntwo\n", provider.GetContentFromStream(new MemoryStream(Encoding.ASCII.GetBytes("one\r\ntwo"))));
			Assert.Equal("one\ntwo\n", provider.GetContentFromFileSream(new StreamReader(file)));
		}

		[Fact]
		public void ConvertHTMLToXMLGivesWellFormedXhtml()
		{
			string file = Path.Combine(NewFolder(), "page.html");
			// The input has an unclosed br, an unclosed p and a bare ampersand, so tidying it must
			// close, escape and drop elements.
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>A & B<br><p></p></body></html>");

			string xhtml = new ServiceProvider().ConvertHTMLToXML(file);

			Assert.StartsWith("<?xml", xhtml);
			XmlDocument doc = new XmlDocument();
			// With no resolver, LoadXml does not fetch the DOCTYPE the output may carry.
			doc.XmlResolver = null;
			doc.LoadXml(xhtml);
			Assert.Equal("html", doc.DocumentElement.LocalName);
			Assert.Contains("A &amp; B<br />", xhtml);
			// The empty paragraph is dropped.
			Assert.DoesNotContain("<p></p>", xhtml);

			// text outside ASCII comes back as it was, whatever the locale (tests/run sets none)
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>Caf\u00e9 \u00d8kland \u2014 \u20ac</p></body></html>");
			Assert.Contains("<p>Caf\u00e9 \u00d8kland \u2014 \u20ac</p>", new ServiceProvider().ConvertHTMLToXML(file));

			// HTML tidy cannot mend gives "" and a warning that names tidy's error
			File.WriteAllText(file, "<html><head><title>T</title></head><body><p>x<o:p></o:p></p></body></html>");
			string warning = null;
			Gui.Run(() =>
			{
				// The warning text comes from the message box's private msgbox_text field. This
				// runs under Gui because the box is modal.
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
			// Three .xml files exist, but only Doc1.xml and doc2.xml match the base name, the
			// second despite its lower case, so the next name is Doc3.xml.
			Assert.Equal("Doc3.xml", provider.GetNextOrderFileName(folder, "xml", "Doc.xml"));
			// with a gap in the numbers the next name is one no file has
			File.WriteAllText(Path.Combine(folder, "Doc3.xml"), "");
			File.Delete(Path.Combine(folder, "Doc1.xml"));
			// Two matching files, doc2.xml and Doc3.xml, remain, and the answer skips the taken
			// Doc3.xml and gives Doc4.xml.
			Assert.Equal("Doc4.xml", provider.GetNextOrderFileName(folder, "xml", "Doc.xml"));
			// An empty base name falls back to Untitled.
			Assert.Equal("Untitled1.xml", provider.GetNextOrderFileName(folder, "xml", ".xml"));
		}

		[Fact]
		public void FormatXMLDOMIndentsElementsByLevel()
		{
			XmlDocument doc = new XmlDocument();
			// With whitespace preserved, the only layout in the output is the one FormatXMLDOM
			// adds.
			doc.PreserveWhitespace = true;
			doc.LoadXml("<?xml version=\"1.0\"?><root a=\"1\"><child>text</child><!--note--><empty></empty></root>");
			StringWriter writer = new StringWriter();

			// The walk starts at level 0 and writes into the writer passed by reference.
			new ServiceProvider().FormatXMLDOM(doc, 0, false, ref writer);

			string[] lines = writer.ToString().Replace("\r", "").Split('\n');
			Assert.Equal("<?xml version=\"1.0\"?>", lines[0]);
			Assert.Equal("<root a=\"1\">", lines[1]);
			// Each level indents one tab. Text stays on its element's line, and the end tag goes
			// on its own line at the same indent.
			Assert.Equal("\t<child>text", lines[2]);
			Assert.Equal("\t</child>", lines[3]);
			Assert.Equal("\t<!--note-->", lines[4]);
		}
	}
}
