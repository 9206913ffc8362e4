/*
 * Exercises the main window's project commands: new, open, close, the recent list, new data files,
 * the file tree, preferences, the bug report link and the samples tab. xUnit makes a new instance
 * for each test, so the constructor gives every test its own temp folder. Dialogs are answered by
 * queuing Gui.Answer calls in the order they will open; PickFolder and OpenFile act as the user
 * would. Several flows end at the form generator's edition dialog, which is answered with OK.
 * Registry values are shared by all tests, so some tests reset a value before making the window or
 * restore it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic.Compatibility.VB6;
using Xunit;
using static XMLQuikBuilder.Tests.MainWindowTests;

namespace XMLQuikBuilder.Tests
{
	public class ProjectTests
	{
		/// <summary>
		/// A fresh folder for each test instance holds its projects and data files.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "xqb-" + Guid.NewGuid().ToString("N"));

		public ProjectTests()
		{
			Directory.CreateDirectory(folder);
		}

		/// <summary>
		/// Picks a folder in the folder picker as a person does: opens its parent, double-clicks it.
		/// </summary>
		static bool PickFolder(Form picker, string path)
		{
			// The picker holds exactly one DirListBox; Single throws otherwise.
			DirListBox folders = picker.Controls.OfType<DirListBox>().Single();
			folders.Path = Path.GetDirectoryName(path);
			folders.SelectedItem = Path.GetFileName(path);
			// Opening the parent, selecting the child and double-clicking it enters the child
			// folder. Press then returns whether OK was enabled.
			Call(folders, "OnDoubleClick", EventArgs.Empty);
			return Gui.Press(picker, "OK");
		}

		/// <summary>
		/// Types a file name into the open file dialog and opens it.
		/// </summary>
		internal static bool OpenFile(Form dialog, string path)
		{
			// Types into the editable combo box and skips drop-down lists, whose text cannot be
			// typed.
			dialog.Controls.OfType<ComboBox>().First(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
			return Gui.Press(dialog, "Open");
		}

		/// <summary>
		/// A project written as New Project writes it, with a data folder holding one data file.
		/// </summary>
		string Project(string name)
		{
			string data = Path.Combine(folder, name + "-data");
			Directory.CreateDirectory(data);
			File.WriteAllText(Path.Combine(data, name + ".xml"), "<Order/>");
			string prj = Path.Combine(folder, name + ".prj");
			// The folder paths end with a backslash, as the .prj stores them. The schema path
			// resolves against the working directory.
			File.WriteAllText(prj, "<ProjectInformation><ProjectName>" + name + "</ProjectName><ProjectDirectory>" + folder + "\\</ProjectDirectory><DataFileLocations>" + data + "\\</DataFileLocations><SchemaFile>" + Path.GetFullPath("data/order.xsd") + "</SchemaFile></ProjectInformation>");
			return prj;
		}

		static bool OK(Form box)
		{
			return Gui.Press(box, "OK");
		}

		static string[] Tree(SchemeApp app)
		{
			// Lists the names under the tree's first root node, which are the project's data
			// files.
			return app.ApptreeView.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
		}

		[Fact]
		public void NewProjectWritesProjectAndOpensGenerator()
		{
			Gui.Run(() =>
			{
				// The recent list starts empty, so the single project added lands in Recent3, as
				// checked at the end.
				Registry("RecentNo", "");
				SchemeApp app = NewMainWindow();
				bool generator = false;
				string project = Path.Combine(folder, "shop");
				string data = Path.Combine(project, "data");
				Directory.CreateDirectory(data);
				// a folder that can't be made is reported and no project is made
				string file = Path.Combine(folder, "file.txt");
				// A plain file stands where a parent folder should be, so the project folder
				// cannot be created.
				File.WriteAllText(file, "");
				Exception failure = null;
				string warning = null;
				Gui.Answer(
					dialog =>
					{
						Field<TextBox>(dialog, "txtProjectName").Text = "Shop";
						Field<TextBox>(dialog, "txtProjectFolder").Text = Path.Combine(file, "sub");
						Field<TextBox>(dialog, "txtDataFileLocations").Text = data;
						Field<TextBox>(dialog, "txtSchemaFile").Text = Path.GetFullPath("data/order.xsd");
						// A throwing Create is caught, and the dialog is cancelled so the flow can
						// go on. A null failure afterwards shows the error was reported in a box,
						// not thrown.
						try { return Gui.Press(dialog, "Create"); } catch (Exception e) { failure = e; dialog.DialogResult = DialogResult.Cancel; return true; }
					},
					box => { warning = Field<string>(box, "msgbox_text"); return OK(box); });
				Field<MenuItem>(app, "mnuFileNew").PerformClick();
				Assert.Null(failure);
				Assert.NotNull(warning);
				Assert.Equal("", app.SchemaProjectInfo.GetProjectName());

				Gui.Answer(
					dialog => { Field<TextBox>(dialog, "txtProjectName").Text = "Shop"; Field<Button>(dialog, "cmdFolder").PerformClick(); return true; },
					picker => PickFolder(picker, project),
					dialog => { Field<Button>(dialog, "cmdDataFile").PerformClick(); return true; },
					picker => PickFolder(picker, data),
					dialog => { Field<TextBox>(dialog, "txtSchemaFile").Text = Path.GetFullPath("data/order.xsd"); return Gui.Press(dialog, "Create"); },
					edition => { generator = true; return Gui.Press(edition, "OK"); });
				// This file is written after the data folder exists and before the project is
				// created; the tree then lists it.
				File.WriteAllText(Path.Combine(data, "old.xml"), "<Order/>");
				Field<MenuItem>(app, "mnuFileNew").PerformClick();
				// the form generator was started and stops at its own edition check
				Assert.True(generator);

				XmlDocument prj = new XmlDocument();
				prj.Load(Path.Combine(project, "Shop.prj"));
				Assert.Equal("Shop", prj.DocumentElement["ProjectName"].InnerText);
				Assert.Equal(Path.GetFullPath("data/order.xsd"), prj.DocumentElement["SchemaFile"].InnerText);
				// StartsWith is used because the stored folders carry a trailing separator.
				Assert.StartsWith(data, prj.DocumentElement["DataFileLocations"].InnerText);
				Assert.StartsWith(project, prj.DocumentElement["ProjectDirectory"].InnerText);
				TreeNode root = app.ApptreeView.Nodes[0];
				Assert.Equal(new[] { "old.xml" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text));
				Assert.Equal("DradaTor XML Quik Builder v1.6 - Shop", app.Text);
				Assert.EndsWith("Shop.prj", new RENVAREXRegistry().getRegistryKeyValue("Recent3"));
				app.Dispose();
			});
		}
	
		[Fact]
		public void OpenProjectReadsPrjAndCloseProjectClears()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				string prj = Project("Alpha");
				string other = Path.Combine(folder, "notes.txt");
				File.WriteAllText(other, "x");

				// a file that is not a .prj is refused
				Gui.Answer(dialog => OpenFile(dialog, other), OK);
				Field<MenuItem>(app, "mnuFileOpen").PerformClick();
				Assert.Equal("", app.SchemaProjectInfo.GetProjectName());

				Gui.Answer(dialog => OpenFile(dialog, prj), OK);
				Field<MenuItem>(app, "mnuFileOpen").PerformClick();
				Assert.Equal("Alpha", app.SchemaProjectInfo.GetProjectName());
				Assert.EndsWith("Alpha", app.Text);
				Assert.Equal(new[] { "Alpha.xml" }, Tree(app));

				// a second project while one is open is refused
				bool refused = false;
				// With a project open, only a refusal box appears and no file dialog opens.
				Gui.Answer(box => { refused = true; return OK(box); });
				Field<MenuItem>(app, "mnuFileOpen").PerformClick();
				Assert.True(refused);

				Field<MenuItem>(app, "mnuFileClose").PerformClick();
				Assert.Equal("", app.SchemaProjectInfo.GetProjectName());
				Assert.Equal("DradaTor XML Quik Builder v1.6", app.Text);
				Assert.Equal("No Project Opened", app.ApptreeView.Nodes[0].Text);
				// Closing the project puts the placeholder entry back in the exception list.
				Assert.Equal("No Errors Detected", app.lstException.Items[0].Text);

				// a project whose data folder is gone opens with an empty tree
				string gone = Project("Gone");
				Directory.Delete(Path.Combine(folder, "Gone-data"), true);
				// Opening a project shows a box, answered here as in the other tests.
				Gui.Answer(OK);
				Call(app, "OpenProject", gone);
				Assert.Empty(Tree(app));
				Assert.True(Field<MenuItem>(app, "mnuRefresh").Enabled);
				app.Dispose();
			});
		}

		[Fact]
		public void RecentProjectsRotateAndOpen()
		{
			Gui.Run(() =>
			{
				Registry("RecentNo", "");
				SchemeApp app = NewMainWindow();
				string[] projects = { Project("One"), Project("Two"), Project("Three"), Project("Four") };
				foreach (string prj in projects)
					Call(app, "AddRecentFileList", prj);
				RENVAREXRegistry registry = new RENVAREXRegistry();
				// After four adds, the fourth project is in Recent3, the second in Recent2 and the
				// third in Recent1.
				Assert.Equal(projects[3], registry.getRegistryKeyValue("Recent3"));
				Assert.Equal(projects[1], registry.getRegistryKeyValue("Recent2"));
				Assert.Equal(projects[2], registry.getRegistryKeyValue("Recent1"));

				Field<MenuItem>(app, "mnuFileRecent").PerformSelect();
				// The Popup handler sets which recent items are visible; it is invoked directly
				// after the menu is selected.
				Call(app, "mnuFileRecent_Popup", app, EventArgs.Empty);
				MenuItem recent = Field<MenuItem>(app, "mnuFileRecent2");
				Assert.True(recent.Visible);
				Assert.False(Field<MenuItem>(app, "mnuFileRecentNo").Visible);
				Gui.Answer(OK);
				recent.PerformClick();
				Assert.Equal("Two", app.SchemaProjectInfo.GetProjectName());
				app.Dispose();
			});
		}

		[Fact]
		public void NewDataFileNeedsOpenProject()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				int refusals = 0;
				// Without a project, both the menu item and toolbar button 0 are refused, once
				// each.
				Gui.Answer(box => { refusals++; return OK(box); }, box => { refusals++; return OK(box); });
				Field<MenuItem>(app, "mnuFileDataFile").PerformClick();
				Call(app, "AppToolBar_ButtonClick", app.AppToolBar, new ToolBarButtonClickEventArgs(app.AppToolBar.Buttons[0]));
				Assert.Equal(2, refusals);

				Gui.Answer(OK);
				Call(app, "OpenProject", Project("Data"));
				bool generator = false;
				// With a project open, the command reaches the form generator's edition dialog.
				Gui.Answer(edition => { generator = true; return OK(edition); });
				Field<MenuItem>(app, "mnuFileDataFile").PerformClick();
				Assert.True(generator);
				app.Dispose();
			});
		}

		[Fact]
		public void TreeListsDataFilesOpensAndRefreshes()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				Gui.Answer(OK);
				Call(app, "OpenProject", Project("Tree"));
				Assert.Equal(new[] { "Tree.xml" }, Tree(app));

				// The first data file is selected so that Tree Open knows which file to open.
				app.ApptreeView.SelectedNode = app.ApptreeView.Nodes[0].Nodes[0];
				bool generator = false;
				Gui.Answer(edition => { generator = true; return OK(edition); });
				Field<MenuItem>(app, "mnuTreeOpen").PerformClick();
				Assert.True(generator);
				Assert.Equal("Tree.xml", app.SchemaProjectInfo.GetXmlFileName());

				string saved = Path.Combine(app.SchemaProjectInfo.GetDataFileLocations(), "Tree2.xml");
				File.WriteAllText(saved, "<Order/>");
				// A save event adds the saved file to the tree without rereading the folder.
				Call(app, "FileSave_Event", null, new XMLQuikBuilderLib.XQBFileSaveEventArgs(saved));
				Assert.Equal(new[] { "Tree.xml", "Tree2.xml" }, Tree(app).OrderBy(name => name));
				File.Delete(saved);
				// Refresh rereads the data folder, so the deleted file drops out of the tree.
				Field<MenuItem>(app, "mnuRefresh").PerformClick();
				Assert.Equal(new[] { "Tree.xml" }, Tree(app));
				app.Dispose();
			});
		}

		[Fact]
		public void PreferencesWriteRegistryAndMovePanels()
		{
			Gui.Run(() =>
			{
				// a setting is saved before any read has made the key
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\DradaTor\XMLQuikBuilder\1.1", false);
				new RENVAREXRegistry().setRegistryKeyValue("SliderDock", "LEFT");
				SchemeApp app = NewMainWindow();
				Gui.Answer(dialog =>
				{
					// Dock is clicked, while the other choices are set through Checked.
					Field<RadioButton>(dialog, "rbRight").PerformClick();
					Field<NumericUpDown>(dialog, "numTree").Value = 300;
					Field<RadioButton>(dialog, "rbOption").Checked = true;
					Field<RadioButton>(dialog, "rbYesOrNo").Checked = true;
					return OK(dialog);
				});
				Field<MenuItem>(app, "mnuPreferences").PerformClick();

				RENVAREXRegistry registry = new RENVAREXRegistry();
				Assert.Equal("RIGHT", registry.getRegistryKeyValue("SliderDock"));
				Assert.Equal("300", registry.getRegistryKeyValue("MaxHorizontalSliderWidth"));
				Assert.Equal("RADIO", registry.getRegistryKeyValue("BooleanType"));
				Assert.Equal(DockStyle.Right, app.pnlslider.Dock);
				Assert.Equal(300, app.grpTree.Width);
				Assert.Equal("RADIO", app.mPreferences.BooleanTypeControl);
				Assert.Equal("YES/NO", app.mPreferences.Boolean);
				// A new window reads the saved dock back from the registry.
				Assert.Equal(DockStyle.Right, NewMainWindow().pnlslider.Dock);

				// the close box restarts the sliding too
				Gui.Answer(dialog => { dialog.Close(); return true; });
				Field<MenuItem>(app, "mnuPreferences").PerformClick();
				Assert.True(app.AppTimer.Enabled);
				// Restores the dock and width so later windows start from the left-docked layout.
				Registry("SliderDock", "LEFT");
				Registry("MaxHorizontalSliderWidth", "220");
				app.Dispose();
			});
		}

		[Fact]
		public void ReportBugOpensBugReportPage()
		{
			Gui.Run(() =>
			{
				string log = Path.Combine(folder, "iexplore.log");
				Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
				SchemeApp app = NewMainWindow();
				Field<MenuItem>(app, "mnuBugReport").PerformClick();
				for (int wait = 0; wait < 50 && !File.Exists(log); wait++)
					System.Threading.Thread.Sleep(100);
				Assert.Equal("http://www.dradator.example/repbug.aspx", File.ReadAllText(log).Trim());
				app.Dispose();
			});
		}

		[Fact]
		public void SamplesTabFillsShippedSampleProjects()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				string schema = null;
				Gui.Answer(dialog =>
				{
					TabControl tabs = Field<TabControl>(dialog, "TabTemplate");
					tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Samples");
					ListViewItem books = Field<ListView>(dialog, "lstDatabase").Items.Cast<ListViewItem>().Single(item => item.Text == "Books");
					// Focusing and selecting the Books sample fills in the schema path that is
					// read next.
					books.Focused = true;
					books.Selected = true;
					schema = Field<TextBox>(dialog, "txtSchemaFile").Text;
					// Cancel leaves no project made.
					return Gui.Press(dialog, "Cancel");
				});
				Field<MenuItem>(app, "mnuFileNew").PerformClick();
				// The sample schemas sit in a Samples folder beside the executable.
				Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Samples\\books.xsd"), schema);
				app.Dispose();

				// the shipped samples each build a form
				foreach (string sample in new[] { "po.xsd", "books.xsd", "Library.xsd" })
				{
					XMLQuikBuilderLib.XMLGUIComponent component = new XMLQuikBuilderLib.XMLGUIComponent("STUDIO_EDITION_KEY");
					// CreateXML shows a box, answered with OK.
					Gui.Answer(OK);
					Assert.True(component.CreateXML(Path.GetFullPath(Path.Combine("Samples", sample)), folder, sample + ".xml"));
					Assert.Equal(0, component.SchemaCompilationErrorCount);
					// A form built from a sample holds more than six controls.
					Assert.True(component.GUI().Controls.Count > 6);
					component.GUI().Dispose();
				}
			});
		}
	}
}
