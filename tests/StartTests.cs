/*
 * Drives whole starts of the program and checks what they leave behind. Each test sets up a data
 * folder: an empty one from Data.NewUserFolder for a first start, or a filled one from
 * Data.WithSettings. It then queues the expected dialogs with Ui.Steps and runs Client.Main
 * through Data.RunProgram. Ui.AssertDone comes only after the run, because the steps are taken
 * while the program's loop is running.
 */
using System.IO;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstStartMakesTheDataAndTheSecondReadsItBack()
		{
			string data = Data.NewUserFolder();
			// The first start is expected to ask in a message box holding "tietokantaa" (answered
			// Yes), then show SettingsForm, where the company is filled and Ok pressed, and
			// finally MainForm, whose closing ends the run.
			Ui.Steps(
				Ui.Answer("tietokantaa", DialogResult.Yes),
				Ui.On<SettingsForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Testi Oy"; Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();

			Assert.True(File.Exists(Path.Combine(data, "termofpayments.xml")));
			Assert.True(File.Exists(Path.Combine(data, "calrevio.xml")));
			// Reading settings.xml into a new DsSettings checks what reached the disk, not the
			// copy the Client holds in memory.
			DsSettings saved = new DsSettings();
			saved.ReadXml(Path.Combine(data, "settings.xml"));
			Assert.Equal(1, saved.Settings.Count);
			Assert.Equal("Testi Oy", saved.Settings[0].company);

			// The second start uses the same folder and queues no question or SettingsForm, so
			// either one appearing would stay open until the 300-tick limit and fail AssertDone.
			Ui.Steps(Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			// RunProgram cleared the static _client before the second start, so these values are
			// not read from the first start's instance.
			Assert.Equal("Testi Oy", Client.GetInstance().Settings.Settings[0].company);
			Assert.True(Client.GetInstance().TermOfPayments.TermOfPayment.Count > 0);
		}

		[Fact]
		public void TheHelpMenuShowsHelpTheFinvoiceAdvertAndAbout()
		{
			Data.WithSettings();
			// Each dialog adds its title and a "|", except the last, so the expected string holds
			// the three titles in menu order.
			string shown = "";
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Ohje", "Ohje")),
				Ui.On<HelpForm>(f => { shown += f.Text + "|"; Ui.Click(f, "Sulje"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Ohje", "Finvoice")),
				Ui.On<FinvoiceAdvertForm>(f => { shown += f.Text + "|"; Ui.Click(f, "Sulje"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Ohje", "Tietoja")),
				Ui.On<AboutForm>(f => { shown += f.Text; Ui.Click(f, "Sulje"); }),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			Assert.Equal("Ohje|Finvoice-verkkolasku|Tietoja DraveVelistä", shown);
		}

		[Fact]
		public void LopetaDisposesTheDialogsTheClientKeeps()
		{
			// Under Mono a kept dialog left to its finalizer lays out its owner after the owner's fonts are gone.
			Data.WithSettings();
			Form row = null;
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Click(f, "Lisää rivi...")),
				Ui.On<SalesOrderRowForm>(f => { row = f; Ui.Click(f, "Peruuta"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Lopeta")));
			Data.RunProgram();
			Ui.AssertDone();
			// The test only cancelled the row dialog and kept a reference to it, so its being
			// disposed comes from the Lopeta path.
			Assert.True(row.IsDisposed);
		}

		[Fact]
		public void CheckLicenseRefusesAWrongFormAndAWrongKey()
		{
			// No data folder or run is set up, and CheckLicense is called directly on the
			// instance; all three key and second-argument pairs must be refused.
			Client client = Client.GetInstance();
			Assert.False(client.CheckLicense("12-HL12X-12345", ""));
			Assert.False(client.CheckLicense("03-HL12X-123456", "0123-4567-89ab-cdef"));
			Assert.False(client.CheckLicense("12-HL12X-123456", "0123-4567-89ab-cdef"));
		}
	}
}
