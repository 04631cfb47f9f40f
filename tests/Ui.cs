using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using dravevel;
using Xunit;

// The program keeps one Client and one data folder per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraveVel.Tests
{
	/// <summary>
	/// Answers the program's dialogs from the test. Ten times a second the next step is tried on
	/// the dialog in front; when it matches, it is taken off and its action runs after the tick,
	/// so a dialog that the action opens is met by the steps after it.
	/// </summary>
	static class Ui
	{
		class Step
		{
			public Func<Form, bool> Match;
			public Action<Form> Act;
		}

		static Queue<Step> _steps = new Queue<Step>();
		static List<string> _errors = new List<string>();
		static Timer _timer;
		static int _ticks;
		static int _idle;

		public static void Steps(params object[] steps)
		{
			_steps = new Queue<Step>();
			foreach (object s in steps)
				_steps.Enqueue((Step)s);
			_errors.Clear();
			_ticks = 0;
			_idle = 0;
			if (_timer == null)
			{
				_timer = new Timer();
				_timer.Interval = 100;
				_timer.Tick += Tick;
			}
			_timer.Start();
		}

		/// <summary>
		/// Fails when a step met no form, when the program showed an error, or when a form stayed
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
			Form f = FrontForm();
			if (f == null)
			{
				// Under Mono the program's loop may outlive its last form: its quit message went to the
				// closed LoadForm's window and was dropped. End it once all is done, through a context
				// with no form, whose quit goes to Mono's own hidden window.
				if (_steps.Count == 0 && ++_idle > 10 && !AnyVisible())
				{
					Type thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);
					object current = thread.GetProperty("Current").GetValue(null);
					((ApplicationContext)thread.GetProperty("Context").GetValue(current)).MainForm = null;
					Application.ExitThread();
				}
				return;
			}
			_idle = 0;
			string text = MessageText(f);
			if (_ticks > 300 || text.Contains("Ohjelmassa tapahtui virhe"))
			{
				_errors.Add(text == "" ? f.Text + " jäi auki" : text);
				f.Close();
			}
			else if (text.Contains("esiintymiä"))
			{
				f.DialogResult = DialogResult.No;
			}
			else if (_steps.Count > 0 && _steps.Peek().Match(f))
			{
				// After the tick: Mono's timer does not tick again while a tick runs.
				Step step = _steps.Dequeue();
				f.BeginInvoke((MethodInvoker)delegate { step.Act(f); });
			}
		}

		static bool AnyVisible()
		{
			foreach (Form f in Application.OpenForms)
				if (f.Visible)
					return true;
			return false;
		}

		/// <summary>
		/// The newest visible form that no modal dialog holds disabled: the dialog in front, once its
		/// ShowDialog is over.
		/// </summary>
		static Form FrontForm()
		{
			Form front = null;
			foreach (Form f in Application.OpenForms)
				if (f.Visible && f.Enabled)
					front = f;
			return front;
		}

		/// <summary>The text of a message box (Mono's MessageBox form), "" for other forms.</summary>
		public static string MessageText(Form f)
		{
			FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return text == null ? "" : (string)text.GetValue(f);
		}

		/// <summary>Answers a message box whose text holds the given words.</summary>
		public static object Answer(string words, DialogResult result)
		{
			return new Step { Match = f => MessageText(f).Contains(words), Act = f => f.DialogResult = result };
		}

		/// <summary>Runs an action on the form in front when it is a T.</summary>
		public static object On<T>(Action<T> action) where T : Form
		{
			return new Step { Match = f => f is T, Act = f => action((T)f) };
		}

		/// <summary>The control (at any depth) whose Tag or Text is the given key.</summary>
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

		/// <summary>Clicks the button of the form's toolbar whose text or tooltip is the given one.</summary>
		public static void Tool(Form f, string text)
		{
			ToolBar bar = Find<ToolBar>(f, "");
			foreach (ToolBarButton b in bar.Buttons)
				if (b.Text == text || b.ToolTipText == text)
					typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(b) });
		}

		/// <summary>Makes row i of a grid stand-in (a DataGridView inside) the active row.</summary>
		public static void PickRow(Form f, string grid, int i)
		{
			DataGridView g = (DataGridView)f.Controls.Find(grid, true)[0].Controls[0];
			foreach (DataGridViewCell c in g.Rows[i].Cells)
				if (c.Visible)
				{
					g.CurrentCell = c;
					return;
				}
		}

		/// <summary>Clicks a menu item of the form's menu strip by its path, e.g. "Tiedosto", "Tallenna".</summary>
		public static void Menu(Form f, params string[] path)
		{
			ToolStripItemCollection items = f.MainMenuStrip.Items;
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				item = (ToolStripMenuItem)items[FindIndex(items, text)];
				items = item.DropDownItems;
			}
			item.PerformClick();
		}

		static int FindIndex(ToolStripItemCollection items, string text)
		{
			for (int i = 0; i < items.Count; i++)
				if (items[i].Text == text)
					return i;
			throw new ArgumentException("Ei valikkoa " + text);
		}
	}

	/// <summary>The program's data in an empty user folder (LocalApplicationData under Mono).</summary>
	static class Data
	{
		public static string NewUserFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "dravevel-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			return Path.Combine(folder, "DraveVel", "data");
		}

		/// <summary>
		/// A data folder as a first start leaves it (the shipped files and one Settings row, its texts
		/// empty as SettingsForm leaves them) for a seller "Testi Oy"; returns the folder.
		/// </summary>
		public static string WithSettings(Action<DsSettings.SettingsRow> fill = null)
		{
			string data = NewUserFolder();
			Directory.CreateDirectory(data);
			Directory.CreateDirectory(Path.Combine(data, "..", "temp"));
			foreach (string file in new string[] { "termofpayments.xml", "calrevio.xml" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(data, file));
			DsSettings settings = new DsSettings();
			DsSettings.SettingsRow row = settings.Settings.NewSettingsRow();
			foreach (System.Data.DataColumn column in settings.Settings.Columns)
				if (column.DataType == typeof(string))
					row[column] = "";
			row.company = "Testi Oy";
			row.version = 12;
			if (fill != null)
				fill(row);
			settings.Settings.AddSettingsRow(row);
			settings.WriteXml(Path.Combine(data, "settings.xml"));
			return data;
		}

		/// <summary>Runs Client.Main as a new start of the program would, with a new Client.</summary>
		public static void RunProgram()
		{
			FieldInfo client = typeof(Client).GetField("_client", BindingFlags.NonPublic | BindingFlags.Static);
			client.SetValue(null, null);
			typeof(Client).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
		}
	}
}
