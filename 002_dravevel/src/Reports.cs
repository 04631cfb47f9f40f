/*
 * Builds the objects printed for sales orders and payment requests (ordinary, versatile and
 * reverse-charge VAT invoices, cash receipts and requests to pay), plus a barcode image for an
 * order. All callers share one lazily created instance. Each Get method picks a concrete class
 * from its flags, attaches a label table chosen by language code, copies the order number or row
 * and the print flags onto it, and returns it typed as object. The label tables are built fresh on
 * every call, so no two documents share a TextItems. Any language code other than FI or SE falls
 * back to Finnish.
 */
namespace dravevel
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	public class Reports
	{
		/// <summary>
		/// Holds the single instance. The first read of Instance creates it, and every later read
		/// returns the same object.
		/// </summary>
		private static Reports _instance;
		public static Reports Instance {
			get
			{
				if (_instance == null)
				{
					_instance = new Reports();
				}
				return _instance;
			}
		}
		/// <summary>
		/// Serial number handed to the barcode component before each image is rendered.
		/// </summary>
		protected string _serial = "YOUR-BARCODE-SERIAL";
	

		/// <summary>
		/// Private, so the only way to get a Reports is through Instance.
		/// </summary>
		private Reports()
		{
		}
		/// <summary>
		/// Renders the order's barcode text as a Code 128B image of the requested size, with the
		/// check digit added and no printed text, border, bearer bars or indicators. Every failure,
		/// including a nonzero component error code, is caught and turned into a null return, so
		/// callers must test for null rather than catch.
		/// </summary>
		public System.Drawing.Image CreateBarcodeImage(DsSalesOrder.SalesOrderRow salesOrder, int width, int height)
		{
			try
			{
				string code = Util.CreateBarcodeCode(salesOrder);
				AbcnetLib.Abcnet barc = new AbcnetLib.Abcnet();
				barc.AutoCheckdigit = true;
				barc.SerialNo = _serial;
				barc.Caption = code;
				barc.CodeType = AbcnetLib.Abcnet.bCode.Code128B;
				barc.ShowText = false;
				barc.BarcodeWidth = width;
				barc.BarcodeHeight = height;
				barc.ShowCheckdigit = true;
				barc.BackColor = System.Drawing.Color.White;
				barc.ForeColor = System.Drawing.Color.Black;
				barc.BorderWidth = 0;
				barc.BothBearers = false;
				barc.BearerSize = 0.0F;
				barc.ExtendBearers = false;
				barc.Indicators = false;
				// doBarcode has to run after all the settings above. A nonzero ErrorCode
				// afterwards is thrown and then caught below, so the caller only sees null.
				barc.doBarcode();
				if (barc.ErrorCode != 0)
				{
					throw new ApplicationException("Virheellinen viivakoodi: " + barc.ErrorCode);
				}
				// The 1x1 bitmap exists only to supply an antialiased Graphics for the component
				// to draw with. Only this scratch bitmap and its Graphics are disposed here; the
				// image from Barcode is returned as is.
				System.Drawing.Image img = new System.Drawing.Bitmap(1, 1);
				Graphics drawing = Graphics.FromImage(img);
				drawing.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				System.Drawing.Image barcode = barc.Barcode(drawing);
				drawing.Dispose();
				img.Dispose();
				return barcode;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Luo uutena luotavan lähettävän Versatile-tyyppisen laskun
		/// </summary>
		public object GetVersatileInvoice(int salesOrderNo, string languageCode, bool bankTransfer, bool barcode)
		{
			AbstractInvoice invoice = null;
			// bankTransfer only chooses the class here: true gives BankTransferVersatile, false
			// gives BasicInvoiceVersatile.
			if (bankTransfer)
			{
				invoice = new BankTransferVersatile();
			}
			else
			{
				invoice = new BasicInvoiceVersatile();
			}
			// The code is upper-cased first, so "fi" or "Se" match too, while a code such as "EN"
			// gets the Finnish labels. A null languageCode throws at ToUpper.
			switch (languageCode.ToUpper())
			{
				case "FI":
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
				case "SE":
				{
					invoice.TI = InvoiceTextsSwedish();
					break;
				}
				default:
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
			}
			invoice.SalesOrderNo = salesOrderNo;
			invoice.PrintBarcode = barcode;

			return invoice;
		}

		/// <summary>
		/// Luo uutena luotavan lähettävän Käännetyn ALV-laskun
		/// </summary>
		public object GetReverseChargeVatInvoice(int salesOrderNo, string languageCode, bool bankTransfer, bool barcode)
		{
			AbstractInvoice invoice = null;
			// The class is always BankTransferReverseChargeVat; bankTransfer is instead passed on
			// as PrintBankTransfer further down.
			invoice = new BankTransferReverseChargeVat();
			switch (languageCode.ToUpper())
			{
				case "FI":
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
				case "SE":
				{
					invoice.TI = InvoiceTextsSwedish();
					break;
				}
				default:
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
			}
			invoice.SalesOrderNo = salesOrderNo;
			invoice.PrintBankTransfer = bankTransfer;
			invoice.PrintBarcode = barcode;
			return invoice;
		}

		/// <summary>
		/// return AbstractInvoice Invoice instance based on parameter values
		/// </summary>
		public object GetInvoice(int salesOrderNo, string languageCode, bool pricesWithVat, bool bankTransfer, bool barcode)
		{
			AbstractInvoice invoice = null;
			// Here true gives BankTransferWithBarcode and false gives BasicInvoice. pricesWithVat
			// is copied to UsePricesWithVat below.
			if (bankTransfer)
			{
				invoice = new BankTransferWithBarcode();
			}
			else
			{
				invoice = new BasicInvoice();
			}
			switch (languageCode.ToUpper())
			{
				case "FI":
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
				case "SE":
				{
					invoice.TI = InvoiceTextsSwedish();
					break;
				}
				default:
				{
					invoice.TI = InvoiceTextsFinish();
					break;
				}
			}
			invoice.SalesOrderNo = salesOrderNo;
			invoice.UsePricesWithVat = pricesWithVat;
			invoice.PrintBarcode = barcode;
		
			return invoice;

		}
		/// <summary>
		/// A cash receipt has a single class and no print flags; it gets only the label table and
		/// the order number.
		/// </summary>
		public object GetCashReceipt(int salesOrderNo, string languageCode)
		{
			CashReceipt receipt = new CashReceipt();

			switch (languageCode.ToUpper())
			{
				case "FI":
				{
					receipt.TI = InvoiceTextsFinish();
					break;
				}
				case "SE":
				{
					receipt.TI = InvoiceTextsSwedish();
					break;
				}
				default:
				{
					receipt.TI = InvoiceTextsFinish();
					break;
				}
			}
			receipt.SalesOrderNo = salesOrderNo;
			return receipt;
		}

		/// <summary>
		/// Finnish invoice labels, keyed by names the invoice and receipt classes look up. Amounts
		/// use a comma decimal separator and no digit grouping, and dates print as d.M.yyyy without
		/// leading zeros. The header_ entries hold line breaks so that a column heading stacks over
		/// several lines.
		/// </summary>
		public TextItems InvoiceTextsFinish() 
		{
			TextItems ti = new TextItems();
			ti["decimalseparator"] = ",";
			ti["numbergroupseparator"] = "";
			ti["dateformula"] = "d.M.yyyy";
			ti["invoice_title"] = "LASKU";
			ti["cashreceipt_title"] = "KÄTEISMAKSUKUITTI";
			ti["creditnote_title"] = "HYVITYSLASKU";
			ti["creditcashreceipt_title"] = "HYVITYSLASKU";
			ti["vat"] = "ALV";
			ti["rows_totalamount"] = "Yhteensä";
			ti["invoicedate"] = "Laskun pvm";
			ti["invoiceno"] = "Laskunro";
			ti["original_invoiceno"] = "Alkup.laskunro";
			ti["buyerreference"] = "Viitteenne";
			ti["customerno"] = "Asiakasnumero";
			ti["sellerreference"] = "Viitteemme";
			ti["termofpayment"] = "Maksuehto";
			ti["duedate"] = "Eräpäivä";
			ti["noticetime"] = "Huomautusaika";
			ti["overduefinepercent"] = "Viivästyskorko";
			ti["deliverymethod"] = "Toimitus";
			ti["banktransfer_remark"] = "Lasku";
			ti["banktransfer_continues"] = ">>> Jatkuu";
			ti["itemcode"] = "Koodi";
			ti["itemname"] = "Nimike";
			ti["quantity"] = "Määrä";
			ti["measurementunit"] = "Yks";
			ti["unitprice"] = "A'Hinta";
			ti["header_unitprice"] = "A'Hinta\nVeroton\n";
			ti["header_unitpricewithvat"] = "A'Hinta\nVerollinen\n";
			ti["vatpercent"] = "ALV %";
			ti["discountpercent"] = "Ale %";
			ti["header_amount"] = "Yhteensä\nVeroton\n";
			ti["header_totalamount"] = "Yhteensä\nVerollinen\n";
			ti["rows_amount"] = "Yhteensä";
			ti["referenceno"] = "Viitenumero";
			ti["amount"] = "Veroton yhteensä";
			ti["vatamount"] = "ALV";
			ti["totalamount"] = "Loppusumma";
			ti["businessid"] = "Y-tunnus";
			return ti;
		
		}
		/// <summary>
		/// Swedish counterpart, with exactly the same 39 keys as the Finnish table so either can be
		/// assigned to TI. A key added to one table needs adding to the other.
		/// </summary>
		public TextItems InvoiceTextsSwedish() 
		{
			TextItems ti = new TextItems();
			ti["decimalseparator"] = ",";
			ti["numbergroupseparator"] = "";
			ti["dateformula"] = "d.M.yyyy";
			ti["invoice_title"] = "FAKTURA";
			ti["cashreceipt_title"] = "KVITTO";
			ti["creditnote_title"] = "KREDITFAKTURA";
			ti["creditcashreceipt_title"] = "KREDITFAKTURA";
			ti["vat"] = "Moms";
			ti["rows_totalamount"] = "Summa";
			ti["invoicedate"] = "Faktura datum";
			ti["invoiceno"] = "Faktura nr";
			ti["original_invoiceno"] = "Orginal faktura nr";
			ti["buyerreference"] = "Er referens";
			ti["customerno"] = "Kundnummer";
			ti["sellerreference"] = "Vår referens";
			ti["termofpayment"] = "Betalningsvillkor";
			ti["duedate"] = "Förfallodag";
			ti["noticetime"] = "Anmärkningstid";
			ti["overduefinepercent"] = "Förseningsränta";
			ti["deliverymethod"] = "Leverans";
			ti["banktransfer_remark"] = "Faktura";
			ti["banktransfer_continues"] = ">>> Fortsätter";
			ti["itemcode"] = "Kod";
			ti["itemname"] = "Benämning";
			ti["quantity"] = "Antal";
			ti["measurementunit"] = "Enh.";
			ti["unitprice"] = "a-pris";
			ti["header_unitprice"] = "a-pris\nexkl. moms\n";
			ti["header_unitpricewithvat"] = "a-pris\ninkl. moms\n";
			ti["vatpercent"] = "Moms %";
			ti["discountpercent"] = "Rab. %";
			ti["rows_amount"] = "Totalt";
			ti["header_amount"] = "Totalt\nexkl. moms\n";
			ti["header_totalamount"] = "Totalt\ninkl. moms\n";
			ti["referenceno"] = "Referensnummer";
			ti["amount"] = "Summa utan moms";
			ti["vatamount"] = "Moms";
			ti["totalamount"] = "Slutsumma totalt";
			ti["businessid"] = "FO-nummer";
			return ti;
		
		}


		/// <summary>
		/// Takes the request-to-pay row itself rather than a number. bankTransfer chooses
		/// RequestToPayBankTransfer over RequestToPay, and the language fallback works as it does
		/// for invoices.
		/// </summary>
		public object GetRequestToPay(DsRequestToPay.RequestToPayRow requestToPay, string languageCode, bool bankTransfer, bool barcode)
		{
			AbstractRequestToPay rtp = null;
			if (bankTransfer)
			{
				rtp = new RequestToPayBankTransfer();
			}
			else
			{
				rtp = new RequestToPay();
			}
			switch (languageCode.ToUpper())
			{
				case "FI":
				{
					rtp.TI = RequestToPayTextsFinish();
					break;
				}
				case "SE":
				{
					rtp.TI = RequestToPayTextsSwedish();
					break;
				}
				default:
				{
					rtp.TI = RequestToPayTextsFinish();
					break;
				}
			}
			rtp.RequestToPay = requestToPay;
			rtp.PrintBarcode = barcode;

			return rtp;
	
		}
		/// <summary>
		/// Smaller label set for requests to pay, with its heading under the key "title".
		/// termofpayment_value and duedate_value are fixed words printed in place of a payment term
		/// and a due date.
		/// </summary>
		public TextItems RequestToPayTextsFinish() 
		{
			TextItems ti = new TextItems();
			ti["decimalseparator"] = ",";
			ti["numbergroupseparator"] = "";
			ti["dateformula"] = "d.M.yyyy";
			ti["title"] = "MAKSUKEHOTUS";
			ti["requesttopaydate"] = "Pvm";
			ti["invoicedate"] = "Pvm";
			ti["invoiceno"] = "Laskunro";
			ti["buyerreference"] = "Viitteenne";
			ti["customerno"] = "Asiakasnumero";
			ti["sellerreference"] = "Viitteemme";
			ti["termofpayment"] = "Maksuehto";
			ti["duedate"] = "Eräpäivä";
			ti["noticetime"] = "Huomautusaika";
			ti["overduefinepercent"] = "Viivästyskorko";
			ti["termofpayment_value"] = "HETI";
			ti["rows_totalamount"] = "Yhteensä";
			ti["referenceno"] = "Viitenumero";
			ti["totalamount"] = "Yhteensä";
			ti["amount"] = "Maksamatta";
			ti["banktransfer_remark"] = "Lasku";
			ti["duedate_value"] = "HETI";
			return ti;
		
		}
		/// <summary>
		/// Swedish counterpart with the same 21 keys as the Finnish request-to-pay table.
		/// </summary>
		public TextItems RequestToPayTextsSwedish() 
		{
			TextItems ti = new TextItems();
			ti["decimalseparator"] = ",";
			ti["numbergroupseparator"] = "";
			ti["dateformula"] = "d.M.yyyy";
			ti["title"] = "BETALNINGSANMODAN";
			ti["requesttopaydate"] = "Datum";
			ti["invoicedate"] = "Datum";
			ti["invoiceno"] = "Faktura nr";
			ti["buyerreference"] = "Er referens";
			ti["customerno"] = "Kundnummer";
			ti["sellerreference"] = "Vår referens";
			ti["termofpayment"] = "Betalningsvillkor";
			ti["duedate"] = "Förfallodag";
			ti["noticetime"] = "Anmärkningstid";
			ti["overduefinepercent"] = "Förseningsränta";
			ti["termofpayment_value"] = "GENAST";
			ti["rows_totalamount"] = "Totalt";
			ti["referenceno"] = "Referensnummer";
			ti["totalamount"] = "Totalt";
			ti["amount"] = "Obetalda";
			ti["banktransfer_remark"] = "Faktura";
			ti["duedate_value"] = "GENAST";
			return ti;
		
		}
	}
}
