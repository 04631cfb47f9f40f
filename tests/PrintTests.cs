/*
 * Drives the program through its scripted UI steps to open a seeded invoice and print it, then
 * checks the output in three ways: rendering the preview document into a recording IGraphics,
 * computing the payment barcode string directly, and reading back the PDF that a real print
 * produced. OnPrintForm writes one order and its rows into the data folder. It then queues the
 * menu steps up to the print form, appends the caller's steps and a final close, runs the program
 * and calls Ui.AssertDone. Preview and the Swedish template test build on it, while the barcode
 * test puts settings on the client itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using dravevel;
using Seldanor.Whipper.Reports;
using Xunit;

namespace DraveVel.Tests
{
	public class PrintTests
	{
		// Each page's texts; text is measured as the preview measures it.
		class Pages : IGraphics
		{
			/// <summary>
			/// One inner list per page: Next appends a list and DrawTextBox adds to the last one,
			/// so Render must call Next before the first draw.
			/// </summary>
			public List<List<string>> Texts = new List<List<string>>();
			/// <summary>
			/// Heights are measured by a real PrinterGraphics over a 1x1 bitmap, so the page breaks
			/// match what the preview computes; true is the same second argument that ReportsTests
			/// passes for preview.
			/// </summary>
			IGraphics _measure = new PrinterGraphics(new PrintPageEventArgs(Graphics.FromImage(new Bitmap(1, 1)), Rectangle.Empty, Rectangle.Empty, null), true);

			/// <summary>
			/// Returns itself as the page's graphics, so this method serves as the page factory
			/// handed to Render.
			/// </summary>
			public IGraphics Next() { Texts.Add(new List<string>()); return this; }
			public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width) { return _measure.MeasureTextBoxHeight(text, font, hAlign, width); }
			public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect) { Texts[Texts.Count - 1].Add(text); }
			public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2) { }
			public void DrawImage(Image image, RectangleF rect) { }
			public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect) { }
			public void FillRectangle(Color fillColor, RectangleF rect) { }
		}

		/// <summary>
		/// The IBAN's digits reappear in the barcode assertion, and the "PDF" printer is read back
		/// by the Swedish template test.
		/// </summary>
		static void Seller(DsSettings.SettingsRow s)
		{
			s.iban1 = "FI21 1234 5600 0007 85";
			s.printer = "PDF";
		}

		/// <summary>
		/// Order 1001 with due date 15.3.2024, reference 10016 and total 620, all of which feed the
		/// barcode assertion; the row is added to the given table so the caller can write it out.
		/// </summary>
		static DsSalesOrder.SalesOrderRow Order(DsSalesOrder orders, string buyer)
		{
			DsSalesOrder.SalesOrderRow o = orders.SalesOrder.NewSalesOrderRow();
			o.orderNo = 1001;
			o.company = buyer;
			o.batchDate = new DateTime(2024, 3, 15);
			o.referenceNo = "10016";
			o.status = "Avoin";
			o.totalSum = 620;
			orders.SalesOrder.AddSalesOrderRow(o);
			return o;
		}

		// Runs the program on invoice 1001 with rows of 2 x 10,00 + ALV 24 %: opens it and prints (Tiedosto > Tulosta...).
		static void OnPrintForm(int rows, string buyer, Action<PrintForm> print, params object[] steps)
		{
			// Returns the data folder into which the order and row XML files are written before
			// the program starts.
			string data = Data.WithSettings(Seller);
			DsSalesOrder orders = new DsSalesOrder();
			Order(orders, buyer);
			orders.WriteXml(Path.Combine(data, "salesorders.xml"));
			DsSalesOrderRow lines = new DsSalesOrderRow();
			// Each row is 2 x 10,00 = 20,00 plus 4,80 VAT, giving 24,80; 25 rows give 620,00, the
			// order's totalSum that the long-invoice test expects on page 2.
			for (int i = 1; i <= rows; i++)
				lines.SalesOrderRow.AddSalesOrderRowRow(1001, i, "K" + i, "Nimike " + i, 2, "kpl", 10, 12.4m, 24, 0, 20, 4.8m, 24.8m);
			lines.WriteXml(Path.Combine(data, "salesorderrows.xml"));
			List<object> all = new List<object>();
			// Steps run in queue order: open the invoice, confirm the order list, open the print
			// dialog, run the caller's action and extra steps, then close the main form to end the
			// program.
			all.Add(Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Avaa lasku...")));
			all.Add(Ui.On<SalesOrdersForm>(f => Ui.Click(f, "Ok")));
			all.Add(Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Tulosta...")));
			all.Add(Ui.On<PrintForm>(print));
			all.AddRange(steps);
			all.Add(Ui.On<MainForm>(f => f.Close()));
			Ui.Steps(all.ToArray());
			Data.RunProgram();
			Ui.AssertDone();
		}

		// The pages of the default template (Tilisiirto (molemmat hinnat)) as PrintForm's Esikatselu shows them.
		static Pages Preview(int rows)
		{
			// Passing pages.Next as the factory puts each rendered page into its own list.
			Pages pages = new Pages();
			// The PreviewForm2 step renders the document into pages and closes; Poistu then leaves
			// the print form so the final close step can run.
			OnPrintForm(rows, "Asiakas Oy", f => Ui.Click(f, "Esikatselu"),
				Ui.On<PreviewForm2>(f => { f.Document.Render(pages.Next); f.Close(); }),
				Ui.On<PrintForm>(f => Ui.Click(f, "Poistu")));
			return pages;
		}

		[Fact]
		public void ALongInvoicePreviewsOnTwoPagesWithTheTotalsOnTheLast()
		{
			// 25 rows are enough to overflow the first page, so the sum and the IBAN must appear
			// only on the second page.
			Pages pages = Preview(25);
			Assert.Equal(2, pages.Texts.Count);
			Assert.Contains("1(2)", pages.Texts[0]);
			Assert.Contains("2(2)", pages.Texts[1]);
			Assert.Contains(">>> Jatkuu", pages.Texts[0]);
			Assert.DoesNotContain("620,00", pages.Texts[0]);
			Assert.Contains("620,00", pages.Texts[1]);
			Assert.Contains("FI21 1234 5600 0007 85", pages.Texts[1]);
		}

		[Fact]
		public void TheTrialNoticeIsOnThePageWhileUnlicensed()
		{
			// A one-row invoice fits on one page, so the notice is looked for on page 0.
			Assert.Contains("DraveVel koekäyttö", Preview(1).Texts[0]);
		}

		[Fact]
		public void TheBarcodeCarriesIbanSumReferenceAndDueDate()
		{
			DsSettings settings = new DsSettings();
			DsSettings.SettingsRow seller = settings.Settings.NewSettingsRow();
			Seller(seller);
			settings.Settings.AddSettingsRow(seller);
			// The settings are put on the client instance directly, with no data folder or program
			// run, and the order is never written out.
			Client.GetInstance().Settings = settings;
			DsSalesOrder.SalesOrderRow order = Order(new DsSalesOrder(), "Asiakas Oy");

			// version, IBAN digits, euros, cents, (000 + national | RF check + RF) reference, due date yyMMdd
			Assert.Equal("4" + "2112345600000785" + "000620" + "00" + "000" + "00000000000000010016" + "240315", Util.CreateBarcodeCode(order));
			// A reference starting with RF switches the version to 5, puts its check digits 47
			// where "000" stood and pads the digits to 21 instead of 20; both codes are 54
			// characters long.
			order.referenceNo = "RF47 1001";
			Assert.Equal("5" + "2112345600000785" + "000620" + "00" + "47" + "000000000000000001001" + "240315", Util.CreateBarcodeCode(order));
		}

		[Fact]
		public void ASwedishTemplatePrintsFakturaAndKeepsTheChoices()
		{
			// One second back, so a PDF written within the same second as the start still counts
			// as new.
			DateTime start = DateTime.Now.AddSeconds(-1);
			// A random suffix makes the buyer unique, so a PDF left in the shared folder by an
			// earlier run cannot satisfy the search.
			string buyer = "Köpare" + Guid.NewGuid().ToString("N").Substring(0, 8);
			OnPrintForm(1, buyer, f =>
			{
				Ui.Find<ComboBox>(f, "Tilisiirto (molemmat hinnat)").SelectedItem = "Peruslasku (ruotsiksi)";
				// The checkbox found by empty text is cleared, and the saved row then shows
				// barcode 0.
				Ui.Find<CheckBox>(f, "").Checked = false;
				Ui.Click(f, "Tulosta");
			});
			DsSettings.SettingsRow saved = Client.GetInstance().Settings.Settings[0];
			// Settings row 0, read after the run, holds the printer, template, copy count and
			// barcode choice made in the dialog.
			Assert.Equal("PDF Peruslasku (ruotsiksi) 1 0", saved.printer + " " + saved.defaultPrint + " " + saved.copies + " " + saved.barcode);

			// cups-pdf writes the pages to ~/PDF; the title is in 12 pt bold, about 58 pt wide
			string text = "";
			Dictionary<string, long> read = new Dictionary<string, long>();
			// Polls up to 300 times at 200 ms each, about a minute, until some PDF's text contains
			// the buyer.
			for (int i = 0; i < 300 && !text.Contains(buyer); i++)
			{
				Thread.Sleep(200);
				foreach (FileInfo pdf in new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF")).GetFiles("*.pdf"))
				{
					// A file is read again only if it is newer than the start and its length has
					// changed since the last read, so a PDF still being written is reread as it
					// grows.
					if (pdf.LastWriteTime > start && !text.Contains(buyer) && !(read.ContainsKey(pdf.FullName) && read[pdf.FullName] == pdf.Length))
					{
						read[pdf.FullName] = pdf.Length;
						// -bbox emits each word with its xMin and xMax coordinates, and "-" sends
						// the output to standard output.
						Process p = Process.Start(new ProcessStartInfo("pdftotext", "-bbox \"" + pdf.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
						text = p.StandardOutput.ReadToEnd();
					}
				}
			}
			Assert.Contains(buyer, text);
			// The title's width is xMax minus xMin of the FAKTURA word, and the 52..64 range
			// brackets the roughly 58 pt expected.
			Match title = Regex.Match(text, "xMin=\"([0-9.]+)\"[^>]*xMax=\"([0-9.]+)\"[^>]*>FAKTURA<");
			Assert.InRange(float.Parse(title.Groups[2].Value, CultureInfo.InvariantCulture) - float.Parse(title.Groups[1].Value, CultureInfo.InvariantCulture), 52, 64);
		}
	}
}
