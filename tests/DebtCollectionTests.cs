/*
 * Check handing an unpaid invoice to a debt collection agency's StandIn server. Send writes one
 * open invoice and its one row into a fresh data folder, opens the invoice in the program and
 * sends it with the agency picked by list index and the given login. It then reads the invoice
 * back as saved. The tests check the key=value lines of the case the server kept, and the
 * invoice's status and transfer date.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class DebtCollectionTests
	{
		/// <summary>
		/// Started once for the class. The same address gives both agency URLs and, through
		/// StandIn.Folder, the folder Case reads.
		/// </summary>
		static string _url = StandIn.Start();

		/// <summary>Opens invoice 1001 to Äijälä Oy and sends it from Tiedosto > Perintään... with the given agency and login; returns the saved invoice.</summary>
		static DsSalesOrder.SalesOrderRow Send(int agency, string user, string password, params object[] after)
		{
			string data = Data.WithSettings(s =>
			{
				s.person = "Matti Myyjä";
				s.DeptCollectionLindorffURL = _url + "lindorff";
				s.DeptCollectionKreditiaURL = _url + "kreditia";
			});
			DsSalesOrder orders = new DsSalesOrder();
			orders.SalesOrder.AddSalesOrderRow(orders.SalesOrder.NewSalesOrderRow());
			DsSalesOrder.SalesOrderRow o = orders.SalesOrder[0];
			o.orderNo = 1001;
			o.custNo = 101;
			o.company = "Äijälä Oy";
			o.person = "Pekka Äijälä";
			o.address = "Mäkitie 5";
			o.postcode = "33100";
			o.city = "Tampere";
			o.orderDate = new DateTime(2024, 3, 1);
			// The batch date is the due date the agencies get: 2024-03-15 for Lindorff and
			// 15.03.2024 for Kreditia.
			o.batchDate = new DateTime(2024, 3, 15);
			o.referenceNo = "10016";
			o.status = "Avoin";
			orders.WriteXml(Path.Combine(data, "salesorders.xml"));
			DsSalesOrderRow rows = new DsSalesOrderRow();
			// The row's last value, 24.8, is the sum the agencies get as Amount and pääoma.
			rows.SalesOrderRow.AddSalesOrderRowRow(1001, 1, "K1", "Työ", 2, "h", 10, 12.4m, 24, 0, 20, 4.8m, 24.8m);
			rows.WriteXml(Path.Combine(data, "salesorderrows.xml"));
			Ui.Steps(new object[] {
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Avaa lasku...")),
				Ui.On<SalesOrdersForm>(f => Ui.Click(f, "Ok")),
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", "Perintään...")),
				Ui.On<DeptCollectionForm>(f =>
				{
					((ComboBox)f.Controls["cbAgency"]).SelectedIndex = agency;
					f.Controls["txtUsername"].Text = user;
					f.Controls["txtPassword"].Text = password;
					Ui.Click(f, "Siirrä perintään");
				}) }.Concat(after).Concat(new object[] { Ui.On<MainForm>(f => f.Close()) }).ToArray());
			Data.RunProgram();
			Ui.AssertDone();
			DsSalesOrder saved = new DsSalesOrder();
			saved.ReadXml(Path.Combine(data, "salesorders.xml"));
			return saved.SalesOrder[0];
		}

		/// <summary>The lines of the newest case the agency's stand-in kept.</summary>
		static string[] Case(string agency)
		{
			// Takes the file whose path sorts last by string comparison.
			return File.ReadAllLines(Directory.GetFiles(Path.Combine(StandIn.Folder(_url), agency)).Max());
		}

		static void AssertMarked(DsSalesOrder.SalesOrderRow invoice)
		{
			Assert.Equal("Siirretty perintään", invoice.status);
			// Only the date is compared, since the time of the transfer is not known to the test.
			Assert.Equal(DateTime.Today, invoice.movedToDeptCollection.Date);
		}

		[Fact]
		public void LindorffGetsTheCaseAndTheInvoiceIsMarked()
		{
			AssertMarked(Send(0, "lindorff", ""));
			// Assert.Subset passes when each listed line is in the case; other lines may be there
			// too.
			Assert.Subset(Case("lindorff").ToHashSet(), new[] { "BuyerName=Äijälä Oy", "BuyerAddress=Mäkitie 5", "InvoiceNo=1001", "Amount=24.8", "DueDate=2024-03-15", "Description=Maksamaton lasku" }.ToHashSet());
		}

		[Fact]
		public void KreditiaGetsTheCaseWithItsFinnishKeysAndTheInvoiceIsMarked()
		{
			AssertMarked(Send(1, "kreditia", "perinta"));
			// The contact person Matti Myyjä comes from the settings written in Send. The place
			// line joins postcode and city.
			Assert.Subset(Case("kreditia").ToHashSet(), new[] { "toimeksiantaja_nimi=Testi Oy", "toimeksiantaja_yhteyshenkilö=Matti Myyjä", "yhteyshenkilö=Pekka Äijälä", "postitoimipaikka=33100 Tampere", "pääoma=24.8", "eräpäivä=15.03.2024" }.ToHashSet());
		}

		[Fact]
		public void ARefusedCaseShowsTheAgencysMessageAndLeavesTheInvoice()
		{
			DsSalesOrder.SalesOrderRow invoice = Send(1, "kreditia", "väärä",
				Ui.Answer("Virheellinen käyttäjätunnus tai salasana.", DialogResult.OK),
				Ui.On<DeptCollectionForm>(f => Ui.Click(f, "Peruuta")));
			Assert.Equal("Avoin", invoice.status);
			Assert.True(invoice.IsmovedToDeptCollectionNull());
		}
	}
}
