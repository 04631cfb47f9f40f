namespace Calrevio.Interfaces {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DsInvoice : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class InvoiceDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SpecificationFreeTextColumn {
                get {
                    return this.columnSpecificationFreeText;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BuyerOrganisationUnitNumberColumn {
                get {
                    return this.columnBuyerOrganisationUnitNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryOrganisationUnitNumberColumn {
                get {
                    return this.columnDeliveryOrganisationUnitNumber;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRow this[int index] {
                get {
                    return ((InvoiceRow)(this.Rows[index]));
                }
            }
            
            public event InvoiceRowChangeEventHandler InvoiceRowChanging;
            
            public event InvoiceRowChangeEventHandler InvoiceRowChanged;
            
            public event InvoiceRowChangeEventHandler InvoiceRowDeleting;
            
            public event InvoiceRowChangeEventHandler InvoiceRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInvoiceRow(InvoiceRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRow AddInvoiceRow(
                        int InvoiceID, 
                        string SalesOrderNo, 
                        decimal InvoiceNo, 
                        string SalesOrderTypeCode, 
                        decimal OriginalInvoiceNo, 
                        decimal CustomerNo, 
                        string BuyerName, 
                        string BuyerAdditionalName, 
                        string BuyerPerson, 
                        string BuyerAddress, 
                        string BuyerPostCode, 
                        string BuyerCity, 
                        string BuyerCountryCode, 
                        string BuyerBusinessID, 
                        string BuyerVatNumber, 
                        string BuyerPhone, 
                        string BuyerEmail, 
                        decimal DeliveryCustomerNo, 
                        string DeliveryName, 
                        string DeliveryAdditionalName, 
                        string DeliveryPerson, 
                        string DeliveryAddress, 
                        string DeliveryPostCode, 
                        string DeliveryCity, 
                        string DeliveryCountryCode, 
                        string DeliveryPhone, 
                        string DeliveryEmail, 
                        System.DateTime SalesOrderDate, 
                        System.DateTime InvoiceDate, 
                        string TermOfPayment, 
                        string TermOfDelivery, 
                        string DeliveryMethod, 
                        System.DateTime DueDate, 
                        string DueDateText, 
                        System.DateTime CashDiscountDate, 
                        decimal CashDiscountAmount, 
                        decimal TotalAmountWithCashDiscount, 
                        string NoticeTime, 
                        decimal OverDueFinePercent, 
                        string SellerReference, 
                        string BuyerReference, 
                        string ReferenceNo, 
                        string InvoiceRemark, 
                        string BankTransferRemark, 
                        string Barcode, 
                        string VatTypeCode, 
                        string SalesPerson, 
                        string CurrencyCode, 
                        System.DateTime ETA, 
                        string BuyerCountryName, 
                        string DeliveryCountryName, 
                        string CurrencyUnit, 
                        string SpecificationFreeText, 
                        string BuyerOrganisationUnitNumber, 
                        string DeliveryOrganisationUnitNumber) {
                InvoiceRow rowInvoiceRow = ((InvoiceRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        InvoiceID,
                        SalesOrderNo,
                        InvoiceNo,
                        SalesOrderTypeCode,
                        OriginalInvoiceNo,
                        CustomerNo,
                        BuyerName,
                        BuyerAdditionalName,
                        BuyerPerson,
                        BuyerAddress,
                        BuyerPostCode,
                        BuyerCity,
                        BuyerCountryCode,
                        BuyerBusinessID,
                        BuyerVatNumber,
                        BuyerPhone,
                        BuyerEmail,
                        DeliveryCustomerNo,
                        DeliveryName,
                        DeliveryAdditionalName,
                        DeliveryPerson,
                        DeliveryAddress,
                        DeliveryPostCode,
                        DeliveryCity,
                        DeliveryCountryCode,
                        DeliveryPhone,
                        DeliveryEmail,
                        SalesOrderDate,
                        InvoiceDate,
                        TermOfPayment,
                        TermOfDelivery,
                        DeliveryMethod,
                        DueDate,
                        DueDateText,
                        CashDiscountDate,
                        CashDiscountAmount,
                        TotalAmountWithCashDiscount,
                        NoticeTime,
                        OverDueFinePercent,
                        SellerReference,
                        BuyerReference,
                        ReferenceNo,
                        InvoiceRemark,
                        BankTransferRemark,
                        Barcode,
                        VatTypeCode,
                        SalesPerson,
                        CurrencyCode,
                        ETA,
                        BuyerCountryName,
                        DeliveryCountryName,
                        CurrencyUnit,
                        SpecificationFreeText,
                        BuyerOrganisationUnitNumber,
                        DeliveryOrganisationUnitNumber};
                rowInvoiceRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowInvoiceRow);
                return rowInvoiceRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRow FindByInvoiceID(int InvoiceID) {
                return ((InvoiceRow)(this.Rows.Find(new object[] {
                            InvoiceID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                InvoiceDataTable cln = ((InvoiceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new InvoiceDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnInvoiceID = base.Columns["InvoiceID"];
                this.columnSalesOrderNo = base.Columns["SalesOrderNo"];
                this.columnInvoiceNo = base.Columns["InvoiceNo"];
                this.columnSalesOrderTypeCode = base.Columns["SalesOrderTypeCode"];
                this.columnOriginalInvoiceNo = base.Columns["OriginalInvoiceNo"];
                this.columnCustomerNo = base.Columns["CustomerNo"];
                this.columnBuyerName = base.Columns["BuyerName"];
                this.columnBuyerAdditionalName = base.Columns["BuyerAdditionalName"];
                this.columnBuyerPerson = base.Columns["BuyerPerson"];
                this.columnBuyerAddress = base.Columns["BuyerAddress"];
                this.columnBuyerPostCode = base.Columns["BuyerPostCode"];
                this.columnBuyerCity = base.Columns["BuyerCity"];
                this.columnBuyerCountryCode = base.Columns["BuyerCountryCode"];
                this.columnBuyerBusinessID = base.Columns["BuyerBusinessID"];
                this.columnBuyerVatNumber = base.Columns["BuyerVatNumber"];
                this.columnBuyerPhone = base.Columns["BuyerPhone"];
                this.columnBuyerEmail = base.Columns["BuyerEmail"];
                this.columnDeliveryCustomerNo = base.Columns["DeliveryCustomerNo"];
                this.columnDeliveryName = base.Columns["DeliveryName"];
                this.columnDeliveryAdditionalName = base.Columns["DeliveryAdditionalName"];
                this.columnDeliveryPerson = base.Columns["DeliveryPerson"];
                this.columnDeliveryAddress = base.Columns["DeliveryAddress"];
                this.columnDeliveryPostCode = base.Columns["DeliveryPostCode"];
                this.columnDeliveryCity = base.Columns["DeliveryCity"];
                this.columnDeliveryCountryCode = base.Columns["DeliveryCountryCode"];
                this.columnDeliveryPhone = base.Columns["DeliveryPhone"];
                this.columnDeliveryEmail = base.Columns["DeliveryEmail"];
                this.columnSalesOrderDate = base.Columns["SalesOrderDate"];
                this.columnInvoiceDate = base.Columns["InvoiceDate"];
                this.columnTermOfPayment = base.Columns["TermOfPayment"];
                this.columnTermOfDelivery = base.Columns["TermOfDelivery"];
                this.columnDeliveryMethod = base.Columns["DeliveryMethod"];
                this.columnDueDate = base.Columns["DueDate"];
                this.columnDueDateText = base.Columns["DueDateText"];
                this.columnCashDiscountDate = base.Columns["CashDiscountDate"];
                this.columnCashDiscountAmount = base.Columns["CashDiscountAmount"];
                this.columnTotalAmountWithCashDiscount = base.Columns["TotalAmountWithCashDiscount"];
                this.columnNoticeTime = base.Columns["NoticeTime"];
                this.columnOverDueFinePercent = base.Columns["OverDueFinePercent"];
                this.columnSellerReference = base.Columns["SellerReference"];
                this.columnBuyerReference = base.Columns["BuyerReference"];
                this.columnReferenceNo = base.Columns["ReferenceNo"];
                this.columnInvoiceRemark = base.Columns["InvoiceRemark"];
                this.columnBankTransferRemark = base.Columns["BankTransferRemark"];
                this.columnBarcode = base.Columns["Barcode"];
                this.columnVatTypeCode = base.Columns["VatTypeCode"];
                this.columnSalesPerson = base.Columns["SalesPerson"];
                this.columnCurrencyCode = base.Columns["CurrencyCode"];
                this.columnETA = base.Columns["ETA"];
                this.columnBuyerCountryName = base.Columns["BuyerCountryName"];
                this.columnDeliveryCountryName = base.Columns["DeliveryCountryName"];
                this.columnCurrencyUnit = base.Columns["CurrencyUnit"];
                this.columnSpecificationFreeText = base.Columns["SpecificationFreeText"];
                this.columnBuyerOrganisationUnitNumber = base.Columns["BuyerOrganisationUnitNumber"];
                this.columnDeliveryOrganisationUnitNumber = base.Columns["DeliveryOrganisationUnitNumber"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnInvoiceID = new global::System.Data.DataColumn("InvoiceID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceID);
                this.columnSalesOrderNo = new global::System.Data.DataColumn("SalesOrderNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesOrderNo);
                this.columnInvoiceNo = new global::System.Data.DataColumn("InvoiceNo", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceNo);
                this.columnSalesOrderTypeCode = new global::System.Data.DataColumn("SalesOrderTypeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesOrderTypeCode);
                this.columnOriginalInvoiceNo = new global::System.Data.DataColumn("OriginalInvoiceNo", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOriginalInvoiceNo);
                this.columnCustomerNo = new global::System.Data.DataColumn("CustomerNo", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomerNo);
                this.columnBuyerName = new global::System.Data.DataColumn("BuyerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerName);
                this.columnBuyerAdditionalName = new global::System.Data.DataColumn("BuyerAdditionalName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerAdditionalName);
                this.columnBuyerPerson = new global::System.Data.DataColumn("BuyerPerson", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerPerson);
                this.columnBuyerAddress = new global::System.Data.DataColumn("BuyerAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerAddress);
                this.columnBuyerPostCode = new global::System.Data.DataColumn("BuyerPostCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerPostCode);
                this.columnBuyerCity = new global::System.Data.DataColumn("BuyerCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerCity);
                this.columnBuyerCountryCode = new global::System.Data.DataColumn("BuyerCountryCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerCountryCode);
                this.columnBuyerBusinessID = new global::System.Data.DataColumn("BuyerBusinessID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerBusinessID);
                this.columnBuyerVatNumber = new global::System.Data.DataColumn("BuyerVatNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerVatNumber);
                this.columnBuyerPhone = new global::System.Data.DataColumn("BuyerPhone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerPhone);
                this.columnBuyerEmail = new global::System.Data.DataColumn("BuyerEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerEmail);
                this.columnDeliveryCustomerNo = new global::System.Data.DataColumn("DeliveryCustomerNo", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryCustomerNo);
                this.columnDeliveryName = new global::System.Data.DataColumn("DeliveryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryName);
                this.columnDeliveryAdditionalName = new global::System.Data.DataColumn("DeliveryAdditionalName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryAdditionalName);
                this.columnDeliveryPerson = new global::System.Data.DataColumn("DeliveryPerson", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryPerson);
                this.columnDeliveryAddress = new global::System.Data.DataColumn("DeliveryAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryAddress);
                this.columnDeliveryPostCode = new global::System.Data.DataColumn("DeliveryPostCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryPostCode);
                this.columnDeliveryCity = new global::System.Data.DataColumn("DeliveryCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryCity);
                this.columnDeliveryCountryCode = new global::System.Data.DataColumn("DeliveryCountryCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryCountryCode);
                this.columnDeliveryPhone = new global::System.Data.DataColumn("DeliveryPhone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryPhone);
                this.columnDeliveryEmail = new global::System.Data.DataColumn("DeliveryEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryEmail);
                this.columnSalesOrderDate = new global::System.Data.DataColumn("SalesOrderDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesOrderDate);
                this.columnInvoiceDate = new global::System.Data.DataColumn("InvoiceDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceDate);
                this.columnTermOfPayment = new global::System.Data.DataColumn("TermOfPayment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTermOfPayment);
                this.columnTermOfDelivery = new global::System.Data.DataColumn("TermOfDelivery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTermOfDelivery);
                this.columnDeliveryMethod = new global::System.Data.DataColumn("DeliveryMethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryMethod);
                this.columnDueDate = new global::System.Data.DataColumn("DueDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDueDate);
                this.columnDueDateText = new global::System.Data.DataColumn("DueDateText", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDueDateText);
                this.columnCashDiscountDate = new global::System.Data.DataColumn("CashDiscountDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCashDiscountDate);
                this.columnCashDiscountAmount = new global::System.Data.DataColumn("CashDiscountAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCashDiscountAmount);
                this.columnTotalAmountWithCashDiscount = new global::System.Data.DataColumn("TotalAmountWithCashDiscount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAmountWithCashDiscount);
                this.columnNoticeTime = new global::System.Data.DataColumn("NoticeTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoticeTime);
                this.columnOverDueFinePercent = new global::System.Data.DataColumn("OverDueFinePercent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOverDueFinePercent);
                this.columnSellerReference = new global::System.Data.DataColumn("SellerReference", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSellerReference);
                this.columnBuyerReference = new global::System.Data.DataColumn("BuyerReference", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerReference);
                this.columnReferenceNo = new global::System.Data.DataColumn("ReferenceNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReferenceNo);
                this.columnInvoiceRemark = new global::System.Data.DataColumn("InvoiceRemark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceRemark);
                this.columnBankTransferRemark = new global::System.Data.DataColumn("BankTransferRemark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankTransferRemark);
                this.columnBarcode = new global::System.Data.DataColumn("Barcode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBarcode);
                this.columnVatTypeCode = new global::System.Data.DataColumn("VatTypeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVatTypeCode);
                this.columnSalesPerson = new global::System.Data.DataColumn("SalesPerson", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesPerson);
                this.columnCurrencyCode = new global::System.Data.DataColumn("CurrencyCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrencyCode);
                this.columnETA = new global::System.Data.DataColumn("ETA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnETA);
                this.columnBuyerCountryName = new global::System.Data.DataColumn("BuyerCountryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerCountryName);
                this.columnDeliveryCountryName = new global::System.Data.DataColumn("DeliveryCountryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryCountryName);
                this.columnCurrencyUnit = new global::System.Data.DataColumn("CurrencyUnit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrencyUnit);
                this.columnSpecificationFreeText = new global::System.Data.DataColumn("SpecificationFreeText", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpecificationFreeText);
                this.columnBuyerOrganisationUnitNumber = new global::System.Data.DataColumn("BuyerOrganisationUnitNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerOrganisationUnitNumber);
                this.columnDeliveryOrganisationUnitNumber = new global::System.Data.DataColumn("DeliveryOrganisationUnitNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeliveryOrganisationUnitNumber);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnInvoiceID}, true));
                this.columnInvoiceID.AllowDBNull = false;
                this.columnInvoiceID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRow NewInvoiceRow() {
                return ((InvoiceRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InvoiceRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InvoiceRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.InvoiceRowChanged != null)) {
                    this.InvoiceRowChanged(this, new InvoiceRowChangeEvent(((InvoiceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.InvoiceRowChanging != null)) {
                    this.InvoiceRowChanging(this, new InvoiceRowChangeEvent(((InvoiceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.InvoiceRowDeleted != null)) {
                    this.InvoiceRowDeleted(this, new InvoiceRowChangeEvent(((InvoiceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.InvoiceRowDeleting != null)) {
                    this.InvoiceRowDeleting(this, new InvoiceRowChangeEvent(((InvoiceRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveInvoiceRow(InvoiceRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DsInvoice ds = new DsInvoice();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "InvoiceDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SenderPartyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnAgreementCode;
            
            private global::System.Data.DataColumn columnPassword;
            
            private global::System.Data.DataColumn columnSellerName;
            
            private global::System.Data.DataColumn columnSellerAdditionalName;
            
            private global::System.Data.DataColumn columnSellerAddress;
            
            private global::System.Data.DataColumn columnSellerPostCode;
            
            private global::System.Data.DataColumn columnSellerCity;
            
            private global::System.Data.DataColumn columnSellerCountryCode;
            
            private global::System.Data.DataColumn columnSellerBusinessID;
            
            private global::System.Data.DataColumn columnSellerVatNumber;
            
            private global::System.Data.DataColumn columnBankAccount1;
            
            private global::System.Data.DataColumn columnBankAccount2;
            
            private global::System.Data.DataColumn columnBankAccount3;
            
            private global::System.Data.DataColumn columnIban1;
            
            private global::System.Data.DataColumn columnIban2;
            
            private global::System.Data.DataColumn columnIban3;
            
            private global::System.Data.DataColumn columnBic1;
            
            private global::System.Data.DataColumn columnBic2;
            
            private global::System.Data.DataColumn columnBic3;
            
            private global::System.Data.DataColumn columnSellerCountryName;
            
            private global::System.Data.DataColumn columnSellerOrganisationUnitNumber;

            
            private SenderPartyRowChangeEventHandler senderPartyRowChangingHandler;
            
            private SenderPartyRowChangeEventHandler senderPartyRowChangedHandler;
            
            private SenderPartyRowChangeEventHandler senderPartyRowDeletingHandler;
            
            private SenderPartyRowChangeEventHandler senderPartyRowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SenderPartyDataTable() {
                this.TableName = "SenderParty";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SenderPartyDataTable(global::System.Data.DataTable table) {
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
            protected SenderPartyDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AgreementCodeColumn {
                get {
                    return this.columnAgreementCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
        }
    }
}

#pragma warning restore 1591
