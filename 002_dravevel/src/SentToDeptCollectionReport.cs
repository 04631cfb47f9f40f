/*
 * Prints a report of the sales orders whose movedToDeptCollection date falls within
 * StartDate..EndDate, one row per order, followed by a count and total per currency. BeginPrint
 * filters and sorts a DataView over the client's sales orders, builds the totals and resets the
 * cursor fields. DrawPage then draws one page per call and reports through hasMorePages whether
 * another page follows. The row index, the vertical position and the rows-done flag carry over
 * between DrawPage calls, so rows resume on the next page where the last one stopped, and the
 * totals block can land on a page of its own.
 */
using System;
using System.Data;
using System.Windows;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Globalization;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
	/// Defines report /printout
	/// </summary>
	public class SentToDeptCollectionReport : PrintableDocument 
	{
        /// <summary>
        /// Number format for the amounts, built in BeginPrint with a comma decimal separator and an
        /// empty group separator, so the grouping in the format strings adds nothing: 1234567.5
        /// prints as 1234567,50.
        /// </summary>
        protected NumberFormatInfo _ni;
        protected DataView _invoiceView;
		protected DateTime	_startDate = DateTime.Today;
		protected DateTime  _endDate = DateTime.Today;

		/// <summary>
		/// Index into _invoiceView of the next row to print; BeginPrint resets it and DrawRows
		/// advances it across pages.
		/// </summary>
		protected int _currentInvoice;
		/// <summary>
		/// Set once DrawRows has printed every row, so later pages go straight to the totals.
		/// </summary>
		protected bool _isRowsDone;

		/// <summary>
		/// Rows start 5 units below the caption rule drawn at _headerHeight (30).
		/// </summary>
		protected float _rowStartPos = 35;
		/// <summary>
		/// Top of the next line to draw; DrawRows and DrawSums advance it, and DrawPage resets it
		/// to _rowStartPos before each new page.
		/// </summary>
		protected float	_pos;
		protected float _rowHeight = 5;
		protected float _headerHeight=30;
		/// <summary>
		/// The usable bottom is _pageHeight - _footerHeight = 282; DrawRows and DrawSums both
		/// measure the space left against it.
		/// </summary>
		protected float _pageHeight = 297;
		protected float _footerHeight = 15;

		protected Font	_ownerFont;
		protected Font	_titleFont;
		protected Font	_headerFont;
		protected Font	_rowFont;
		protected Font	_descFont;

		protected string _textItemBase = "";
		protected Image	_logo;
		protected string _ownerName;
		
		/// <summary>
		/// Left x and width of each column, shared by the captions in DrawHeader, the cells in
		/// DrawRows and the amount and currency cells in DrawSums.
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
		/// Keyed by currency code; each value is an object[] of {int count, decimal total}.
		/// CreateSums fills it and DrawSums reads it back in sorted key order.
		/// </summary>
		protected SortedList _sums;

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


		public SentToDeptCollectionReport()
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

		protected override void BeginPrint()
		{
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            _ni = (NumberFormatInfo)ci.NumberFormat.Clone();
            // Clone gives a writable copy, because a culture's own NumberFormat can be read-only;
            // the comma is used whatever the installed culture.
            _ni.NumberDecimalSeparator = ",";
            _ni.NumberGroupSeparator = "";

			_invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
			// The upper bound is the day after _endDate, compared with <, so orders stamped at any
			// time on the end date are included and the next day's are not.
			_invoiceView.RowFilter = "movedToDeptCollection >= '" + _startDate.ToString("yyyy-MM-dd") +
				"' AND movedToDeptCollection < '" + _endDate.AddDays(1).ToString("yyyy-MM-dd") + "'";
			// The sort fixes the print order that _currentInvoice indexes into from page to page.
			_invoiceView.Sort = "movedToDeptCollection, orderNo";
			_currentInvoice = 0;
			_isRowsDone = false;

			// Totals come from the whole filtered view up front, independent of paging.
			CreateSums();

			_pos = _rowStartPos;
		}

		protected override void EndPrint()
		{

		}

		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
			// The header repeats on every page, including a page that holds only the totals.
			DrawHeader(graphics);
            if (!_isRowsDone)
            {
                _isRowsDone = DrawRows(graphics);
                hasMorePages = !_isRowsDone;
            }
            // This is not an else: when the last row lands on this page, the totals are tried on
            // the same page right away.
            if (_isRowsDone)
            {
                // If the totals don't fit, another page is requested. On that page DrawRows is
                // skipped and DrawSums starts at _rowStartPos, where it always draws.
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

			// _pos is reset only when another page follows.
			if (hasMorePages)
			{
				_pos = _rowStartPos;
			}
		}

		protected void DrawHeader(IGraphics g)
		{
			string s = "";

			s = _startDate.ToString("d.M.yyyy");
			s += " - ";
			s += _endDate.ToString("d.M.yyyy");
						
			g.DrawTextBox("Perintätoimistoon lähetetyt laskut", _titleFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(50, 5, 120, 10));
			
			g.DrawTextBox(s, _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(70, 15, 80, 5));

			string p;
			// The page number is printed as current(total), e.g. 2(5).
			p = CurrentPage.ToString();
			p += "(";
			p += TotalPages.ToString();
			p += ")";
			g.DrawTextBox(p, _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 5, 30, 5));

			// Captions sit in a 4-unit band that ends at the rule drawn at _headerHeight.
			g.DrawTextBox("Lähetyspvm", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_datePos, _headerHeight-4, _dateWidth, 4));
			g.DrawTextBox("Lasku", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_invoiceNoPos, _headerHeight-4, _invoiceNoWidth, 4));
			g.DrawTextBox("Alkup.", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_originalInvoiceNoPos, _headerHeight-4, _originalInvoiceNoWidth, 4));
			g.DrawTextBox("Asiakas", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_namePos, _headerHeight-4, _nameWidth, 4));
			g.DrawTextBox("Loppusumma", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _headerHeight-4, _amountWidth, 4));

			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _headerHeight, 200, _headerHeight);
		}

		protected void DrawFooter(IGraphics g)
		{

		}

		protected bool DrawRows(IGraphics g)
		{
			while (_currentInvoice < _invoiceView.Count)
			{
				// A row fits while 282 - _pos >= 5, i.e. _pos <= 277. Starting at 35 in steps of
				// 5, that gives 49 rows per page.
				float spaceLeft = _pageHeight - _footerHeight - _pos;
				if (spaceLeft < _rowHeight)
				{
					// Returning false leaves _currentInvoice on the unprinted row, so the next
					// page starts with it.
					return false;
				}

				// Null columns print as empty cells instead of being cast.
				string tmpDate = (_invoiceView[_currentInvoice]["movedToDeptCollection"] == DBNull.Value)?"":((DateTime)_invoiceView[_currentInvoice]["movedToDeptCollection"]).ToString("d.M.yyyy");
				string tmpNo = (_invoiceView[_currentInvoice]["orderNo"] == DBNull.Value) ? "" : _invoiceView[_currentInvoice]["orderNo"].ToString();
				string tmpOrigNo = (_invoiceView[_currentInvoice]["originalInvoiceNo"] == DBNull.Value) ? "" : _invoiceView[_currentInvoice]["originalInvoiceNo"].ToString();
				string tmpName = (_invoiceView[_currentInvoice]["company"] == DBNull.Value) ? "" : _invoiceView[_currentInvoice]["company"].ToString();
				// The customer column shows company, or person when company is null or empty.
				if (tmpName.Equals(""))
					tmpName = (_invoiceView[_currentInvoice]["person"] == DBNull.Value) ? "" : _invoiceView[_currentInvoice]["person"].ToString();
                string tmpSum = ((_invoiceView[_currentInvoice]["totalSum"] == DBNull.Value)) ? "" : ((decimal)_invoiceView[_currentInvoice]["totalSum"]).ToString("#,###,###,###,###,##0.00", _ni);
				// The currency cell is always EUR, matching the single key that CreateSums adds.
				string tmpCurrency = "EUR";

				g.DrawTextBox(tmpDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_datePos, _pos, _dateWidth, _rowHeight));
                g.DrawTextBox(tmpNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_invoiceNoPos, _pos, _invoiceNoWidth, _rowHeight));
                g.DrawTextBox(tmpOrigNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_originalInvoiceNoPos, _pos, _originalInvoiceNoWidth, _rowHeight));
				g.DrawTextBox(tmpName, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_namePos, _pos, _nameWidth, _rowHeight));
				g.DrawTextBox(tmpSum, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
				g.DrawTextBox(tmpCurrency, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));
				
				_pos += _rowHeight;
				_currentInvoice++;
			}
			
			// Also true for an empty view, so an empty range prints the header and a zero total.
			return true;
		}

		protected bool DrawSums(IGraphics g)
		{
			float spaceLeft = _pageHeight - _footerHeight - _pos;
			// The block needs one row per currency plus a gap row: 10 units with the single EUR
			// entry. At the top of a page it is drawn regardless, so this check cannot keep
			// requesting pages.
			if ((spaceLeft < (_rowHeight * (_sums.Count + 1))) && (_pos != _rowStartPos))
			{
				return false;
			}
			
			// Below printed rows, a blank row separates the totals, with a rule 1 unit above them.
			if (_pos != _rowStartPos)
			{
				_pos += _rowHeight;
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _pos - 1, 200, _pos - 1);
			}

			// The label shares its line with the first currency's count and amount; each further
			// currency would take another row.
			g.DrawTextBox("Yhteensä", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, _pos, 60, _rowHeight));

			foreach (string k in _sums.Keys)
			{
				// The casts rely on the layout CreateSums builds: index 0 is an int and index 1 is
				// a decimal.
				int tmpQuantity = (int)((object[])_sums[k])[0];
				decimal tmpAmount = (decimal)((object[])_sums[k])[1];
				
				g.DrawTextBox(tmpQuantity.ToString(), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(100, _pos, 19, _rowHeight));
				g.DrawTextBox("kpl", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(120, _pos, 20, _rowHeight));
				g.DrawTextBox(tmpAmount.ToString("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
				g.DrawTextBox(k, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));
				
				_pos += _rowHeight;				
			}

			return true;
		}
		
		/// <summary>
		/// Counts every invoice in the view and adds up totalSum under a single "EUR" entry.
		/// DBNull counts as zero, so rows without a sum are counted but add nothing.
		/// </summary>
		private void CreateSums()
		{
			_sums = new SortedList();
			int quantity = 0;
			decimal amount = 0;
			foreach (DataRowView rowView in _invoiceView)
			{
				quantity = quantity +1;
				amount += rowView["totalSum"] == DBNull.Value ? 0 : Convert.ToDecimal(rowView["totalSum"]);				
			}
			
			object[] os = {quantity, amount};
			_sums.Add("EUR", os);
		}
	}
}
