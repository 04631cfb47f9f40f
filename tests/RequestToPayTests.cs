/*
 * Tests the payment reminder flow. OnNewReminders types an invoice with one row on the main form,
 * opens a new reminder from the menu once for each given list of steps, runs the program and calls
 * Ui.AssertDone. The tests then check the saved reminder at a later start, render the reminder
 * report in two languages, print through the preview with edited values, and try the iPost action
 * while unlicensed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dravevel;
using Seldanor.Whipper.Bl;
using Seldanor.Whipper.Reports;
using Xunit;

namespace DraveVel.Tests
{
	public class RequestToPayTests
	{
		class Recorder : IGraphics
		{
			public List<string> Texts = new List<string>();

			public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width) { return 0; }
			public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect) { Texts.Add(text); }
			public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2) { }
			public void DrawImage(Image image, RectangleF rect) { }
			public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect) { }
			public void FillRectangle(Color fillColor, RectangleF rect) { }
		}

		// Runs the program: an invoice of 2 x 100 + 24 % VAT, then for each reminder Tiedosto > Maksukehotus > Uusi maksukehotus... and its steps.
		static void OnNewReminders(params object[][] reminders)
		{
			List<object> all = new List<object>();
			// 2 x 100 plus 24 % gives 248, the amount the reminders are expected to carry.
			all.Add(Ui.On<MainForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Asiakas Ab"; Ui.Click(f, "Lisää rivi..."); }));
			all.Add(Ui.On<SalesOrderRowForm>(f =>
			{
				Ui.Find<TextBox>(f, "quantity").Text = "2";
				Ui.Find<TextBox>(f, "price").Text = "100";
				Ui.Find<TextBox>(f, "vat").Text = "24";
				Ui.Click(f, "Ok");
			}));
			foreach (object[] reminder in reminders)
			{
				all.Add(Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Maksukehotus", "Uusi maksukehotus...")));
				all.AddRange(reminder);
			}
			all.Add(Ui.On<MainForm>(f => f.Close()));
			Ui.Steps(all.ToArray());
			Data.RunProgram();
			Ui.AssertDone();
		}

		[Fact]
		public void ANewReminderIsSavedOnOkAndReadAgain()
		{
			// The remark's default comes from requestToPayText, and the text box is found by that
			// text.
			Data.WithSettings(s => s.requestToPayText = "Maksakaa pian");
			// The first reminder is left with Poistu and not saved; the second is saved with Ok,
			// hence one row numbered 1.
			OnNewReminders(
				new object[] { Ui.On<RequestToPayForm>(f => Ui.Click(f, "Poistu")) },
				new object[] { Ui.On<RequestToPayForm>(f => { Ui.Find<TextBox>(f, "Maksakaa pian").Text += " heti"; Ui.Click(f, "Ok"); }) });

			// A second run with only a close step, so the reminder is read from the saved data.
			Ui.Steps(Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			DsRequestToPay.RequestToPayDataTable read = Client.GetInstance().RequestsToPay.RequestToPay;
			Assert.Equal(1, read.Count);
			Assert.Equal(Client.GetInstance().SalesOrders.SalesOrder[0].orderNo, read[0].OrderNo);
			Assert.Equal(1, read[0].No);
			Assert.Equal(DateTime.Today, read[0].RequestToPayDate);
			Assert.Equal("Maksakaa pian heti", read[0].Remark);
			Assert.Equal(248m, read[0].Amount);
		}

		[Fact]
		public void ThePrintedReminderCarriesItsTitleTheInvoiceNoAndTheUnpaidSum()
		{
			Data.WithSettings(s => { s.person = ""; s.address = "Katu 1"; s.postcode = "00100"; s.city = "Helsinki"; });
			OnNewReminders(new object[] { Ui.On<RequestToPayForm>(f => Ui.Click(f, "Ok")) });
			DsRequestToPay.RequestToPayRow reminder = Client.GetInstance().RequestsToPay.RequestToPay[0];

			foreach (string language in new string[] { "FI", "SE" })
			{
				Recorder printed = new Recorder();
				((Report)Reports.Instance.GetRequestToPay(reminder, language, language == "FI", true)).Render(() => printed);
				Assert.Contains(language == "FI" ? "MAKSUKEHOTUS" : "BETALNINGSANMODAN", printed.Texts);
				Assert.Contains(reminder.OrderNo.ToString(), printed.Texts);
				Assert.Contains("248,00", printed.Texts);
			}
		}

		[Fact]
		public void AWrongNumberKeepsTheReminderOpenAndItIsPrintedWithTheValuesOnTheScreen()
		{
			Data.WithSettings(s => s.printer = "PDF");
			Recorder printed = new Recorder();
			OnNewReminders(new object[] {
				Ui.On<RequestToPayForm>(f => { f.Controls.Find("txtNo", true)[0].Text = "x"; Ui.Click(f, "Ok"); }),
				Ui.Answer("Virheellinen numero", DialogResult.OK),
				Ui.On<RequestToPayForm>(f =>
				{
					f.Controls.Find("txtNo", true)[0].Text = "2";
					// Formatted in the current culture so that the text matches what the form
					// parses; the preview shows 310,50, the value on screen rather than the saved
					// amount.
					f.Controls.Find("txtAmount", true)[0].Text = 310.5m.ToString("0.00");
					Ui.Tool(f, "Tulosta");
				}),
				Ui.On<PrintRequestToPayForm>(f => Ui.Click(f, "Esikatselu")),
				Ui.On<PreviewForm2>(f => { f.Document.Render(() => printed); f.Close(); }),
				Ui.On<PrintRequestToPayForm>(f => Ui.Click(f, "Poistu")),
				Ui.On<RequestToPayForm>(f => Ui.Click(f, "Ok")) });
			Assert.Contains("310,50", printed.Texts);
			// The corrected number 2 is saved by the final Ok.
			Assert.Equal(2, Client.GetInstance().RequestsToPay.RequestToPay[0].No);
		}

		[Fact]
		public void TheIPostButtonRefusesWhileUnlicensed()
		{
			Data.WithSettings(s => { s.calrevioUsername = "tunnus"; s.calrevioPassword = "salasana"; s.useiPost = true; });
			OnNewReminders(new object[] {
				Ui.On<RequestToPayForm>(f => Ui.Tool(f, "Lähetä iPost-tulostuspalveluun")),
				Ui.Answer("lisenssi", DialogResult.OK),
				Ui.On<RequestToPayForm>(f => Ui.Click(f, "Ok")) });
			// The refused send leaves no iPost sent date.
			Assert.True(Client.GetInstance().RequestsToPay.RequestToPay[0].IsiPostSentNull());
		}
	}
}
