/*
 * Renders each of the program's reports into a recorder and compares its text lines with an
 * expected string. Build seeds two customers and three invoices into the client in memory. Render
 * creates the report by reflection, sets a March 2024 period when the type has StartDate, and
 * joins the lines of every page with "|". The second theory clears every order's total to check
 * how rows without an amount are shown and summed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using dravevel;
using Seldanor.Whipper.Reports;
using Xunit;

namespace DraveVel.Tests
{
	public class ReportTests
	{
		/// <summary>The texts drawn below the column headers, one line per row position, blanks left out.</summary>
		class Recorder : IGraphics
		{
			/// <summary>
			/// Lines and _ys run in parallel: Lines[i] holds the texts drawn at _ys[i], in the
			/// order each Y is first seen.
			/// </summary>
			public List<string> Lines = new List<string>();
			List<float> _ys = new List<float>();

			public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect)
			{
				// Blank texts and anything above Y 30 are dropped, which keeps titles and headers
				// out of the comparison.
				if (text == "" || rect.Y < 30)
					return;
				// Matches Y exactly, so texts drawn at slightly different heights become separate
				// lines.
				int i = _ys.IndexOf(rect.Y);
				if (i < 0)
				{
					_ys.Add(rect.Y);
					Lines.Add(text);
				}
				else
					Lines[i] += " " + text;
			}
			public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width) { return 0; }
			public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2) { }
			public void DrawImage(Image image, RectangleF rect) { }
			public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect) { }
			public void FillRectangle(Color fillColor, RectangleF rect) { }
		}

		static DateTime D(string date)
		{
			// A null provider uses the current culture; the pattern d.M.yyyy accepts "5.3.2024" as
			// well as "29.2.2024".
			return DateTime.ParseExact(date, "d.M.yyyy", null);
		}

		/// <summary>An invoice of the customer; rows are given as quantity, price, VAT % triples.</summary>
		static DsSalesOrder.SalesOrderRow Invoice(int no, int custNo, string date, string due, string term, string status, params decimal[] rows)
		{
			Client client = Client.GetInstance();
			DsSalesOrder.SalesOrderRow so = client.SalesOrders.SalesOrder.NewSalesOrderRow();
			so.orderNo = no;
			so.custNo = custNo;
			so.company = client.GetCustomer(custNo).company;
			so.person = client.GetCustomer(custNo).person;
			so.orderDate = D(date);
			so.batchDate = D(due);
			so.termOfPayment = term;
			so.status = status;
			so.totalSum = 0;
			for (int i = 0; i < rows.Length; i += 3)
			{
				// Example: 2 x 100 at 24 % gives amount 200 and total 248; 1 x 50 at 14 % gives 50
				// and 57, so invoice 1 totals 305.
				decimal amount = rows[i] * rows[i + 1], total = decimal.Round(amount * (1 + rows[i + 2] / 100), 2);
				// Columns passed as null stay empty; the VAT amount is total minus amount, e.g.
				// 248 - 200 = 48.
				client.SalesOrderRows.SalesOrderRow.Rows.Add(no, i / 3 + 1, null, null, rows[i], null, rows[i + 1], null, rows[i + 2], 0, amount, total - amount, total);
				so.totalSum += total;
			}
			client.SalesOrders.SalesOrder.AddSalesOrderRow(so);
			return so;
		}

		/// <summary>Two customers and three invoices, the third of February (outside the March period).</summary>
		static void Build()
		{
			Data.WithSettings();
			Client client = Client.GetInstance();
			// Reads the seeded data first, and the rows below are added to what it loaded.
			client.ReadData();
			client.Customers.Customer.Rows.Add(1, "Gamma Ky", "Gunnar Gamma", "Polku 3", "90100", "Oulu", null, null, null, "g@gamma.fi");
			// The empty company makes reports show the person name in the company's place, as the
			// expected lines do.
			client.Customers.Customer.Rows.Add(2, "", "Alfa Anna", "Tie 2", "33100", "Tampere", "050 222");
			DsSalesOrder.SalesOrderRow a = Invoice(1, 1, "5.3.2024", "4.4.2024", "30 päivää netto", "Siirretty perintään", 2, 100, 24, 1, 50, 14);
			a.emailSent = D("6.3.2024");
			a.movedToDeptCollection = D("25.3.2024");
			Invoice(2, 2, "10.3.2024", "10.3.2024", "Käteinen", "Maksettu", 1, 40, 10).iPostSent = D("11.3.2024");
			// Invoice 3 is dated and sent in February, so the invoiced and sent reports skip it.
			// Its due date of 1.3.2024 still puts it in the cash flow report, and its Karhuttu
			// status keeps it among the open invoices.
			DsSalesOrder.SalesOrderRow c = Invoice(3, 1, "29.2.2024", "1.3.2024", "Käteinen", "Karhuttu", 1, 1000, 24);
			c.emailSent = c.iPostSent = c.movedToDeptCollection = D("29.2.2024");
		}

		[Theory]
		[InlineData(typeof(CustomerReport), "2 Tie 2 Puhelin 050 222|Alfa Anna 33100 Tampere Telefax|Sähköp.|1 Polku 3 Puhelin|Gamma Ky 90100 Oulu Telefax|Sähköp. g@gamma.fi")]
		[InlineData(typeof(InvoicedReport), "5.3.2024 1 Gamma Ky 305,00 EUR|10.3.2024 2 Alfa Anna 44,00 EUR|Yhteensä 2 kpl 349,00 EUR")]
		[InlineData(typeof(OpenInvoicesReport), "1, Gamma Ky|3 29.2.2024 1.3.2024 {0} 1240,00 EUR|1 5.3.2024 4.4.2024 {1} 305,00 EUR|1545,00 EUR|Yhteensä 1545,00 EUR")]
		[InlineData(typeof(SalesByVat), "10 40,00 EUR 4,00 EUR 44,00 EUR|14 50,00 EUR 7,00 EUR 57,00 EUR|24 200,00 EUR 48,00 EUR 248,00 EUR|Yhteensä 290,00 EUR 59,00 EUR 349,00 EUR")]
		[InlineData(typeof(SalesByCustomers), "Alfa Anna 40,00 EUR 44,00 EUR|Gamma Ky 250,00 EUR 305,00 EUR|Yhteensä 290,00 EUR 349,00 EUR")]
		[InlineData(typeof(CashPaymentReport), "10.3.2024 2 Alfa Anna 44,00 EUR|Yhteensä 1 kpl 44,00 EUR")]
		[InlineData(typeof(SentByEmailReport), "6.3.2024 1 Gamma Ky 305,00 EUR|Yhteensä 1 kpl 305,00 EUR")]
		[InlineData(typeof(SentByiPostReport), "11.3.2024 2 Alfa Anna 44,00 EUR|Yhteensä 1 kpl 44,00 EUR")]
		[InlineData(typeof(SentToDeptCollectionReport), "25.3.2024 1 Gamma Ky 305,00 EUR|Yhteensä 1 kpl 305,00 EUR")]
		[InlineData(typeof(CashFlowByInvoicesReport), "1.3.2024 3 Gamma Ky 1240,00 EUR|10.3.2024 2 Alfa Anna 44,00 EUR|Yhteensä 2 kpl 1284,00 EUR")]
		public void DrawsTheRowsAndSumsOfThePeriod(Type type, string lines)
		{
			Build();
			// {0} and {1} are the days from each due date to today, so the expectation follows the
			// current date. Open total: 1000 x 1.24 = 1240, plus 305 = 1545; the paid invoice 2 is
			// left out.
			Assert.Equal(string.Format(lines, (DateTime.Today - D("1.3.2024")).Days, (DateTime.Today - D("4.4.2024")).Days), Render(type));
		}

		/// <summary>The lines of the report of March 2024, pages one after the other.</summary>
		static string Render(Type type)
		{
			// Needs a public parameterless constructor on each report type.
			PrintableDocument report = (PrintableDocument)Activator.CreateInstance(type);
			// CustomerReport has no StartDate, so it gets no period and lists every customer.
			PropertyInfo start = type.GetProperty("StartDate");
			if (start != null)
			{
				start.SetValue(report, D("1.3.2024"));
				type.GetProperty("EndDate").SetValue(report, D("31.3.2024"));
			}
			List<Recorder> pages = new List<Recorder>();
			// Each new page gets its own recorder, and the lines are joined in page order.
			report.Render(delegate
			{
				pages.Add(new Recorder());
				return pages[pages.Count - 1];
			});
			return string.Join("|", pages.SelectMany(p => p.Lines));
		}

		[Theory]
		[InlineData(typeof(InvoicedReport), "5.3.2024 1 Gamma Ky EUR|10.3.2024 2 Alfa Anna EUR|Yhteensä 2 kpl 0,00 EUR")]
		[InlineData(typeof(CashPaymentReport), "10.3.2024 2 Alfa Anna EUR|Yhteensä 1 kpl 0,00 EUR")]
		[InlineData(typeof(SentByEmailReport), "6.3.2024 1 Gamma Ky EUR|Yhteensä 1 kpl 0,00 EUR")]
		[InlineData(typeof(SentByiPostReport), "11.3.2024 2 Alfa Anna EUR|Yhteensä 1 kpl 0,00 EUR")]
		[InlineData(typeof(SentToDeptCollectionReport), "25.3.2024 1 Gamma Ky EUR|Yhteensä 1 kpl 0,00 EUR")]
		[InlineData(typeof(CashFlowByInvoicesReport), "1.3.2024 3 Gamma Ky EUR|10.3.2024 2 Alfa Anna EUR|Yhteensä 2 kpl 0,00 EUR")]
		public void InvoicesWithoutATotalAreCountedWithAnEmptyAmount(Type type, string lines)
		{
			Build();
			foreach (DsSalesOrder.SalesOrderRow so in Client.GetInstance().SalesOrders.SalesOrder)
				so.SettotalSumNull();
			Assert.Equal(lines, Render(type));
		}
	}
}
