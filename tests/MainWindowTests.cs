/*
 * Drives the main window through reflection, calling its private handlers and reading its private
 * fields, and skips the licence check that normal loading performs. Each test runs its body inside
 * Gui.Run so every window stays on the one shared UI thread, and it queues Gui.Answer before any
 * call that opens a modal dialog. The helpers NewMainWindow, Call, Field and Registry are also
 * used by the other test classes. Registry settings are read when NewMainWindow runs
 * ApplyRegistrySettings, so a test writes them before it makes the window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XMLQuikBuilderLib;
using Xunit;

namespace XMLQuikBuilder.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// The main window as SchemeApp_Load sets it up after the licence check, without the check.
		/// </summary>
		internal static SchemeApp NewMainWindow()
		{
			SchemeApp app = new SchemeApp();
			// mPreferences is assigned before ApplyRegistrySettings is invoked, and the slide
			// asserts later read MaxVerticalSliderHeight from it.
			app.mPreferences = new RENVAREXPreferences(app);
			Call(app, "ApplyRegistrySettings");
			// Both vertical panels start at the top of the error strip, which is the resting
			// position the slide asserts measure from.
			app.grpCompilationError.Top = Field<Panel>(app, "pnlError").Top;
			app.grpException.Top = Field<Panel>(app, "pnlError").Top;
			return app;
		}

		internal static object Call(object target, string method, params object[] args)
		{
			// Matches on name and argument count only, across public and non-public instance
			// methods. Single throws when no overload or more than one overload fits, and Invoke
			// wraps any exception the method throws in a TargetInvocationException.
			return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.Single(candidate => candidate.Name == method && candidate.GetParameters().Length == args.Length).Invoke(target, args);
		}

		internal static T Field<T>(object target, string name)
		{
			// Looks only at fields of the runtime type. If the name is not found, GetField gives
			// null and the GetValue call then throws.
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
		}

		internal static void Registry(string name, string value)
		{
			// The read goes first because a read creates the key.
			// PreferencesWriteRegistryAndMovePanels checks a write made without it.
			new RENVAREXRegistry().getRegistryKeyValue(name);
			new RENVAREXRegistry().setRegistryKeyValue(name, value);
		}

		static void MouseDown(Control control)
		{
			// OnMouseDown is protected, so it is reached through Call. The event is a single left
			// click at (2,2) inside the control, with a wheel delta of 0.
			Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
		}

		/// <summary>
		/// Runs the slide timer for a while; gives how far the panel came out.
		/// </summary>
		static int Slide(SchemeApp app, Func<int> position)
		{
			// Starting from the current position means a panel that never moves gives back its
			// start.
			int furthest = position();
			// Runs a fixed 100 ticks and keeps the largest position seen, not the last one,
			// because a panel slides back in once it is fully out and the pointer is away.
			for (int tick = 0; tick < 100; tick++)
			{
				Call(app, "AppTimer_Tick", app, EventArgs.Empty);
				furthest = Math.Max(furthest, position());
			}
			return furthest;
		}

		[Fact]
		public void PanelsSlideOutAndBackAndHoldsAreKept()
		{
			Gui.Run(() =>
			{
				// Written before NewMainWindow so the new window starts unlocked and docked left.
				Registry("SlideTree", "UnLock");
				Registry("SlideProperties", "UnLock");
				Registry("SliderDock", "LEFT");
				SchemeApp app = NewMainWindow();
				int errorStrip = Field<Panel>(app, "pnlError").Top;
				// with the pointer away from the panels each panel goes back once it is out
				Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Width - 1, 0);

				Call(app, "cmdTreeSlider_Click", app, EventArgs.Empty);
				// A side panel is fully out when its left edge reaches the slider's right edge.
				// After the run it has gone back behind the slider.
				Assert.Equal(app.pnlslider.Right, Slide(app, () => app.grpTree.Left));
				Assert.True(app.grpTree.Right <= app.pnlslider.Left);
				Call(app, "cmdProperties_Click", app, EventArgs.Empty);
				Assert.Equal(app.pnlslider.Right, Slide(app, () => app.grpProperties.Left));
				Assert.True(app.grpProperties.Right <= app.pnlslider.Left);
				Call(app, "cmdException_Click", app, EventArgs.Empty);
				// Vertical panels rise, so Top is negated to make the furthest point a maximum.
				// Fully out means Top is errorStrip minus MaxVerticalSliderHeight; for example, a
				// strip at 400 and a height of 150 gives a Top of 250.
				Assert.Equal(app.mPreferences.MaxVerticalSliderHeight - errorStrip, Slide(app, () => -app.grpException.Top));
				Assert.True(app.grpException.Top >= errorStrip);
				Call(app, "cmdCompilationError_Click", app, EventArgs.Empty);
				Assert.Equal(app.mPreferences.MaxVerticalSliderHeight - errorStrip, Slide(app, () => -app.grpCompilationError.Top));

				// a held panel stays out; the Files and Properties holds are kept in the registry
				Cursor.Position = new Point(0, Screen.PrimaryScreen.Bounds.Height - 1);
				Call(app, "cmdTreeSlider_Click", app, EventArgs.Empty);
				// Stops as soon as the tree is fully out, while the pointer is still at the bottom
				// left, so the hold is pressed on an open panel.
				for (int tick = 0; tick < 100 && app.grpTree.Left != app.pnlslider.Right; tick++)
					Call(app, "AppTimer_Tick", app, EventArgs.Empty);
				MouseDown(app.cmdHoldSlide);
				Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Width - 1, 0);
				Slide(app, () => app.grpTree.Left);
				Assert.Equal(app.pnlslider.Right, app.grpTree.Left);
				// A fresh window reads the hold back from the registry. The asserts use image 6
				// for a held panel and 5 for a released one.
				Assert.Equal(6, NewMainWindow().cmdHoldSlide.ImageIndex);
				MouseDown(app.cmdHoldSlide);
				Assert.Equal(5, NewMainWindow().cmdHoldSlide.ImageIndex);
				// Each hold is pressed twice, so it ends released, both on the window and in the
				// registry.
				MouseDown(app.cmdHoldProperties);
				Assert.Equal(6, NewMainWindow().cmdHoldProperties.ImageIndex);
				MouseDown(app.cmdHoldProperties);

				// View > Lock holds a panel and Unlock lets it go
				Field<MenuItem>(app, "mnuViewErrorLock").PerformClick();
				Assert.Equal(6, app.cmdHoldException.ImageIndex);
				Slide(app, () => -app.grpException.Top);
				// The locked panel ends fully out and does not return.
				Assert.Equal(errorStrip - app.mPreferences.MaxVerticalSliderHeight, app.grpException.Top);
				// The Popup handler updates the menu, and it disables Lock while the panel is
				// held.
				Call(app, "mnuViewError_Popup", app, EventArgs.Empty);
				Assert.False(Field<MenuItem>(app, "mnuViewErrorLock").Enabled);
				Field<MenuItem>(app, "mnuViewErrorUnLock").PerformClick();
				Assert.Equal(5, app.cmdHoldException.ImageIndex);
				Field<MenuItem>(app, "mnuViewFilesLock").PerformClick();
				Assert.Equal(6, app.cmdHoldSlide.ImageIndex);
				Field<MenuItem>(app, "mnuViewFilesUnLock").PerformClick();
				Assert.Equal(5, app.cmdHoldSlide.ImageIndex);
				app.Dispose();
			});
		}

		[Fact]
		public void ErrorListsFillFromComponentAndClear()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				// A unique temp folder keeps this schema apart from other runs.
				string folder = Path.Combine(Path.GetTempPath(), "xqb-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
				string broken = Path.Combine(folder, "broken.xsd");
				// The element uses a type the schema never defines, so compilation reports exactly
				// one error that names it.
				File.WriteAllText(broken, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"A\" type=\"xs:nosuch\"/></xs:schema>");
				// the editor's component, made behind the refused edition check, is the one the lists read
				Gui.Answer(edition => Gui.Press(edition, "OK"));
				// The schema folder is passed with a trailing separator.
				Call(app, "LaunchXMLQuikBuilder", true, folder + Path.DirectorySeparatorChar, "broken.xsd", folder, "", "");
				XMLGUIComponent component = Field<XMLGUIComponent>(app, "mDynamicGUI");

				ListBox compilation = Field<ListBox>(app, "lstCompilationError");
				Assert.Contains(compilation.Items.Cast<string>(), line => line.Contains("nosuch"));
				// The list ends with a summary line that carries the error count.
				Assert.Contains(" -------------1 Errors found -------------", compilation.Items.Cast<string>());
				// A compilation error leaves its panel held out.
				Assert.Equal(6, app.cmdHoldCompilationError.ImageIndex);

				app.PopulateRuntimeErrorList(component);
				// The refused edition check leaves "Action Cancelled" in the component's runtime
				// errors.
				Assert.Contains(app.lstException.Items.Cast<ListViewItem>(), item => item.Text == "Action Cancelled");
				Field<MenuItem>(app, "mnuExceptionListViewContextClear").PerformClick();
				Assert.Empty(app.lstException.Items);
				app.Dispose();
			});
		}

		[Fact]
		public void HelpAboutOpensAndOKCloses()
		{
			Gui.Run(() =>
			{
				SchemeApp app = NewMainWindow();
				Form shown = null;
				Gui.Answer(about => { shown = about; return Gui.Press(about, "OK"); });
				Field<MenuItem>(app, "mnuAbout").PerformClick();
				Assert.IsType<About>(shown);
				// Pressing OK closed the About box.
				Assert.False(shown.Visible);

				// Help Topics opens the help file beside the executable in the help viewer
				string log = Path.Combine(Path.GetTempPath(), "xqb-" + Guid.NewGuid().ToString("N") + ".log");
				// The test setup's help viewer writes the path it was given into this file. The
				// loop polls up to 50 times at 100 ms, about five seconds, because the viewer may
				// finish after the click returns.
				Environment.SetEnvironmentVariable("CHMSEE_LOG", log);
				Field<MenuItem>(app, "mnuHelpTopics").PerformClick();
				for (int wait = 0; wait < 50 && !File.Exists(log); wait++)
					System.Threading.Thread.Sleep(100);
				Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "XQBHelp.chm"), File.ReadAllText(log).Trim());
				Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(SchemeApp).Assembly.Location), "XQBHelp.chm")));
				// Opening help recorded no error.
				Assert.Equal(0, app.lstException.Items.Count);
				app.Dispose();
			});
		}
	}
}
