using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace HexTool.Tests
{
	// Drives the forms from one thread, as the program does, and answers their modal boxes.
	internal static class Ui
	{
		private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		// Runs body on the UI thread with a new main window shown, then closes the window.
		public static void Run(Action<frmMain> body)
		{
			Exception error = null;
			ManualResetEventSlim done = new ManualResetEventSlim();
			Work.Add(() =>
			{
				frmMain form = new frmMain();
				try
				{
					form.Show();
					Application.DoEvents();
					body(form);
				}
				catch (Exception e)
				{
					error = e;
				}
				finally
				{
					form.Dispose();
					done.Set();
				}
			});
			if (!done.Wait(TimeSpan.FromSeconds(60)))
				throw new TimeoutException("The UI thread did not finish.");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		// Runs action and answers, in turn, each modal box that it shows; a box past the replies
		// is closed. Returns each box's text: a message box's message, else its title.
		public static List<string> Answer(Action action, params Action<Form>[] replies)
		{
			List<string> seen = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
					if (box == null)
						return;
					answered.Add(box);
					FieldInfo message = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					seen.Add(message != null ? (string)message.GetValue(box) : box.Text);
					// Posted, not called, so that a box which the reply opens is answered too.
					Action<Form> reply = seen.Count <= replies.Length ? replies[seen.Count - 1] : Close;
					box.BeginInvoke(reply, box);
				};
				timer.Start();
				action();
			}
			return seen;
		}

		// Raises a key event on a control, as a key typed into it does.
		public static void Key(Control control, string handler, EventArgs e)
		{
			control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		public static void Type(Control control, string text)
		{
			foreach (char c in text)
				Key(control, "OnKeyPress", new KeyPressEventArgs(c));
		}

		// Calls one of frmMain's private methods, such as LoadHex; ref arguments come back in args.
		public static void Call(frmMain form, string method, params object[] args)
		{
			typeof(frmMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		public static string TempFile(string name)
		{
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hextool-tests");
			System.IO.Directory.CreateDirectory(folder);
			return System.IO.Path.Combine(folder, name);
		}

		public static void No(Form box)
		{
			box.DialogResult = DialogResult.No;
		}

		public static void Close(Form box)
		{
			box.Close();
		}

		// Fills the ROM size dialog and presses OK.
		public static Action<Form> RomSize(string size, bool fillFF)
		{
			return box =>
			{
				frmROMSize dialog = (frmROMSize)box;
				dialog.cmbSize.Text = size;
				dialog.rbFF.Checked = fillFF;
				dialog.rb00.Checked = !fillFF;
				dialog.btnOK.PerformClick();
			};
		}

		// Picks a file in an Open or Save As dialog.
		public static Action<Form> PickFile(string path)
		{
			return box =>
			{
				FieldInfo owner = box.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
				((FileDialog)owner.GetValue(box)).FileName = path;
				box.DialogResult = DialogResult.OK;
			};
		}
	}
}
