/*
 * Prints a per-customer sales summary for a date range as a paginated report. BeginPrint merges
 * the client's sales orders into a local dataset and groups the orders that fall in the range into
 * one row per customer. For each customer it keeps an order-line amount and an order total, then
 * builds the grand totals. DrawPage is then called once per page and shares _currentRow, _pos and
 * _isRowsDone with DrawRows and DrawSums, so that row drawing resumes where the previous page
 * stopped. A second class configures an inherited request-to-pay document for bank transfer
 * printing without a barcode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Xml.Serialization;
using System.Globalization;

using Seldanor.Whipper.Reports;

namespace dravevel {
    public class SalesByCustomers : PrintableDocument {
        /// <summary>
        /// Built in BeginPrint from the installed UI culture, with a comma decimal separator and an
        /// empty group separator. With it, the grouped format pattern prints 1234.5 as "1234,50".
        /// </summary>
        protected NumberFormatInfo _ni;

        protected DateTime _startDate = DateTime.Today;
        protected DateTime _endDate = DateTime.Today;

        protected DataView _salesView;
        /// <summary>
        /// Index into _salesView of the next row to draw; it carries over between pages.
        /// </summary>
        protected int _currentRow;
        protected bool _isRowsDone;

        protected float _rowStartPos = 35;
        protected float _rowHeight = 5;
        protected float _headerHeight = 30;
        /// <summary>
        /// Vertical drawing cursor. It is reset to _rowStartPos at the start of printing and
        /// whenever another page follows.
        /// </summary>
        protected float _pos;

        protected float _pageHeight = 297;
        protected float _footerHeight = 15;

        protected Font _ownerFont;
        protected Font _titleFont;
        protected Font _headerFont;
        protected Font _rowFont;
        protected Font _descFont;

        protected Image _logo;

        protected string _ownerName;

        /// <summary>
        /// Keyed by currency code; each value is an object[] of customer count (int), amount
        /// (decimal) and total sum (decimal), in that order, as DrawSums casts them.
        /// </summary>
        protected SortedList _sums;

        protected string _textItemBase = "";
        /// <summary>
        /// Column layout: name 20–119, amount 120–144, currency 145–159, total 160–184 and second
        /// currency 185–199, all within the 20–200 span of the ruled lines.
        /// </summary>
        protected float _namePos = 20;
        protected float _nameWidth = 99;
        protected float _amountPos = 120;
        protected float _amountWidth = 24;
        protected float _currencyPos = 145;
        protected float _currencyWidth = 14;
        protected float _totalAmountPos = 160;
        protected float _totalAmountWidth = 24;
        protected float _currency2Pos = 185;
        protected float _currency2Width = 14;

        #region constructors

        public SalesByCustomers()
        {
            InitializeFonts();
        }

        #endregion

        #region public properties

        public DateTime StartDate {
            set { _startDate = value; }
            get { return _startDate; }
        }

        public DateTime EndDate {
            set { _endDate = value; }
            get { return _endDate; }
        }
        #endregion
        #region protected methods

        protected void InitializeFonts() {
            _ownerFont = new Font( "Arial", 10, FontStyle.Regular );
            _titleFont = new Font( "Arial", 16, FontStyle.Bold );
            _headerFont = new Font( "Arial", 10, FontStyle.Regular );
            _rowFont = new Font( "Arial", 8, FontStyle.Regular );
            _descFont = new Font( "Arial", 8, FontStyle.Bold );
        }

        protected override void BeginPrint() {
            CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture; 
 
            _ni = (NumberFormatInfo) ci.NumberFormat.Clone(); 
            _ni.NumberDecimalSeparator = ","; 
            _ni.NumberGroupSeparator = ""; 

            // lasketaan myynnit asiakkaittain

            DsSalesOrder salesOrder = new DsSalesOrder();
            // Orders with an empty company take the person's name, so private customers sort and
            // group by name.
            salesOrder.Merge( Client.GetInstance().SalesOrders );

            foreach (DsSalesOrder.SalesOrderRow row in salesOrder.SalesOrder) {
                if (row.RowState != DataRowState.Deleted) {
                    if (row.company.Equals( "" ))
                        row.company = row.person;
                }
            }

            DsSalesOrder customerSales = new DsSalesOrder();
            customerSales.SalesOrder.Columns.Add( "amount", typeof( decimal ) );

            DataView view = new DataView( salesOrder.SalesOrder );
            // Adding one day to the end date and using a strict less-than includes orders from any
            // time on the end day.
            view.RowFilter = "orderDate >= '" + _startDate.ToString( "yyyy-MM-dd" )
                + "' AND orderDate < '" + _endDate.AddDays( 1 ).ToString( "yyyy-MM-dd" ) + "'";
            // Sorting by company, then custNo, puts each customer's orders next to each other, so
            // one pass can group them.
            view.Sort = "company, custNo";
            DsSalesOrder.SalesOrderRow newRow = null;
            int custNo = 0;
            string company = "";
            foreach (DataRowView dv in view) {
                int newCustNo = Convert.ToInt32(dv["custNo"]);
                string newCompany = dv["company"].ToString();
                // A new customer row starts on the first order or whenever company or custNo
                // changes. For example, sorted keys (A,1),(A,1),(A,2) give two rows, and the first
                // row sums two orders.
                if (!(company.Equals( newCompany ) && custNo == newCustNo) ||
                    newRow == null) {
                    custNo = newCustNo;
                    company = newCompany;

                    newRow = customerSales.SalesOrder.NewSalesOrderRow();
                    newRow["custNo"] = newCustNo;
                    newRow["company"] = newCompany;
                    newRow["amount"] = 0;
                    newRow.totalSum = 0;

                    customerSales.SalesOrder.AddSalesOrderRow( newRow );
                }
                // GetAmount returns null when no order line has an amount; that order then adds 0
                // to the amount column, while its header totalSum is still added.
                object orderAmount = GetAmount( Convert.ToInt32(dv["orderNo"]) );
                newRow["amount"] = Convert.ToDecimal( newRow["amount"] ) +
                    (orderAmount == null ? 0 : (decimal) orderAmount);
                newRow.totalSum += Convert.ToDecimal( dv["totalSum"] );
            }

            _salesView = new DataView( customerSales.SalesOrder );
            // Rows are reordered by company alone for printing, so customers sharing a company
            // name keep no defined custNo order.
            _salesView.Sort = "company";

            _currentRow = 0;
            _isRowsDone = false;
            CreateSums();

            _pos = _rowStartPos;
        }
        protected override void EndPrint() {
        }

        protected override void DrawPage( IGraphics graphics, ref bool hasMorePages ) {
            DrawHeader( graphics );

            // While rows remain, the page is filled with rows and another page is requested. Sums
            // are only tried on the page where the rows run out.
            if (!_isRowsDone) {
                _isRowsDone = DrawRows( graphics );
                hasMorePages = !_isRowsDone;
            }

            if (_isRowsDone) {
                // DrawSums returns false when the totals do not fit below the last row; the next
                // page then prints them at the top.
                if (DrawSums( graphics ) == false)
                    hasMorePages = true;
                else
                    hasMorePages = false;

            }

            DrawFooter( graphics );

            if (hasMorePages)
                _pos = _rowStartPos;
        }

        protected void DrawHeader( IGraphics g ) {
            string dates = "";

            dates = _startDate.ToString( "d.M.yyyy" );
            dates += " - ";
            dates += _endDate.ToString( "d.M.yyyy" );

            g.DrawTextBox( "Myynti asiakkaittain", _titleFont, Color.Black,
                HAlign.Center, VAlign.Top, new RectangleF(
                                             /* x - coordinate     */  70,
                                             /* y - coordinate     */  5,
                                             /* width              */  70+10,
                                             /* height             */  10 ) );

            g.DrawTextBox( dates, _headerFont, Color.Black,
                HAlign.Center, VAlign.Top, new RectangleF(
                                             /* x - coordinate     */  70,
                                             /* y - coordinate     */  15,
                                             /* width              */  70+10,
                                             /* height             */  5 ) );

            string pages;

            // Shown as "current(total)", e.g. "2(3)".
            pages = CurrentPage.ToString();
            pages += "(";
            pages += TotalPages.ToString();
            pages += ")";

            g.DrawTextBox( pages, _headerFont, Color.Black,
                HAlign.Right, VAlign.Top, new RectangleF(170, 5, 30, 5 ) );

            g.DrawTextBox( "Asiakas", _descFont, Color.Black,
                HAlign.Left, VAlign.Bottom, new RectangleF(
                    _namePos, _headerHeight-4, _nameWidth, 4 ) );
            g.DrawTextBox( "Yhteensä", _descFont, Color.Black,
                HAlign.Right, VAlign.Bottom, new RectangleF(
                    _amountPos, _headerHeight-4, _amountWidth, 4 ) );
            g.DrawTextBox( "Sis.alv", _descFont, Color.Black,
                HAlign.Right, VAlign.Bottom, new RectangleF(
                    _totalAmountPos, _headerHeight-4, _totalAmountWidth, 4 ) );

            // piirretään vaakaviivat

            g.DrawLine( LineStyle.Normal, LineWeight.Normal, Color.Black,
                        20, _headerHeight, 200, _headerHeight );
        }

        protected void DrawFooter( IGraphics g ) {
        }

        protected bool DrawRows( IGraphics g ) {
            while (_currentRow < _salesView.Count) {
                // With a page height of 297, a footer of 15 and rows of 5, a row is drawn only
                // while _pos ≤ 277. A full page starting at 35 therefore holds 49 rows.
                float free = _pageHeight - _footerHeight -  _pos;

                // The page is full. _currentRow still points at the undrawn row, so the next page
                // resumes there.
                if (free < _rowHeight)
                    return false;

                string company = _salesView[_currentRow]["company"] == System.DBNull.Value ?
                    "" : _salesView[_currentRow]["company"].ToString();
                string amount;
                if (_salesView[_currentRow]["amount"] != System.DBNull.Value) {
                    decimal am = (decimal) _salesView[_currentRow]["amount"];
                    amount = am.ToString( "#,###,###,###,###,##0.00", _ni );
                }
                else
                    amount = "";

                string currency = "EUR";

                string total = _salesView[_currentRow]["totalSum"] == System.DBNull.Value ?
                    "" : ((decimal) _salesView[_currentRow]["totalSum"]).ToString( "#,###,###,###,###,##0.00", _ni );

                g.DrawTextBox( company, _rowFont, Color.Black,
                    HAlign.Left, VAlign.Top, new RectangleF( _namePos, _pos,
                    _nameWidth, _rowHeight ) );
                g.DrawTextBox( amount, _rowFont, Color.Black,
                    HAlign.Right, VAlign.Top, new RectangleF( _amountPos, _pos,
                    _amountWidth, _rowHeight ) );
                g.DrawTextBox( currency, _rowFont, Color.Black,
                    HAlign.Left, VAlign.Top, new RectangleF( _currencyPos, _pos,
                    _currencyWidth, _rowHeight ) );
                g.DrawTextBox( total, _rowFont, Color.Black,
                    HAlign.Right, VAlign.Top, new RectangleF( _totalAmountPos, _pos,
                    _totalAmountWidth, _rowHeight ) );
                g.DrawTextBox( currency, _rowFont, Color.Black,
                    HAlign.Left, VAlign.Top, new RectangleF( _currency2Pos, _pos, 
                    _currency2Width, _rowHeight ) );

                _pos += _rowHeight;
                _currentRow++;
            }
            return true;
        }

        protected bool DrawSums( IGraphics g ) {
            float free = _pageHeight - _footerHeight -  _pos;

            // Space is needed for the label row plus one row per currency, e.g. 10 units for the
            // single EUR entry. At the top of a page the totals are drawn regardless, which stops
            // the call from failing on every page.
            if (free < _rowHeight * (_sums.Count + 1) &&
                _pos != _rowStartPos )
                return false;

            // Below the rows, one empty row is skipped and a rule is drawn just above the totals
            // line.
            if (_pos != _rowStartPos) {
                _pos += _rowHeight;
                g.DrawLine( LineStyle.Normal, LineWeight.Normal, Color.Black,
                    20, _pos - 1, 200, _pos - 1 );
            }

            g.DrawTextBox( "Yhteensä", _descFont, Color.Black,
                HAlign.Left, VAlign.Top, new RectangleF( 20, _pos, 60, _rowHeight ) );

            foreach (string s in _sums.Keys) {
                int customerCount = (int) ((object[]) _sums[s])[0];
                decimal amount = (decimal) ((object[]) _sums[s])[1];
                decimal subtotal = (decimal) ((object[]) _sums[s])[2];
                g.DrawTextBox( amount.ToString("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black,
                    HAlign.Right, VAlign.Top, new RectangleF( _amountPos, _pos,
                    _amountWidth, _rowHeight ) );
                g.DrawTextBox( s, _descFont, Color.Black,
                    HAlign.Left, VAlign.Top, new RectangleF( _currencyPos, _pos,
                    _currencyWidth, _rowHeight ) );
                g.DrawTextBox( subtotal.ToString("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black,
                    HAlign.Right, VAlign.Top, new RectangleF( _totalAmountPos, _pos,
                    _totalAmountWidth, _rowHeight ) );	

                g.DrawTextBox( s, _descFont, Color.Black,
                    HAlign.Left, VAlign.Top, new RectangleF( _currency2Pos, _pos,
                    _currency2Width, _rowHeight ) ); 
                _pos += _rowHeight;
            }

            return true;
        }

        /// <summary>
        /// Totals are taken over the grouped customer rows, so the count is the number of
        /// customers, not orders. All of them go under one EUR key, matching the currency printed
        /// on every row.
        /// </summary>
        private void CreateSums() {
            _sums = new SortedList();
            int customerCount = 0;
            decimal amount = 0;
            decimal subtotal = 0;
            foreach (DataRowView dv in _salesView) {
                customerCount++;
                amount += Convert.ToDecimal( dv["amount"] );
                subtotal += Convert.ToDecimal( dv["totalSum"] );
            }
            _sums.Add( "EUR", new object[] { customerCount, amount, subtotal } );
        }
        /// <summary>
        /// Sums the non-null amounts of all order lines with this order number in the client's
        /// order-line table. It returns a boxed decimal, or null when none had an amount, so
        /// callers can tell "no amounts" apart from a zero total.
        /// </summary>
        private object GetAmount( int orderNo ) {
            bool ok = false;
            decimal amount = 0;
            DataView view = new DataView(
                Client.GetInstance().SalesOrderRows.SalesOrderRow );
            view.RowFilter = "orderNo = " + orderNo;
            foreach (DataRowView row in view) {
                if (row["amount"] != System.DBNull.Value) {
                    ok = true;
                    amount += Convert.ToDecimal( row["amount"] );
                }
            }
            if (ok)
                return amount;
            else
                return null;
        }
        #endregion
    }

    /// <summary>
    /// Summary description for RequestToPayBankTransfer.
    /// </summary>
    public class RequestToPayBankTransfer : AbstractRequestToPay {
        /// <summary>
        /// Sets the inherited configuration for a bank transfer form: the codes and text base are
        /// empty, the form is active, the footer height is 15, and the bank transfer part is
        /// printed without a barcode.
        /// </summary>
        public RequestToPayBankTransfer() {
            _textItemBase = "";
            _descriptionCode = "";
            _privilegeCode = "";
            _isActive = true;
            InitializeFonts();
            _footerHeight = 15;

            PrintBankTransfer = true;
            PrintBarcode = false;
        }
    }
}
