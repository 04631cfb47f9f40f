/*
 * Turns a sales order row into typed data sets for a remote document broker, either an invoice
 * with its rows or a payment request. It sends one of them through a SOAP client on a background
 * thread while a modal progress form is shown. Both Create methods set the per-call fields
 * _salesOrder, _templateID, _invoice and _requestToPay. They then run Populate methods that read
 * those fields together with the client's shared settings and order row tables. Send must follow a
 * Create call, because it reads _requestToPay to pick its progress text, and it returns whatever
 * Upload left in _msg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services.Protocols;
using dravevel.webservice.backup;

namespace dravevel.webservice.calrevio
{
	public class iPost
	{
        private static string _url = "https://broker.printservice.example/CalrevioWebService/Broker.asmx";
		private static BackupTransferForm _backupTransferForm = null;

        /// <summary>
        /// Result text returned by Send. Upload replaces it with the broker's first Description, a
        /// connection failure text or a SOAP fault message, and leaves it unchanged when the reply
        /// has no readable description.
        /// </summary>
        public string _msg = "OK";
		private Calrevio.Interfaces.DsInvoice _invoice = null;

		private Calrevio.Interfaces.DsRequestToPay _requestToPay = null;

		private int _templateID;
		private DsSalesOrder.SalesOrderRow _salesOrder;

		public Calrevio.Interfaces.DsInvoice CreateInvoiceData(DsSalesOrder.SalesOrderRow salesOrder, int templateID)
		{			
			_invoice = new Calrevio.Interfaces.DsInvoice();
			_templateID = templateID;
			_salesOrder = salesOrder;

			// Send reads _requestToPay to pick the progress text, so it is cleared here to mark an
			// invoice.
			_requestToPay = null;

			PopulateContentDetails();
			PopulateSenderParty();
			PopulateTextItems();
			PopulateInvoice();			
			PopulateInvoiceRows();
		
			return _invoice;
		}

		private void PopulateInvoiceRows()
		{
			// Scans the whole shared row table, so rows come in table order, with rowNo carried in
			// Pos; deleted rows are skipped because their fields can't be read.
			for( int i = 0; i < Client.GetInstance().SalesOrderRows.SalesOrderRow.Count; i++)
			{
				if((Client.GetInstance().SalesOrderRows.SalesOrderRow[i].RowState != DataRowState.Deleted) && 
					(Client.GetInstance().SalesOrderRows.SalesOrderRow[i].orderNo == _salesOrder.orderNo))
				{
					Calrevio.Interfaces.DsInvoice.InvoiceRwRow rw = _invoice.InvoiceRw.NewInvoiceRwRow();
					// InvoiceID -1 ties each row to the single header, which PopulateInvoice also
					// gives ID -1. -(i+1) gives each row a distinct negative ID, such as -1, -2
					// and -5 for table indexes 0, 1 and 4.
					rw.InvoiceID = -1;
					rw.InvoiceRowID = -(i+1);
					rw.Pos = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].rowNo;
					rw.ItemCode = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].code;
					rw.ItemName = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].item;
					rw.MeasurementUnit = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].unit;
					rw.UnitPrice = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].price;
					rw.UnitPriceWithVat = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].priceWithVat;
					rw.Quantity = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].quantity;
					rw.Amount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].amount;
					rw["VatPercent"] = Client.GetInstance().SalesOrderRows.SalesOrderRow[i]["vat"];
					rw.VatAmount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].vatAmount;
					rw.TotalAmount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].totalAmount;
					// A zero discount is sent as null rather than 0.
					if (Client.GetInstance().SalesOrderRows.SalesOrderRow[i].discount == 0) rw.SetDiscountPercentNull();
					else rw.DiscountPercent = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].discount; 

					_invoice.InvoiceRw.AddInvoiceRwRow(rw);
				}
			}
		}

		private void PopulateInvoice()
		{
			Calrevio.Interfaces.DsInvoice.InvoiceRow invoiceRow = _invoice.Invoice.NewInvoiceRow();
			invoiceRow.InvoiceID = -1;
			invoiceRow.SalesOrderTypeCode = ((!_salesOrder.IsisCreditNoteNull()) && (_salesOrder.isCreditNote)) ? "CreditNote" : "Invoice";
			// The indexer copies originalInvoiceNo and email so that a DBNull, as on an ordinary
			// invoice, carries over instead of throwing.
			invoiceRow["OriginalInvoiceNo"] = _salesOrder["originalInvoiceNo"];
			invoiceRow.CustomerNo = _salesOrder.custNo;
			invoiceRow.BuyerName = _salesOrder.company;
			invoiceRow.BuyerPerson = _salesOrder.person;
			invoiceRow.BuyerAddress = _salesOrder.address;
			invoiceRow.BuyerPostCode = _salesOrder.postcode;
			invoiceRow.BuyerCity = _salesOrder.city;
			invoiceRow.BuyerCountryCode = "FI";
			invoiceRow["BuyerEmail"] = _salesOrder["email"];
			invoiceRow.InvoiceDate = _salesOrder.orderDate;
			invoiceRow.InvoiceNo = _salesOrder.orderNo;
			invoiceRow.TermOfPayment = _salesOrder.termOfPayment;
			invoiceRow.DeliveryMethod = _salesOrder.delivery;
			invoiceRow.DueDate = _salesOrder.batchDate;
			try
			{
				// The percent sign is stripped before parsing, so "8 %" gives 8; an empty or
				// non-numeric value fails to parse and leaves the field null.
				invoiceRow.OverDueFinePercent = Decimal.Parse(_salesOrder.penalInterest.Replace("%", "").Trim());
			}
			catch
			{
				invoiceRow.SetOverDueFinePercentNull();
			}
			invoiceRow.NoticeTime = _salesOrder.remarkTime;
			invoiceRow.SellerReference = _salesOrder.reference;
			invoiceRow.BuyerReference = _salesOrder.customerReference;
			invoiceRow.ReferenceNo = _salesOrder.referenceNo;
			invoiceRow.InvoiceRemark = _salesOrder.remark;
			invoiceRow.VatTypeCode = "HomeTrade";
			invoiceRow.CurrencyCode = "EUR";
			invoiceRow.CurrencyUnit = "EUR";

            try
            {
                // A barcode that can't be built leaves Barcode unset, and the header row is still
                // added.
                invoiceRow.Barcode = Util.CreateBarcodeCode(_salesOrder);
            }
            catch
            {
            }

            _invoice.Invoice.AddInvoiceRow( invoiceRow );
		}

		private void PopulateTextItems()
		{
			// Each setting row whose TemplateID matches becomes a text item, and a null value is
			// sent as an empty string.
			for (int i = 0; i < Client.GetInstance().CalrevioSettings.Setting.Count; i++)
			{
				if (Client.GetInstance().CalrevioSettings.Setting[i].TemplateID == _templateID)
				{
					Calrevio.Interfaces.DsInvoice.TextItemRow ti = _invoice.TextItem.NewTextItemRow();
					ti.Key = Client.GetInstance().CalrevioSettings.Setting[i].Key;
					ti.Val = (Client.GetInstance().CalrevioSettings.Setting[i].IsValNull()) ? "" : Client.GetInstance().CalrevioSettings.Setting[i].Val;

					_invoice.TextItem.AddTextItemRow( ti );        
				}
			}
		}

		private void PopulateSenderParty()
		{
			Calrevio.Interfaces.DsInvoice.SenderPartyRow sp = _invoice.SenderParty.NewSenderPartyRow();
			// All sender data, including the agreement code and password, comes from the first
			// settings row. IBAN and BIC go through the indexer so that nulls are copied as
			// DBNull.
			sp.AgreementCode = Client.GetInstance().Settings.Settings[0].calrevioUsername;
			sp.Password = Client.GetInstance().Settings.Settings[0].calrevioPassword;
			sp.SellerName = Client.GetInstance().Settings.Settings[0].company;
			sp.SellerAddress = Client.GetInstance().Settings.Settings[0].address;
			sp.SellerPostCode = Client.GetInstance().Settings.Settings[0].postcode;
			sp.SellerCity = Client.GetInstance().Settings.Settings[0].city;
			sp.SellerCountryCode = "FI";
			sp.SellerBusinessID = Client.GetInstance().Settings.Settings[0].vatNumber;
			sp.BankAccount1 = Client.GetInstance().Settings.Settings[0].account1;
			sp.BankAccount2 = Client.GetInstance().Settings.Settings[0].account2;
			sp.BankAccount3 = Client.GetInstance().Settings.Settings[0].account3;
			sp["Iban1"] = Client.GetInstance().Settings.Settings[0]["iban1"];
			sp["Iban2"] = Client.GetInstance().Settings.Settings[0]["iban2"];
			sp["Iban3"] = Client.GetInstance().Settings.Settings[0]["iban3"];
			sp["Bic1"] = Client.GetInstance().Settings.Settings[0]["bic1"];
			sp["Bic2"] = Client.GetInstance().Settings.Settings[0]["bic2"];
			sp["Bic3"] = Client.GetInstance().Settings.Settings[0]["bic3"];
			
			_invoice.SenderParty.AddSenderPartyRow( sp );
		}

		private void PopulateContentDetails()
		{
			Calrevio.Interfaces.DsInvoice.ContentDetailsRow cd = _invoice.ContentDetails.NewContentDetailsRow();
			// The template is the row whose TemplateID is _templateID, as PopulateTextItems
			// matches it.
			DsCalrevioSettings.TemplateRow template = Client.GetInstance().GetCalrevioTemplate(_templateID);
			cd.Type = template.DocumentType;			
			cd.LanguageCode = "FI";
			cd.SetUsernameNull();
			cd.Class = template.Class;
			_invoice.ContentDetails.AddContentDetailsRow( cd );
		}


		public Calrevio.Interfaces.DsRequestToPay CreateRequestToPayData(DsSalesOrder.SalesOrderRow salesOrder, 
			DsRequestToPay.RequestToPayRow requestToPay, int templateID)
		{
			// The invoice set only holds the parts shared with a payment request; no invoice
			// header or rows are built on this path.
			_invoice = new Calrevio.Interfaces.DsInvoice();
			_requestToPay = new Calrevio.Interfaces.DsRequestToPay();

			_salesOrder = salesOrder;
			_templateID = templateID;

			PopulateContentDetails();
			PopulateSenderParty();
			PopulateTextItems();

			// Merge copies the filled parts into the request set, and MissingSchemaAction.Ignore
			// drops any table or column that the request schema lacks.
			_requestToPay.Merge(_invoice, false, MissingSchemaAction.Ignore);

			PopulateRequestToPay(requestToPay);

			return _requestToPay;
		}

		private void PopulateRequestToPay(DsRequestToPay.RequestToPayRow requestToPay)
		{
			Calrevio.Interfaces.DsRequestToPay.RequestToPayRow r = _requestToPay.RequestToPay.NewRequestToPayRow();

			r.RequestToPayID = -1;
			r.RequestToPayDate = requestToPay.RequestToPayDate;
			r.No = requestToPay.No;
			r.Amount = requestToPay.Amount;
			r.Remark = requestToPay.Remark;

			// The request carries the order's totalSum as the invoice total, alongside the Amount,
			// No and date taken from the passed row.
			r.InvoiceTotalAmount = _salesOrder.totalSum;
			r.CustomerNo = _salesOrder.custNo;
			r.BuyerName = _salesOrder.company;
			r.BuyerPerson = _salesOrder.person;
			r.BuyerAddress = _salesOrder.address;
			r.BuyerCity = _salesOrder.city;
			r.BuyerPostCode = _salesOrder.postcode;
			r.BuyerCountryCode = "FI";
			r["BuyerEmail"] = _salesOrder["email"];
			r.InvoiceDate = _salesOrder.orderDate;
			r.InvoiceNo = _salesOrder.orderNo;
			r.DueDate = _salesOrder.batchDate;
			try
			{
				r.OverDueFinePercent = Decimal.Parse(_salesOrder.penalInterest.Replace("%", "").Trim());
			}
			catch
			{
				r.SetOverDueFinePercentNull();
			}
			r.NoticeTime = _salesOrder.remarkTime;
			r.SellerReference = _salesOrder.reference;
			r.BuyerReference = _salesOrder.customerReference;
			r.ReferenceNo = _salesOrder.referenceNo;
			r.CurrencyCode = "EUR";
			r.CurrencyUnit = "e";
			try
			{
                r.Barcode = Util.CreateBarcodeCode(_salesOrder);
			}
			catch
			{
			}

			_requestToPay.RequestToPay.AddRequestToPayRow( r );
		}


		public string Send(DataSet ds)
		{
			// The upload thread starts before the dialog is created and is a background thread, so
			// it does not keep the process alive; the progress form receives it through
			// CurrentThread.
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Upload));
			thread.IsBackground = true;
			thread.Start(ds);

			_backupTransferForm = new BackupTransferForm();
			_backupTransferForm.Text = "iPost -tulostuspalvelu";

			if (_requestToPay == null) _backupTransferForm.Note = "Siirretään laskua etäpalvelimelle. Tämä saattaa kestää useita minuutteja...";
			else _backupTransferForm.Note = "Siirretään maksukehotusta etäpalvelimelle. Tämä saattaa kestää useita minuutteja...";

			_backupTransferForm.CurrentThread = thread;

			_backupTransferForm.ShowDialog(); 
			// ShowDialog blocks until the form closes, and _msg is read only after that.
			_backupTransferForm.Dispose();

			return _msg;
		}

		public void Upload(object data)
		{
			Calrevio.Interfaces.Broker service = new Calrevio.Interfaces.Broker();
			
			// An unset or empty URL setting falls back to the static default endpoint.
			string url = Client.GetInstance().Settings.Settings[0].IscalrevioUrlNull() ? "" : Client.GetInstance().Settings.Settings[0].calrevioUrl;
			if (url.Equals(""))
			{
				service.Url = _url;
			}
			else service.Url = url;

			DataSet ds = (DataSet)data;

			try
			{		
				// The first ContentDetails row's Type, which came from the template's
				// DocumentType, is passed as the document type.
				DataSet ret = service.SendDocument( ds.Tables["ContentDetails"].Rows[0]["Type"].ToString(), ds);          
				
				try
				{
					if (ret.Tables[0].Rows.Count > 0)
					{
						_msg = (string)ret.Tables[0].Rows[0]["Description"];
					}
				}
				catch
				{
				}
			}
			catch(System.InvalidOperationException)
			{
				// InvalidOperationException maps to a fixed connection failure text and
				// SoapException to its own message; any other exception is not caught here.
				_msg = "Yhteyden muodostus etäpalvelimeen epäonnistui!";
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				_msg = ex.Message;
			}
		}	
	}
}
