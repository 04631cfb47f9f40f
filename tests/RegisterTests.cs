/*
 * Tests the customer, item and term-of-payment registers from end to end. Each test seeds a data
 * folder, queues UI steps that fill and confirm the register forms, runs the program, then checks
 * both the XML file written during the run and the client's data afterwards. NextStart runs the
 * program once more with only a close step, so the checks that follow it look at what that later
 * start read. Ui.Answer steps pair a fragment of an expected message with the DialogResult given
 * to it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dravevel;
using Xunit;

namespace DraveVel.Tests
{
	public class RegisterTests
	{
		/// <summary>
		/// Searches nested containers by control name; indexing [0] throws if no control has that
		/// name.
		/// </summary>
		static void Set(Form f, string name, string text)
		{
			f.Controls.Find(name, true)[0].Text = text;
		}

		/// <summary>
		/// Only opens and closes the main form, which makes the program read the saved files again.
		/// </summary>
		static void NextStart()
		{
			Ui.Steps(Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
		}

		[Fact]
		public void CustomersAreAddedChangedRemovedAndReadAtTheNextStart()
		{
			string data = Data.WithSettings();
			// These are captured in the last step while the main form is still open, then asserted
			// after the run.
			string saved = null, picked = null;
			AutoCompleteStringCollection companies = null;
			// The first customer is created from the menu and the second from the list's Uusi. Row
			// 1 gets the city Turku, row 0 is deleted after a Yes, and Ok on the remaining row 0
			// fills the main form's company field.
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi asiakas...")),
				Ui.On<CustomerForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Alfa Oy"; Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Asiakkaat...")),
				Ui.On<CustomersForm>(f => Ui.Tool(f, "Uusi")),
				Ui.On<CustomerForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Beta Oy"; Ui.Click(f, "Ok"); }),
				Ui.On<CustomersForm>(f => { Ui.PickRow(f, "gridCustomers", 1); Ui.Tool(f, "Muokkaa"); }),
				Ui.On<CustomerForm>(f => { Ui.Find<TextBox>(f, "city").Text = "Turku"; Ui.Click(f, "Ok"); }),
				Ui.On<CustomersForm>(f => { Ui.PickRow(f, "gridCustomers", 0); Ui.Tool(f, "Poista"); }),
				Ui.Answer("Alfa Oy", DialogResult.Yes),
				Ui.On<CustomersForm>(f => { Ui.PickRow(f, "gridCustomers", 0); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f =>
				{
					// Read while the program is still running, so the asserts show the file was
					// already written before the program exited.
					saved = File.ReadAllText(Path.Combine(data, "customers.xml"));
					picked = Ui.Find<TextBox>(f, "company").Text;
					companies = Ui.Find<TextBox>(f, "company").AutoCompleteCustomSource;
					f.Close();
				}));
			Data.RunProgram();
			Ui.AssertDone();
			// Only the second customer remains after the delete, so it is the one picked, and the
			// autocomplete list no longer holds the deleted name.
			Assert.Equal("Beta Oy", picked);
			Assert.True(companies.Contains("Beta Oy"));
			Assert.False(companies.Contains("Alfa Oy"));
			Assert.Contains("<city>Turku</city>", saved);
			Assert.DoesNotContain("Alfa Oy", saved);

			NextStart();
			// 102 is the number the second customer created here must have received; a count of 1
			// shows the deleted customer did not come back.
			DsCustomer.CustomerRow beta = Client.GetInstance().GetCustomer(102);
			Assert.Equal(1, Client.GetInstance().Customers.Customer.Count);
			Assert.Equal("Beta Oy", beta.company);
			Assert.Equal("Turku", beta.city);
		}

		[Fact]
		public void CustomerNumbersFollowTheHighest()
		{
			string data = Data.WithSettings();
			// Numbers 120 and 105 appear out of order, so the new customer must get 120 + 1 = 121,
			// following the highest number rather than the last row or the row count.
			File.WriteAllText(Path.Combine(data, "customers.xml"), "<DsCustomer><Customer><custNo>120</custNo></Customer><Customer><custNo>105</custNo></Customer></DsCustomer>");
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi asiakas...")),
				Ui.On<CustomerForm>(f => { Ui.Find<TextBox>(f, "company").Text = "Gamma Oy"; Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			Assert.Equal("Gamma Oy", Client.GetInstance().GetCustomer(121).company);
		}

		[Fact]
		public void ItemsAreAddedChangedRemovedWithAQuestionAndReadAtTheNextStart()
		{
			string data = Data.WithSettings();
			string saved = null;
			// Two items are added, the second is given price 2,50, and the first is deleted: a No
			// keeps it, then a second Poista on the same selection with a Yes removes it.
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi tuote...")),
				Ui.On<ItemForm>(f => { Set(f, "txtCode", "A1"); Set(f, "txtName", "Ruuvi"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi tuote...")),
				Ui.On<ItemForm>(f => { Set(f, "txtCode", "B2"); Set(f, "txtName", "Mutteri"); Set(f, "txtUnit", "kpl"); Set(f, "txtVat", "24"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Muokkaa tuotetta...")),
				Ui.On<ItemsForm>(f => { Ui.PickRow(f, "gridItems", 1); Ui.Click(f, "Ok"); }),
				Ui.On<ItemForm>(f => { Set(f, "txtPrice", "2,50"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Tuotteet...")),
				Ui.On<ItemsForm>(f => { Ui.PickRow(f, "gridItems", 0); Ui.Tool(f, "Poista"); }),
				Ui.Answer("A1", DialogResult.No),
				Ui.On<ItemsForm>(f => Ui.Tool(f, "Poista")),
				Ui.Answer("A1", DialogResult.Yes),
				Ui.On<ItemsForm>(f => { saved = File.ReadAllText(Path.Combine(data, "items.xml")); Ui.Click(f, "Poistu"); }),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			Assert.DoesNotContain("A1", saved);
			// The form accepts "2,50" with a decimal comma, but the XML stores the price as 2.50.
			Assert.Contains("<price>2.50</price>", saved);

			NextStart();
			DsItem._ItemRow item = Client.GetInstance().Items._Item[0];
			Assert.Equal(1, Client.GetInstance().Items._Item.Count);
			// The whole ItemArray is compared: code, name, unit, price and VAT, with exactly these
			// five columns.
			Assert.Equal(new object[] { "B2", "Mutteri", "kpl", 2.50m, 24m }, item.ItemArray);
		}

		[Fact]
		public void TermsOfPaymentAreAddedChangedRemovedAndReadAtTheNextStart()
		{
			string data = Data.WithSettings();
			string saved = null, picked = null;
			// The five seeded terms plus the new one make six, so the new term is row 5; after row
			// 0 is deleted it moves to row 4. txtBatchDate is stored as increase, so its value
			// goes from 60 to 45. The main form's "..." button opens the term list.
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi maksuehto...")),
				Ui.On<TermOfPaymentForm>(f => { Set(f, "txtName", "60 päivää netto"); Set(f, "txtBatchDate", "60"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Muokkaa maksuehtoa...")),
				Ui.On<TermOfPaymentsForm>(f => { Ui.PickRow(f, "gridTermOfPayments", 5); Ui.Click(f, "Ok"); }),
				Ui.On<TermOfPaymentForm>(f => { Set(f, "txtBatchDate", "45"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => Ui.Click(f, "...")),
				Ui.On<TermOfPaymentsForm>(f => { Ui.PickRow(f, "gridTermOfPayments", 0); Ui.Tool(f, "Poista"); }),
				Ui.Answer("14 päivää netto", DialogResult.Yes),
				Ui.On<TermOfPaymentsForm>(f => { Ui.PickRow(f, "gridTermOfPayments", 4); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f =>
				{
					saved = File.ReadAllText(Path.Combine(data, "termofpayments.xml"));
					picked = f.Controls.Find("txtTermOfPayment", true)[0].Text;
					f.Close();
				}));
			Data.RunProgram();
			Ui.AssertDone();
			// The term picked with Ok is shown in the main form's txtTermOfPayment.
			Assert.Equal("60 päivää netto", picked);
			Assert.Contains("<increase>45</increase>", saved);
			Assert.DoesNotContain("14 päivää", saved);

			NextStart();
			DsTermOfPayment.TermOfPaymentDataTable terms = Client.GetInstance().TermOfPayments.TermOfPayment;
			Assert.Equal(5, terms.Count);
			Assert.Equal("60 päivää netto", terms[4].name);
			Assert.Equal(45, terms[4].increase);
		}

		[Fact]
		public void TermOfPaymentFormRefusesAnEmptyAndATakenNameAndStaysOpenForCorrection()
		{
			Data.WithSettings();
			// An empty name is refused first; " 14 PÄIVÄÄ NETTO", with a leading space and in
			// upper case, is still refused as taken. The form stays open after each refusal, since
			// the next step acts on it again.
			Ui.Steps(
				Ui.On<MainForm>(f => Ui.Menu(f, "Rekisterit", "Uusi maksuehto...")),
				Ui.On<TermOfPaymentForm>(f => Ui.Click(f, "Ok")),
				Ui.Answer("tyhjä", DialogResult.OK),
				Ui.On<TermOfPaymentForm>(f => { Set(f, "txtName", " 14 PÄIVÄÄ NETTO"); Ui.Click(f, "Ok"); }),
				Ui.Answer("käytössä", DialogResult.OK),
				Ui.On<TermOfPaymentForm>(f => { Set(f, "txtName", "10 päivää netto"); Set(f, "txtBatchDate", "10"); Ui.Click(f, "Ok"); }),
				Ui.On<MainForm>(f => f.Close()));
			Data.RunProgram();
			Ui.AssertDone();
			DsTermOfPayment.TermOfPaymentDataTable terms = Client.GetInstance().TermOfPayments.TermOfPayment;
			// 5 seeded terms + 1 = 6 rows, with the new one last at index 5.
			Assert.Equal(6, terms.Count);
			Assert.Equal("10 päivää netto", terms[5].name);
		}
	}
}
