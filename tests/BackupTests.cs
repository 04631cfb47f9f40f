/*
 * Drive the program through its backup menu, then check that a restore brings back the company
 * saved before the backup, reading it from the sales orders the client holds after the last run. A
 * local backup goes to a file chosen in the file dialog. The remote backups go to a StandIn
 * server, whose URL and login are written into the settings before the program runs. Each Run
 * gives its steps to Ui.Steps before Data.RunProgram starts the program.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class BackupTests
	{
		// Mono's file dialog is a form of its own: the name goes in its focused file name box, then Save/Open.
		static object FileDialog(string file)
		{
			return Ui.On<Form>(f => { f.ActiveControl.Text = file; ((Button)f.AcceptButton).PerformClick(); });
		}

		static void Save(MainForm f, string company)
		{
			Ui.Find<TextBox>(f, "company").Text = company;
			Ui.Menu(f, "Tiedosto", "Tallenna");
		}

		static string Companies()
		{
			// Joined with commas, one company per sales order, so the asserts also fail if more
			// than one order is left.
			return string.Join(", ", Client.GetInstance().SalesOrders.SalesOrder.Cast<DsSalesOrder.SalesOrderRow>().Select(o => o.company));
		}

		static void Run(params object[] steps)
		{
			Ui.Steps(steps);
			Data.RunProgram();
			Ui.AssertDone();
		}

		[Fact]
		public void LocalBackupRestoredOverChangedData()
		{
			// The backup file lies beside the data folder, not inside it.
			string file = Path.GetFullPath(Path.Combine(Data.WithSettings(), "..", "kopio.bak"));
			Run(Ui.On<MainForm>(f => { Save(f, "Alfa Oy"); Ui.Menu(f, "Tiedosto", "Varmuuskopio", "Luo varmuuskopio..."); }),
				FileDialog(file),
				Ui.On<MainForm>(f => { Save(f, "Beta Oy"); Ui.Menu(f, "Tiedosto", "Varmuuskopio", "Palauta varmuuskopio..."); }),
				FileDialog(file),
				Ui.On<MainForm>(f => f.Close()));
			Assert.Equal("Alfa Oy", Companies());
		}

		static void Service(string password)
		{
			string url = StandIn.Start() + "backup";
			Data.WithSettings(s => { s.backupWebServiceUrl = url; s.backupWebServiceUsername = "testi"; s.backupWebServicePassword = password; });
		}

		[Fact]
		public void BackupSentAtExitRestoredOverChangedData()
		{
			Service("varmuus");
			// Yes to the exit question sends the backup holding Alfa Oy. In the second run, No
			// keeps the backup holding Beta Oy from being sent.
			Run(Ui.On<MainForm>(f => { Save(f, "Alfa Oy"); f.Close(); }), Ui.Answer("Lähetetäänkö varmuuskopiot?", DialogResult.Yes));
			Run(Ui.On<MainForm>(f =>
				{
					Save(f, "Beta Oy");
					Ui.Menu(f, "Tiedosto", "Varmuuskopio", "Palauta varmuuskopio etäpalvelimelta");
					f.Close();
				}),
				Ui.Answer("Lähetetäänkö varmuuskopiot?", DialogResult.No));
			Assert.Equal("Alfa Oy", Companies());
		}

		[Fact]
		public void WrongPasswordShowsTheServiceMessage()
		{
			string shown = null;
			Service("väärä");
			// The upload thread shows the answer in a box of its own, before or behind the transfer dialog.
			Run(Ui.On<MainForm>(f => { Ui.Menu(f, "Tiedosto", "Varmuuskopio", "Lähetä varmuuskopio etäpalvelimelle"); f.Close(); }),
				Ui.On<Form>(f =>
				{
					Form box;
					while ((box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => Ui.MessageText(b) != "")) == null)
						Application.DoEvents();
					shown = Ui.MessageText(box);
					// BeginInvoke sets the result on the thread that owns the box, and setting it
					// closes the box.
					box.BeginInvoke((MethodInvoker)delegate { box.DialogResult = DialogResult.OK; });
				}),
				Ui.Answer("Lähetetäänkö varmuuskopiot?", DialogResult.No));
			Assert.Equal("Virheellinen käyttäjätunnus tai salasana.", shown);
		}
	}
}
