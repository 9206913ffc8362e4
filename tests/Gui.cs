using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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

		static readonly List<System.Windows.Forms.Timer> Answering = new List<System.Windows.Forms.Timer>();

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Work.Add(() =>
				{
					try { body(); } catch (Exception e) { error = e; }
					finally
					{
						// answers a test left unused must not answer the next test's dialogs
						Answering.ForEach(timer => timer.Dispose());
						Answering.Clear();
						EndPendingQuits();
						done.Set();
					}
				});
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Application.Exit, which the form generator's edition check calls, ends the next modal
		/// loops on this thread; a throwaway dialog takes those ends so the next test starts clean.
		/// </summary>
		static void EndPendingQuits()
		{
			for (bool ended = false; !ended;)
			{
				using (Form probe = new Form())
				using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer())
				{
					close.Interval = 10;
					close.Tick += (sender, e) => { ended = true; probe.Close(); };
					probe.ShowInTaskbar = false;
					close.Start();
					probe.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Answers the modal dialogs that show next, newest first, one answer each, in order; an
		/// answer that gives false is tried again on the next tick. The caller then opens them.
		/// </summary>
		public static void Answer(params Func<Form, bool>[] answers)
		{
			List<Form> answering = new List<Form>();
			int next = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			Answering.Add(timer);
			timer.Tick += (sender, e) =>
			{
				if (next >= answers.Length)
				{
					timer.Dispose();
					return;
				}
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && !answering.Contains(form));
				if (dialog == null)
					return;
				int mine = next++;
				answering.Add(dialog);
				// answered after this tick, so that a dialog the answer opens gets its own ticks
				dialog.BeginInvoke((Action)(() =>
				{
					if (!answers[mine](dialog))
						next = mine;
					answering.Remove(dialog);
				}));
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
					return control.Enabled;
				}
				if (Press(control, caption))
					return true;
			}
			return false;
		}
	}
}
