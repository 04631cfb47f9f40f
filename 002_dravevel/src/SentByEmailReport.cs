/*
 * Prints a paged list of sales orders whose emailSent falls within StartDate to EndDate, followed
 * by a totals block. BeginPrint must run first. It builds a filtered, sorted view of the orders,
 * precomputes the totals and resets the cursor. DrawPage is then called once per page and draws
 * the header, as many rows as fit, and finally the sums. _currentInvoice and _pos carry progress
 * between DrawPage calls, and the hasMorePages result tells the caller whether to call again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using System.Resources;
using Seldanor.Whipper.Reports;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;
using Calrevio.Interfaces;

namespace dravevel
{
	public class SentByEmailReport : PrintableDocument
	{
		public DateTime StartDate
		{
			set { _startDate = value; }
			get { return _startDate; }
		}

		public DateTime EndDate
		{
			set { _endDate = value; }
			get { return _endDate; }
		}

		/// <summary>
		/// Amount format with a comma decimal separator and no grouping. For example, 1234567.5
		/// prints as "1234567,50".
		/// </summary>
		protected NumberFormatInfo _ni;

		protected DateTime _startDate = DateTime.Today;
		protected DateTime _endDate = DateTime.Today;
		protected DataView _invoiceView;

		/// <summary>
		/// Index into _invoiceView of the next row to draw; it persists across pages.
		/// </summary>
		protected int _currentInvoice;
		protected float _rowStartPos = 35;
		protected float _rowHeight = 5;
		protected float _headerHeight = 30;
		protected float _pageHeight = 297;
		protected float _footerHeight = 15;
		/// <summary>
		/// Set once every row has been drawn; later pages then draw only the sums.
		/// </summary>
		protected bool _isRowsDone;

		protected string _textItemBase = "";

		// Layout constants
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
		/// Vertical cursor on the current page, in the same units as the layout constants.
		/// </summary>
		protected float _pos;

		// Fonts
		protected Font _ownerFont;
		protected Font _titleFont;
		protected Font _headerFont;
		protected Font _rowFont;
		protected Font _descFont;

		// Logo image - optional item
		protected Image _logo;

		protected string _ownerName;
		/// <summary>
		/// Keyed by currency code; each value is an object[] holding an int count and a decimal
		/// sum.
		/// </summary>
		protected SortedList _sums;

		/// <summary>
		/// Fonts are created once here and reused on every print run.
		/// </summary>
		public SentByEmailReport()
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
            CultureInfo culture = CultureInfo.InstalledUICulture;
			// The culture's NumberFormat may be read-only, so the separators are changed on a
			// writable clone.
			_ni = (NumberFormatInfo)(culture.NumberFormat.Clone());
			_ni.NumberDecimalSeparator = @",";
			_ni.NumberGroupSeparator = @"";
			_invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
			// The range is half-open, so the whole end day is included whatever the time of
			// sending. With equal start and end dates, it covers that day from midnight to the
			// next midnight. Rows whose emailSent is null fail both comparisons and are left out.
			_invoiceView.RowFilter = @"emailSent >= '" + _startDate.ToString(@"yyyy-MM-dd") + "' AND emailSent < '" + _endDate.AddDays(1).ToString(@"yyyy-MM-dd") + "'";
			// DrawRows reads rows by position, so this order must be fixed before any page is
			// drawn.
			_invoiceView.Sort = "emailSent, orderNo";
			// Resetting these lets a second print run start again from the first row.
			_currentInvoice = 0;

			_isRowsDone = false;

			// Must follow the filter, because the totals are taken from the filtered view.
			CreateSums();

			_pos = _rowStartPos;
		}

		protected override void EndPrint()
		{
		}

		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
			// First of all the header of the report
			DrawHeader(graphics);

			// Then the rows
			if (!_isRowsDone)
			{
				// When the rows finish mid-page, the sums are drawn on the same page by the block
				// below.
				_isRowsDone = DrawRows(graphics);
				hasMorePages = (!_isRowsDone);
			}

			// Then the subtotal rows
			if (_isRowsDone)
			{
				// DrawSums reports false only when the block does not fit on a partly used page.
				// The next page starts at _rowStartPos, where it always draws, so this cannot add
				// pages forever.
				if (!DrawSums(graphics))
				{
					hasMorePages = true;
				}
				else
				{
					hasMorePages = false;
				}
			}

			// Then the footer of the page
			DrawFooter(graphics);

			// Anything more?
			if (hasMorePages)
			{
				// Every following page starts its rows just below the header line.
				_pos = _rowStartPos;
			}
		}

		protected void DrawHeader(IGraphics g)
		{
			string periodString = "";

			periodString = _startDate.ToString(@"d.M.yyyy");
			periodString += " - ";
			periodString += _endDate.ToString(@"d.M.yyyy");

			// Title
			g.DrawTextBox("Sähköpostitse lähetetyt laskut", _titleFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(50, 5, 120, 10));

			// Period
			g.DrawTextBox(periodString, _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(70, 15, 80, 5));

			// Page
			string pageString = "";
			// Renders as current page, then total in parentheses, for example "2(5)".
			pageString = CurrentPage.ToString();
			pageString += "(";
			pageString += TotalPages.ToString();
			pageString += ")";
			g.DrawTextBox(pageString, _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 5, 30, 5));

			// Column descriptions
			g.DrawTextBox("Lähetyspvm", _descFont, Color.Black, HAlign.Left, VAlign.Bottom,   new RectangleF(_datePos, _headerHeight - 4, _dateWidth, 4));
			g.DrawTextBox("Lasku", _descFont, Color.Black, HAlign.Left, VAlign.Bottom,   new RectangleF(_invoiceNoPos, _headerHeight - 4, _invoiceNoWidth, 4));
			g.DrawTextBox("Alkup.", _descFont, Color.Black, HAlign.Left, VAlign.Bottom,   new RectangleF(_originalInvoiceNoPos, _headerHeight - 4, _originalInvoiceNoWidth, 4));
			g.DrawTextBox("Asiakas", _descFont, Color.Black, HAlign.Left, VAlign.Bottom,   new RectangleF(_namePos, _headerHeight - 4, _nameWidth, 4));
			g.DrawTextBox("Loppusumma", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _headerHeight - 4, _amountWidth, 4));

			// Line between the headers and rows
			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _headerHeight, 200, _headerHeight);
		}

		protected void DrawFooter(IGraphics g)
		{

		}

		// Returns true if all rows are done
		// and false if another page with rows is needed
		protected bool DrawRows(IGraphics g)
		{
			while (_currentInvoice < _invoiceView.Count)
			{
				// Check if there is enough space on this page
				// for one more row. If not leaving before drawing.
				float spaceLeft = _pageHeight - _footerHeight - _pos;
				// With a start of 35, a row height of 5 and 282 usable height, rows are drawn at
				// 35, 40 … 275. A row fits only while _pos is at most 277, which gives 49 rows per
				// page.
				if (spaceLeft < _rowHeight)
				{
					return false;
				}

                // Acutal values
                string sentDate = (_invoiceView[_currentInvoice]["emailSent"] == DBNull.Value ? "" : ((DateTime)_invoiceView[_currentInvoice]["emailSent"]).ToString("d.M.yyyy"));
                string invoiceNo = (_invoiceView[_currentInvoice]["orderNo"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["orderNo"].ToString());
				string originalInvoiceNo = (_invoiceView[_currentInvoice]["originalInvoiceNo"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["originalInvoiceNo"].ToString());
                string company = (_invoiceView[_currentInvoice]["company"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["company"].ToString());
                // Rows without a company name fall back to the person's name.
                if (company.Equals(""))
                {
                    company = (_invoiceView[_currentInvoice]["person"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["person"].ToString());
                }
				// The cast requires totalSum to hold a decimal value.
				string amountString = (_invoiceView[_currentInvoice]["totalSum"] == DBNull.Value ? "" : ((decimal)_invoiceView[_currentInvoice]["totalSum"]).ToString("#,###,###,###,###,##0.00", _ni));
				string currencyString = "EUR";

				g.DrawTextBox(sentDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_datePos, _pos, _dateWidth, _rowHeight));
                g.DrawTextBox(invoiceNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_invoiceNoPos, _pos, _invoiceNoWidth, _rowHeight));
                g.DrawTextBox(originalInvoiceNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_originalInvoiceNoPos, _pos, _originalInvoiceNoWidth, _rowHeight));
                g.DrawTextBox(company, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_namePos, _pos, _nameWidth, _rowHeight));
				g.DrawTextBox(amountString, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
				g.DrawTextBox(currencyString, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));

				_pos += _rowHeight;

				// The index advances only after a row is drawn, so an early return leaves it on
				// the first undrawn row.
				_currentInvoice++;
			}

			return true;
		}

		// Returns true if this part is done
		// and false if another page is needed to ready this part
		protected bool DrawSums(IGraphics g)
		{
			// How many sums are there? Will they fit at this page
			float spaceLeft = _pageHeight - _footerHeight - _pos;
			// Needs one row per currency plus a spacer row; with one currency that is 10 units. On
			// a fresh page the check is skipped, so the block is drawn even if it overflows.
			if (spaceLeft < (_rowHeight * (_sums.Count + 1)) && _pos != _rowStartPos)
			{
				return false;
			}

			// If the parts are long enough one more empty row is inserted in between
			if (_pos != _rowStartPos)
			{
				// Adds the spacer row and draws the separator 1 unit above the first sums row.
				_pos += _rowHeight;
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _pos - 1, 200, _pos - 1);
			}

			// Sums
			g.DrawTextBox("Yhteensä", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, _pos, 60, _rowHeight));

			// Then the sums
			int count;
			decimal sum;
			// SortedList returns keys in sorted order. Each currency gets its own row, and the
			// "Yhteensä" label shares the first one.
			foreach (string currency in _sums.Keys)
			{
				// Unpacks the pair stored by CreateSums: index 0 is the count and index 1 is the
				// sum.
				count = (int)((object[])_sums[currency])[0];
				sum = (decimal)((object[])_sums[currency])[1];
                g.DrawTextBox(count.ToString(), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(100, _pos, 19, _rowHeight));
                g.DrawTextBox("kpl", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(120, _pos, 20, _rowHeight));
				g.DrawTextBox(sum.ToString("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, _rowHeight));
				g.DrawTextBox(currency, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_currencyPos, _pos, _currencyWidth, _rowHeight));
				_pos += _rowHeight;
			}

			return true;
		}

		private void CreateSums()
		{
			_sums = new SortedList();
			int count = 0;
			decimal sumEUR = 0;
			foreach (DataRowView currentRow in _invoiceView)
			{
				count = count + 1;
				// A DBNull total counts as 0, so a row without a total still counts in the total
				// count.
				sumEUR = sumEUR + (currentRow["totalSum"] == DBNull.Value ? 0 : Convert.ToDecimal(currentRow["totalSum"]));
			}
			// All orders are totalled under one EUR key, matching the fixed currency printed on
			// each row.
			_sums.Add("EUR", new object[2] { count, sumEUR });
		}
	}
}
