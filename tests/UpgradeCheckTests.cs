/*
 * Tests the update check opened from the help menu against a given server address. Check writes
 * the address and a license number into the settings and starts the program. It opens Päivitykset,
 * waits until UpgradeCheckForm finishes, and returns the form's message for the tests to compare.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class UpgradeCheckTests
	{
		/// <summary>Runs Ohje → Päivitykset with the check's address set; returns what the form shows.</summary>
		static string Check(string url)
		{
			string shown = null;
			Data.WithSettings(s => { s.upgradeCheckUrl = url; s.licenseNumber = "1234-5678"; });
			Ui.Steps(
				Ui.On<MainForm>(f => { Ui.Menu(f, "Ohje", "Päivitykset"); f.Close(); }),
				Ui.On<UpgradeCheckForm>(f =>
				{
					// Messages are pumped while polling, and Poistu becoming enabled is taken as
					// the check being finished.
					while (!Ui.Find<Button>(f, "Poistu").Enabled)
					{
						Application.DoEvents();
						Thread.Sleep(50);
					}
					shown = f.Controls["txtMessage"].Text;
					Ui.Click(f, "Poistu");
				}));
			Data.RunProgram();
			Ui.AssertDone();
			return shown;
		}

		[Fact]
		public void OldVersionHearsOfTheNewOne()
		{
			string url = StandIn.Start("latestVersion=99.0");
			Assert.Equal("Uusi versio 99.0 on saatavilla.", Check(url + "upgrade"));
			// The license number set in Check must appear in the request that was logged.
			Assert.Contains("&licenseno=1234-5678", File.ReadAllText(Path.Combine(StandIn.Folder(url), "upgrade.log")));
		}

		[Fact]
		public void LatestVersionIsToldSo()
		{
			Assert.Equal("Käytössäsi on uusin versio.", Check(StandIn.Start("latestVersion=0.0.0.0") + "upgrade"));
		}

		[Fact]
		public void NoServerFails()
		{
			// Nothing is expected to listen on port 1 of the loopback address, so the check fails.
			Assert.Equal("Tarkistus epäonnistui! Yritä myöhemmin uudelleen.", Check("http://127.0.0.1:1/upgrade"));
		}
	}
}
