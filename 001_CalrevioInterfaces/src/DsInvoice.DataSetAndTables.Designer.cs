namespace Calrevio.Interfaces {


    public partial class DsInvoice : global::System.Data.DataSet {

        private InvoiceDataTable tableInvoice;

        private InvoiceRwDataTable tableInvoiceRw;

        private SenderPartyDataTable tableSenderParty;

        private ReceiverPartyDataTable tableReceiverParty;

        private ContentDetailsDataTable tableContentDetails;

        private TextItemDataTable tableTextItem;

        private global::System.Data.DataRelation relationFK_Invoice_InvoiceRw;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DsInvoice() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DsInvoice(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["Invoice"] != null)) {
                    base.Tables.Add(new InvoiceDataTable(ds.Tables["Invoice"]));
                }
                if ((ds.Tables["InvoiceRw"] != null)) {
                    base.Tables.Add(new InvoiceRwDataTable(ds.Tables["InvoiceRw"]));
                }
                if ((ds.Tables["SenderParty"] != null)) {
                    base.Tables.Add(new SenderPartyDataTable(ds.Tables["SenderParty"]));
                }
                if ((ds.Tables["ReceiverParty"] != null)) {
                    base.Tables.Add(new ReceiverPartyDataTable(ds.Tables["ReceiverParty"]));
                }
                if ((ds.Tables["ContentDetails"] != null)) {
                    base.Tables.Add(new ContentDetailsDataTable(ds.Tables["ContentDetails"]));
                }
                if ((ds.Tables["TextItem"] != null)) {
                    base.Tables.Add(new TextItemDataTable(ds.Tables["TextItem"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InvoiceDataTable Invoice {
            get {
                return this.tableInvoice;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InvoiceRwDataTable InvoiceRw {
            get {
                return this.tableInvoiceRw;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SenderPartyDataTable SenderParty {
            get {
                return this.tableSenderParty;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ReceiverPartyDataTable ReceiverParty {
            get {
                return this.tableReceiverParty;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ContentDetailsDataTable ContentDetails {
            get {
                return this.tableContentDetails;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TextItemDataTable TextItem {
            get {
                return this.tableTextItem;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            DsInvoice cln = ((DsInvoice)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableInvoice = ((InvoiceDataTable)(base.Tables["Invoice"]));
            if ((initTable == true)) {
                if ((this.tableInvoice != null)) {
                    this.tableInvoice.InitVars();
                }
            }
            this.tableInvoiceRw = ((InvoiceRwDataTable)(base.Tables["InvoiceRw"]));
            if ((initTable == true)) {
                if ((this.tableInvoiceRw != null)) {
                    this.tableInvoiceRw.InitVars();
                }
            }
            this.tableSenderParty = ((SenderPartyDataTable)(base.Tables["SenderParty"]));
            if ((initTable == true)) {
                if ((this.tableSenderParty != null)) {
                    this.tableSenderParty.InitVars();
                }
            }
            this.tableReceiverParty = ((ReceiverPartyDataTable)(base.Tables["ReceiverParty"]));
            if ((initTable == true)) {
                if ((this.tableReceiverParty != null)) {
                    this.tableReceiverParty.InitVars();
                }
            }
            this.tableContentDetails = ((ContentDetailsDataTable)(base.Tables["ContentDetails"]));
            if ((initTable == true)) {
                if ((this.tableContentDetails != null)) {
                    this.tableContentDetails.InitVars();
                }
            }
            this.tableTextItem = ((TextItemDataTable)(base.Tables["TextItem"]));
            if ((initTable == true)) {
                if ((this.tableTextItem != null)) {
                    this.tableTextItem.InitVars();
                }
            }
            this.relationFK_Invoice_InvoiceRw = this.Relations["FK_Invoice_InvoiceRw"];
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DsInvoice";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DsInvoice.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableInvoice = new InvoiceDataTable();
            base.Tables.Add(this.tableInvoice);
            this.tableInvoiceRw = new InvoiceRwDataTable();
            base.Tables.Add(this.tableInvoiceRw);
            this.tableSenderParty = new SenderPartyDataTable();
            base.Tables.Add(this.tableSenderParty);
            this.tableReceiverParty = new ReceiverPartyDataTable();
            base.Tables.Add(this.tableReceiverParty);
            this.tableContentDetails = new ContentDetailsDataTable();
            base.Tables.Add(this.tableContentDetails);
            this.tableTextItem = new TextItemDataTable();
            base.Tables.Add(this.tableTextItem);
            this.relationFK_Invoice_InvoiceRw = new global::System.Data.DataRelation("FK_Invoice_InvoiceRw", new global::System.Data.DataColumn[] {
                            this.tableInvoice.InvoiceIDColumn}, new global::System.Data.DataColumn[] {
                            this.tableInvoiceRw.InvoiceIDColumn}, false);
            this.Relations.Add(this.relationFK_Invoice_InvoiceRw);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DsInvoice ds = new DsInvoice();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            xs.Add(ds.GetSchemaSerializable());
            return type;
        }

        public delegate void InvoiceRowChangeEventHandler(object sender, InvoiceRowChangeEvent e);

        public delegate void InvoiceRwRowChangeEventHandler(object sender, InvoiceRwRowChangeEvent e);

        public delegate void SenderPartyRowChangeEventHandler(object sender, SenderPartyRowChangeEvent e);

        public partial class InvoiceDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnInvoiceID;

            private global::System.Data.DataColumn columnSalesOrderNo;

            private global::System.Data.DataColumn columnInvoiceNo;

            private global::System.Data.DataColumn columnSalesOrderTypeCode;

            private global::System.Data.DataColumn columnOriginalInvoiceNo;

            private global::System.Data.DataColumn columnCustomerNo;

            private global::System.Data.DataColumn columnBuyerName;

            private global::System.Data.DataColumn columnBuyerAdditionalName;

            private global::System.Data.DataColumn columnBuyerPerson;

            private global::System.Data.DataColumn columnBuyerAddress;

            private global::System.Data.DataColumn columnBuyerPostCode;

            private global::System.Data.DataColumn columnBuyerCity;

            private global::System.Data.DataColumn columnBuyerCountryCode;

            private global::System.Data.DataColumn columnBuyerBusinessID;

            private global::System.Data.DataColumn columnBuyerVatNumber;

            private global::System.Data.DataColumn columnBuyerPhone;

            private global::System.Data.DataColumn columnBuyerEmail;

            private global::System.Data.DataColumn columnDeliveryCustomerNo;

            private global::System.Data.DataColumn columnDeliveryName;

            private global::System.Data.DataColumn columnDeliveryAdditionalName;

            private global::System.Data.DataColumn columnDeliveryPerson;

            private global::System.Data.DataColumn columnDeliveryAddress;

            private global::System.Data.DataColumn columnDeliveryPostCode;

            private global::System.Data.DataColumn columnDeliveryCity;

            private global::System.Data.DataColumn columnDeliveryCountryCode;

            private global::System.Data.DataColumn columnDeliveryPhone;

            private global::System.Data.DataColumn columnDeliveryEmail;

            private global::System.Data.DataColumn columnSalesOrderDate;

            private global::System.Data.DataColumn columnInvoiceDate;

            private global::System.Data.DataColumn columnTermOfPayment;

            private global::System.Data.DataColumn columnTermOfDelivery;

            private global::System.Data.DataColumn columnDeliveryMethod;

            private global::System.Data.DataColumn columnDueDate;

            private global::System.Data.DataColumn columnDueDateText;

            private global::System.Data.DataColumn columnCashDiscountDate;

            private global::System.Data.DataColumn columnCashDiscountAmount;

            private global::System.Data.DataColumn columnTotalAmountWithCashDiscount;

            private global::System.Data.DataColumn columnNoticeTime;

            private global::System.Data.DataColumn columnOverDueFinePercent;

            private global::System.Data.DataColumn columnSellerReference;

            private global::System.Data.DataColumn columnBuyerReference;

            private global::System.Data.DataColumn columnReferenceNo;

            private global::System.Data.DataColumn columnInvoiceRemark;

            private global::System.Data.DataColumn columnBankTransferRemark;

            private global::System.Data.DataColumn columnBarcode;

            private global::System.Data.DataColumn columnVatTypeCode;

            private global::System.Data.DataColumn columnSalesPerson;

            private global::System.Data.DataColumn columnCurrencyCode;

            private global::System.Data.DataColumn columnETA;

            private global::System.Data.DataColumn columnBuyerCountryName;

            private global::System.Data.DataColumn columnDeliveryCountryName;

            private global::System.Data.DataColumn columnCurrencyUnit;

            private global::System.Data.DataColumn columnSpecificationFreeText;

            private global::System.Data.DataColumn columnBuyerOrganisationUnitNumber;

            private global::System.Data.DataColumn columnDeliveryOrganisationUnitNumber;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceDataTable() {
                this.TableName = "Invoice";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InvoiceDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceIDColumn {
                get {
                    return this.columnInvoiceID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SalesOrderNoColumn {
                get {
                    return this.columnSalesOrderNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceNoColumn {
                get {
                    return this.columnInvoiceNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SalesOrderTypeCodeColumn {
                get {
                    return this.columnSalesOrderTypeCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OriginalInvoiceNoColumn {
                get {
                    return this.columnOriginalInvoiceNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomerNoColumn {
                get {
                    return this.columnCustomerNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerNameColumn {
                get {
                    return this.columnBuyerName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerAdditionalNameColumn {
                get {
                    return this.columnBuyerAdditionalName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerPersonColumn {
                get {
                    return this.columnBuyerPerson;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerAddressColumn {
                get {
                    return this.columnBuyerAddress;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerPostCodeColumn {
                get {
                    return this.columnBuyerPostCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerCityColumn {
                get {
                    return this.columnBuyerCity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerCountryCodeColumn {
                get {
                    return this.columnBuyerCountryCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerBusinessIDColumn {
                get {
                    return this.columnBuyerBusinessID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerVatNumberColumn {
                get {
                    return this.columnBuyerVatNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerPhoneColumn {
                get {
                    return this.columnBuyerPhone;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerEmailColumn {
                get {
                    return this.columnBuyerEmail;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryCustomerNoColumn {
                get {
                    return this.columnDeliveryCustomerNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryNameColumn {
                get {
                    return this.columnDeliveryName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryAdditionalNameColumn {
                get {
                    return this.columnDeliveryAdditionalName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryPersonColumn {
                get {
                    return this.columnDeliveryPerson;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryAddressColumn {
                get {
                    return this.columnDeliveryAddress;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryPostCodeColumn {
                get {
                    return this.columnDeliveryPostCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryCityColumn {
                get {
                    return this.columnDeliveryCity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryCountryCodeColumn {
                get {
                    return this.columnDeliveryCountryCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryPhoneColumn {
                get {
                    return this.columnDeliveryPhone;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryEmailColumn {
                get {
                    return this.columnDeliveryEmail;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SalesOrderDateColumn {
                get {
                    return this.columnSalesOrderDate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceDateColumn {
                get {
                    return this.columnInvoiceDate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TermOfPaymentColumn {
                get {
                    return this.columnTermOfPayment;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TermOfDeliveryColumn {
                get {
                    return this.columnTermOfDelivery;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryMethodColumn {
                get {
                    return this.columnDeliveryMethod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DueDateColumn {
                get {
                    return this.columnDueDate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DueDateTextColumn {
                get {
                    return this.columnDueDateText;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CashDiscountDateColumn {
                get {
                    return this.columnCashDiscountDate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CashDiscountAmountColumn {
                get {
                    return this.columnCashDiscountAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalAmountWithCashDiscountColumn {
                get {
                    return this.columnTotalAmountWithCashDiscount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoticeTimeColumn {
                get {
                    return this.columnNoticeTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OverDueFinePercentColumn {
                get {
                    return this.columnOverDueFinePercent;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerReferenceColumn {
                get {
                    return this.columnSellerReference;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerReferenceColumn {
                get {
                    return this.columnBuyerReference;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReferenceNoColumn {
                get {
                    return this.columnReferenceNo;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceRemarkColumn {
                get {
                    return this.columnInvoiceRemark;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankTransferRemarkColumn {
                get {
                    return this.columnBankTransferRemark;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BarcodeColumn {
                get {
                    return this.columnBarcode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VatTypeCodeColumn {
                get {
                    return this.columnVatTypeCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SalesPersonColumn {
                get {
                    return this.columnSalesPerson;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurrencyCodeColumn {
                get {
                    return this.columnCurrencyCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ETAColumn {
                get {
                    return this.columnETA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerCountryNameColumn {
                get {
                    return this.columnBuyerCountryName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryCountryNameColumn {
                get {
                    return this.columnDeliveryCountryName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurrencyUnitColumn {
                get {
                    return this.columnCurrencyUnit;
                }
            }
        }

        public partial class InvoiceRwDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnInvoiceRowID;

            private global::System.Data.DataColumn columnInvoiceID;

            private global::System.Data.DataColumn columnPos;

            private global::System.Data.DataColumn columnItemCode;

            private global::System.Data.DataColumn columnItemName;

            private global::System.Data.DataColumn columnRemark;

            private global::System.Data.DataColumn columnMeasurementUnit;

            private global::System.Data.DataColumn columnUnitPrice;

            private global::System.Data.DataColumn columnUnitPriceWithVat;

            private global::System.Data.DataColumn columnQuantity;

            private global::System.Data.DataColumn columnAmount;

            private global::System.Data.DataColumn columnVatPercent;

            private global::System.Data.DataColumn columnVatAmount;

            private global::System.Data.DataColumn columnTotalAmount;

            private global::System.Data.DataColumn columnDiscountPercent;

            private global::System.Data.DataColumn columnProposedAccountIdentifierShort;

            private global::System.Data.DataColumn columnProposedAccountIdentifierNormal;

            private global::System.Data.DataColumn columnBuyerReference;

            private global::System.Data.DataColumn columnSalesAccount;

            private global::System.Data.DataColumn columnPurchaseAccount;

            private InvoiceRwRowChangeEventHandler invoiceRwRowChangingHandler;

            private InvoiceRwRowChangeEventHandler invoiceRwRowChangedHandler;

            private InvoiceRwRowChangeEventHandler invoiceRwRowDeletingHandler;

            private InvoiceRwRowChangeEventHandler invoiceRwRowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwDataTable() {
                this.TableName = "InvoiceRw";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InvoiceRwDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceRowIDColumn {
                get {
                    return this.columnInvoiceRowID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InvoiceIDColumn {
                get {
                    return this.columnInvoiceID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PosColumn {
                get {
                    return this.columnPos;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItemCodeColumn {
                get {
                    return this.columnItemCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItemNameColumn {
                get {
                    return this.columnItemName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RemarkColumn {
                get {
                    return this.columnRemark;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MeasurementUnitColumn {
                get {
                    return this.columnMeasurementUnit;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnitPriceColumn {
                get {
                    return this.columnUnitPrice;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UnitPriceWithVatColumn {
                get {
                    return this.columnUnitPriceWithVat;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantityColumn {
                get {
                    return this.columnQuantity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AmountColumn {
                get {
                    return this.columnAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VatPercentColumn {
                get {
                    return this.columnVatPercent;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VatAmountColumn {
                get {
                    return this.columnVatAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalAmountColumn {
                get {
                    return this.columnTotalAmount;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DiscountPercentColumn {
                get {
                    return this.columnDiscountPercent;
                }
            }
        }

        public partial class SenderPartyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerNameColumn {
                get {
                    return this.columnSellerName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerAdditionalNameColumn {
                get {
                    return this.columnSellerAdditionalName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerAddressColumn {
                get {
                    return this.columnSellerAddress;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerPostCodeColumn {
                get {
                    return this.columnSellerPostCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerCityColumn {
                get {
                    return this.columnSellerCity;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerCountryCodeColumn {
                get {
                    return this.columnSellerCountryCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerBusinessIDColumn {
                get {
                    return this.columnSellerBusinessID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerVatNumberColumn {
                get {
                    return this.columnSellerVatNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankAccount1Column {
                get {
                    return this.columnBankAccount1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankAccount2Column {
                get {
                    return this.columnBankAccount2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankAccount3Column {
                get {
                    return this.columnBankAccount3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Iban1Column {
                get {
                    return this.columnIban1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Iban2Column {
                get {
                    return this.columnIban2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Iban3Column {
                get {
                    return this.columnIban3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Bic1Column {
                get {
                    return this.columnBic1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Bic2Column {
                get {
                    return this.columnBic2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Bic3Column {
                get {
                    return this.columnBic3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerCountryNameColumn {
                get {
                    return this.columnSellerCountryName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SellerOrganisationUnitNumberColumn {
                get {
                    return this.columnSellerOrganisationUnitNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSenderPartyRow(SenderPartyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SenderPartyDataTable cln = ((SenderPartyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SenderPartyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnAgreementCode = base.Columns["AgreementCode"];
                this.columnPassword = base.Columns["Password"];
                this.columnSellerName = base.Columns["SellerName"];
                this.columnSellerAdditionalName = base.Columns["SellerAdditionalName"];
                this.columnSellerAddress = base.Columns["SellerAddress"];
                this.columnSellerPostCode = base.Columns["SellerPostCode"];
                this.columnSellerCity = base.Columns["SellerCity"];
                this.columnSellerCountryCode = base.Columns["SellerCountryCode"];
                this.columnSellerBusinessID = base.Columns["SellerBusinessID"];
                this.columnSellerVatNumber = base.Columns["SellerVatNumber"];
                this.columnBankAccount1 = base.Columns["BankAccount1"];
                this.columnBankAccount2 = base.Columns["BankAccount2"];
                this.columnBankAccount3 = base.Columns["BankAccount3"];
                this.columnIban1 = base.Columns["Iban1"];
                this.columnIban2 = base.Columns["Iban2"];
                this.columnIban3 = base.Columns["Iban3"];
                this.columnBic1 = base.Columns["Bic1"];
                this.columnBic2 = base.Columns["Bic2"];
                this.columnBic3 = base.Columns["Bic3"];
                this.columnSellerCountryName = base.Columns["SellerCountryName"];
                this.columnSellerOrganisationUnitNumber = base.Columns["SellerOrganisationUnitNumber"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnAgreementCode = new global::System.Data.DataColumn("AgreementCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAgreementCode);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnSellerName = new global::System.Data.DataColumn("SellerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerName);
                this.columnSellerAdditionalName = new global::System.Data.DataColumn("SellerAdditionalName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerAdditionalName);
                this.columnSellerAddress = new global::System.Data.DataColumn("SellerAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerAddress);
                this.columnSellerPostCode = new global::System.Data.DataColumn("SellerPostCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerPostCode);
                this.columnSellerCity = new global::System.Data.DataColumn("SellerCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerCity);
                this.columnSellerCountryCode = new global::System.Data.DataColumn("SellerCountryCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerCountryCode);
                this.columnSellerBusinessID = new global::System.Data.DataColumn("SellerBusinessID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerBusinessID);
                this.columnSellerVatNumber = new global::System.Data.DataColumn("SellerVatNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerVatNumber);
                this.columnBankAccount1 = new global::System.Data.DataColumn("BankAccount1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankAccount1);
                this.columnBankAccount2 = new global::System.Data.DataColumn("BankAccount2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankAccount2);
                this.columnBankAccount3 = new global::System.Data.DataColumn("BankAccount3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankAccount3);
                this.columnIban1 = new global::System.Data.DataColumn("Iban1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIban1);
                this.columnIban2 = new global::System.Data.DataColumn("Iban2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIban2);
                this.columnIban3 = new global::System.Data.DataColumn("Iban3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIban3);
                this.columnBic1 = new global::System.Data.DataColumn("Bic1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBic1);
                this.columnBic2 = new global::System.Data.DataColumn("Bic2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBic2);
                this.columnBic3 = new global::System.Data.DataColumn("Bic3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBic3);
                this.columnSellerCountryName = new global::System.Data.DataColumn("SellerCountryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerCountryName);
                this.columnSellerOrganisationUnitNumber = new global::System.Data.DataColumn("SellerOrganisationUnitNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerOrganisationUnitNumber);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SenderPartyRow NewSenderPartyRow() {
                return ((SenderPartyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SenderPartyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SenderPartyRow);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ReceiverPartyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnFinvoiceIntermediator;

            private global::System.Data.DataColumn columnFinvoiceIdentifier;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReceiverPartyDataTable() {
                this.TableName = "ReceiverParty";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReceiverPartyDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinvoiceIntermediatorColumn {
                get {
                    return this.columnFinvoiceIntermediator;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinvoiceIdentifierColumn {
                get {
                    return this.columnFinvoiceIdentifier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddReceiverPartyRow(ReceiverPartyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ReceiverPartyDataTable cln = ((ReceiverPartyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ReceiverPartyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnFinvoiceIntermediator = base.Columns["FinvoiceIntermediator"];
                this.columnFinvoiceIdentifier = base.Columns["FinvoiceIdentifier"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnFinvoiceIntermediator = new global::System.Data.DataColumn("FinvoiceIntermediator", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinvoiceIntermediator);
                this.columnFinvoiceIdentifier = new global::System.Data.DataColumn("FinvoiceIdentifier", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinvoiceIdentifier);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ReceiverPartyRow NewReceiverPartyRow() {
                return ((ReceiverPartyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ReceiverPartyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ReceiverPartyRow);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ContentDetailsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnType;

            private global::System.Data.DataColumn columnLanguageCode;

            private global::System.Data.DataColumn columnUsername;

            private global::System.Data.DataColumn columnClass;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ContentDetailsDataTable() {
                this.TableName = "ContentDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ContentDetailsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LanguageCodeColumn {
                get {
                    return this.columnLanguageCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UsernameColumn {
                get {
                    return this.columnUsername;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassColumn {
                get {
                    return this.columnClass;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddContentDetailsRow(ContentDetailsRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ContentDetailsDataTable cln = ((ContentDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ContentDetailsDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnType = base.Columns["Type"];
                this.columnLanguageCode = base.Columns["LanguageCode"];
                this.columnUsername = base.Columns["Username"];
                this.columnClass = base.Columns["Class"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnType = new global::System.Data.DataColumn("Type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnLanguageCode = new global::System.Data.DataColumn("LanguageCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLanguageCode);
                this.columnUsername = new global::System.Data.DataColumn("Username", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsername);
                this.columnClass = new global::System.Data.DataColumn("Class", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClass);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ContentDetailsRow NewContentDetailsRow() {
                return ((ContentDetailsRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ContentDetailsRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ContentDetailsRow);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TextItemDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnKey;

            private global::System.Data.DataColumn columnVal;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TextItemDataTable() {
                this.TableName = "TextItem";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextItemDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeyColumn {
                get {
                    return this.columnKey;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValColumn {
                get {
                    return this.columnVal;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTextItemRow(TextItemRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TextItemDataTable cln = ((TextItemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TextItemDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnKey = base.Columns["Key"];
                this.columnVal = base.Columns["Val"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnKey = new global::System.Data.DataColumn("Key", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKey);
                this.columnVal = new global::System.Data.DataColumn("Val", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVal);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TextItemRow NewTextItemRow() {
                return ((TextItemRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TextItemRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TextItemRow);
            }
        }

        public partial class InvoiceRwRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Amount {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.AmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Amount\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.AmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VatPercent {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.VatPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VatPercent\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.VatPercentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VatAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.VatAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VatAmount\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.VatAmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TotalAmount {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.TotalAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalAmount\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.TotalAmountColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiscountPercent {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.DiscountPercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DiscountPercent\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.DiscountPercentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDiscountPercentNull() {
                this[this.tableInvoiceRw.DiscountPercentColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InvoiceRowChangeEvent : global::System.EventArgs {

            private InvoiceRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRowChangeEvent(InvoiceRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InvoiceRwRowChangeEvent : global::System.EventArgs {

            private InvoiceRwRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRowChangeEvent(InvoiceRwRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SenderPartyRowChangeEvent : global::System.EventArgs {

            private SenderPartyRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SenderPartyRowChangeEvent(SenderPartyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SenderPartyRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
