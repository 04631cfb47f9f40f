/*
 * Turns one sales order into a DsInvoice for the invoice broker, and sends a DataSet to that
 * broker. CreateInvoiceData stores the order and template in fields and fills each table in turn,
 * reading customers, order rows, settings and templates from the Client singleton. The receiver
 * step runs first because the customer row it finds is reused for the invoice header. Send starts
 * Upload on a background thread, shows a modal progress form, and returns _msg, which Upload sets
 * to an error text or to the broker's reply description.
 */
using System.Data;
using Calrevio.Interfaces;
using dravevel.webservice.backup;

namespace dravevel.webservice.calrevio
{
	public class Finvoice
	{
		/// <summary>
		/// Set by CreateInvoiceData and read by the Populate methods; these fields hold the most
		/// recently built order.
		/// </summary>
		private DsInvoice _invoice;
		private int _templateID;
		private DsSalesOrder.SalesOrderRow _salesOrder;
		/// <summary>
		/// Broker address used when the settings row has a null or empty calrevioUrl.
		/// </summary>
		private static string _url = "https://broker.example/CalrevioWebService/Broker.asmx";
		private static BackupTransferForm _backupTransferForm = null;
		/// <summary>
		/// Result text returned by Send; it stays OK unless Upload writes an error or a reply
		/// description.
		/// </summary>
		public string _msg = "OK";

		/// <summary>
		/// Each call replaces _invoice with a new set. PopulateReceiverParty runs first so its
		/// customer row can be passed to PopulateInvoice.
		/// </summary>
		public DsInvoice CreateInvoiceData( DsSalesOrder.SalesOrderRow salesOrder, int templateID )
		{
			_invoice = new DsInvoice();
			_templateID = templateID;
			_salesOrder = salesOrder;

			DsCustomer.CustomerRow customerRow = PopulateReceiverParty( _salesOrder.custNo );
			PopulateContentDetails();
			PopulateSenderParty();
			PopulateTextItems();
			PopulateInvoice( customerRow );
			PopulateInvoiceRows();

			return _invoice;
		}


		/// <summary>
		/// Linear search over all customers; the first row with a matching custNo wins, and that
		/// row, or null, is returned to the caller.
		/// </summary>
		private DsCustomer.CustomerRow PopulateReceiverParty( int custNo )
		{
			DsCustomer.CustomerRow customerRow = null;
			DsCustomer.CustomerRow tmpCustomerRow = null;
			DsInvoice.ReceiverPartyRow receiverPartyRow = _invoice.ReceiverParty.NewReceiverPartyRow();

			for ( int i = 0; i < Client.GetInstance().Customers.Customer.Count; i++ )
			{
				tmpCustomerRow = Client.GetInstance().Customers.Customer[i];
				if ( tmpCustomerRow.custNo == custNo )
				{
					customerRow = tmpCustomerRow;
					break;
				}
			}

			// If no customer matches custNo, customerRow is null and the receiver is left empty.
			if ( customerRow != null )
			{
				receiverPartyRow.FinvoiceIdentifier = customerRow.finvoiceID;
				receiverPartyRow.FinvoiceIntermediator = customerRow.finvoiceIntermediator;
			}

			_invoice.ReceiverParty.AddReceiverPartyRow( receiverPartyRow );

			return customerRow;
		}

		/// <summary>
		/// Copies every non-deleted order row whose orderNo equals the order's, in table order.
		/// </summary>
		private void PopulateInvoiceRows()
		{
			for ( int i = 0; i < Client.GetInstance().SalesOrderRows.SalesOrderRow.Count; i++ )
			{
				if ( Client.GetInstance().SalesOrderRows.SalesOrderRow[i].RowState != DataRowState.Deleted &&
				     Client.GetInstance().SalesOrderRows.SalesOrderRow[i].orderNo == _salesOrder.orderNo )
				{
					DsInvoice.InvoiceRwRow invoiceRow = _invoice.InvoiceRw.NewInvoiceRwRow();

					// Ids are negative placeholders: the header uses -1 and each row -(i+1) from
					// its source index, e.g. index 4 gives -5, so row ids stay distinct.
					invoiceRow.InvoiceID = -1;
					invoiceRow.InvoiceRowID = -( i + 1 );
					invoiceRow.Pos = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].rowNo;
					invoiceRow.ItemCode = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].code;
					invoiceRow.ItemName = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].item;
					invoiceRow.MeasurementUnit = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].unit;
					invoiceRow.UnitPrice = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].price;
					invoiceRow.UnitPriceWithVat = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].priceWithVat;
					invoiceRow.Quantity = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].quantity;
					invoiceRow.Amount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].amount;
					invoiceRow.VatPercent = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].vat;
					invoiceRow.VatAmount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].vatAmount;
					invoiceRow.TotalAmount = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].totalAmount;
					// A zero discount is stored as null so no discount percent is sent.
					if ( Client.GetInstance().SalesOrderRows.SalesOrderRow[i].discount == 0 )
					{
						invoiceRow.SetDiscountPercentNull();
					}
					else
					{
						invoiceRow.DiscountPercent = Client.GetInstance().SalesOrderRows.SalesOrderRow[i].discount;
					}

					_invoice.InvoiceRw.AddInvoiceRwRow( invoiceRow );
				}
			}
		}

		private void PopulateInvoice( DsCustomer.CustomerRow customer )
		{
			DsInvoice.InvoiceRow invoiceRow = _invoice.Invoice.NewInvoiceRow();

			invoiceRow.InvoiceID = -1;
			// A null isCreditNote counts as an ordinary invoice.
			if ( !_salesOrder.IsisCreditNoteNull() && _salesOrder.isCreditNote )
			{
				invoiceRow.SalesOrderTypeCode = "CreditNote";
			}
			else
			{
				invoiceRow.SalesOrderTypeCode = "Invoice";
			}
			// Assigned through the indexer so a DBNull value passes through, where the typed
			// property would throw on null.
			invoiceRow[ "OriginalInvoiceNo" ] = _salesOrder[ "originalInvoiceNo" ];
			invoiceRow.CustomerNo = _salesOrder.custNo;
			invoiceRow.BuyerName = _salesOrder.company;
			invoiceRow.BuyerPerson = _salesOrder.person;
			invoiceRow.BuyerAddress = _salesOrder.address;
			invoiceRow.BuyerPostCode = _salesOrder.postcode;
			invoiceRow.BuyerCity = _salesOrder.city;
			invoiceRow.BuyerCountryCode = "FI";
			invoiceRow[ "BuyerEmail" ] = _salesOrder [ "email" ];
			invoiceRow.InvoiceDate = _salesOrder.orderDate;
			invoiceRow.InvoiceNo = _salesOrder.orderNo;
			invoiceRow.TermOfPayment = _salesOrder.termOfPayment;
			invoiceRow.DeliveryMethod = _salesOrder.delivery;
			// The due date is taken from batchDate.
			invoiceRow.DueDate = _salesOrder.batchDate;
			try
			{
				// Strips a percent sign and spaces, e.g. "8 %" gives 8; an unparsable or null
				// value leaves the fine percent null.
				invoiceRow.OverDueFinePercent = decimal.Parse( _salesOrder.penalInterest.Replace( "%", "" ).Trim() );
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
				// If the barcode can't be built, Barcode stays unset and the invoice row is still
				// added.
				invoiceRow.Barcode = Util.CreateBarcodeCode( _salesOrder );
			}
			catch {/* Is ignored on purpose */}
			
			// Buyer ids are copied only from a found customer with a non-null, non-empty value.
			if ( customer != null && !customer.IsorganisationUnitNumberNull() && !customer.organisationUnitNumber.Equals( "" ) )
			{
				invoiceRow.BuyerOrganisationUnitNumber = customer.organisationUnitNumber;
			}
			if ( customer != null && !customer.IsbusinessIDNull() && !customer.businessID.Equals( "" ) )
			{
				invoiceRow.BuyerBusinessID = customer.businessID;
			}

			_invoice.Invoice.AddInvoiceRow( invoiceRow );
		}

		/// <summary>
		/// Adds one text item per setting of the current template, copying key and value; a null
		/// value becomes an empty string.
		/// </summary>
		private void PopulateTextItems()
		{
			for ( int i = 0; i < Client.GetInstance().CalrevioSettings.Setting.Count; i++ )
			{
				if ( Client.GetInstance().CalrevioSettings.Setting[ i ].TemplateID == _templateID )
				{
					DsInvoice.TextItemRow row = _invoice.TextItem.NewTextItemRow();

					row.Key = Client.GetInstance().CalrevioSettings.Setting[ i ].Key;
					row.Val = Client.GetInstance().CalrevioSettings.Setting[ i ].IsValNull()
					          	? ""
					          	: Client.GetInstance().CalrevioSettings.Setting[ i ].Val;

					_invoice.TextItem.AddTextItemRow( row );
				}
			}
		}

		/// <summary>
		/// Reads seller details and broker credentials from the first Settings row, so at least one
		/// row must exist.
		/// </summary>
		private void PopulateSenderParty()
		{
			DsInvoice.SenderPartyRow senderRow = _invoice.SenderParty.NewSenderPartyRow();

			senderRow.AgreementCode = Client.GetInstance().Settings.Settings[ 0 ].calrevioUsername;
			senderRow.Password = Client.GetInstance().Settings.Settings[ 0 ].calrevioPassword;
			senderRow.SellerName = Client.GetInstance().Settings.Settings[ 0 ].company;
			senderRow.SellerAddress = Client.GetInstance().Settings.Settings[ 0 ].address;
			senderRow.SellerPostCode = Client.GetInstance().Settings.Settings[ 0 ].postcode;
			senderRow.SellerCity = Client.GetInstance().Settings.Settings[ 0 ].city;
			senderRow.SellerCountryCode = "FI";
			senderRow.SellerBusinessID = Client.GetInstance().Settings.Settings[ 0 ].vatNumber;
			senderRow.BankAccount1 = Client.GetInstance().Settings.Settings[ 0 ].account1;
			senderRow.BankAccount2 = Client.GetInstance().Settings.Settings[ 0 ].account2;
			senderRow.BankAccount3 = Client.GetInstance().Settings.Settings[ 0 ].account3;
			// IBAN and BIC columns go through the indexer so DBNull values are copied as they are.
			senderRow[ "Iban1" ] = Client.GetInstance().Settings.Settings[ 0 ][ "iban1" ];
			senderRow[ "Iban2" ] = Client.GetInstance().Settings.Settings[ 0 ][ "iban2" ];
			senderRow[ "Iban3" ] = Client.GetInstance().Settings.Settings[ 0 ][ "iban3" ];
			senderRow[ "Bic1" ] = Client.GetInstance().Settings.Settings[ 0 ][ "bic1" ];
			senderRow[ "Bic2" ] = Client.GetInstance().Settings.Settings[ 0 ][ "bic2" ];
			senderRow[ "Bic3" ] = Client.GetInstance().Settings.Settings[ 0 ][ "bic3" ];
			object organisationUnitNumber = Client.GetInstance().Settings.Settings[ 0 ][ "OrganisationUnitNumber" ];
			if ( organisationUnitNumber != System.DBNull.Value && !organisationUnitNumber.ToString().Equals( "" ) )
			{
				senderRow.SellerOrganisationUnitNumber = organisationUnitNumber.ToString();
			}
			

			_invoice.SenderParty.AddSenderPartyRow( senderRow );
		}

		private void PopulateContentDetails()
		{
			DsInvoice.ContentDetailsRow row = _invoice.ContentDetails.NewContentDetailsRow();

			// The template is the row whose TemplateID is _templateID, as PopulateTextItems
			// matches it.
			DsCalrevioSettings.TemplateRow template = Client.GetInstance().GetCalrevioTemplate( _templateID );
			row.Type = template.DocumentType;
			row.LanguageCode = "FI";
			// The username is left null in the content details.
			row.SetUsernameNull();
			row.Class = template.Class;

			_invoice.ContentDetails.AddContentDetailsRow( row );
		}

		/// <summary>
		/// Upload starts before the dialog opens so the form can be handed the running thread;
		/// ShowDialog blocks until the form closes, and only then is _msg read. As a background
		/// thread, Upload doesn't keep the process alive.
		/// </summary>
		public string Send( DataSet ds )
		{
			// The upload()-thread is first initiated
			System.Threading.Thread uploadThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(Upload));
			uploadThread.IsBackground = true;
			uploadThread.Start(ds);

			// BackupTransferForm is created - no matter what
			_backupTransferForm = new BackupTransferForm();
			_backupTransferForm.Text = "Finvoice -verkkolasku";
			_backupTransferForm.Note = "Siirretään laskua etäpalvelimelle. Tämä saattaa kestää useita minuutteja...";

			_backupTransferForm.CurrentThread = uploadThread;

			_backupTransferForm.ShowDialog();
			_backupTransferForm.Dispose();

			return _msg;
		}
		/// <summary>
		/// Runs on the thread Send starts; data must be a DataSet.
		/// </summary>
		public void Upload(object data)
		{
			Calrevio.Interfaces.Broker broker = new Calrevio.Interfaces.Broker();

			string username = Client.GetInstance().Settings.Settings[0].IscalrevioUsernameNull() ? "" : Client.GetInstance().Settings.Settings[0].calrevioUsername;
			string password = Client.GetInstance().Settings.Settings[0].IscalrevioPasswordNull() ? "" : Client.GetInstance().Settings.Settings[0].calrevioPassword;
			string brokerURL = Client.GetInstance().Settings.Settings[0].IscalrevioUrlNull() ? "" : Client.GetInstance().Settings.Settings[0].calrevioUrl;
			// A null or empty calrevioUrl falls back to _url.
			if ( brokerURL.Equals("") )
			{
				broker.Url = _url;
			}
			else
			{
				broker.Url = brokerURL;
			}

			DataSet inDataSet = (DataSet) data;

			// The document type comes from the first ContentDetails row, so the DataSet must
			// contain that table with at least one row. A broker that can't be reached,
			// or answers with a fault, is told in _msg, as iPost does.
			DataSet outDataSet;
			try
			{
				outDataSet = broker.SendDocument( inDataSet.Tables[ "ContentDetails" ].Rows[ 0 ][ "Type" ].ToString(),
				                                  inDataSet );
			}
			catch ( System.InvalidOperationException )
			{
				_msg = "Yhteyden muodostus etäpalvelimeen epäonnistui!";
				return;
			}
			catch ( System.Web.Services.Protocols.SoapException ex )
			{
				_msg = ex.Message;
				return;
			}

			try
			{
				// Only the first row of the first reply table is read; an empty reply keeps _msg
				// unchanged, and any failure while reading it, such as no tables or a non-string
				// Description, is swallowed the same way.
				if ( outDataSet.Tables[ 0 ].Rows.Count > 0 )
				{
					_msg = (string) outDataSet.Tables[ 0 ].Rows[ 0 ][ "Description" ];
				}
			}
			catch
			{
			}
		}

	}
}
