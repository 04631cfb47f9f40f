/*
 * Check the typed data sets of Calrevio.Interfaces. A DsInvoice with a row in each table survives
 * a write and read of XML. TextItems turns bars in text values into text. A DsRequestToPay takes
 * the invoice tables by merge.
 */
using System.Data;
using System.IO;
using Calrevio.Interfaces;
using Xunit;

namespace DraveVel.Tests
{
	public class CalrevioInterfacesTests
	{
		[Fact]
		public void DsInvoiceXmlRoundTrip()
		{
			DsInvoice ds = new DsInvoice();
			DsInvoice.InvoiceRow i = ds.Invoice.NewInvoiceRow();
			// The row's InvoiceID of -1 below matches this -1, which ties the row to the invoice
			// for GetInvoiceRwRows after the read.
			i.InvoiceID = -1;
			i.InvoiceNo = 1001;
			i.BuyerName = "Äijälä Oy";
			i.InvoiceDate = new System.DateTime(2024, 5, 31);
			ds.Invoice.AddInvoiceRow(i);
			DsInvoice.InvoiceRwRow rw = ds.InvoiceRw.NewInvoiceRwRow();
			rw.InvoiceRowID = -1;
			rw.InvoiceID = -1;
			rw.ItemName = "Työ";
			rw.TotalAmount = 124.50m;
			rw.SetDiscountPercentNull();
			ds.InvoiceRw.AddInvoiceRwRow(rw);
			DsInvoice.SenderPartyRow sp = ds.SenderParty.NewSenderPartyRow();
			sp.SellerName = "Myyjä Oy";
			ds.SenderParty.AddSenderPartyRow(sp);
			DsInvoice.ReceiverPartyRow rp = ds.ReceiverParty.NewReceiverPartyRow();
			rp.FinvoiceIdentifier = "003712345678";
			ds.ReceiverParty.AddReceiverPartyRow(rp);
			DsInvoice.ContentDetailsRow cd = ds.ContentDetails.NewContentDetailsRow();
			cd.Type = "Invoice";
			ds.ContentDetails.AddContentDetailsRow(cd);
			DsInvoice.TextItemRow ti = ds.TextItem.NewTextItemRow();
			ti.Key = "Otsikko";
			ti.Val = "Lasku";
			ds.TextItem.AddTextItemRow(ti);

			string file = Path.GetTempFileName();
			ds.WriteXml(file);
			DsInvoice back = new DsInvoice();
			back.ReadXml(file);
			File.Delete(file);

			// Equal XML from both sets means no table, column or null was lost in the write and
			// read.
			Assert.Equal(ds.GetXml(), back.GetXml());
			DsInvoice.InvoiceRwRow[] rows = back.Invoice[0].GetInvoiceRwRows();
			Assert.Single(rows);
			Assert.Equal(124.50m, rows[0].TotalAmount);
		}

		[Fact]
		public void TextItemsFromDataSetConvertsBars()
		{
			DsInvoice ds = new DsInvoice();
			DsInvoice.TextItemRow ti = ds.TextItem.NewTextItemRow();
			ti.Key = "Rivi";
			ti.Val = "a||b|c";
			ds.TextItem.AddTextItemRow(ti);
			TextItems texts = new TextItems();
			texts.FromDataSet(ds);
			// Traced: "a||b|c" gives "a|b\nc", so a doubled bar becomes one bar and a lone bar
			// becomes a line break. The key added as "Rivi" is found as "RIVI".
			Assert.Equal("a|b\nc", texts["RIVI"]);
			texts.Add("Tyhja", null);
			Assert.Null(texts["Tyhja"]);
		}

		[Fact]
		public void RequestToPayTakesInvoiceTables()
		{
			DsInvoice ds = new DsInvoice();
			DsInvoice.ContentDetailsRow cd = ds.ContentDetails.NewContentDetailsRow();
			cd.Type = "RequestToPay";
			ds.ContentDetails.AddContentDetailsRow(cd);
			DsRequestToPay rtp = new DsRequestToPay();
			// With MissingSchemaAction.Ignore, only the tables and columns in DsRequestToPay's own
			// schema are taken in.
			rtp.Merge(ds, false, MissingSchemaAction.Ignore);
			Assert.Equal("RequestToPay", rtp.Tables["ContentDetails"].Rows[0]["Type"]);
		}
	}
}
