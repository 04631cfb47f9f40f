#pragma warning disable 1591

namespace Calrevio.Interfaces {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DsInvoice : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class InvoiceRwDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event InvoiceRwRowChangeEventHandler InvoiceRwRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.invoiceRwRowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.invoiceRwRowDeletingHandler -= value;
                }
            }
            
            public event InvoiceRwRowChangeEventHandler InvoiceRwRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.invoiceRwRowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.invoiceRwRowDeletedHandler -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInvoiceRwRow(InvoiceRwRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRow AddInvoiceRwRow(int InvoiceRowID, InvoiceRow parentInvoiceRowByFK_Invoice_InvoiceRw, int Pos, string ItemCode, string ItemName, string Remark, string MeasurementUnit, decimal UnitPrice, decimal UnitPriceWithVat, decimal Quantity, decimal Amount, decimal VatPercent, decimal VatAmount, decimal TotalAmount, decimal DiscountPercent, string ProposedAccountIdentifierShort, string ProposedAccountIdentifierNormal, string BuyerReference, string SalesAccount, string PurchaseAccount) {
                InvoiceRwRow rowInvoiceRwRow = ((InvoiceRwRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        InvoiceRowID,
                        null,
                        Pos,
                        ItemCode,
                        ItemName,
                        Remark,
                        MeasurementUnit,
                        UnitPrice,
                        UnitPriceWithVat,
                        Quantity,
                        Amount,
                        VatPercent,
                        VatAmount,
                        TotalAmount,
                        DiscountPercent,
                        ProposedAccountIdentifierShort,
                        ProposedAccountIdentifierNormal,
                        BuyerReference,
                        SalesAccount,
                        PurchaseAccount};
                if ((parentInvoiceRowByFK_Invoice_InvoiceRw != null)) {
                    columnValuesArray[1] = parentInvoiceRowByFK_Invoice_InvoiceRw[0];
                }
                rowInvoiceRwRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowInvoiceRwRow);
                return rowInvoiceRwRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRow FindByInvoiceRowID(int InvoiceRowID) {
                return ((InvoiceRwRow)(this.Rows.Find(new object[] {
                            InvoiceRowID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                InvoiceRwDataTable cln = ((InvoiceRwDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new InvoiceRwDataTable();
            }
            

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnInvoiceRowID = base.Columns["InvoiceRowID"];
                this.columnInvoiceID = base.Columns["InvoiceID"];
                this.columnPos = base.Columns["Pos"];
                this.columnItemCode = base.Columns["ItemCode"];
                this.columnItemName = base.Columns["ItemName"];
                this.columnRemark = base.Columns["Remark"];
                this.columnMeasurementUnit = base.Columns["MeasurementUnit"];
                this.columnUnitPrice = base.Columns["UnitPrice"];
                this.columnUnitPriceWithVat = base.Columns["UnitPriceWithVat"];
                this.columnQuantity = base.Columns["Quantity"];
                this.columnAmount = base.Columns["Amount"];
                this.columnVatPercent = base.Columns["VatPercent"];
                this.columnVatAmount = base.Columns["VatAmount"];
                this.columnTotalAmount = base.Columns["TotalAmount"];
                this.columnDiscountPercent = base.Columns["DiscountPercent"];
                this.columnProposedAccountIdentifierShort = base.Columns["ProposedAccountIdentifierShort"];
                this.columnProposedAccountIdentifierNormal = base.Columns["ProposedAccountIdentifierNormal"];
                this.columnBuyerReference = base.Columns["BuyerReference"];
                this.columnSalesAccount = base.Columns["SalesAccount"];
                this.columnPurchaseAccount = base.Columns["PurchaseAccount"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnInvoiceRowID = new global::System.Data.DataColumn("InvoiceRowID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceRowID);
                this.columnInvoiceID = new global::System.Data.DataColumn("InvoiceID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInvoiceID);
                this.columnPos = new global::System.Data.DataColumn("Pos", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPos);
                this.columnItemCode = new global::System.Data.DataColumn("ItemCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemCode);
                this.columnItemName = new global::System.Data.DataColumn("ItemName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItemName);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemark);
                this.columnMeasurementUnit = new global::System.Data.DataColumn("MeasurementUnit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMeasurementUnit);
                this.columnUnitPrice = new global::System.Data.DataColumn("UnitPrice", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnitPrice);
                this.columnUnitPriceWithVat = new global::System.Data.DataColumn("UnitPriceWithVat", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUnitPriceWithVat);
                this.columnQuantity = new global::System.Data.DataColumn("Quantity", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantity);
                this.columnAmount = new global::System.Data.DataColumn("Amount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmount);
                this.columnVatPercent = new global::System.Data.DataColumn("VatPercent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVatPercent);
                this.columnVatAmount = new global::System.Data.DataColumn("VatAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVatAmount);
                this.columnTotalAmount = new global::System.Data.DataColumn("TotalAmount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAmount);
                this.columnDiscountPercent = new global::System.Data.DataColumn("DiscountPercent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiscountPercent);
                this.columnProposedAccountIdentifierShort = new global::System.Data.DataColumn("ProposedAccountIdentifierShort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProposedAccountIdentifierShort);
                this.columnProposedAccountIdentifierNormal = new global::System.Data.DataColumn("ProposedAccountIdentifierNormal", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProposedAccountIdentifierNormal);
                this.columnBuyerReference = new global::System.Data.DataColumn("BuyerReference", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBuyerReference);
                this.columnSalesAccount = new global::System.Data.DataColumn("SalesAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesAccount);
                this.columnPurchaseAccount = new global::System.Data.DataColumn("PurchaseAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurchaseAccount);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnInvoiceRowID}, true));
                this.columnInvoiceRowID.AllowDBNull = false;
                this.columnInvoiceRowID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRow NewInvoiceRwRow() {
                return ((InvoiceRwRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InvoiceRwRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InvoiceRwRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.invoiceRwRowChangedHandler != null)) {
                    this.invoiceRwRowChangedHandler(this, new InvoiceRwRowChangeEvent(((InvoiceRwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.invoiceRwRowChangingHandler != null)) {
                    this.invoiceRwRowChangingHandler(this, new InvoiceRwRowChangeEvent(((InvoiceRwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.invoiceRwRowDeletedHandler != null)) {
                    this.invoiceRwRowDeletedHandler(this, new InvoiceRwRowChangeEvent(((InvoiceRwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.invoiceRwRowDeletingHandler != null)) {
                    this.invoiceRwRowDeletingHandler(this, new InvoiceRwRowChangeEvent(((InvoiceRwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveInvoiceRwRow(InvoiceRwRow row) {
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
                attribute2.FixedValue = "InvoiceRwDataTable";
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
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SenderPartyRow : global::System.Data.DataRow {
            
            private SenderPartyDataTable tableSenderParty;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SenderPartyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSenderParty = ((SenderPartyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AgreementCode {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.AgreementCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AgreementCode\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.AgreementCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerName {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerName\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerAdditionalName {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerAdditionalNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerAdditionalName\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerAdditionalNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerAddress {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerAddress\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerPostCode {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerPostCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerPostCode\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerPostCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerCity {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerCityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerCity\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerCityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerCountryCode {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerCountryCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerCountryCode\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerCountryCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerBusinessID {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerBusinessIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerBusinessID\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerBusinessIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerVatNumber {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerVatNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerVatNumber\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerVatNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BankAccount1 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.BankAccount1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankAccount1\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.BankAccount1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BankAccount2 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.BankAccount2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankAccount2\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.BankAccount2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BankAccount3 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.BankAccount3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankAccount3\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.BankAccount3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Iban1 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Iban1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Iban1\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Iban1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Iban2 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Iban2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Iban2\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Iban2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Iban3 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Iban3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Iban3\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Iban3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Bic1 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Bic1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Bic1\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Bic1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Bic2 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Bic2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Bic2\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Bic2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Bic3 {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.Bic3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Bic3\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.Bic3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerCountryName {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerCountryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerCountryName\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerCountryNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SellerOrganisationUnitNumber {
                get {
                    try {
                        return ((string)(this[this.tableSenderParty.SellerOrganisationUnitNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SellerOrganisationUnitNumber\' in table \'SenderParty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSenderParty.SellerOrganisationUnitNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAgreementCodeNull() {
                return this.IsNull(this.tableSenderParty.AgreementCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAgreementCodeNull() {
                this[this.tableSenderParty.AgreementCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tableSenderParty.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tableSenderParty.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerNameNull() {
                return this.IsNull(this.tableSenderParty.SellerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerNameNull() {
                this[this.tableSenderParty.SellerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerAdditionalNameNull() {
                return this.IsNull(this.tableSenderParty.SellerAdditionalNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerAdditionalNameNull() {
                this[this.tableSenderParty.SellerAdditionalNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerAddressNull() {
                return this.IsNull(this.tableSenderParty.SellerAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerAddressNull() {
                this[this.tableSenderParty.SellerAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerPostCodeNull() {
                return this.IsNull(this.tableSenderParty.SellerPostCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerPostCodeNull() {
                this[this.tableSenderParty.SellerPostCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerCityNull() {
                return this.IsNull(this.tableSenderParty.SellerCityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerCityNull() {
                this[this.tableSenderParty.SellerCityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerCountryCodeNull() {
                return this.IsNull(this.tableSenderParty.SellerCountryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerCountryCodeNull() {
                this[this.tableSenderParty.SellerCountryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerBusinessIDNull() {
                return this.IsNull(this.tableSenderParty.SellerBusinessIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerBusinessIDNull() {
                this[this.tableSenderParty.SellerBusinessIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerVatNumberNull() {
                return this.IsNull(this.tableSenderParty.SellerVatNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerVatNumberNull() {
                this[this.tableSenderParty.SellerVatNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankAccount1Null() {
                return this.IsNull(this.tableSenderParty.BankAccount1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankAccount1Null() {
                this[this.tableSenderParty.BankAccount1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankAccount2Null() {
                return this.IsNull(this.tableSenderParty.BankAccount2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankAccount2Null() {
                this[this.tableSenderParty.BankAccount2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankAccount3Null() {
                return this.IsNull(this.tableSenderParty.BankAccount3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankAccount3Null() {
                this[this.tableSenderParty.BankAccount3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIban1Null() {
                return this.IsNull(this.tableSenderParty.Iban1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIban1Null() {
                this[this.tableSenderParty.Iban1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIban2Null() {
                return this.IsNull(this.tableSenderParty.Iban2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIban2Null() {
                this[this.tableSenderParty.Iban2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIban3Null() {
                return this.IsNull(this.tableSenderParty.Iban3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIban3Null() {
                this[this.tableSenderParty.Iban3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBic1Null() {
                return this.IsNull(this.tableSenderParty.Bic1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBic1Null() {
                this[this.tableSenderParty.Bic1Column] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
