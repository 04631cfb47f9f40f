/*
 * Lays out and draws a one-page request to pay for a single sales order, using the Report hooks
 * BeginPrint, DrawPage and EndPrint. BeginPrint must run before any drawing: it builds the number
 * format, loads the logo, filters the sales orders to this request's order and installs the client
 * fonts. DrawPage then draws a fixed sequence: header and info grid, optional note, column
 * headings, one data row, the total and the footer, with an optional bank transfer form at the
 * page bottom. The body steps share the vertical cursor _pos, and almost every step reads
 * _salesOrder[0] and settings row 0 of the client. EndPrint releases the logo image.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	public abstract class AbstractRequestToPay : Report
	{
		/// <summary>
		/// -1 means no request is set; BeginPrint then filters on orderNo = -1, which finds a row
		/// only if an order has that number, and every later read of _salesOrder[0] depends on that
		/// row existing.
		/// </summary>
		protected int _salesOrderNo = -1;

        /// <summary>
        /// Writable copy of the installed UI culture's number format, with its separators taken
        /// from text items; every amount on the page is formatted with it.
        /// </summary>
        protected NumberFormatInfo _ni;
        /// <summary>
        /// Prefix added to every text item key, e.g. with "x." the title key becomes "x.title";
        /// empty by default, so keys are used as written.
        /// </summary>
        protected string _textItemBase = "";

		/// <summary>
		/// Starting fonts. SetFonts, run at the end of BeginPrint, replaces the grid title, row
		/// header, basic, grid, bank transfer, row, small basic and VAT sum fonts, so only the
		/// others keep these values while drawing.
		/// </summary>
		protected Font _titleFont = new Font("Arial", 16);
		protected Font _smallBasicFont = new Font("Arial", 7);
		protected Font _basicFont = new Font("Arial", 10);
		protected Font _gridTitleFont = new Font("Arial", 6);
		protected Font _gridFont = new Font("Arial", 10);
		protected Font _deliveryAddressFont = new Font("Arial", 7);
		protected Font _rowHeaderFont = new Font("Arial", 6);
		protected Font _rowFont = new Font("Arial", 8);
		protected Font _vatSumFont = new Font("Arial", 6);
		protected Font _footerFont = new Font("Arial", 6);
		protected Font _sellerNameFont = new Font("Arial", 12);
		protected Font _sellerAddressFont = new Font("Arial", 7);
        protected Font _bankTransferFont = new Font("Arial", 10);

		/// <summary>
		/// Vertical layout: _headerHeight is the bottom edge of the header grid (16.67 + 41.67),
		/// _rowStartPos is the top of the note or table, and the footer rule is drawn at
		/// _pageHeight - _footerHeight, which is 277 by default.
		/// </summary>
		protected float _pageHeight = 297;
		protected float _headerHeight = 58.333333f;
		protected float _lineHeight = 5;
		protected float _footerHeight = 20;
		protected float _rowStartPos = 75f;


		/// <summary>
		/// Column x positions and widths for the headings and the data row; each column ends 1
		/// before the next one starts, e.g. 20 + 24 = 44 before 45, and the last one ends at 199
		/// inside the 20 to 200 rule.
		/// </summary>
		protected float _invoiceNoPos = 20;
		protected float _invoiceNoWidth = 24;

		protected float _referenceNoPos = 45;
		protected float _referenceNoWidth = 54;

		protected float _invoiceDatePos = 100;
		protected float _invoiceDateWidth = 24;

		protected float _dueDatePos = 125;
		protected float _dueDateWidth = 24;

		protected float _totalAmountPos = 150;
		protected float _totalAmountWidth = 24;

		protected float _amountPos = 175;
		protected float _amountWidth = 24;


		/// <summary>
		/// Running vertical cursor for the body: DrawNote sets it, then DrawInvoiceInfo, DrawRow
		/// and DrawSum each advance it, so they must run in that order.
		/// </summary>
		protected float _pos;

		/// <summary>
		/// Sales orders filtered in BeginPrint to this request's order; the drawing code reads only
		/// its first row.
		/// </summary>
		protected DataView _salesOrder = null;
		protected DsRequestToPay.RequestToPayRow _requestToPay = null;
		/// <summary>
		/// Loaded in BeginPrint and disposed in EndPrint; when null, the header prints the seller's
		/// name and address instead.
		/// </summary>
		protected Image _logo = null;
        /// <summary>
        /// _printBankTransfer should change only through PrintBankTransfer, so that _footerHeight
        /// stays in step with it.
        /// </summary>
        protected bool _printBankTransfer = false;
        protected bool _printBarcode = false;

        public bool PrintBarcode
        {
            get { return _printBarcode; }
            set { _printBarcode = value; }
        }

		/// <summary>
		/// Setting the row also sets _salesOrderNo from its OrderNo, or back to -1 for null, so the
		/// two never disagree.
		/// </summary>
		public DsRequestToPay.RequestToPayRow RequestToPay
		{
			get { return _requestToPay; }
			set {  
				_requestToPay = value; 
				if (_requestToPay != null)
					_salesOrderNo = this._requestToPay.OrderNo;
				else
					_salesOrderNo = -1;
			}
		}

        /// <summary>
        /// Text lookup indexed by a key and a default string; it must be assigned before
        /// BeginPrint, because the number format and every draw step read it.
        /// </summary>
        protected TextItems _ti;

        public TextItems TI
        {
            get { return _ti; }
            set { _ti = value; }
        }

        /// <summary>
        /// Switching on adds 101.6 to _footerHeight to make room for the form, and switching off
        /// removes it; setting the same value twice changes nothing. Example: 20 becomes 121.6, so
        /// the footer rule moves from 277 to 175.4 and the footer text ends at 190.4, above the
        /// dotted line at 195.4.
        /// </summary>
        protected bool PrintBankTransfer
        {
            get { return _printBankTransfer; }
            set 
            {
                if (_printBankTransfer == false && value != false)
                    _footerHeight += 101.6f;
                else if (_printBankTransfer && value == false)
                    _footerHeight -= 101.6f;

                _printBankTransfer = value;
            }
        }

        public void SetData(DsRequestToPay.RequestToPayRow requestToPay)
		{
			// Through the RequestToPay setter, so BeginPrint filters on this row's order.
			RequestToPay = requestToPay;
		}


		/// <summary>
		/// Bold variants of several fonts. If this runs before BeginPrint, SetFonts afterwards
		/// overwrites the grid, row, basic, small basic and bank transfer fonts, so only the title,
		/// delivery address, seller name and seller address fonts keep the bold style here.
		/// </summary>
		protected void InitializeFonts()
		{
            _titleFont              = new Font("Arial", 12, FontStyle.Bold);
            _gridFont               = new Font("Arial", 10, FontStyle.Bold);
            _deliveryAddressFont    = new Font("Arial", 7, FontStyle.Bold);
            _rowFont                = new Font("Arial", 8, FontStyle.Bold);
            _basicFont              = new Font("Arial", 10, FontStyle.Bold);
            _smallBasicFont         = new Font("Arial", 7, FontStyle.Bold);
            _sellerNameFont         = new Font("Arial", 12, FontStyle.Bold);
            _sellerAddressFont      = new Font("Arial", 7, FontStyle.Bold);
            _bankTransferFont       = new Font("Arial", 10, FontStyle.Bold);
		}

		//*********************
		//
		// The printing format 
		// 
		//*********************
		protected override void BeginPrint()
		{
			// Clone gives a writable copy, so changing the separators below leaves the shared
			// culture object untouched.
			CultureInfo cultureInfo = System.Globalization.CultureInfo.InstalledUICulture;
			_ni = (System.Globalization.NumberFormatInfo)cultureInfo.NumberFormat.Clone();

            // With the defaults, '.' for decimals and no group separator, 1234567.5 prints as
            // 1234567.50; with numbergroupseparator set to a space it prints 1 234 567.50, using
            // group sizes from the installed culture.
            _ni.NumberDecimalSeparator = TI[_textItemBase + "decimalseparator", "."];
            _ni.NumberGroupSeparator = TI[_textItemBase + "numbergroupseparator", ""];
	

			// Get logo from the client
			if (!Client.GetInstance().Settings.Settings[0].IslogoNull())
			{
				// The MemoryStream stays open because GDI+ needs the source stream for as long as
				// the Image is used; EndPrint disposes the Image.
				_logo = Image.FromStream(new MemoryStream(Client.GetInstance().Settings.Settings[0].logo));
			}
			else
			{
				_logo = null;
			}

			// Fetch all the necessary data for the report
			_salesOrder = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
			// Requires SetData or RequestToPay first; otherwise the filter uses -1.
			_salesOrder.RowFilter = "orderNo = " + this._salesOrderNo;

			// Resets the cursor for each print run; DrawNote sets it again before the body is
			// drawn.
			_pos = _rowStartPos;

			// Runs last, so the client's shared fonts override the field defaults and any
			// InitializeFonts result.
			SetFonts();
		}

		/// <summary>
		/// Releases the logo loaded in BeginPrint; a null logo is skipped.
		/// </summary>
		protected override void EndPrint()
		{
			if (_logo != null)
				_logo.Dispose();
		}

		/// <summary>
		/// The steps share _pos, so their order sets the layout: the note pushes the table down,
		/// the headings decide where the data row goes, and the total sits one blank line below
		/// that row. Header and footer use fixed positions.
		/// </summary>
		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
			// Print header
			DrawHeader(graphics);
			
			DrawNote(graphics);

			DrawInvoiceInfo(graphics);

			DrawRow(graphics);

			DrawSum(graphics);

			// Print footer
			DrawFooter(graphics);

			// The whole document always fits on one page, which matches the fixed "1(1)" page
			// number printed in the header.
			hasMorePages = false;
		}

		protected void DrawHeader(IGraphics g)
		{
			// Print logo or company information
			if (_logo != null)
			{
				// The logo takes an 80 × 20 box at the top left; without a logo, the company name
				// and address fill about the same area in two boxes, each 10 high.
				g.DrawImage(_logo, new RectangleF(22, 12.5f, 80, 20));
			}
			else
			{
				// Print seller's identification
				string company = Client.GetInstance().Settings.Settings[0].company;
				string person = Client.GetInstance().Settings.Settings[0].person;
				string address = Client.GetInstance().Settings.Settings[0].address;
				string postcode = Client.GetInstance().Settings.Settings[0].postcode;
				string city = Client.GetInstance().Settings.Settings[0].city;
	
				// Builds "address, postcode city"; e.g. address A, postcode P and city C give "A,
				// P C".
				address = address + ", ";
					
				address = address + postcode;

				address = address + " ";
		
				address = address + city;

                g.DrawTextBox(company, this._sellerNameFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(22, 12.5f, 90, 10));

				// A person, when given, becomes the first line under the company name.
				if (!person.Equals(""))
				{
					address = person + "\n" + address;
				}

                g.DrawTextBox(address, this._sellerAddressFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 22.5f, 90, 10));
			}
            // Print buyer's identification
            g.DrawTextBox(GetBuyerAddress(), this._basicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 37.5f, 90, 32.5f));
						
			// With the default text, No 3 gives "3. REQUEST TO PAY"; No 1 or a null No leaves the
			// title plain.
			string title = TI[this._textItemBase + "title", "REQUEST TO PAY"];

			if (!this._requestToPay.IsNoNull() && this._requestToPay.No > 1)
				title = this._requestToPay.No.ToString() + ". " + title;

            g.DrawTextBox(title, this._titleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(110, 10, 60, 10));

			// Print header grid
			DrawHeaderGrid(g);

			// Print page number
			g.DrawTextBox("1(1)", this._basicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 10, 30, 10));
		}

		/// <summary>
		/// Draws a 90-wide box with five rows from y 16.67 to 58.33. Each row is 8.33 high, with
		/// rules at 25, 33.33, 41.67 and 50. Every cell has a caption in _gridTitleFont at its top
		/// and a value aligned to its bottom edge.
		/// </summary>
		protected void DrawHeaderGrid(IGraphics g)
		{
			float smallGridHeight = 8.333333f;
			// 50 minus one small row is 41.67, so the grid's top edge is 58.33 - 41.67 = 16.67.
			float bigGridHeight = 50 - smallGridHeight;


            g.DrawRectangle(LineStyle.Solid, LineWeight.Thin, Color.Black, new RectangleF(110, this._headerHeight - bigGridHeight, 90, bigGridHeight));

            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 110, this._headerHeight - 4 * smallGridHeight, 200, this._headerHeight - 4 * smallGridHeight);
            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 110, this._headerHeight - 3 * smallGridHeight, 200, this._headerHeight - 3 * smallGridHeight);
            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 110, this._headerHeight - 2 * smallGridHeight, 200, this._headerHeight - 2 * smallGridHeight);
            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 110, this._headerHeight - 1 * smallGridHeight, 200, this._headerHeight - 1 * smallGridHeight);

            // Divider at x 155 for row one only, from 16.67 to 25.
            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 155, this._headerHeight - bigGridHeight, 155, this._headerHeight - bigGridHeight + smallGridHeight);
            // Divider for rows three to five, from 33.33 to 58.33; row two stays one wide cell for
            // the buyer reference.
            g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 155, this._headerHeight, 155, this._headerHeight - 3 * smallGridHeight);

            g.DrawTextBox(TI[this._textItemBase + "requesttopaydate", "Date"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, this._headerHeight - bigGridHeight, 40, 4));
            g.DrawTextBox(TI[this._textItemBase + "invoiceno", "Invoice no"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, this._headerHeight - bigGridHeight, 40, 4));

            g.DrawTextBox(TI[this._textItemBase + "buyerreference", "Buyer reference"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, this._headerHeight - bigGridHeight + smallGridHeight, 40, 4));

            g.DrawTextBox(TI[this._textItemBase + "customerno", "Customer no"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, this._headerHeight - bigGridHeight + 2 * smallGridHeight, 40, 4));
            g.DrawTextBox(TI[this._textItemBase + "sellerreference", "Seller reference"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, this._headerHeight - bigGridHeight + 2 * smallGridHeight, 40, 4));

            g.DrawTextBox(TI[this._textItemBase + "termofpayment", "Term of payment"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, this._headerHeight - bigGridHeight + 3 * smallGridHeight, 40, 4));
            g.DrawTextBox(TI[this._textItemBase + "duedate", "Due date"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, this._headerHeight - bigGridHeight + 3 * smallGridHeight, 40, 4));

            g.DrawTextBox(TI[this._textItemBase + "noticetime", "Notice time"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, this._headerHeight - bigGridHeight + 4 * smallGridHeight, 40, 4));
            g.DrawTextBox(TI[this._textItemBase + "overduefinepercent", "Over due fine percent"], this._gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, this._headerHeight - bigGridHeight + 4 * smallGridHeight, 40, 4));

            // A null date prints as an empty cell; the pattern comes from the dateformula text
            // item.
            string requestToPayDate = ((!this._requestToPay.IsRequestToPayDateNull())) ? this._requestToPay.RequestToPayDate.ToString(TI[this._textItemBase + "dateformula", "yyyy-MM-dd"]) : "";

            g.DrawTextBox(requestToPayDate, this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, this._headerHeight - bigGridHeight, 27, smallGridHeight));


            // Each value is read from a column of the first filtered order; DBNull becomes an
            // empty string, so the cell is left blank.
            string orderNo = (this._salesOrder[0]["orderNo"] == System.DBNull.Value) ? "" : this._salesOrder[0]["orderNo"].ToString();

            g.DrawTextBox(orderNo, this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, this._headerHeight - bigGridHeight, 42, smallGridHeight));


            string customerReference = (this._salesOrder[0]["customerReference"] == System.DBNull.Value) ? "" : this._salesOrder[0]["customerReference"].ToString();

            // Long references switch to the 7 pt font so they fit the 84 mm cell. The threshold is
            // 40 characters here because this cell has no right-hand neighbour, and 20 characters
            // in the other cells.
            g.DrawTextBox(customerReference, customerReference.Length > 40 ? this._smallBasicFont : this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, this._headerHeight - bigGridHeight + smallGridHeight, 84, smallGridHeight));


            string custNo = (this._salesOrder[0]["custNo"] == System.DBNull.Value) ? "" : this._salesOrder[0]["custNo"].ToString();

            g.DrawTextBox(custNo, this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, this._headerHeight - bigGridHeight + 2 * smallGridHeight, 42, smallGridHeight));


            string sellerReference = (this._salesOrder[0]["reference"] == System.DBNull.Value) ? "" : this._salesOrder[0]["reference"].ToString();

            g.DrawTextBox(sellerReference, sellerReference.Length > 20 ? this._smallBasicFont : this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, this._headerHeight - bigGridHeight + 2 * smallGridHeight, 42, smallGridHeight));


            // Payment term and due date come from text items, not order data; both default to
            // IMMEDIATELY, and the bank transfer form repeats duedate_value.
            string terms = (TI[this._textItemBase + "termofpayment_value", "IMMEDIATELY"]);

            g.DrawTextBox(terms, terms.Length > 20 ? this._smallBasicFont : this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, this._headerHeight - bigGridHeight + 3 * smallGridHeight, 42, smallGridHeight));


            string dueDate = (TI[this._textItemBase + "duedate_value", "IMMEDIATELY"]);

            g.DrawTextBox(dueDate, dueDate.Length > 20 ? this._smallBasicFont : this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, this._headerHeight - bigGridHeight + 3 * smallGridHeight, 42, smallGridHeight));


            string noticeTime = (this._salesOrder[0]["remarkTime"] == System.DBNull.Value) ? "" : this._salesOrder[0]["remarkTime"].ToString();

            g.DrawTextBox(noticeTime, noticeTime.Length > 20 ? this._smallBasicFont : this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, this._headerHeight - bigGridHeight + 4 * smallGridHeight, 42, smallGridHeight));

            // Penal interest is printed as stored, without the 20-character font switch used by
            // the cells next to it.
            string penalInterest = (this._salesOrder[0]["penalInterest"] == System.DBNull.Value) ? "" : this._salesOrder[0]["penalInterest"].ToString();

            g.DrawTextBox(penalInterest, this._gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, this._headerHeight - bigGridHeight + 4 * smallGridHeight, 42, smallGridHeight));

		}

        /// <summary>
        /// Draws an optional boxed note from the request's remark column. Its height is the text
        /// height measured at width 176, plus 3. E.g. a text 10 high gives a box from 75 to 88 and
        /// sets _pos to 93, leaving a gap of 5 before the column headings. Without a remark, _pos
        /// stays at 75.
        /// </summary>
        protected void DrawNote(IGraphics g)
        {
            float rowHeight = 0;
            object remark = _requestToPay["remark"];

            if (remark != System.DBNull.Value)
            {
                rowHeight = g.MeasureTextBoxHeight(remark.ToString(), this._gridFont, HAlign.Left, 176) + 3;
                g.DrawRectangle(LineStyle.Solid, LineWeight.Thin, Color.Black, new RectangleF(20, _rowStartPos, 180, rowHeight));
                g.DrawTextBox(remark.ToString(), this._gridFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(22, _rowStartPos, 176, rowHeight));
				this._pos = _rowStartPos + rowHeight + 5;
            }
            else
            {
				this._pos = _rowStartPos;
            }
        }


        /// <summary>
        /// Prints the single data row under the headings. orderDate and batchDate are cast straight
        /// to DateTime, so both must be non-null; the invoice number and reference use ToString,
        /// which turns DBNull into an empty string.
        /// </summary>
        private void DrawRow(IGraphics g)
		{
			
			
			string invoiceNo = this._salesOrder[0]["orderNo"].ToString();

			string referenceNo = this._salesOrder[0]["referenceNo"].ToString();

			string invoiceDate, dueDate;
			DateTime orderDate = (DateTime)this._salesOrder[0]["orderDate"];
			
                invoiceDate = orderDate.ToString(TI[this._textItemBase + "dateformula", "yyyy-MM-dd"]);

                // The due date column shows the order's batchDate, in the same format as the
                // invoice date.
                dueDate = ((DateTime)this._salesOrder[0]["batchDate"]).ToString(TI[this._textItemBase + "dateformula", "yyyy-MM-dd"]);
		

			g.DrawTextBox(invoiceNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_invoiceNoPos, this._pos, _invoiceNoWidth, _lineHeight));

			g.DrawTextBox(referenceNo, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_referenceNoPos, this._pos, _referenceNoWidth, _lineHeight));

			
			g.DrawTextBox(invoiceDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_invoiceDatePos, this._pos, _invoiceDateWidth, _lineHeight));

			g.DrawTextBox(dueDate, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_dueDatePos, this._pos, _dueDateWidth, _lineHeight));

            // The Total Amount column shows the order's totalSum, and the last column shows this
            // request's own Amount; both are right-aligned under right-aligned headings.
            g.DrawTextBox(GetTotalAmount().ToString("#,###,###,###,###,##0.00", this._ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_totalAmountPos, this._pos, _totalAmountWidth, _lineHeight));

            g.DrawTextBox(this._requestToPay.Amount.ToString("#,###,###,###,###,##0.00", this._ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, this._pos, _amountWidth, _lineHeight));

			// Advances one line height (5), so DrawSum starts below this row.
			this._pos += _lineHeight;
		}

        /// <summary>
        /// Moves down one more line first, which leaves a blank line between the row and the total.
        /// The total is the request's Amount, not the order's totalSum, and its label is text item
        /// rows_totalamount plus the currency, e.g. "Total EUR".
        /// </summary>
        private void DrawSum(IGraphics g)
        {
            this._pos += this._lineHeight;

            g.DrawTextBox(TI[_textItemBase + "rows_totalamount", "Total"] + " " + GetCurrency(), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(135, this._pos, 40, _lineHeight));

            g.DrawTextBox(this._requestToPay.Amount.ToString("#,###,###,###,###,##0.00", this._ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, this._pos, _amountWidth, _lineHeight));
        }

		/// <summary>
		/// Column headings. Each label is measured at its own column width in _rowHeaderFont, and
		/// the tallest, but at least _lineHeight, becomes the shared height, so all labels sit on
		/// one bottom line. E.g. if the tallest label measures 7, all six boxes are 7 high, the
		/// rule is drawn 7 below the start and the data row begins 2 below the rule.
		/// </summary>
		protected void DrawInvoiceInfo(IGraphics g)
		{
			// Resolve max height
			float maxHeight = this._lineHeight;
			float labelHeight = 0;

			string txtInvoiceNo = this.TI[this._textItemBase + "invoiceno", "Invoice No"];
			string txtReferenceNo = this.TI[this._textItemBase + "referenceno", "Reference No"];
			string txtInvoiceDate = this.TI[this._textItemBase + "invoicedate", "Date"];
			string txtDueDate = this.TI[this._textItemBase + "duedate", "Due Date"];
			string txtTotalAmount = this.TI[this._textItemBase + "totalamount", "Total Amount"] + " " + GetCurrency();
			string txtAmount = this.TI[this._textItemBase + "amount", "Amount"] + " " + GetCurrency();


			labelHeight = g.MeasureTextBoxHeight(txtInvoiceNo, this._rowHeaderFont, HAlign.Left, _invoiceNoWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;

			labelHeight = g.MeasureTextBoxHeight(txtReferenceNo, this._rowHeaderFont, HAlign.Left, _referenceNoWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;

			labelHeight = g.MeasureTextBoxHeight(txtInvoiceDate, this._rowHeaderFont, HAlign.Left, _invoiceDateWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;

			labelHeight = g.MeasureTextBoxHeight(txtDueDate, this._rowHeaderFont, HAlign.Left, _dueDateWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;

			labelHeight = g.MeasureTextBoxHeight(txtTotalAmount, this._rowHeaderFont, HAlign.Left, _totalAmountWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;

			labelHeight = g.MeasureTextBoxHeight(txtAmount, this._rowHeaderFont, HAlign.Left, _amountWidth);
			if (labelHeight > maxHeight)
				maxHeight = labelHeight;


			g.DrawTextBox(txtInvoiceNo, this._rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_invoiceNoPos, this._pos, _invoiceNoWidth, maxHeight));

			g.DrawTextBox(txtReferenceNo, this._rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_referenceNoPos, this._pos, _referenceNoWidth, maxHeight));

			g.DrawTextBox(txtInvoiceDate, this._rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_invoiceDatePos, this._pos, _invoiceDateWidth, maxHeight));

			g.DrawTextBox(txtDueDate, this._rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_dueDatePos, this._pos, _dueDateWidth, maxHeight));

			// The amount headings are right-aligned to line up with the right-aligned amounts in
			// DrawRow.
			g.DrawTextBox(txtTotalAmount, this._rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_totalAmountPos, this._pos, _totalAmountWidth, maxHeight));

			g.DrawTextBox(txtAmount, this._rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, this._pos, _amountWidth, maxHeight));

			this._pos += maxHeight;

			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, this._pos, 200, this._pos);
            
			// Leaves a gap of 2 between the rule and the data row.
			this._pos += 2f;
		}


		/// <summary>
		/// Draws the footer rule at _pageHeight - _footerHeight, then three columns 59 wide, each
		/// with four settings lines, starting 1 below the rule. When PrintBankTransfer is on,
		/// _footerHeight includes the form's height, so this block sits above the form.
		/// </summary>
		protected void DrawFooter(IGraphics g)
		{
            // Uses the client's footer font, not _footerFont.
            Font f = Client.GetInstance().FooterFont;
			float pos = this._pageHeight - this._footerHeight;

			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, pos, 200, pos);


			// The lines are joined with newlines, so an empty or null setting still adds its line
			// break and the block keeps four lines.
			string left = Client.GetInstance().Settings.Settings[0].left1;
			left += "\n" + Client.GetInstance().Settings.Settings[0].left2;
			left += "\n" + Client.GetInstance().Settings.Settings[0].left3;
			left += "\n" + Client.GetInstance().Settings.Settings[0].left4;

			string middle = Client.GetInstance().Settings.Settings[0].middle1;
			middle += "\n" + Client.GetInstance().Settings.Settings[0].middle2;
			middle += "\n" + Client.GetInstance().Settings.Settings[0].middle3;
			middle += "\n" + Client.GetInstance().Settings.Settings[0].middle4;

			string right = Client.GetInstance().Settings.Settings[0].right1;
			right += "\n" + Client.GetInstance().Settings.Settings[0].right2;
			right += "\n" + Client.GetInstance().Settings.Settings[0].right3;
			right += "\n" + Client.GetInstance().Settings.Settings[0].right4;


            g.DrawTextBox(left, f, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, pos + 1, 59, 14));
            g.DrawTextBox(middle, f, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(80, pos + 1, 59, 14));
            g.DrawTextBox(right, f, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(140, pos + 1, 59, 14));

            if (this.PrintBankTransfer)
                DrawBankTransfer(g);
		}

        /// <summary>
        /// Fills in the form drawn by DrawBankTransferGrid. Every position is measured up from
        /// _pageHeight, so the form stays anchored to the page bottom.
        /// </summary>
        protected void DrawBankTransfer(IGraphics g)
        {
            DrawBankTransferGrid(g);
        
            // Seller's name and address
            string seller = Client.GetInstance().Settings.Settings[0].company;

            string referenceNo = (this._salesOrder[0]["referenceNo"] == System.DBNull.Value) ? "" : this._salesOrder[0]["referenceNo"].ToString();
            // The remark shows the invoice number only when there is no reference number; e.g. no
            // reference and order 1234 give the banktransfer_remark text followed by ": 1234".
            // With a reference, the remark box stays empty.
            string remark = referenceNo.Length > 0 ? "" : TI[this._textItemBase + "banktransfer_remark", "Lasku"] + ": " + this._salesOrder[0]["orderNo"].ToString();

            g.DrawTextBox(seller, this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(23, this._pageHeight - 84.8f, 87, 14.8f));

            // Buyer's name and address
            g.DrawTextBox(GetBuyerAddress(), this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(23, this._pageHeight - 68, 87, 25));

            // Remarks
            g.DrawTextBox(remark, this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(115, this._pageHeight - 80, 88, 35));

            // Reference nubmer
            g.DrawTextBox(referenceNo, this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, this._pageHeight - 44.5f, 77, 8.5f));

            // Due date
            g.DrawTextBox(this.TI[this._textItemBase + "duedate_value", "IMMEDIATELY"], this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, this._pageHeight - 36, 36, 8.5f));

            // Value and currency
            g.DrawTextBox(this._requestToPay.Amount.ToString("#,###,###,###,###,##0.00", this._ni), this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(173, this._pageHeight - 36, 30, 8.5f));

            // IBAN
            g.DrawTextBox(GetIbans(), this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(35, this._pageHeight - 100, 70, 15.2f));

            // BIC
            g.DrawTextBox(GetBics(), this._bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, this._pageHeight - 100, 70, 15.2f));

            // Barcode
            if (this._printBarcode)
            {
                // Any exception while building or drawing the barcode is caught, so the rest of
                // the page still prints without it.
                try
                {
                    DrawBarcode(g);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws the fixed parts of the form: the side image first, then the rules and printed
        /// captions. The dotted rule at _pageHeight - 101.6 spans the full width of 210 and matches
        /// the 101.6 that PrintBankTransfer adds to the footer height.
        /// </summary>
        protected void DrawBankTransferGrid(IGraphics g)
        {
            DrawBankTransferText(g);
        
            // These fonts are created for each call and disposed at the end, after their last use.
            Font tinyFont = new Font("Arial", 6);
            Font smallFont = new Font("Arial", 7);
            Font codeFont = new Font("Arial", 6, FontStyle.Bold);

            // Box 1
            g.DrawLine(LineStyle.Dotted, LineWeight.Normal, Color.Black, 0, this._pageHeight - 101.6f, 210, this._pageHeight - 101.6f);

            // Box 2 (Barcode/IBAN/BIC)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 4, this._pageHeight - 84.8f, 203, this._pageHeight - 84.8f);
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 4, this._pageHeight - 70, 111.4f, this._pageHeight - 70);
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 20, this._pageHeight - 100, 20, this._pageHeight - 70);

            // Box 3 (IBAN)
            g.DrawLine(LineStyle.Solid, LineWeight.Normal, Color.Black, 20, this._pageHeight - 36, 20, this._pageHeight - 27.5f);
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 163, this._pageHeight - 36, 163, this._pageHeight - 27.5f);

            // Box 3 (BIC)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 123, this._pageHeight - 44.5f, 123, this._pageHeight - 27.5f);


            // Box 4 (Payer's bank)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 111.4f, this._pageHeight - 100, 111.4f, this._pageHeight - 27.5f);


            // Box 5 (Accept)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 111.4f, this._pageHeight - 44.5f, 203, this._pageHeight - 44.5f);
            // Box 5 (Debit account)
            g.DrawLine(LineStyle.Solid, LineWeight.Normal, Color.Black, 20, this._pageHeight - 40.2f, 111.4f, this._pageHeight - 40.2f);
            // Box 5 (Due date, amount)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 4, this._pageHeight - 36, 203, this._pageHeight - 36);
            // Box 5 (Remarks)
            g.DrawLine(LineStyle.Solid, LineWeight.Thick, Color.Black, 4, this._pageHeight - 27.5f, 203, this._pageHeight - 27.5f);




            // Texts on the left side of the border
            string text = "Saajan\ntilinumero\nMottagarens\nkontonummer";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(0, this._pageHeight - 98, 19.5f, 15));

            text = "IBAN";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, this._pageHeight - 100, 12, 5));


            text = "BIC";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(113.4f, this._pageHeight - 100, 12, 5));


            text = "Saaja\nMottagare";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(0, this._pageHeight - 82.8f, 19.5f, 13));


            text = "Maksajan\nnimi ja\nosoite\nBetalarens\nnamn och\nadress";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(0, this._pageHeight - 68, 19.5f, 20));


            text = "Alle-\nkirjoitus\nUnderskrift";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(0, this._pageHeight - 50.2f, 19.5f, 10));


            text = "Tililtä nro\nFrån konto nr";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Right, VAlign.Center, new RectangleF(0, this._pageHeight - 36, 19.5f, 8.5f));


            text = "Viitenro\nRef.nr";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(112, this._pageHeight - 44.5f, 11, 8.5f));


            text = "Eräpäivä\nFörf.dag";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(112, this._pageHeight - 36, 11, 8.5f));


            text = "Euro";
            g.DrawTextBox(text, smallFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(164, this._pageHeight - 35, 11, 8.5f));



            // Notification texts

            text = "Maksu välitetään saajalle maksujenvälityksen ehtojen\nmukaisesti ja vain maksajan ilmoittaman tilinumeron\nperusteella.";
            g.DrawTextBox(text, tinyFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(149, this._pageHeight - 24, 54, 8));

            text = "Betalningen förmedlas till mottagaren enligt villkoren\nför betalningsförmedling och endast till det\nkontonummer som betalaren angivit.";
            g.DrawTextBox(text, tinyFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(149, this._pageHeight - 16, 54, 8));



            // Bank text
            text = "PANKKI  BANKEN";
            g.DrawTextBox(text, codeFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(173, this._pageHeight - 8, 30, 3));
        
            tinyFont.Dispose();
            smallFont.Dispose();
            codeFont.Dispose();
        }


        /// <summary>
        /// Reads the image embedded under its full manifest resource name; if the resource is
        /// absent, nothing is drawn. Otherwise the image is placed in a 3 × 34 strip at x 4, from
        /// page-70 to page-36, then disposed, and the stream is closed.
        /// </summary>
        protected void DrawBankTransferText(IGraphics g)
        {
            System.IO.Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                    "dravevel.images.tilisiirto.tif");

            if (str != null)
            {
                Image img = Image.FromStream(str);
                if (img != null)
                {
                    g.DrawImage(img, new RectangleF(4, this._pageHeight - 70, 3, 34));
                    img.Dispose();
                }

                img = null;
                str.Close();
                str = null;
            }
        }

        /// <summary>
        /// Skips the barcode when the order's reference number is null or empty. Otherwise the
        /// first filtered order row goes to the barcode builder, and the resulting image is scaled
        /// into a 100 × 11 box near the page bottom.
        /// </summary>
        protected void DrawBarcode(IGraphics g)
        {
            if (this._salesOrder[0]["referenceNo"] == System.DBNull.Value || this._salesOrder[0]["referenceNo"].ToString().Equals(""))
            {
                return;
            }

            g.DrawImage(Reports.Instance.CreateBarcodeImage((DsSalesOrder.SalesOrderRow)_salesOrder[0].Row, 3000, 237), new RectangleF(25, this._pageHeight - 15, 100, 11));
        }


        /// <summary>
        /// Builds up to four lines from the order: company, person, address, then "postcode city",
        /// or the city alone when the postcode is null. Trailing newlines are trimmed, so only null
        /// columns drop out; e.g. company A, address B, postcode P and city C give "A\nB\nP C", and
        /// all nulls give an empty string.
        /// </summary>
        protected string GetBuyerAddress()
        {
            string address = "";    // Note containes '\n'

            if (this._salesOrder[0]["company"] != System.DBNull.Value)
            {
                address += this._salesOrder[0]["company"] + "\n";
            }

            if (this._salesOrder[0]["person"] != System.DBNull.Value)
            {
                address += this._salesOrder[0]["person"] + "\n";
            }

            if (this._salesOrder[0]["address"] != System.DBNull.Value)
            {
                address += this._salesOrder[0]["address"] + "\n";
            }

            if (this._salesOrder[0]["postcode"] != System.DBNull.Value)
            {
                address += this._salesOrder[0]["postcode"] + " ";

                if (this._salesOrder[0]["city"] != System.DBNull.Value)
                {
                    address += this._salesOrder[0]["city"];
                }

                address += "\n";
            }
            else if (this._salesOrder[0]["city"] != System.DBNull.Value)
            {
                address += this._salesOrder[0]["city"] + "\n";
            }

            return address.TrimEnd("\n".ToCharArray());
        }

        /// <summary>
        /// Collects up to three account numbers from settings row 0, one per line. The first line
        /// is always FormatIban(iban1), even when iban1 is null; the second and third appear only
        /// when non-empty.
        /// </summary>
        protected string GetIbans()
        {
            string iban = "";
            string iban1 = Client.GetInstance().Settings.Settings[0].Isiban1Null() ? "" : Client.GetInstance().Settings.Settings[0].iban1;
            string iban2 = Client.GetInstance().Settings.Settings[0].Isiban2Null() ? "" : Client.GetInstance().Settings.Settings[0].iban2;
            string iban3 = Client.GetInstance().Settings.Settings[0].Isiban3Null() ? "" : Client.GetInstance().Settings.Settings[0].iban3;

            iban = Client.GetInstance().FormatIban(iban1);

            if (!iban2.Equals(""))
            {
                iban += "\n";
                iban += Client.GetInstance().FormatIban(iban2);
            }

            if (!iban3.Equals(""))
            {
                iban += "\n";
                iban += Client.GetInstance().FormatIban(iban3);
            }

            return iban;
        }

        /// <summary>
        /// Same layout as GetIbans, but each code is upper-cased instead of formatted; e.g. bic1
        /// "abcd" and bic2 "efgh" give "ABCD\nEFGH".
        /// </summary>
        protected string GetBics()
        {
            string bic = "";
            string bic1 = Client.GetInstance().Settings.Settings[0].Isbic1Null() ? "" : Client.GetInstance().Settings.Settings[0].bic1;
            string bic2 = Client.GetInstance().Settings.Settings[0].Isbic2Null() ? "" : Client.GetInstance().Settings.Settings[0].bic2;
            string bic3 = Client.GetInstance().Settings.Settings[0].Isbic3Null() ? "" : Client.GetInstance().Settings.Settings[0].bic3;

            bic = bic1.ToUpper();

            if (!bic2.Equals(""))
            {
                bic += "\n";
                bic += bic2.ToUpper();
            }

            if (!bic3.Equals(""))
            {
                bic += "\n";
                bic += bic3.ToUpper();
            }

            return bic;
        }

		/// <summary>
		/// The currency is fixed: both this method and GetCurrencyUnit return EUR, and it is
		/// appended to the amount headings and the total label.
		/// </summary>
		protected string GetCurrency()
		{
            return "EUR";
		}

        protected string GetCurrencyUnit()
        {
            return "EUR";
        }

        /// <summary>
        /// Unboxes totalSum directly, so the column must hold a decimal; DBNull or another boxed
        /// numeric type throws InvalidCastException.
        /// </summary>
        protected decimal GetTotalAmount()
		{
			return (decimal)(this._salesOrder[0]["totalSum"]);
		}


		/// <summary>
		/// Takes the client's shared fonts for most text, then derives a 7 pt small font from the
		/// basic font's name and style, and a 6 pt regular VAT sum font from the row font's name.
		/// </summary>
		protected void SetFonts()
		{
			this._gridTitleFont		= Client.GetInstance().TitleFont;
			this._rowHeaderFont	= Client.GetInstance().TitleFont;
			this._basicFont		= Client.GetInstance().BasicFont;
			this._gridFont		= Client.GetInstance().BasicFont;
			this._bankTransferFont = Client.GetInstance().BasicFont;
			this._rowFont		= Client.GetInstance().RowFont;
			// Derived rather than shared, so long-text grid cells keep the basic font's family and
			// style at a smaller size.
			_smallBasicFont		= new Font(_basicFont.Name, 7, _basicFont.Style);
			this._vatSumFont		= new Font(_rowFont.Name, 6, FontStyle.Regular);
		}
	}
}
