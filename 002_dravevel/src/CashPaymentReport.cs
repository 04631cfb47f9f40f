/*
 * Prints a paged list of the sales orders dated from StartDate to EndDate whose term of payment
 * has a zero increase, followed by a count and total line. BeginPrint filters and sorts the orders
 * into _invoiceView, builds the totals and resets the cursor fields. The printing base then calls
 * DrawPage once per page. DrawPage draws the header and continues the rows from _currentInvoice
 * until the page is full. Once every row is printed it draws the totals, moving them to a fresh
 * page when they don't fit. _pos is the shared vertical cursor that DrawRows and DrawSums advance
 * and DrawPage resets between pages.
 */
namespace dravevel
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using Seldanor.Whipper.Reports;

    public class CashPaymentReport : PrintableDocument
    {
        /// <summary>
        /// Number format used for every amount: a copy of the installed UI culture's format with a
        /// comma decimal separator and no group separator, set in BeginPrint.
        /// </summary>
        protected NumberFormatInfo _ni;
        /// <summary>
        /// Orders to print, filtered and sorted by orderDate in BeginPrint; both the rows and the
        /// totals read from this view.
        /// </summary>
        protected DataView _invoiceView;
        /// <summary>
        /// Index in _invoiceView of the next row to print; kept across pages so each page resumes
        /// where the previous one stopped.
        /// </summary>
        protected int _currentInvoice;
        /// <summary>
        /// Becomes true once DrawRows has printed the last row; after that DrawPage only draws the
        /// totals.
        /// </summary>
        protected bool _isRowsDone;
        /// <summary>
        /// Vertical cursor for the next line; starts at _rowStartPos on each page.
        /// </summary>
        protected float _pos;

        protected Font _ownerFont;
        protected Font _titleFont;
        protected Font _headerFont;
        protected Font _rowFont;
        protected Font _descFont;

        protected Image _logo;
        protected string _ownerName;

        /// <summary>
        /// Report period; the end date covers its whole day because BeginPrint filters with an
        /// exclusive bound one day later.
        /// </summary>
        protected DateTime _startDate = DateTime.Today;
        protected DateTime _endDate = DateTime.Today;
        /// <summary>
        /// Page layout: rows start below the header rule at _headerHeight, and a row fits only
        /// while _pageHeight - _footerHeight - _pos is at least _rowHeight, which with these values
        /// puts rows at 35, 40, ... 275, so 49 rows per page.
        /// </summary>
        protected float _rowStartPos = 35;
        protected float _rowHeight = 5;
        protected float _headerHeight = 30;
        protected float _pageHeight = 297;
        protected float _footerHeight = 15;
        protected string _textItemBase = "";
        /// <summary>
        /// Each column has a left edge and a width; the same pairs place both the header captions
        /// and the row cells, so changing one moves both.
        /// </summary>
        protected float _datePos = 20;
        protected float _dateWidth = 24;
        protected float _invoiceNoPos = 45;
        protected float _invoiceNoWidth = 24;
        protected float _originalInvoiceNoPos = 60;
        protected float _originalInvoiceNoWidth = 24;
        protected float _namePos = 85;
        protected float _nameWidth = 64;
        protected float _amountPos = 150;
        protected float _amountWidth = 29;
        protected float _currencyPos = 180;
        protected float _currencyWidth = 19;
        /// <summary>
        /// Totals keyed by currency text; each value is an object[] of { int count, decimal amount
        /// }, which DrawSums unpacks with matching casts.
        /// </summary>
        protected SortedList _sums;

        /// <summary>
        /// Fonts are created once here and reused by every print run of this instance.
        /// </summary>
        public CashPaymentReport()
        {
            InitializeFonts();
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        protected void InitializeFonts()
        {
            _ownerFont = new Font("Arial", 10, FontStyle.Regular);
            _titleFont = new Font("Arial", 16, FontStyle.Bold);
            _headerFont = new Font("Arial", 10, FontStyle.Regular);
            _rowFont = new Font("Arial", 8, FontStyle.Regular);
            _descFont = new Font("Arial", 8, FontStyle.Bold);
        }

        /// <summary>
        /// Called before the first page; it resets all cursor state, so printing the same instance
        /// again starts from the first order.
        /// </summary>
        protected override void BeginPrint()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InstalledUICulture;
            // Cloned because a culture's own NumberFormat can be read-only; with these separators
            // the amount pattern prints 1234.5 as 1234,50.
            _ni = (NumberFormatInfo) culture.NumberFormat.Clone();
            _ni.NumberDecimalSeparator = ",";
            _ni.NumberGroupSeparator = "";


            _invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
            // Dates go into the filter as yyyy-MM-dd literals; the upper bound is EndDate plus one
            // day with <, so orders at any time on the end day are included.
            // GetTermOfPaymentString supplies the IN list.
            _invoiceView.RowFilter = "orderDate >= '" +
                                     _startDate.ToString("yyyy-MM-dd") +
                                     "' AND orderDate < '" +
                                     _endDate.AddDays(1).ToString("yyyy-MM-dd") +
                                     "' AND termOfPayment IN (" +
                                     GetTermOfPaymentString() +
                                     ")";
            _invoiceView.Sort = "orderDate";

            _currentInvoice = 0;
            _isRowsDone = false;

            // Must follow the filter, since CreateSums totals the rows the view exposes.
            CreateSums();

            _pos = _rowStartPos;
        }

        protected override void EndPrint()
        {
        }

        /// <summary>
        /// The header goes on every page, then rows until they run out, then totals. On the page
        /// where the rows finish, the totals are drawn there if they fit; otherwise DrawSums
        /// returns false, and the next call, with _isRowsDone already true, skips DrawRows and
        /// draws only the header and the totals.
        /// </summary>
        protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
        {
            DrawHeader(graphics);
            if (!_isRowsDone)
            {
                _isRowsDone = DrawRows(graphics);
                hasMorePages = _isRowsDone ? false : true;
            }
            if (_isRowsDone)
                if (!DrawSums(graphics))
                {
                    hasMorePages = true;
                }
                else
                {
                    hasMorePages = false;
                }
            DrawFooter(graphics);
            // Resets the cursor for the next page; on the last page it stays where the totals
            // ended.
            if (hasMorePages) _pos = _rowStartPos;
        }

        protected void DrawHeader(IGraphics g)
        {
            string subtitle = "";
            subtitle = _startDate.ToString("d.M.yyyy");
            subtitle = subtitle + " - ";
            subtitle = subtitle + _endDate.ToString("d.M.yyyy");

            g.DrawTextBox(
                "Käteismaksut",
                _titleFont,
                Color.Black,
                HAlign.Center,
                VAlign.Top,
                new RectangleF(70, 5, 80, 10));

            g.DrawTextBox(
                subtitle,
                _headerFont,
                Color.Black,
                HAlign.Center,
                VAlign.Top,
                new RectangleF(70, 15, 80, 5));

            // The page text is the current page followed by the page total in brackets, e.g. 2(3).
            String pageDes;
            pageDes = CurrentPage.ToString();
            pageDes = pageDes + "(";
            pageDes = pageDes + TotalPages;
            pageDes = pageDes + ")";
            g.DrawTextBox(
                pageDes,
                _headerFont,
                Color.Black,
                HAlign.Right,
                VAlign.Top,
                new RectangleF(170, 5, 30, 5));


            g.DrawTextBox(
                "Pvm",
                _descFont,
                Color.Black,
                HAlign.Left,
                VAlign.Bottom,
                new RectangleF(_datePos, _headerHeight - 4, _dateWidth, 4));

            g.DrawTextBox(
                "Lasku",
                _descFont,
                Color.Black,
                HAlign.Left,
                VAlign.Bottom,
                new RectangleF(_invoiceNoPos, _headerHeight - 4, _invoiceNoWidth, 4));

            g.DrawTextBox(
                "Alkup.",
                _descFont,
                Color.Black,
                HAlign.Left,
                VAlign.Bottom,
                new RectangleF(_originalInvoiceNoPos, _headerHeight - 4, _originalInvoiceNoWidth, 4));

            g.DrawTextBox(
                "Asiakas",
                _descFont,
                Color.Black,
                HAlign.Left,
                VAlign.Bottom,
                new RectangleF(_namePos, _headerHeight - 4, _nameWidth, 4));

            g.DrawTextBox(
                "Loppusumma",
                _descFont,
                Color.Black,
                HAlign.Right,
                VAlign.Bottom,
                new RectangleF(_amountPos, _headerHeight - 4, _amountWidth, 4));

            // Rule under the captions, spanning x 20 to 200 at _headerHeight.
            g.DrawLine(
                LineStyle.Solid,
                LineWeight.Thin,
                Color.Black,
                20f,
                _headerHeight,
                200f,
                _headerHeight);
        }

        protected void DrawFooter(IGraphics g)
        {
        }

        /// <summary>
        /// Prints rows from _currentInvoice onward and returns false when the next row would not
        /// fit above the footer, leaving _currentInvoice on that row; returns true once every row
        /// is printed, at once when the view is empty.
        /// </summary>
        protected bool DrawRows(IGraphics g)
        {
            while (_currentInvoice < _invoiceView.Count)
            {
                // Example: at _pos 275, 297 - 15 - 275 = 7, so the row fits; at 280 only 2 remain
                // and the page ends.
                if (_pageHeight - _footerHeight - _pos < _rowHeight) return false;

                // Each DBNull column prints as an empty cell instead of failing on the cast.
                string strOrderDate =
                    _invoiceView[_currentInvoice]["orderDate"] == DBNull.Value
                        ? ""
                        : ((DateTime) _invoiceView[_currentInvoice]["orderDate"]).ToString("d.M.yyyy");
                string strOrderNo =
                    _invoiceView[_currentInvoice]["orderNo"] == DBNull.Value
                        ? ""
                        : _invoiceView[_currentInvoice]["orderNo"].ToString();
                string strOriginalInvoiceNo =
                    _invoiceView[_currentInvoice]["originalInvoiceNo"] == DBNull.Value
                        ? ""
                        : _invoiceView[_currentInvoice]["originalInvoiceNo"].ToString();
                // Falls back to the person column when company is null or empty.
                string strName = _invoiceView[_currentInvoice]["company"] == DBNull.Value
                                     ? ""
                                     : _invoiceView[_currentInvoice]["company"].ToString();
                if (strName.Equals(""))
                {
                    strName = _invoiceView[_currentInvoice]["person"] == DBNull.Value
                                  ? ""
                                  : _invoiceView[_currentInvoice]["person"].ToString();
                }
                // A null totalSum shows a blank cell here, while CreateSums counts it as zero.
                string strTotalSum =
                    _invoiceView[_currentInvoice]["totalSum"] == DBNull.Value
                        ? ""
                        : ((decimal) _invoiceView[_currentInvoice]["totalSum"]).ToString("#,###,###,###,###,##0.00", _ni);
                // Every row is labelled EUR, matching the single key in _sums.
                string strCurrency = "EUR";

                g.DrawTextBox(
                    strOrderDate,
                    _rowFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_datePos,
                                   _pos,
                                   _dateWidth,
                                   _rowHeight));
                g.DrawTextBox(
                    strOrderNo,
                    _rowFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_invoiceNoPos,
                                   _pos,
                                   _invoiceNoWidth,
                                   _rowHeight));

                g.DrawTextBox(
                    strOriginalInvoiceNo,
                    _rowFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_originalInvoiceNoPos,
                                   _pos,
                                   _originalInvoiceNoWidth,
                                   _rowHeight));

                g.DrawTextBox(
                    strName,
                    _rowFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_namePos,
                                   _pos,
                                   _nameWidth,
                                   _rowHeight));

                g.DrawTextBox(
                    strTotalSum,
                    _rowFont,
                    Color.Black,
                    HAlign.Right,
                    VAlign.Top,
                    new RectangleF(_amountPos,
                                   _pos,
                                   _amountWidth,
                                   _rowHeight));

                g.DrawTextBox(
                    strCurrency,
                    _rowFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_currencyPos,
                                   _pos,
                                   _currencyWidth,
                                   _rowHeight));
                _pos = _pos + _rowHeight;
                _currentInvoice++;
            }
            return true;
        }

        /// <summary>
        /// Returns false, drawing nothing, when the block of one spacer row plus one row per
        /// currency doesn't fit; at the top of a page it draws regardless, so the totals can't be
        /// deferred forever. Example: one currency needs 10, so at _pos 275 (7 left) the totals
        /// move to the next page.
        /// </summary>
        protected bool DrawSums(IGraphics g)
        {
            if ((_pageHeight - _footerHeight - _pos < _rowHeight*(_sums.Count + 1)) && (_pos != _rowStartPos))
                return false;

            // Below printed rows, one blank row is skipped and a rule is drawn just above the
            // totals; at the top of a fresh page neither is drawn.
            if (_pos != _rowStartPos)
            {
                _pos = _pos + _rowHeight;
                g.DrawLine(
                    LineStyle.Solid,
                    LineWeight.Thin,
                    Color.Black,
                    20f,
                    _pos - 1,
                    200f,
                    _pos - 1);
            }

            // The label shares its line with the first currency's figures, since _pos only
            // advances after each currency.
            g.DrawTextBox(
                "Yhteensä",
                _descFont,
                Color.Black,
                HAlign.Left,
                VAlign.Top,
                new RectangleF(20, _pos, 60, _rowHeight));

            // SortedList enumerates keys in sorted order, giving one line per currency.
            foreach (string currency in _sums.Keys)
            {
                int invoiceCount = (int) ((object[]) _sums[currency])[0];
                decimal amount = (decimal) ((object[]) _sums[currency])[1];

                g.DrawTextBox(
                    invoiceCount.ToString(),
                    _descFont,
                    Color.Black,
                    HAlign.Right,
                    VAlign.Top,
                    new RectangleF(100, _pos,19, _rowHeight));

                g.DrawTextBox(
                    "kpl",
                    _descFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(120, _pos,20, _rowHeight));

                g.DrawTextBox(
                    amount.ToString("#,###,###,###,###,##0.00", _ni),
                    _descFont,
                    Color.Black,
                    HAlign.Right,
                    VAlign.Top,
                    new RectangleF(_amountPos,_pos, _amountWidth,_rowHeight));

                g.DrawTextBox(
                    currency,
                    _descFont,
                    Color.Black,
                    HAlign.Left,
                    VAlign.Top,
                    new RectangleF(_currencyPos,_pos, _currencyWidth,_rowHeight));
                _pos = _pos + _rowHeight;
            }
            return true;
        }

        /// <summary>
        /// Counts and sums the rows of the filtered view into one EUR entry; with no rows the entry
        /// is { 0, 0 }, so the totals line still prints.
        /// </summary>
        private void CreateSums()
        {
            _sums = new SortedList();

            int invoiceCount = 0;
            decimal amount = 0;
            foreach (DataRowView myCurrentRow in _invoiceView)
            {
                invoiceCount++;
                // A DBNull totalSum counts as 0, so such invoices add to the count without adding
                // to the amount.
                amount += myCurrentRow["totalSum"] == DBNull.Value ? 0 : Convert.ToDecimal(myCurrentRow["totalSum"]);
            }
            _sums.Add("EUR", new object[] { invoiceCount, amount });
        }

        /// <summary>
        /// Builds the IN list from the names of non-deleted terms whose increase is non-null and
        /// zero, e.g. terms named A and B give NULL,'A','B'. The leading NULL keeps the list
        /// non-empty when no term matches, and apostrophes are doubled so names stay valid string
        /// literals in the filter expression.
        /// </summary>
        private string GetTermOfPaymentString()
        {
            string s = "NULL";
            foreach (DsTermOfPayment.TermOfPaymentRow row in Client.GetInstance().TermOfPayments.TermOfPayment)
            {
                if (row.RowState != DataRowState.Deleted)
                    if (!(row.IsincreaseNull()))
                        if (row.increase == 0)
                        {
                            s += ",'";
                            // A null name adds an empty literal ''.
                            s += (row.IsnameNull()) ? "" : row.name.Replace("'", "''");
                            s += "'";
                        }
            }
            return s;
        }
    }
}
