/*
 * Check writing invoices in the program and what it keeps: the data files in the folder from
 * Data.WithSettings, and the data the client holds after the program ends. Invoice builds the
 * steps of a two-row invoice to a new customer, with Row filling one row form at 24 % VAT. A test
 * gives these steps, plus its own, to Ui.Steps, runs the program and reads the rows back with
 * Rows. The tests cover totals, reference number and due date, deleting, number input, credit
 * notes and the list filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class InvoiceTests
	{
		static object Row(string code, string quantity, string price, string discount)
		{
			return Ui.On<SalesOrderRowForm>(f =>
			{
				Ui.Find<TextBox>(f, "code").Text = code;
				Ui.Find<TextBox>(f, "quantity").Text = quantity;
				Ui.Find<TextBox>(f, "price").Text = price;
				Ui.Find<TextBox>(f, "vat").Text = "24";
				Ui.Find<TextBox>(f, "discount").Text = discount;
				Ui.Click(f, "Ok");
			});
		}

		// A new customer's invoice of two rows (2 x 50, 13 x 7 -15 %, VAT 24 %) written and saved, then the given steps.
		static object[] Invoice(params object[] then)
		{
			List<object> steps = new List<object>
			{
				Ui.On<MainForm>(f =>
				{
					Ui.Find<TextBox>(f, "company").Text = "Asiakas Oy";
					// The asserts below find this customer as number 101. "..." then opens the
					// terms of payment.
					Ui.Click(f, "Uusi asiakas");
					Ui.Click(f, "...");
				}),
				Ui.On<TermOfPaymentsForm>(f => { Ui.PickRow(f, "gridTermOfPayments", 0); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Click(f, "Lisää rivi...")),
				Row("A", "2", "50", ""),
				Ui.On<MainForm>(f => Ui.Click(f, "Lisää rivi...")),
				Row("B", "13", "7", "15"),
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Tallenna"))
			};
			steps.AddRange(then);
			return steps.ToArray();
		}

		static DsSalesOrderRow.SalesOrderRowRow[] Rows(string data, int orderNo)
		{
			DsSalesOrderRow rows = new DsSalesOrderRow();
			rows.ReadXml(Path.Combine(data, "salesorderrows.xml"));
			// Filters to one invoice and orders by row number. The cast works because a typed
			// table's Select returns an array of its own row type.
			return (DsSalesOrderRow.SalesOrderRowRow[])rows.SalesOrderRow.Select("orderNo = " + orderNo, "rowNo");
		}

		[Fact]
		public void AnInvoiceOfTwoRowsIsSavedAndOpenedAgain()
		{
			string data = Data.WithSettings();
			// The first run only writes and saves; the second opens the saved invoice again from
			// the list.
			Ui.Steps(Invoice(Ui.On<MainForm>(f => f.Close())));
			Data.RunProgram();
			Ui.AssertDone();

			int shownRows = 0;
			string totals = null;
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Avaa lasku...")),
				Ui.On<SalesOrdersForm>(f => { Ui.PickRow(f, "gridOrders", 0); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f =>
				{
					shownRows = ((DataGridView)f.Controls.Find("gridRows", true)[0]).Rows.Count;
					totals = f.Controls.Find("lblTotals", true)[0].Text;
					Ui.Menu(f, "Tiedosto", "Tallenna");
					f.Close();
				}));
			Data.RunProgram();
			Ui.AssertDone();

			Assert.Equal(2, shownRows);
			// N2 uses the current culture's separators, such as "219,91" under a Finnish culture.
			Assert.Contains(String.Format("{0:N2}", 219.91m), totals);
			Client client = Client.GetInstance();
			DsSalesOrder.SalesOrderRow so = client.SalesOrders.SalesOrder[0];
			Assert.Equal(101, so.custNo);
			Assert.Equal("Asiakas Oy", client.GetCustomer(101).company);
			// Row 1: 2 × 50 = 100, VAT 24, total 124. Row 2: 13 × 7 = 91, less 15 % is 77.35, VAT
			// 18.564 rounds to 18.56, total 95.91. Together 219.91.
			Assert.Equal(219.91m, so.totalSum);
			// 101 000101 weighted 7, 3, 1 from the right sums to 16: check digit 4
			Assert.Equal("10100 01014", so.referenceNo);
			int days = client.TermOfPayments.TermOfPayment[0].increase;
			// The due date is the order date plus the days of the first term, the one picked in
			// Invoice.
			Assert.Equal(so.orderDate.AddDays(days), so.batchDate);
			DsSalesOrderRow.SalesOrderRowRow[] rows = Rows(data, 101);
			Assert.Equal(2, rows.Length);
			Assert.Equal(new decimal[] { 1, 100, 24, 124, 0 }, new decimal[] { rows[0].rowNo, rows[0].amount, rows[0].vatAmount, rows[0].totalAmount, rows[0].discount });
			// priceWithVat is the unit price with VAT and before discount: 7 × 1.24 = 8.68.
			Assert.Equal(new decimal[] { 2, 77.35m, 18.56m, 95.91m, 8.68m }, new decimal[] { rows[1].rowNo, rows[1].amount, rows[1].vatAmount, rows[1].totalAmount, rows[1].priceWithVat });
		}

		[Fact]
		public void RemovingAnInvoiceRemovesAllItsRows()
		{
			string data = Data.WithSettings();
			Ui.Steps(Invoice(
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Poista lasku")),
				Ui.Answer("poistaa laskun 101", DialogResult.Yes),
				Ui.On<MainForm>(f => f.Close())));
			Data.RunProgram();
			Ui.AssertDone();
			Assert.Empty(Rows(data, 101));
		}

		[Fact]
		public void ARowWithAWrongNumberStaysOpenForCorrectionAndADecimalCommaIsRead()
		{
			string data = Data.WithSettings();
			// The quantity "kaksi" is refused with a message while the row form stays open. With
			// "2,5" the comma is read as a decimal point: 2.5 × 94.86 = 237.15.
			Ui.Steps(
				Ui.On<MainForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Asiakas Oy"; Ui.Click(f, "Lisää rivi..."); }),
				Row("A", "kaksi", "94,86", ""),
				Ui.Answer("Virheellinen numero", DialogResult.OK),
				Ui.On<SalesOrderRowForm>(f => { Ui.Find<TextBox>(f, "quantity").Text = "2,5"; Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => { Ui.Menu(f, "Tiedosto", "Tallenna"); f.Close(); }));
			Data.RunProgram();
			Ui.AssertDone();
			DsSalesOrderRow.SalesOrderRowRow[] rows = Rows(data, 101);
			Assert.Equal(new decimal[] { 2.5m, 94.86m, 237.15m }, new decimal[] { rows[0].quantity, rows[0].price, rows[0].amount });
		}

		[Fact]
		public void ACreditNoteNegatesTheRowsAndRefersToTheOriginal()
		{
			string data = Data.WithSettings();
			// A term of payment with capitals still gives the copy its due date.
			string terms = Path.Combine(data, "termofpayments.xml");
			File.WriteAllText(terms, File.ReadAllText(terms).Replace("14 päivää netto", "14 Päivää Netto"));
			string title = null;
			Ui.Steps(Invoice(
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Kopioi / hyvityslasku...")),
				Ui.On<CopyForm>(f => { Ui.Find<RadioButton>(f, "Hyvityslasku").Checked = true; Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => { title = f.Text; f.Close(); })));
			Data.RunProgram();
			Ui.AssertDone();

			// The credit note is the copy, under the next number, 102.
			Assert.Equal("Lasku 102", title);
			DsSalesOrder orders = new DsSalesOrder();
			orders.ReadXml(Path.Combine(data, "salesorders.xml"));
			DsSalesOrder.SalesOrderRow note = (DsSalesOrder.SalesOrderRow)orders.SalesOrder.Select("orderNo = 102")[0];
			Assert.True(note.isCreditNote);
			Assert.Equal(101, note.originalInvoiceNo);
			Assert.Equal(-219.91m, note.totalSum);
			Assert.Equal("", note.referenceNo);
			Assert.Equal(DateTime.Today.AddDays(14), note.batchDate);
			DsSalesOrderRow.SalesOrderRowRow[] rows = Rows(data, 102);
			// Each amount is the original's with its sign turned: quantity, amount, VAT and total.
			Assert.Equal(new decimal[] { -2, -100, -24, -124 }, new decimal[] { rows[0].quantity, rows[0].amount, rows[0].vatAmount, rows[0].totalAmount });
			Assert.Equal(new decimal[] { -13, -77.35m, -18.56m, -95.91m }, new decimal[] { rows[1].quantity, rows[1].amount, rows[1].vatAmount, rows[1].totalAmount });
		}

		[Fact]
		public void TheListShowsOnlyTheInvoicesOfTheChosenStatus()
		{
			string data = Data.WithSettings();
			DsSalesOrder orders = new DsSalesOrder();
			// Orders 101 and 103 are open and 102 is paid, so each filter must drop at least one.
			string[] statuses = { "Avoin", "Maksettu", "Avoin" };
			for (int i = 0; i < statuses.Length; i++)
			{
				DsSalesOrder.SalesOrderRow so = orders.SalesOrder.NewSalesOrderRow();
				so.orderNo = 101 + i;
				so.status = statuses[i];
				orders.SalesOrder.AddSalesOrderRow(so);
			}
			orders.WriteXml(Path.Combine(data, "salesorders.xml"));
			string open = null, paid = null;
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Avaa lasku...")),
				Ui.On<SalesOrdersForm>(f =>
				{
					open = Shown(f);
					((ComboBox)f.Controls.Find("cbFilter", true)[0]).SelectedItem = "Maksettu";
					paid = Shown(f);
					Ui.Click(f, "Poistu");
				}),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			// Shown leaves a space after each number, hence the trailing space.
			Assert.Equal("101 103 ", open);
			Assert.Equal("102 ", paid);
		}

		static string Shown(Form f)
		{
			string shown = "";
			// The DataGridView is the first child control of the one named gridOrders, not that
			// control itself.
			foreach (DataGridViewRow r in ((DataGridView)f.Controls.Find("gridOrders", true)[0].Controls[0]).Rows)
				shown += r.Cells["orderNo"].Value + " ";
			return shown;
		}
	}
}
