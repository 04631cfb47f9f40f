/*
 * Prints a paged list of the sales orders whose orderDate falls in a chosen day range, one row per
 * order, followed by a totals block. BeginPrint builds a filtered, date-sorted view of the sales
 * order table and precomputes the totals. DrawPage is then called once per page: it draws the
 * header, as many rows as fit, and the totals once every row is done. _currentInvoice and _pos
 * carry the row cursor and pen position from page to page, so BeginPrint must run before the first
 * DrawPage.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
	/// Summary description for InvoicedReport.
	/// </summary>
	public class InvoicedReport : PrintableDocument
	{

		public DateTime StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
			}
		}

		public DateTime EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
			}
		}

		// Data
		protected NumberFormatInfo _ni;
		/// <summary>
		/// Both dates default to today, so an unset report covers only the current day; EndDate is
		/// inclusive because the filter stops at the day after it.
		/// </summary>
		protected DateTime _startDate = System.DateTime.Today;
		protected DateTime _endDate = System.DateTime.Today;
		protected DataView _invoiceView;
		/// <summary>
		/// Index in _invoiceView of the next row to draw; it persists across pages so DrawRows
		/// resumes where the previous page stopped.
		/// </summary>
		protected int _currentInvoice;
		/// <summary>
		/// Set once DrawRows has drawn every row; from then on pages only carry the totals.
		/// </summary>
		protected bool _isRowsDone;
		/// <summary>
		/// Vertical position of the next line, reset to _rowStartPos whenever another page follows.
		/// </summary>
		protected float _pos;

		// Drawing stuffs
		protected float _rowStartPos = 35;
		/// <summary>
		/// Rows run from _rowStartPos down to _pageHeight - _footerHeight; after n rows, 247 - 5n
		/// must stay at least 5, so rows 0 to 48 fit: 49 rows per page.
		/// </summary>
		protected float _rowHeight = 5;
		protected float _headerHeight = 30;
		protected float _pageHeight = 297;
		protected float _footerHeight = 15;
		protected string _textItemBase = "";
		/// <summary>
		/// Each column has an x position and width in the same units as _pageHeight; amounts are
		/// right-aligned so the currency at 180 sits just after them.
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

		// Fonts
		protected Font _ownerFont;
		protected Font _titleFont;
		protected Font _headerFont;
		protected Font _rowFont;
		protected Font _descFont;

		// Company logo
		protected Image _logo;
		protected string _ownerName;

		// Sums where the key is the currency and the values are:
		//    [0] Count of the invoices in that currency
		//    [1] Sum of the invoices in that currency
		protected SortedList _sums;

		public InvoicedReport()
		{
			InitializeFonts();
		}

		protected void InitializeFonts()
		{
			_ownerFont = new Font("Arial",10,FontStyle.Regular);
			_titleFont = new Font("Arial",16,FontStyle.Bold);
			_headerFont = new Font("Arial",10,FontStyle.Regular);
			_rowFont = new Font("Arial",8,FontStyle.Regular);
			_descFont = new Font("Arial",8,FontStyle.Bold);
		}

		protected override void BeginPrint()
		{
			CultureInfo ci = CultureInfo.InstalledUICulture;
			// Cloned because the culture's NumberFormat can be read-only. With a comma decimal
			// separator and an empty group separator, 1234.5 prints as "1234,50".
			_ni = (NumberFormatInfo)ci.NumberFormat.Clone ();
			_ni.NumberDecimalSeparator = ",";
			_ni.NumberGroupSeparator = "";

			_invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
			// Start is inclusive and the end bound is the day after _endDate, exclusive, so orders
			// at any time on _endDate are kept; equal dates give one full day.
			_invoiceView.RowFilter = "orderDate >= '" +
				_startDate.ToString("yyyy-MM-dd") + "' AND orderDate < '" +
				_endDate.AddDays(1).ToString("yyyy-MM-dd") + "'";
			_invoiceView.Sort = "orderDate";
			_currentInvoice = 0;
			_isRowsDone = false;

			// Totals are computed over the whole filtered view up front, so they do not depend on
			// how rows are split over pages.
			CreateSums();
			_pos = _rowStartPos;
		}

		protected override void EndPrint()
		{
		}

		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
			DrawHeader(graphics);
			if(!_isRowsDone)
			{
				// When the rows do not fit, another page is requested and the totals wait.
				_isRowsDone = DrawRows(graphics);
				hasMorePages = !_isRowsDone;
			}
			// Rows may finish on this same page, so the totals are tried right away; if they do
			// not fit, they move to the next page.
			if(_isRowsDone)
			{
				if(!DrawSums(graphics))
					hasMorePages = true;
				else
					hasMorePages = false;
			}
            DrawFooter(graphics);
			// The reset happens only when another page follows, so the next page starts its rows
			// at the top.
			if(hasMorePages)
				_pos = _rowStartPos;
		}

		protected void DrawHeader(IGraphics g)
		{
			string title,subTitle;
			title = "Laskutetut laskut";
			subTitle = "";

			subTitle = _startDate.ToString ("d.M.yyyy");
			subTitle += " - ";
			subTitle += _endDate.ToString ("d.M.yyyy");

			g.DrawTextBox(title,_titleFont,Color.Black,HAlign.Center,VAlign.Top,
				new RectangleF(70,5,80,10));

			g.DrawTextBox(subTitle,_headerFont,Color.Black,HAlign.Center,VAlign.Top,
				new RectangleF(70,15,80,5));

			string pageTitle;
			// Shown as "current(total)", e.g. "2(3)".
			pageTitle = CurrentPage + "(" + TotalPages + ")";

			g.DrawTextBox(pageTitle,_headerFont,Color.Black,HAlign.Right,VAlign.Top,
				new RectangleF(170,5,30,5));

			g.DrawTextBox("Pvm",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,
				new RectangleF(_datePos,_headerHeight-4,_dateWidth,4));

			g.DrawTextBox("Lasku",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,
				new RectangleF(_invoiceNoPos,_headerHeight-4,_invoiceNoWidth,4));

			g.DrawTextBox("Alkup.",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,
				new RectangleF(_originalInvoiceNoPos,_headerHeight-4,_originalInvoiceNoWidth,4));

			g.DrawTextBox("Asiakas",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,
				new RectangleF(_namePos,_headerHeight-4,_nameWidth,4));

			g.DrawTextBox("Loppusumma",_descFont,Color.Black,HAlign.Right,VAlign.Bottom,
				new RectangleF(_amountPos,_headerHeight-4,_amountWidth,4));
			// Hair line under the column headings; rows start 5 below it at _rowStartPos.
			g.DrawLine(LineStyle.Continuous,LineWeight.Hair,Color.Black,20,_headerHeight,200,_headerHeight);
		}

		protected void DrawFooter(IGraphics g)
		{
		}

		protected bool DrawRows(IGraphics g)
		{
			while(_currentInvoice < _invoiceView.Count)
			{
				// Space left above the footer; a row is drawn whole or left for the next page.
				float left = _pageHeight - _footerHeight - _pos;
				if(left < _rowHeight)
				{
					// Not enough space left
					return false;
				}
				
				// Process the row
				string date;
				// Null fields become empty strings so the drawing calls always get a string.
				if(_invoiceView[_currentInvoice]["orderDate"] == System.DBNull.Value)
					date = "";
				else
					date = ((DateTime)_invoiceView[_currentInvoice]["orderDate"]).ToString ("d.M.yyyy");

				string invoiceNo;
				if(_invoiceView[_currentInvoice]["orderNo"] == System.DBNull.Value)
					invoiceNo = "";
				else
					invoiceNo = (_invoiceView[_currentInvoice]["orderNo"]).ToString ();
				
				string originalInvoiceNo;
				if(_invoiceView[_currentInvoice]["originalInvoiceNo"] == System.DBNull.Value)
					originalInvoiceNo = "";
				else
					originalInvoiceNo = (_invoiceView[_currentInvoice]["originalInvoiceNo"]).ToString ();

				string customer;
				if(_invoiceView[_currentInvoice]["company"] == System.DBNull.Value)
					customer = "";
				else
					customer = (_invoiceView[_currentInvoice]["company"]).ToString ();
				// When company is null or empty, the person column is used instead.
				if (customer.Equals (""))
				{
					if(_invoiceView[_currentInvoice]["person"] == System.DBNull.Value)
						customer = "";
					else
						customer = (_invoiceView[_currentInvoice]["person"]).ToString ();
				}
				
				string totalSum;
				if(_invoiceView[_currentInvoice]["totalSum"] == System.DBNull.Value)
					totalSum = "";
				else
					totalSum = ((decimal)_invoiceView[_currentInvoice]["totalSum"]).ToString ("#,###,###,###,###,##0.00",_ni);

				string currency;
				// Every row is labelled EUR, the only key CreateSums adds.
				currency = "EUR";

				// Now draw the strings
				g.DrawTextBox(date,_rowFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_datePos,_pos,_dateWidth,_rowHeight));

				g.DrawTextBox(invoiceNo,_rowFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_invoiceNoPos,_pos,_invoiceNoWidth,_rowHeight));

				g.DrawTextBox(originalInvoiceNo,_rowFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_originalInvoiceNoPos,_pos,_originalInvoiceNoWidth,_rowHeight));

				g.DrawTextBox(customer,_rowFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_namePos,_pos,_nameWidth,_rowHeight));

				g.DrawTextBox(totalSum,_rowFont,Color.Black,HAlign.Right,VAlign.Top,
					new RectangleF(_amountPos,_pos,_amountWidth,_rowHeight));

				g.DrawTextBox(currency,_rowFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_currencyPos,_pos,_currencyWidth,_rowHeight));

				_pos = _pos + _rowHeight;
				_currentInvoice++;
			}
			return true;
		}

		protected bool DrawSums(IGraphics g)
		{
			float left = _pageHeight - _footerHeight - _pos;
			// Needs one row for each currency plus one spacing row. On a fresh page the totals are
			// drawn regardless, so they cannot keep asking for new pages.
			if(left < _rowHeight * (_sums.Count+1) && _pos != _rowStartPos)
			{
				// Not enough space left
				return false;
			}

			// Below existing rows, one row height is skipped and a separator is drawn 1 unit above
			// the totals; on a fresh page they start at the top.
			if(_pos != _rowStartPos)
			{
				_pos = _pos + _rowHeight;
				g.DrawLine(LineStyle.Continuous,LineWeight.Hair,Color.Black,20,_pos-1,200,_pos-1);
			}

			// The label shares the line with the first currency's totals.
			g.DrawTextBox("Yhteensä",_descFont,Color.Black,HAlign.Left,VAlign.Top,
				new RectangleF(20,_pos,60,_rowHeight));

			int resultCount;
			decimal resultSum;
			foreach(string key in _sums.Keys)
			{
				// The casts must match the {count, sum} layout built in CreateSums.
				resultCount = (int)((object[])_sums[key])[0];
				resultSum = (decimal)((object[])_sums[key])[1];

				g.DrawTextBox(resultCount.ToString(),_descFont,Color.Black,HAlign.Right,VAlign.Top,
					new RectangleF(100,_pos,19,_rowHeight));

				g.DrawTextBox("kpl",_descFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(120,_pos,20,_rowHeight));

				g.DrawTextBox(resultSum.ToString ("#,###,###,###,###,##0.00",_ni),_descFont,
					Color.Black,HAlign.Right,VAlign.Top,
					new RectangleF(_amountPos,_pos,_amountWidth,_rowHeight));

				g.DrawTextBox(key,_descFont,Color.Black,HAlign.Left,VAlign.Top,
					new RectangleF(_currencyPos,_pos,_currencyWidth,_rowHeight));

				_pos = _pos + _rowHeight;
			}

			return true;
		}

		private void CreateSums()
		{
			// Every row of the filtered view is counted and its totalSum added, with null treated
			// as 0; for rows 100, null and 50 the result is count 3, sum 150.
			_sums = new SortedList();

			int resultCount = 0;
			decimal resultSum  = new decimal (0);

			foreach(DataRowView row in _invoiceView)
			{
				resultCount++;
				resultSum = resultSum+(row["totalSum"] == DBNull.Value ? 0 : Convert.ToDecimal(row["totalSum"]));
			}
			object[] entry = {resultCount,resultSum};
			// All totals go under the single key "EUR", so DrawSums always prints one currency
			// line.
			_sums.Add ("EUR",entry);
		}
	}
}
