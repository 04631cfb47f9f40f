/*
 * Check sending an invoice by e-mail from the main window. One test runs aiosmtpd as a local SMTP
 * server on a free port and reads the mail it prints. It then checks the invoice's text in the
 * attached PDF through pdftotext. The other test points the program at a port where nothing
 * listens, and expects the error to be shown and no send time to be set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class EmailTests
	{
		/// <summary>A new invoice to Asiakas Oy sent from MainForm to 127.0.0.1:port; the steps after the send; the saved invoice.</summary>
		static DsSalesOrder.SalesOrderRow SendInvoice(int port, params object[] after)
		{
			// SettingsForm leaves the texts it shows empty, not null
			string data = Data.WithSettings(r =>
			{
				foreach (DataColumn c in r.Table.Columns)
					if (c.DataType == typeof(string) && r.IsNull(c))
						r[c] = "";
				r.smtpServer = "127.0.0.1";
				r.smtpPort = port;
				r.email = "laskutus@testi.fi";
			});
			List<object> steps = new List<object> {
				Ui.On<MainForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Asiakas Oy"; Ui.Find<TextBox>(f, "email").Text = "maija@asiakas.fi"; Ui.Menu(f, "Tiedosto", "Lähetä sähköpostilla..."); }),
				Ui.On<SendForm>(f => Ui.Click(f, "Lähetä")) };
			steps.AddRange(after);
			steps.Add(Ui.On<MainForm>(f => f.Close()));
			Ui.Steps(steps.ToArray());
			Data.RunProgram();
			Ui.AssertDone();
			DsSalesOrder saved = new DsSalesOrder();
			saved.ReadXml(Path.Combine(data, "salesorders.xml"));
			return saved.SalesOrder[0];
		}

		[Fact]
		public void AnInvoiceArrivesWithItsPdfAndIsMarkedSent()
		{
			int port = StandIn.FreePort();
			StringBuilder mail = new StringBuilder();
			Process smtp = new Process();
			smtp.StartInfo = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true };
			// Output lines arrive on another thread, so the builder is locked; -u keeps Python
			// from buffering them.
			smtp.OutputDataReceived += (s, e) => { lock (mail) mail.AppendLine(e.Data); };
			smtp.Start();
			smtp.BeginOutputReadLine();
			DsSalesOrder.SalesOrderRow invoice;
			try
			{
				// Waits up to 50 tries 100 ms apart, about 5 s, until the server accepts a
				// connection.
				for (int i = 0; i < 50; i++)
				{
					try { new TcpClient("127.0.0.1", port).Close(); break; }
					catch (SocketException) { Thread.Sleep(100); }
				}
				invoice = SendInvoice(port);
				// Waits, again up to about 5 s, until the printed mail has reached its end line.
				for (int i = 0; i < 50 && !mail.ToString().Contains("END MESSAGE"); i++)
					Thread.Sleep(100);
			}
			finally
			{
				// In finally, so the server is stopped even when the send throws.
				smtp.Kill();
			}
			Assert.False(invoice.IsemailSentNull());
			// Takes the base64 body after the attachment's file name header and blank line.
			// Whitespace is in the class so every line of the body is taken, and FromBase64String
			// skips whitespace.
			Match pdf = Regex.Match(mail.ToString(), @"filename=Lasku_\d+\.pdf\s*\n\s*\n([A-Za-z0-9+/=\s]+)");
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, Convert.FromBase64String(pdf.Groups[1].Value));
			Process text = Process.Start(new ProcessStartInfo("pdftotext", file + " -") { UseShellExecute = false, RedirectStandardOutput = true });
			string pdfText = text.StandardOutput.ReadToEnd();
			Assert.Contains("Laskunro", pdfText);
			Assert.Contains(invoice.orderNo.ToString(), pdfText);
			Assert.Contains("Asiakas Oy", pdfText);
		}

		[Fact]
		public void ASendWithNoServerShowsTheErrorAndSetsNothing()
		{
			// Nothing listens on the free port, so the connection is refused and the error shown
			// must contain "refused".
			DsSalesOrder.SalesOrderRow invoice = SendInvoice(StandIn.FreePort(), Ui.Answer("refused", DialogResult.OK), Ui.On<SendForm>(f => f.Close()));
			Assert.True(invoice.IsemailSentNull());
		}
	}
}
