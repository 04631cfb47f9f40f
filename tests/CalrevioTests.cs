using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class CalrevioTests
	{
		/// <summary>
		/// Runs the program: an invoice of 2 x 50 to the customer Asiakas Oy (with an e-invoice address) sent by the menu item
		/// through the stand-in broker with the given password, then the steps after the send; returns the saved invoice.
		/// </summary>
		static DsSalesOrder.SalesOrderRow Send(string menu, string password, params object[] after)
		{
			return Send(new object[] { Ui.On<MainForm>(f => Ui.Click(f, "Valitse...")), Ui.On<CustomersForm>(f => Ui.Click(f, "Ok")) }, menu, password, after);
		}

		/// <summary>As above, the customer given by the steps first.</summary>
		static DsSalesOrder.SalesOrderRow Send(object[] customer, string menu, string password, params object[] after)
		{
			string data = Data.WithSettings(r =>
			{
				r.calrevioUsername = "123456";
				r.calrevioPassword = password;
				r.calrevioUrl = StandIn.Start() + "calrevio";
			});
			File.WriteAllText(Path.Combine(data, "customers.xml"), "<DsCustomer><Customer><custNo>101</custNo><company>Asiakas Oy</company>"
				+ "<finvoiceID>003712345678</finvoiceID><finvoiceIntermediator>OKOYFIHH</finvoiceIntermediator></Customer></DsCustomer>");
			// Template IDs from 1 on, not the rows' positions: a template is found by its ID.
			string templates = Path.Combine(data, "calrevio.xml");
			File.WriteAllText(templates, Regex.Replace(File.ReadAllText(templates), "<TemplateID>([0-9]+)<", m => "<TemplateID>" + (int.Parse(m.Groups[1].Value) + 1) + "<"));
			List<object> steps = new List<object>(customer) {
				Ui.On<MainForm>(f => Ui.Click(f, "Lisää rivi...")),
				Ui.On<SalesOrderRowForm>(f =>
				{
					Ui.Find<TextBox>(f, "item").Text = "Työ";
					Ui.Find<TextBox>(f, "quantity").Text = "2";
					Ui.Find<TextBox>(f, "price").Text = "50";
					Ui.Find<TextBox>(f, "vat").Text = "24";
					Ui.Click(f, "Ok");
				}),
				Ui.On<MainForm>(f => Ui.Menu(f, "Tiedosto", menu)),
				Ui.On<CalrevioTemplateSelectForm>(f => Ui.Click(f, "Ok")) };
			steps.AddRange(after);
			// The main window is closed once the send's progress dialog has gone.
			steps.Add(Ui.On<MainForm>(f =>
			{
				Timer t = new Timer();
				t.Interval = 100;
				t.Tick += delegate
				{
					foreach (Form o in Application.OpenForms)
						if (o != f && o.Visible)
							return;
					t.Stop();
					f.Close();
				};
				t.Start();
			}));
			Ui.Steps(steps.ToArray());
			Data.RunProgram();
			Ui.AssertDone();
			DsSalesOrder saved = new DsSalesOrder();
			saved.ReadXml(Path.Combine(data, "salesorders.xml"));
			return saved.SalesOrder[0];
		}

		/// <summary>A value of the first row of a table in the newest document of the type the stand-in broker kept.</summary>
		static string Kept(string documentType, string table, string column)
		{
			string[] files = Directory.GetFiles(Path.Combine(StandIn.Folder(StandIn.Start()), "calrevio"), "*-" + documentType + ".xml");
			Array.Sort(files);
			DataSet document = new DataSet();
			document.ReadXml(files[files.Length - 1]);
			return document.Tables[table].Rows[0][column].ToString();
		}

		static void AssertSenderBuyerAndRow(string documentType)
		{
			Assert.Equal("Testi Oy", Kept(documentType, "SenderParty", "SellerName"));
			Assert.Equal("Asiakas Oy", Kept(documentType, "Invoice", "BuyerName"));
			Assert.Equal("101", Kept(documentType, "Invoice", "InvoiceNo"));
			Assert.Equal("Työ", Kept(documentType, "InvoiceRw", "ItemName"));
			Assert.Equal("124.00", Kept(documentType, "InvoiceRw", "TotalAmount"));
		}

		[Fact]
		public void AnInvoiceSentByiPostReachesTheBrokerAndIsMarkedSent()
		{
			DateTime start = DateTime.Now;
			DsSalesOrder.SalesOrderRow sent = Send("Lähetä iPost...", "ipost");
			AssertSenderBuyerAndRow("iPostInvoice");
			Assert.True(sent.iPostSent >= start.AddSeconds(-1));
			Assert.True(sent.IsfinvoiceSentNull());
		}

		[Fact]
		public void AnInvoiceSentAsFinvoiceReachesTheBrokerWithTheReceiverAndIsMarkedSent()
		{
			DateTime start = DateTime.Now;
			DsSalesOrder.SalesOrderRow sent = Send("Lähetä Finvoice...", "ipost");
			AssertSenderBuyerAndRow("FinvoiceInvoice");
			Assert.Equal("003712345678", Kept("FinvoiceInvoice", "ReceiverParty", "FinvoiceIdentifier"));
			Assert.True(sent.finvoiceSent >= start.AddSeconds(-1));
			Assert.True(sent.IsiPostSentNull());
		}

		[Fact]
		public void AFinvoiceToACompanyOutsideTheRegisterIsSentWithNoReceiver()
		{
			DsSalesOrder.SalesOrderRow sent = Send(new object[] { Ui.On<MainForm>(f => Ui.Find<TextBox>(f, "company").Text = "Muu Oy") }, "Lähetä Finvoice...", "ipost");
			Assert.Equal("Muu Oy", Kept("FinvoiceInvoice", "Invoice", "BuyerName"));
			Assert.False(sent.IsfinvoiceSentNull());
		}

		[Fact]
		public void AWrongPasswordIsRefusedByTheBrokerShownAndLeavesNoTimestamp()
		{
			DsSalesOrder.SalesOrderRow sent = Send("Lähetä iPost...", "väärä",
				Ui.Answer("Virheellinen sopimustunnus tai salasana", DialogResult.OK));
			Assert.True(sent.IsiPostSentNull());
		}
	}
}
