/*
 * Exposes invoice header rows and their invoice line rows as typed wrappers over DataSet tables,
 * so callers read and write columns through properties instead of looking up columns and casting.
 * Each property reads or writes through the DataRow indexer, using a column object that it gets
 * from the row's typed table reference. Each nullable column has a pair of methods, one to test
 * for DBNull and one to store it. A typed getter throws when its column holds DBNull, so callers
 * test with the matching Is...Null method before reading. An invoice row reaches its line rows
 * through a named parent-child relation, and gets an empty array when the table has no relation of
 * that name.
 */
namespace Calrevio.Interfaces {
    
    
    public partial class DsInvoice : global::System.Data.DataSet {
        public partial class InvoiceRow : global::System.Data.DataRow {
    
            /// <summary>
            /// Reading casts the stored object to string. A DBNull in the column makes that cast
            /// throw InvalidCastException, which the getter rethrows as StrongTypingException,
            /// naming the column and keeping the original as the inner exception. Call
            /// IsBarcodeNull first when the column may be empty. The debugger attribute makes
            /// stepping treat this member as non-user code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Barcode {
                get {
                    try {
                        // The indexer returns the row's default version of the value. That is the
                        // Proposed value while the row is inside an edit, and the Current value
                        // otherwise. On a deleted row the indexer throws before the cast is
                        // reached.
                        return ((string)(this[this.tableInvoice.BarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated. Exceptions raised by the
                        // indexer itself, such as the deleted-row case, reach the caller
                        // unchanged.
                        throw new global::System.Data.StrongTypingException("The value for column \'Barcode\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    // Writing through the indexer lets the column convert and validate the value
                    // against its DataType, MaxLength and ReadOnly settings, and raises the
                    // table's ColumnChanging and ColumnChanged events. Outside an explicit
                    // BeginEdit, an Unchanged row that belongs to a table becomes Modified at
                    // once.
                    this[this.tableInvoice.BarcodeColumn] = value;
                }
            }
    
            /// <summary>
            /// Same read contract as Barcode: the column must hold a non-null value before it can
            /// be read. For example, after SetVatTypeCodeNull, IsVatTypeCodeNull returns true and
            /// the next read of this property throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VatTypeCode {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.VatTypeCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VatTypeCode\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.VatTypeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes the SalesPerson column as a string. The value passes to and from
            /// the row as it is, with no trimming, lookup or validation in this accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SalesPerson {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.SalesPersonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SalesPerson\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.SalesPersonColumn] = value;
                }
            }
    
            /// <summary>
            /// CurrencyCode and CurrencyUnit are separate columns with separate null states.
            /// Setting or clearing one through these accessors does not touch the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurrencyCode {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.CurrencyCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurrencyCode\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.CurrencyCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the string accessors, this getter unboxes the stored object to DateTime.
            /// DBNull cannot be unboxed, so a missing ETA fails the cast and is reported as
            /// StrongTypingException. Test IsETANull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ETA {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInvoice.ETAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ETA\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    // The DateTime is boxed into the row as given. Storing default(DateTime) here
                    // stores a real value, so IsETANull stays false. Recording that no date is
                    // known takes SetETANull instead.
                    this[this.tableInvoice.ETAColumn] = value;
                }
            }
            
            /// <summary>
            /// Buyer and delivery addresses are held in parallel, independent columns.
            /// BuyerCountryName has its own null state apart from BuyerCountryCode, and neither
            /// accessor derives one value from the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BuyerCountryName {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.BuyerCountryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BuyerCountryName\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.BuyerCountryNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Mirrors BuyerCountryName for the delivery side. A row can carry a delivery country
            /// name while the buyer's is DBNull, so each must be checked with its own Is...Null
            /// method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DeliveryCountryName {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.DeliveryCountryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeliveryCountryName\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.DeliveryCountryNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Read as a string with the same DBNull translation as the other text columns.
            /// IsCurrencyUnitNull and SetCurrencyUnitNull further down form its null pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurrencyUnit {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.CurrencyUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurrencyUnit\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.CurrencyUnitColumn] = value;
                }
            }
            
            /// <summary>
            /// The free text is read whole from the row, and the getter does no length handling.
            /// Any MaxLength limit is applied by the column when the setter writes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SpecificationFreeText {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.SpecificationFreeTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpecificationFreeText\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.SpecificationFreeTextColumn] = value;
                }
            }
            
            /// <summary>
            /// Although named a number, the column is read and written as a string. Leading zeros
            /// or letters therefore survive round trips unchanged, and a caller that needs an
            /// integer must parse the value itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BuyerOrganisationUnitNumber {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.BuyerOrganisationUnitNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BuyerOrganisationUnitNumber\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.BuyerOrganisationUnitNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Delivery counterpart of BuyerOrganisationUnitNumber. It is also a string, with the
            /// same DBNull translation on read and no link to the buyer value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DeliveryOrganisationUnitNumber {
                get {
                    try {
                        return ((string)(this[this.tableInvoice.DeliveryOrganisationUnitNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeliveryOrganisationUnitNumber\' in table \'Invoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoice.DeliveryOrganisationUnitNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// DataRow.IsNull returns true when the column holds DBNull. The Is...Null methods here
            /// are the guards to call before a typed read of the same column, because such a read
            /// throws on that DBNull value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSalesOrderNoNull() {
                return this.IsNull(this.tableInvoice.SalesOrderNoColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is the DBNull singleton, so this stores the same marker that
            /// IsSalesOrderNoNull tests. The write goes through the indexer like any other
            /// assignment, raising the change events and subject to the column's AllowDBNull
            /// setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSalesOrderNoNull() {
                this[this.tableInvoice.SalesOrderNoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Worked pair: on a row whose InvoiceNo holds DBNull this returns true. After any
            /// non-null assignment to that column it returns false, until SetInvoiceNoNull runs
            /// again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInvoiceNoNull() {
                return this.IsNull(this.tableInvoice.InvoiceNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInvoiceNoNull() {
                this[this.tableInvoice.InvoiceNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSalesOrderTypeCodeNull() {
                return this.IsNull(this.tableInvoice.SalesOrderTypeCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSalesOrderTypeCodeNull() {
                this[this.tableInvoice.SalesOrderTypeCodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// OriginalInvoiceNo has its own null state, independent of InvoiceNo. A row can have
            /// InvoiceNo set while OriginalInvoiceNo stays DBNull, and these methods report each
            /// separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalInvoiceNoNull() {
                return this.IsNull(this.tableInvoice.OriginalInvoiceNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalInvoiceNoNull() {
                this[this.tableInvoice.OriginalInvoiceNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomerNoNull() {
                return this.IsNull(this.tableInvoice.CustomerNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomerNoNull() {
                this[this.tableInvoice.CustomerNoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// From here on, each buyer contact and address column has its own Is/Set pair.
            /// Clearing several buyer fields means calling each column's Set...Null in turn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerNameNull() {
                return this.IsNull(this.tableInvoice.BuyerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerNameNull() {
                this[this.tableInvoice.BuyerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerAdditionalNameNull() {
                return this.IsNull(this.tableInvoice.BuyerAdditionalNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerAdditionalNameNull() {
                this[this.tableInvoice.BuyerAdditionalNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerPersonNull() {
                return this.IsNull(this.tableInvoice.BuyerPersonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerPersonNull() {
                this[this.tableInvoice.BuyerPersonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerAddressNull() {
                return this.IsNull(this.tableInvoice.BuyerAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerAddressNull() {
                this[this.tableInvoice.BuyerAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerPostCodeNull() {
                return this.IsNull(this.tableInvoice.BuyerPostCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerPostCodeNull() {
                this[this.tableInvoice.BuyerPostCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerCityNull() {
                return this.IsNull(this.tableInvoice.BuyerCityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerCityNull() {
                this[this.tableInvoice.BuyerCityColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// BuyerCountryCode is tested independently of BuyerCountryName. Both may be DBNull,
            /// both set, or one of each, and code reading them should check both.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerCountryCodeNull() {
                return this.IsNull(this.tableInvoice.BuyerCountryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerCountryCodeNull() {
                this[this.tableInvoice.BuyerCountryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerBusinessIDNull() {
                return this.IsNull(this.tableInvoice.BuyerBusinessIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerBusinessIDNull() {
                this[this.tableInvoice.BuyerBusinessIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerVatNumberNull() {
                return this.IsNull(this.tableInvoice.BuyerVatNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerVatNumberNull() {
                this[this.tableInvoice.BuyerVatNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerPhoneNull() {
                return this.IsNull(this.tableInvoice.BuyerPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerPhoneNull() {
                this[this.tableInvoice.BuyerPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerEmailNull() {
                return this.IsNull(this.tableInvoice.BuyerEmailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerEmailNull() {
                this[this.tableInvoice.BuyerEmailColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The delivery block repeats the buyer columns under Delivery names, starting with
            /// DeliveryCustomerNo. These methods do not fill a delivery column that holds DBNull
            /// from its buyer counterpart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryCustomerNoNull() {
                return this.IsNull(this.tableInvoice.DeliveryCustomerNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryCustomerNoNull() {
                this[this.tableInvoice.DeliveryCustomerNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryNameNull() {
                return this.IsNull(this.tableInvoice.DeliveryNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryNameNull() {
                this[this.tableInvoice.DeliveryNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryAdditionalNameNull() {
                return this.IsNull(this.tableInvoice.DeliveryAdditionalNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryAdditionalNameNull() {
                this[this.tableInvoice.DeliveryAdditionalNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryPersonNull() {
                return this.IsNull(this.tableInvoice.DeliveryPersonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryPersonNull() {
                this[this.tableInvoice.DeliveryPersonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryAddressNull() {
                return this.IsNull(this.tableInvoice.DeliveryAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryAddressNull() {
                this[this.tableInvoice.DeliveryAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryPostCodeNull() {
                return this.IsNull(this.tableInvoice.DeliveryPostCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryPostCodeNull() {
                this[this.tableInvoice.DeliveryPostCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryCityNull() {
                return this.IsNull(this.tableInvoice.DeliveryCityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryCityNull() {
                this[this.tableInvoice.DeliveryCityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryCountryCodeNull() {
                return this.IsNull(this.tableInvoice.DeliveryCountryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryCountryCodeNull() {
                this[this.tableInvoice.DeliveryCountryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryPhoneNull() {
                return this.IsNull(this.tableInvoice.DeliveryPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryPhoneNull() {
                this[this.tableInvoice.DeliveryPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryEmailNull() {
                return this.IsNull(this.tableInvoice.DeliveryEmailColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryEmailNull() {
                this[this.tableInvoice.DeliveryEmailColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// SalesOrderDate and InvoiceDate each have their own null state. The check looks only
            /// at whether the stored object is DBNull, so any stored value, whatever it is, counts
            /// as non-null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSalesOrderDateNull() {
                return this.IsNull(this.tableInvoice.SalesOrderDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSalesOrderDateNull() {
                this[this.tableInvoice.SalesOrderDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInvoiceDateNull() {
                return this.IsNull(this.tableInvoice.InvoiceDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInvoiceDateNull() {
                this[this.tableInvoice.InvoiceDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTermOfPaymentNull() {
                return this.IsNull(this.tableInvoice.TermOfPaymentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTermOfPaymentNull() {
                this[this.tableInvoice.TermOfPaymentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTermOfDeliveryNull() {
                return this.IsNull(this.tableInvoice.TermOfDeliveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTermOfDeliveryNull() {
                this[this.tableInvoice.TermOfDeliveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryMethodNull() {
                return this.IsNull(this.tableInvoice.DeliveryMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryMethodNull() {
                this[this.tableInvoice.DeliveryMethodColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DueDate and DueDateText are separate columns. Clearing one with its Set...Null
            /// method leaves the other as it was.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDueDateNull() {
                return this.IsNull(this.tableInvoice.DueDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDueDateNull() {
                this[this.tableInvoice.DueDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDueDateTextNull() {
                return this.IsNull(this.tableInvoice.DueDateTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDueDateTextNull() {
                this[this.tableInvoice.DueDateTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCashDiscountDateNull() {
                return this.IsNull(this.tableInvoice.CashDiscountDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCashDiscountDateNull() {
                this[this.tableInvoice.CashDiscountDateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// CashDiscountDate, CashDiscountAmount and TotalAmountWithCashDiscount are independent
            /// columns, and each of these methods touches exactly one of them. Code that treats the
            /// three as a group must set or clear each one itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCashDiscountAmountNull() {
                return this.IsNull(this.tableInvoice.CashDiscountAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCashDiscountAmountNull() {
                this[this.tableInvoice.CashDiscountAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalAmountWithCashDiscountNull() {
                return this.IsNull(this.tableInvoice.TotalAmountWithCashDiscountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalAmountWithCashDiscountNull() {
                this[this.tableInvoice.TotalAmountWithCashDiscountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoticeTimeNull() {
                return this.IsNull(this.tableInvoice.NoticeTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoticeTimeNull() {
                this[this.tableInvoice.NoticeTimeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests only for DBNull. A stored 0 is a value, so a row with OverDueFinePercent set
            /// to 0 reports false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOverDueFinePercentNull() {
                return this.IsNull(this.tableInvoice.OverDueFinePercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOverDueFinePercentNull() {
                this[this.tableInvoice.OverDueFinePercentColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// SellerReference, BuyerReference and ReferenceNo are three separate columns, each
            /// with its own test and clear method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSellerReferenceNull() {
                return this.IsNull(this.tableInvoice.SellerReferenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSellerReferenceNull() {
                this[this.tableInvoice.SellerReferenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerReferenceNull() {
                return this.IsNull(this.tableInvoice.BuyerReferenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerReferenceNull() {
                this[this.tableInvoice.BuyerReferenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceNoNull() {
                return this.IsNull(this.tableInvoice.ReferenceNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceNoNull() {
                this[this.tableInvoice.ReferenceNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInvoiceRemarkNull() {
                return this.IsNull(this.tableInvoice.InvoiceRemarkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInvoiceRemarkNull() {
                this[this.tableInvoice.InvoiceRemarkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankTransferRemarkNull() {
                return this.IsNull(this.tableInvoice.BankTransferRemarkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankTransferRemarkNull() {
                this[this.tableInvoice.BankTransferRemarkColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guard for the Barcode getter at the top of this class. When this returns true,
            /// reading Barcode throws StrongTypingException rather than returning a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBarcodeNull() {
                return this.IsNull(this.tableInvoice.BarcodeColumn);
            }
            
            /// <summary>
            /// After this call IsBarcodeNull returns true. Assigning a string to Barcode afterwards
            /// makes it false again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBarcodeNull() {
                this[this.tableInvoice.BarcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVatTypeCodeNull() {
                return this.IsNull(this.tableInvoice.VatTypeCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVatTypeCodeNull() {
                this[this.tableInvoice.VatTypeCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSalesPersonNull() {
                return this.IsNull(this.tableInvoice.SalesPersonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSalesPersonNull() {
                this[this.tableInvoice.SalesPersonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrencyCodeNull() {
                return this.IsNull(this.tableInvoice.CurrencyCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrencyCodeNull() {
                this[this.tableInvoice.CurrencyCodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Needed before reading ETA, because the DateTime getter has no null form to return.
            /// This check is how a missing ETA is told apart from a stored date.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsETANull() {
                return this.IsNull(this.tableInvoice.ETAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetETANull() {
                this[this.tableInvoice.ETAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerCountryNameNull() {
                return this.IsNull(this.tableInvoice.BuyerCountryNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerCountryNameNull() {
                this[this.tableInvoice.BuyerCountryNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryCountryNameNull() {
                return this.IsNull(this.tableInvoice.DeliveryCountryNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryCountryNameNull() {
                this[this.tableInvoice.DeliveryCountryNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrencyUnitNull() {
                return this.IsNull(this.tableInvoice.CurrencyUnitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrencyUnitNull() {
                this[this.tableInvoice.CurrencyUnitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpecificationFreeTextNull() {
                return this.IsNull(this.tableInvoice.SpecificationFreeTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpecificationFreeTextNull() {
                this[this.tableInvoice.SpecificationFreeTextColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The organisation unit number columns for buyer and delivery each have a separate
            /// null pair. A DBNull in one says nothing about the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuyerOrganisationUnitNumberNull() {
                return this.IsNull(this.tableInvoice.BuyerOrganisationUnitNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuyerOrganisationUnitNumberNull() {
                this[this.tableInvoice.BuyerOrganisationUnitNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeliveryOrganisationUnitNumberNull() {
                return this.IsNull(this.tableInvoice.DeliveryOrganisationUnitNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeliveryOrganisationUnitNumberNull() {
                this[this.tableInvoice.DeliveryOrganisationUnitNumberColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the line rows linked to this invoice row through the child relation named
            /// FK_Invoice_InvoiceRw. The name is looked up in the table's ChildRelations on each
            /// call. If no relation has that name, the lookup yields null and the method returns an
            /// empty array, so callers can loop over the result without a null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InvoiceRwRow[] GetInvoiceRwRows() {
                // The relation name appears twice, once for the null test and once for the fetch.
                // Renaming the relation requires changing both strings.
                if ((this.Table.ChildRelations["FK_Invoice_InvoiceRw"] == null)) {
                    // A new zero-length array is created on every call when the relation is
                    // missing.
                    return new InvoiceRwRow[0];
                }
                else {
                    // GetChildRows follows the relation to the child table and returns the related
                    // rows in their default version. An invoice with no lines yields an empty
                    // array. The cast to InvoiceRwRow[] succeeds only when the returned array's
                    // runtime type is InvoiceRwRow[]; it is not enough that its elements are
                    // InvoiceRwRow, because array casts check the array type.
                    return ((InvoiceRwRow[])(base.GetChildRows(this.Table.ChildRelations["FK_Invoice_InvoiceRw"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InvoiceRwRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed reference to the owning InvoiceRwDataTable, set once in the constructor. Every
            /// accessor below reads its column objects from this field instead of casting Table
            /// each time.
            /// </summary>
            private InvoiceRwDataTable tableInvoiceRw;
            
            /// <summary>
            /// Callable only from the same assembly. The row is built through the DataRowBuilder
            /// that a table supplies when it creates a row. The cast of Table to InvoiceRwDataTable
            /// throws InvalidCastException if the builder belongs to a table of another type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InvoiceRwRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInvoiceRw = ((InvoiceRwDataTable)(this.Table));
            }
            
            /// <summary>
            /// This getter casts without a try/catch. A DBNull in InvoiceRowID therefore escapes as
            /// a bare InvalidCastException instead of StrongTypingException, and callers that may
            /// meet an unset value must allow for that exception type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InvoiceRowID {
                get {
                    return ((int)(this[this.tableInvoiceRw.InvoiceRowIDColumn]));
                }
                set {
                    this[this.tableInvoiceRw.InvoiceRowIDColumn] = value;
                }
            }
            
            /// <summary>
            /// The int unboxing cast needs the stored object to be a boxed Int32. Values written
            /// through the indexer are converted to the column's DataType before storage. DBNull is
            /// translated to StrongTypingException here, unlike in InvoiceRowID above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InvoiceID {
                get {
                    try {
                        return ((int)(this[this.tableInvoiceRw.InvoiceIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InvoiceID\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.InvoiceIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Held as an int. These accessors neither number the lines nor keep Pos values unique
            /// or contiguous, so ordering lines by Pos is left to the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Pos {
                get {
                    try {
                        return ((int)(this[this.tableInvoiceRw.PosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Pos\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.PosColumn] = value;
                }
            }
            
            /// <summary>
            /// ItemCode and ItemName are independent strings. Setting one does not look up or fill
            /// the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ItemCode {
                get {
                    try {
                        return ((string)(this[this.tableInvoiceRw.ItemCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemCode\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.ItemCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ItemName {
                get {
                    try {
                        return ((string)(this[this.tableInvoiceRw.ItemNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItemName\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.ItemNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Line-level Remark, separate from the header's InvoiceRemark column. DBNull is
            /// translated to StrongTypingException as in the other typed reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableInvoiceRw.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Remark\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.RemarkColumn] = value;
                }
            }
            
            /// <summary>
            /// Read and written as a plain string, with no check against a list of units in this
            /// accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MeasurementUnit {
                get {
                    try {
                        return ((string)(this[this.tableInvoiceRw.MeasurementUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MeasurementUnit\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.MeasurementUnitColumn] = value;
                }
            }
            
            /// <summary>
            /// Read and written as System.Decimal, so base-10 amounts are held exactly. For
            /// example, a UnitPrice of 12.50 times a Quantity of 3 gives exactly 37.50 with no
            /// binary rounding, though nothing in these accessors computes that product.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal UnitPrice {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.UnitPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnitPrice\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.UnitPriceColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored in its own column, and nothing in these accessors derives it from UnitPrice.
            /// Setting UnitPrice leaves this value unchanged, so the caller has to keep the two
            /// aligned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal UnitPriceWithVat {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.UnitPriceWithVatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UnitPriceWithVat\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInvoiceRw.UnitPriceWithVatColumn] = value;
                }
            }
            
            /// <summary>
            /// Decimal, so fractional quantities such as 2.5 are kept exactly. A DBNull quantity is
            /// reported as StrongTypingException, like the other typed reads.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Quantity {
                get {
                    try {
                        return ((decimal)(this[this.tableInvoiceRw.QuantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Quantity\' in table \'InvoiceRw\' is DBNull.", e);
                    }
                }
                set {
                    // The value is boxed as a decimal and passed through the indexer, where the
                    // column converts and validates it before it is stored.
                    this[this.tableInvoiceRw.QuantityColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
