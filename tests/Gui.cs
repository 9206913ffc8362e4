using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace XMLQuikBuilder.Tests
{
	/// <summary>
	/// Runs test bodies on one thread shared by all tests, since WinForms under Mono keeps its
	/// windows on the thread that made them, and answers the modal dialogs they open.
	/// </summary>
	static class Gui
	{
		static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

		static Gui()
		{
			Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Once a modal dialog shows, hands it to answer; the caller then opens the dialog.
		/// </summary>
		public static void Answer(Action<Form> answer)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.Visible)
					{
						timer.Dispose();
						answer(form);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks the dialog's button with this caption.
		/// </summary>
		public static bool Press(Control parent, string caption)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text.Replace("&", "") == caption)
				{
					((Button)control).PerformClick();
					return true;
				}
				if (Press(control, caption))
					return true;
			}
			return false;
		}
	}
}
