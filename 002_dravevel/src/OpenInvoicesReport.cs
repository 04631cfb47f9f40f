/*
 * Prints a paged report of the sales orders whose status marks them as open, grouped by customer,
 * with a currency subtotal under each customer and a grand total at the end. BeginPrint copies the
 * sales orders, fills in missing company names, filters and sorts them into a view and resets the
 * progress fields. DrawPage is then called once per page. The progress fields (_currentInvoice,
 * _pos, _isRowsDone, _isSubtotalDone and the previous customer) carry over between calls, so each
 * page resumes exactly where the previous one stopped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using Seldanor.Whipper.Reports;
using System.Collections;

namespace dravevel
{
	/// <summary>
	/// Laskujen seurannassa näkyvien laskujen raportin luokka.
	/// </summary>
    public class OpenInvoicesReport : PrintableDocument
	{
		/// <summary>
		/// Number format with a comma as the decimal separator and an empty group separator, so the
		/// amount pattern prints 1234.5 as "1234,50" without grouping.
		/// </summary>
		protected NumberFormatInfo _ni;
		protected DataView _invoiceView;
		/// <summary>
		/// Advances only after an invoice line is drawn, so a page break resumes at the same row.
		/// </summary>
		protected int _currentInvoice; //esitettävän laskun indeksi
		protected bool _isRowsDone = false; //onko kaikki laskurivit tulostettu
		/// <summary>
		/// False means a subtotal is pending, and DrawRows draws it before reading any further row.
		/// </summary>
		protected bool _isSubtotalDone = true; //onko edellisen asiakkaan summat tulostettu
		protected object _startDate;
		protected object _endDate;

		/// <summary>
		/// Vertical layout: the header line is at 30, rows start at 35, and rows may go down to
		/// _pageHeight - _footerHeight = 282.
		/// </summary>
		protected float _rowStartPos = 35;
		protected float _pos; //sivulla oleva paikka
		protected float _rowHeight = 5;
		protected float _headerHeight = 30;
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
		/// Filled once by CreateSums before any row is drawn, so the grand total does not depend on
		/// how the rows split into pages.
		/// </summary>
		protected SortedList _sums; //raportin summat esim. eurolaskujen loppusumma
		/// <summary>
		/// Keys are lowercase currency codes and are uppercased when drawn; the list is created by
		/// the first AddToSubtotal call.
		/// </summary>
		protected SortedList _subTotal; //yhden asiakkaan loppusumma tietyssä valuutassa
		protected string _textItemBase = "";
		protected int _previousCustomerNo = -1;
		protected string _previousCustomerName = "";

		protected float _customerPos = 20;
		protected float _customerWidth = 180;

		/// <summary>
		/// Column x positions and widths; the headings, invoice cells and totals of a column share
		/// the same rectangle.
		/// </summary>
		protected float _invoiceNoPos = 25;
		protected float _invoiceNoWidth = 29;
		
		protected float _datePos = 55;
		protected float _dateWidth = 29;
		
		protected float _dueDatePos = 85;
		protected float _dueDateWidth = 29;
		
		protected float _overDuePos = 115;
		protected float _overDueWidth = 28;

		protected float _currency1Pos = 145;
		protected float _currency1Width = 9;

		protected float _notPaidAmountPos = 155;
		protected float _notPaidAmountWidth = 28;

		protected float _currency2Pos = 185;
		protected float _currency2Width = 9;

		public OpenInvoicesReport ()
		{
			InitializeFonts ();
		}

		protected void InitializeFonts ()
		{
			_ownerFont = new Font ("Arial", 10, FontStyle.Regular);
			_titleFont = new Font ("Arial", 16, FontStyle.Bold);
			_headerFont = new Font ("Arial", 10, FontStyle.Regular);
			_rowFont = new Font ("Arial", 8, FontStyle.Regular);
			_descFont = new Font ("Arial", 8, FontStyle.Bold);
		}
	
		/// <summary>
		/// Aloitetaan tulostus.
		/// </summary>
		protected override void BeginPrint ()
		{
			// InstalledUICulture is read-only, so its format must be cloned before the separators
			// can be changed.
			CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
			_ni = (NumberFormatInfo)ci.NumberFormat.Clone ();
			_ni.NumberDecimalSeparator = ",";
			_ni.NumberGroupSeparator = "";

			// Working on a merged DataSet lets the company substitution below change ds instead of
			// the client's own data.
			DsSalesOrder ds = new dravevel.DsSalesOrder ();
			ds.Merge (Client.GetInstance ().SalesOrders);

			foreach (dravevel.DsSalesOrder.SalesOrderRow row in ds.SalesOrder) {
				// Reading a deleted row's columns throws, so deleted rows are skipped.
				if (row.RowState != DataRowState.Deleted) {
					// An empty company is replaced by the person, so private customers get a
					// heading name and sort by that name.
					if (row.company.Equals ("")) {
						row.company = row.person;
					}
				}
			}

			_invoiceView = new DataView (ds.SalesOrder);

			// Only these four statuses are reported; the sort keeps each customer's rows together,
			// which the customer grouping in DrawRows relies on.
			_invoiceView.RowFilter = "status IN ('Avoin', 'Karhuttu', 'Riitautettu', 'Siirretty perintään')";
			_invoiceView.Sort = "custNo, company, orderDate";

			// Resets every progress field, so the same instance can be printed again.
			_currentInvoice = 0;
			_isRowsDone = false;
			_isSubtotalDone = true;
			// Must run after the filter is set, because it sums the rows of the filtered view.
			CreateSums ();
			_previousCustomerName = "";
			_previousCustomerNo = -1;
			_pos = _rowStartPos;
		}

		protected override void EndPrint ()
		{
		}

		protected override void DrawPage (Seldanor.Whipper.Reports.IGraphics graphics, ref bool hasMorePages)
		{
			DrawHeader (graphics);
			// If DrawRows fills the page, the sums wait for the next page; if the rows finish on
			// this page, the sums are tried right below them.
			if (!_isRowsDone) {
				_isRowsDone = DrawRows (graphics);
				hasMorePages = (_isRowsDone == false);
			}
			if (_isRowsDone) {
				// When the sums do not fit, one more page is requested; there _pos starts at
				// _rowStartPos, and DrawSums then draws regardless of the space left.
				if (!DrawSums (graphics)) {
					hasMorePages = true;
				}
				else {
					hasMorePages = false;
				}
			}

			DrawFooter (graphics);
			if (hasMorePages) {
				_pos = _rowStartPos;
			}
		}

		protected void DrawHeader (IGraphics g)
		{
			g.DrawTextBox ("Avoimet laskut", _titleFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF (70, 5, 80, 10));

			g.DrawTextBox (DateTime.Today.ToString ("d.M.yyyy"), _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF (70, 15, 80, 5));
			// Page number as "current(total)", e.g. "2(5)".
			g.DrawTextBox (this.CurrentPage + "(" + this.TotalPages + ")", _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF (170, 5, 30, 5));
			g.DrawTextBox ("Laskunro", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF (_invoiceNoPos, _headerHeight - 4, _invoiceNoWidth, 4));
			g.DrawTextBox ("Pvm", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF (_datePos, _headerHeight - 4, _dateWidth, 4));
			g.DrawTextBox ("Eräpäivä", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF (_dueDatePos, _headerHeight - 4, _dueDateWidth, 4));
			g.DrawTextBox ("Myöhässä", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF (_overDuePos, _headerHeight - 4, _overDueWidth, 4));
			g.DrawTextBox ("Maksamatta", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF (_notPaidAmountPos, _headerHeight - 4, _notPaidAmountWidth, 4));
			g.DrawLine (LineStyle.Solid, LineWeight.Light, Color.Black, 20, _headerHeight, 200, _headerHeight);
		}

		protected void DrawFooter (IGraphics g)
		{
		}

		/// <summary>
		/// Returns true once every invoice and the last customer's subtotal are drawn, false when
		/// the page is full. Each pass draws one line: a pending subtotal, a customer heading or an
		/// invoice. A heading does not advance _currentInvoice, so the next pass draws that invoice
		/// under it.
		/// </summary>
		protected bool DrawRows (IGraphics g)
		{
			while (_currentInvoice < _invoiceView.Count || !_isSubtotalDone) {
				// E.g. with _pos 280, free is 297 - 15 - 280 = 2, which is less than 5, so the
				// page ends.
				float free = _pageHeight - _footerHeight - _pos;
				if (free < _rowHeight) {
					return false;
				}

				if (!_isSubtotalDone) {
					if (!DrawSubtotal (g)) {
						return false;
					}
				}
				else {

					string customerName = (_invoiceView [_currentInvoice] ["company"] == DBNull.Value ? "" : _invoiceView [_currentInvoice] ["company"].ToString ());
					int customerNo = (_invoiceView [_currentInvoice] ["custNo"] == DBNull.Value ? -1 : Convert.ToInt32 (_invoiceView [_currentInvoice] ["custNo"]));

					// The customer changes when the number differs or the name differs other than
					// in case.
					if (!_previousCustomerName.ToLower ().Equals (customerName.ToLower ()) || _previousCustomerNo != customerNo) {
						if (_currentInvoice > 0) {
							// No subtotal is drawn before the first customer. If the subtotal does
							// not fit, it is marked pending; the next page draws it first and then
							// reads this row again to print the heading.
							if (!DrawSubtotal (g)) {
								_isSubtotalDone = false;
								return false;
							}
						}

						string customerTitle = "";
						// A number of -1 means none; the title is "123, Name" or just the name.
						if (customerNo != -1) {
							customerTitle = customerNo.ToString ();
							customerTitle += ", ";
						}
						customerTitle += customerName;
						g.DrawTextBox (customerTitle, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_customerPos, _pos, _customerWidth, _rowHeight));
						_previousCustomerName = customerName;
						_previousCustomerNo = customerNo;
						_pos += _rowHeight;
					}
					else {
						//tulostetaan avoimet laskut

						string invoiceNo = (_invoiceView [_currentInvoice] ["orderNo"] == DBNull.Value ? "" : _invoiceView [_currentInvoice] ["orderNo"].ToString ());
						string invoiceDate = (_invoiceView[_currentInvoice]["orderDate"] != DBNull.Value ? Convert.ToDateTime (_invoiceView[_currentInvoice] ["orderDate"]).ToString ("d.M.yyyy") : "");
						// The due date comes from batchDate, formatted like "5.3.2024".
						string dueDate = (_invoiceView[_currentInvoice]["batchDate"] == DBNull.Value ? "" : ((DateTime)_invoiceView [_currentInvoice] ["batchDate"]).ToString ("d.M.yyyy"));
						string totalAmount = (_invoiceView [_currentInvoice] ["totalSum"] == DBNull.Value ? "" : ((decimal)_invoiceView [_currentInvoice] ["totalSum"]).ToString ("#,###,###,###,###,##0.00", _ni));
						// Every invoice is counted as EUR, which is also the only key in the grand
						// total.
						string currency = "EUR";
						string overDue = "";

						if (_invoiceView[_currentInvoice]["batchDate"] != DBNull.Value)
						{
							DateTime dateTime = Convert.ToDateTime(_invoiceView[_currentInvoice]["batchDate"]);

							// Overdue days are shown only after the due date: due 1.3. and today
							// 11.3. gives "10"; on or before the due date the cell stays blank.
							if (DateTime.Today > dateTime)
							{
								TimeSpan time = DateTime.Today - dateTime;
								overDue = time.Days.ToString ();
							}
						}

						g.DrawTextBox (invoiceNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_invoiceNoPos, _pos, _invoiceNoWidth, _rowHeight));
						g.DrawTextBox (invoiceDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_datePos, _pos, _dateWidth, _rowHeight));
						g.DrawTextBox (dueDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_dueDatePos, _pos, _dueDateWidth, _rowHeight));
						g.DrawTextBox (overDue, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF (_overDuePos, _pos, _overDueWidth, _rowHeight));
						g.DrawTextBox (totalAmount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF (_notPaidAmountPos, _pos, _notPaidAmountWidth, _rowHeight));
						g.DrawTextBox (currency, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_currency2Pos, _pos, _currency2Width, _rowHeight));

						// A missing amount adds 0, so the customer still gets a subtotal line.
						AddToSubtotal (currency, (_invoiceView [_currentInvoice] ["totalSum"] == DBNull.Value ? 0 : (decimal)_invoiceView [_currentInvoice] ["totalSum"]));
						_pos += _rowHeight;
						_currentInvoice++;

						// After the last invoice, the last customer's subtotal is marked pending,
						// which keeps the loop running until it is drawn.
						if (_currentInvoice >= _invoiceView.Count) {
							_isSubtotalDone = false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Needs one row per currency plus one. At the top of a page it draws anyway, so a block
		/// taller than the free space cannot request new pages forever.
		/// </summary>
		protected bool DrawSubtotal (IGraphics g)
		{
			float free = _pageHeight - _footerHeight - _pos;
			if (free < _rowHeight * (_subTotal.Count + 1) && _pos != _rowStartPos) {
				return false;
			}
			if (_pos != _rowStartPos) {
				// A rule over the amount column only, placed 1 above the subtotal row and left out
				// at the top of a page.
				g.DrawLine (LineStyle.Solid, LineWeight.Light, Color.Black, _notPaidAmountPos, _pos - 1, 200, _pos - 1);
			}

			foreach (string key in _subTotal.Keys) {
				string subTotal = ((decimal)_subTotal [key]).ToString ("#,###,###,###,###,##0.00", _ni);
				g.DrawTextBox (subTotal, _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF (_notPaidAmountPos, _pos, _notPaidAmountWidth, _rowHeight));
				g.DrawTextBox (key.ToUpper (), _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_currency2Pos, _pos, _currency2Width, _rowHeight));
				_pos += _rowHeight;
			}		
			_isSubtotalDone = true;
			// Clearing here makes the next customer's subtotal start from zero.
			ClearSubtotal ();
			return true;
		}
		
		/// <summary>
		/// Like DrawSubtotal, but it leaves a blank row before a full-width rule and labels the
		/// first sum row "Yhteensä".
		/// </summary>
		protected bool DrawSums (IGraphics g)
		{
			float free = _pageHeight - _footerHeight - _pos;
			if (free < _rowHeight * (_sums.Count + 1) && _pos != _rowStartPos) {
				return false;
			}
			if (_pos != _rowStartPos) {
				_pos += _rowHeight;
				g.DrawLine (LineStyle.Solid, LineWeight.Light, Color.Black, 20, _pos - 1, 200, _pos - 1);
			}
			g.DrawTextBox ("Yhteensä", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (20, _pos, 60, _rowHeight));
			foreach (string key in _sums.Keys) {
				decimal sum = (decimal)_sums [key];
				g.DrawTextBox (sum.ToString ("#,###,###,###,###,##0.00", _ni), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF (_notPaidAmountPos, _pos, _notPaidAmountWidth, _rowHeight));
				g.DrawTextBox (key, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF (_currency2Pos, _pos, _currency2Width, _rowHeight));
				_pos += _rowHeight;
			}
			
			return true;
		}

		/// <summary>
		/// Lowercasing merges codes that differ only in case; e.g. invoices of 100 and 50 in "EUR"
		/// give "eur" = 150.
		/// </summary>
		private void AddToSubtotal (string currencyCode, decimal amount)
		{
			if (_subTotal == null) {
				_subTotal = new SortedList ();
			}

			currencyCode = currencyCode.ToLower ();
						
			if (_subTotal.ContainsKey (currencyCode)) {
				decimal existingAmount = (decimal)_subTotal [currencyCode];
				existingAmount += amount;
				_subTotal [currencyCode] = existingAmount;
			}
			else {
				_subTotal.Add (currencyCode, amount);
			}
		}

		/// <summary>
		/// Does nothing when no invoice has created the list yet.
		/// </summary>
		private void ClearSubtotal ()
		{
			if (_subTotal != null) {
				_subTotal.Clear ();
			}
		}

		/// <summary>
		/// Adds up the totalSum of every filtered row, skipping missing values: rows of 100, null
		/// and 50 give EUR 150.
		/// </summary>
		private void CreateSums ()
		{
			_sums = new SortedList ();

			decimal eurSum = 0;
			foreach (DataRowView rowView in _invoiceView) {
				if (rowView ["totalSum"] != DBNull.Value) {
					eurSum += Convert.ToDecimal (rowView ["totalSum"]);
				}
			}
			_sums.Add ("EUR", eurSum);
		}
	}
}
