/*
 * Prints the sales orders whose batchDate falls between StartDate and EndDate, one line per order,
 * followed by a count and total block. BeginPrint builds a filtered, sorted view of the client's
 * sales orders, precomputes the totals and resets the cursors; DrawPage is then called once per
 * page. Each page draws the header, continues the rows from _currentInvoice until the page is
 * full, and once all rows are done places the totals. _pos is the vertical cursor and _isRowsDone
 * the phase flag, both carried from one page to the next.
 */
using System.Data;
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Collections.Generic;
using Seldanor.Whipper.Reports;
using System.Globalization;

namespace dravevel
{
    // CashFlowByInvoicesReport generates report of sales invoices.

    public class CashFlowByInvoicesReport : PrintableDocument
    {
        /// <summary>
        /// Amount format with a decimal comma and an empty group separator, so the grouping in the
        /// format strings prints nothing between digit groups: 1234567.5 prints as 1234567,50.
        /// </summary>
        protected NumberFormatInfo _ni;
        protected DataView _invoiceView;
        /// <summary>
        /// Index of the next view row to print; it persists across DrawPage calls so each page
        /// resumes where the previous one stopped.
        /// </summary>
        protected int _currentInvoice;
        /// <summary>
        /// Set once every row has been drawn; later pages skip the rows and only try to place the
        /// totals.
        /// </summary>
        protected Boolean _isRowsDone;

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

        protected DateTime _startDate = DateTime.Today;
        protected DateTime _endDate = DateTime.Today;

        protected float _pos;
        /// <summary>
        /// Rows start below the heading rule at _headerHeight and stop _footerHeight short of
        /// _pageHeight. With these values a page holds 49 rows at _pos 35, 40, … 275; at 280 only 2
        /// units remain, less than _rowHeight.
        /// </summary>
        protected float _rowStartPos = 35;
        protected float _rowHeight = 5;
        protected float _headerHeight = 30;
        protected float _pageHeight = 297;
        protected float _footerHeight = 15;

        protected Font _ownerFont;
        protected Font _titleFont;
        protected Font _headerFont;
        protected Font _rowFont;
        protected Font _descFont;

        protected System.Drawing.Image _logo;

        protected String _textItemBase = "";
        protected string _ownerName;

        /// <summary>
        /// Each column is a left edge and a width, shared by the heading labels in DrawHeader and
        /// the row cells in DrawRows.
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
        /// Maps a currency code to an object array {int count, decimal sum}; DrawSums casts the
        /// elements back in that order.
        /// </summary>
        protected SortedList _sums;

        public CashFlowByInvoicesReport()
        {
            InitializeFonts();
        }

        protected void InitializeFonts()
        {
            _ownerFont = new Font("Arial", 10, FontStyle.Regular);
            _titleFont = new Font("Arial", 16, FontStyle.Bold);
            _headerFont = new Font("Arial", 10, FontStyle.Regular);
            _rowFont = new Font("Arial", 8, FontStyle.Regular);
            _descFont = new Font("Arial", 8, FontStyle.Bold);
        }

        // Called when starting the print sequence

        protected override void BeginPrint()
        {
            CultureInfo ci = CultureInfo.InstalledUICulture;
            // Cloning gives a separate, writable copy, so changing the separators leaves the
            // culture object itself untouched.
            _ni = (NumberFormatInfo)ci.NumberFormat.Clone();
            _ni.NumberDecimalSeparator = ",";
            _ni.NumberGroupSeparator = "";

            _invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
            // The upper bound is the day after EndDate with a strict less-than, so orders stamped
            // with any time of day on EndDate are still included. Only batchDate restricts the
            // rows.
            _invoiceView.RowFilter = "batchDate >= '" + _startDate.ToString("yyyy-MM-dd") + "' AND batchDate < '" + _endDate.AddDays(1).ToString("yyyy-MM-dd")
              + "'";
            // Sorting by date and then order number fixes the print order that _currentInvoice
            // walks through.
            _invoiceView.Sort = "batchDate, orderNo";
            _currentInvoice = 0;

            _isRowsDone = false;

            // Totals come from the whole filtered view before any page is drawn, so they do not
            // depend on how the rows split across pages.
            CreateSums();

            _pos = _rowStartPos;
        }

        // Called when the print sequence is ending - please clean up resources

        protected override void EndPrint()
        {
        }

        // Called when printing a single page - please remember to set hasMorePages accordingly

        protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
        {
            DrawHeader(graphics);
            // Rows continue first; if they finish on this page, the totals are tried in the
            // remaining space on the same page.
            if (!_isRowsDone)
            {
                _isRowsDone = DrawRows(graphics);
                hasMorePages = !_isRowsDone;
            }
            if (_isRowsDone)
            {
                // If the totals do not fit below the last rows, another page is requested; the
                // next call, with _isRowsDone already set, draws only the header and the totals.
                if (!DrawSums(graphics))
                {
                    hasMorePages = true;
                }
                else
                {
                    hasMorePages = false;
                }
            }
            DrawFooter(graphics);
            if (hasMorePages)
            {
                // The cursor is reset only when another page follows, so that page starts just
                // under the heading rule.
                _pos = _rowStartPos;
            }
        }

        protected void DrawHeader(IGraphics g)
        {
            String s = "";
            s = _startDate.ToString("d.M.yyyy");
            s += " - ";
            s += _endDate.ToString("d.M.yyyy");

            g.DrawTextBox("Kassavirtaennuste laskuittain", _titleFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(50, 5, 120, 10));
            g.DrawTextBox(s, _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(70, 15, 80, 5));

            string pageString;
            pageString = CurrentPage.ToString();
            pageString += "(";
            pageString += TotalPages.ToString();
            pageString += ")";
            g.DrawTextBox(pageString, _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 5, 30, 5));

            // Headings sit bottom-aligned in a 4-unit band directly above the rule drawn at
            // _headerHeight.
            g.DrawTextBox("Eräpvm", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_datePos, _headerHeight - 4, _dateWidth, 4));
            g.DrawTextBox("Lasku", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_invoiceNoPos, _headerHeight - 4, _invoiceNoWidth, 4));
            g.DrawTextBox("Alkup.", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_originalInvoiceNoPos, _headerHeight - 4, _originalInvoiceNoWidth, 4));
            g.DrawTextBox("Asiakas", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_namePos, _headerHeight - 4, _nameWidth, 4));
            g.DrawTextBox("Loppusumma", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _headerHeight - 4, _amountWidth, 4));

            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _headerHeight, 200, _headerHeight);
        }

        protected void DrawFooter(IGraphics g)
        {
        }

        protected Boolean DrawRows(IGraphics g)
        {
            while (_currentInvoice < _invoiceView.Count)
            {
                float spaceLeft = _pageHeight - _footerHeight - _pos;
                // Returns without advancing when the next row would reach into the footer margin;
                // that row stays at _currentInvoice for the next page.
                if (spaceLeft < _rowHeight)
                {
                    return false;
                }

                String dateStr = (_invoiceView[_currentInvoice]["batchDate"] == System.DBNull.Value) ? "" : ((DateTime)_invoiceView[_currentInvoice]["batchDate"]).ToString("d.M.yyyy");
                String numberStr = (_invoiceView[_currentInvoice]["orderNo"] == System.DBNull.Value) ? "" : _invoiceView[_currentInvoice]["orderNo"].ToString();
                String originalNumberStr = (_invoiceView[_currentInvoice]["originalInvoiceNo"] == System.DBNull.Value) ? "" : _invoiceView[_currentInvoice]["originalInvoiceNo"].ToString();
                String nameStr = (_invoiceView[_currentInvoice]["company"] == System.DBNull.Value) ? "" : _invoiceView[_currentInvoice]["company"].ToString();
                // The company name is shown, or the person's name when the company is null or
                // empty.
                if (nameStr.Equals(""))
                {
                    nameStr = (_invoiceView[_currentInvoice]["person"] == System.DBNull.Value) ? "" : _invoiceView[_currentInvoice]["person"].ToString();
                }
                String sumStr = (_invoiceView[_currentInvoice]["totalSum"] == System.DBNull.Value) ? "" : ((Decimal)_invoiceView[_currentInvoice]["totalSum"]).ToString("#,###,###,###,###,##0.00", _ni);
                // Every row is labelled EUR, matching the single EUR entry that CreateSums puts in
                // _sums.
                String currencyStr = "EUR";

                g.DrawTextBox(dateStr, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_datePos, _pos, _dateWidth, _rowHeight));
                g.DrawTextBox(numberStr, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_invoiceNoPos, _pos, _invoiceNoWidth, _rowHeight));
                g.DrawTextBox(originalNumberStr, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_originalInvoiceNoPos, _pos, _originalInvoiceNoWidth, _rowHeight));
                g.DrawTextBox(nameStr, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_namePos, _pos, _nameWidth, _rowHeight));
                g.DrawTextBox(sumStr, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
                g.DrawTextBox(currencyStr, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));

                _pos += _rowHeight;
                _currentInvoice++;
            }
            return true;
        }

        protected Boolean DrawSums(IGraphics g)
        {
            float spaceLeft = _pageHeight - _footerHeight - _pos;
            // Needs room for one blank separating row plus one line per currency, 10 units with a
            // single currency. The check is skipped at the top of a page, so there the block is
            // drawn even if it would not fit.
            if( spaceLeft < _rowHeight*(_sums.Count+1) && _pos != _rowStartPos)
            {
                return false;
            }

            // Below rows on the same page, a blank row is left and a rule drawn just above the
            // totals. On a fresh page, or when the view is empty, the totals start at the top with
            // no rule.
            if (_pos != _rowStartPos)
            {
                _pos += _rowHeight;
                g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _pos - 1, 200, _pos - 1);
            }
            g.DrawTextBox("Yhteensä", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, _pos, 60, _rowHeight));
            int invoiceCount;
            decimal sum;
            // SortedList yields its keys in sorted order, giving one totals line per currency.
            foreach (String currency in _sums.Keys)
            {
                invoiceCount = (int)((object[])_sums[currency])[0];
                sum = (decimal)((object[])_sums[currency])[1];
                g.DrawTextBox(invoiceCount.ToString(), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(100, _pos, 19, _rowHeight));
                g.DrawTextBox("kpl", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(120, _pos, 20, _rowHeight));
                g.DrawTextBox(sum.ToString("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
                g.DrawTextBox(currency, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));
                _pos += _rowHeight;
            }
            return true;
        }

        private void CreateSums()
        {
            // Counts every row of the filtered view and adds up its totalSum, storing the result
            // under the single key EUR; an empty view gives a count of 0 and a sum of 0.
            _sums = new SortedList();

            int invoiceCount = 0;
            decimal sum = 0;
            foreach (System.Data.DataRowView row in _invoiceView)
            {
                invoiceCount++;
                // A null totalSum counts as zero.
                sum += row["totalSum"] == System.DBNull.Value ? 0 : Convert.ToDecimal(row["totalSum"]);
            }
            _sums.Add("EUR", new object[] { invoiceCount, sum });
        }
    }
}
