using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps one Client and one data folder per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraveVel.Tests
{
	/// <summary>
	/// Answers the program's dialogs from the test: each step is tried on every open form, ten times
	/// a second, until it returns true; then the next step waits for its form.
	/// </summary>
	static class Ui
	{
		static Queue<Func<Form, bool>> _steps = new Queue<Func<Form, bool>>();
		static Timer _timer;
		static int _ticks;
		static List<string> _errors = new List<string>();

		public static void Steps(params Func<Form, bool>[] steps)
		{
			_steps = new Queue<Func<Form, bool>>(steps);
			_errors.Clear();
			_ticks = 0;
			if (_timer == null)
			{
				_timer = new Timer();
				_timer.Interval = 100;
				_timer.Tick += Tick;
			}
			_timer.Start();
		}

		/// <summary>
		/// Fails when a step found no form, when the program showed an error, or when a form stayed
		/// open for 30 seconds (it is closed then).
		/// </summary>
		public static void AssertDone()
		{
			_timer.Stop();
			Assert.Empty(_errors);
			Assert.Empty(_steps);
		}

		static void Tick(object sender, EventArgs e)
		{
			_ticks++;
			foreach (Form f in OpenForms())
			{
				string text = MessageText(f);
				if (_ticks > 300 || text.Contains("Ohjelmassa tapahtui virhe"))
				{
					_errors.Add(text == "" ? f.Text + " jäi auki" : text);
					f.Close();
					return;
				}
				if (text.Contains("esiintymiä"))
				{
					f.DialogResult = DialogResult.No;
					return;
				}
				if (_steps.Count > 0 && f.Visible && _steps.Peek()(f))
				{
					_steps.Dequeue();
					return;
				}
			}
		}

		static IEnumerable<Form> OpenForms()
		{
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms)
				forms.Add(f);
			forms.Reverse();
			return forms;
		}

		/// <summary>The text of a message box (Mono's MessageBox form), "" for other forms.</summary>
		public static string MessageText(Form f)
		{
			FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text == null ? "" : (string)text.GetValue(f);
		}

		/// <summary>Answers a message box whose text holds the given words.</summary>
		public static Func<Form, bool> Answer(string words, DialogResult result)
		{
			return f =>
			{
				if (!MessageText(f).Contains(words))
					return false;
				f.DialogResult = result;
				return true;
			};
		}

		/// <summary>Runs an action on the first open form of type T.</summary>
		public static Func<Form, bool> On<T>(Action<T> action) where T : Form
		{
			return f =>
			{
				if (!(f is T))
					return false;
				action((T)f);
				return true;
			};
		}

		/// <summary>The control of a form (at any depth) whose Tag or Text is the given key.</summary>
		public static T Find<T>(Control parent, string key) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T && (key.Equals(c.Tag) || key.Equals(c.Text)))
					return (T)c;
				T found = Find<T>(c, key);
				if (found != null)
					return found;
			}
			return null;
		}

		public static void Click(Control parent, string text)
		{
			Find<Button>(parent, text).PerformClick();
		}
	}

	/// <summary>An empty user folder for the program's data (LocalApplicationData under Mono).</summary>
	static class Data
	{
		public static string NewUserFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "dravevel-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			return Path.Combine(folder, "DraveVel", "data");
		}

		/// <summary>Runs Client.Main as a new start of the program would, with a new Client.</summary>
		public static void RunProgram()
		{
			typeof(dravevel.Client).GetField("_client", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(dravevel.Client).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
		}
	}
}
