/*
 * Prints a cash receipt, or a credit note, for one sales order. BeginPrint must run first: it
 * reads the order and its rows from the shared client data, filtering both by SalesOrderNo, and it
 * loads the logo, the number format and the fonts. TI must be set before that, because BeginPrint
 * already looks up text items. DrawPage then runs once per page. It draws the header, the header
 * grid and the column headings, then as many item rows as fit above the footer. A VAT summary and
 * the total box that do not fit on the current page carry over to the following pages. The state
 * kept between pages is the row index, the two finished flags and the vertical cursor _pos, which
 * each new page resets to _rowStartPos.
 */
namespace dravevel {
	using System;
	using System.IO;
	using System.Data;
	using System.Collections;
	using System.Globalization;
	using System.Drawing;
	using Seldanor.Whipper.Reports;


	/// <summary>
	/// All layout values share the one coordinate system that _pageHeight uses. The item columns
	/// follow each other from x 20 to x 200; for example, the code column spans 20 to 34 and the
	/// name column 35 to 114.
	/// </summary>
	public class CashReceipt: Report {
		protected NumberFormatInfo _ni;
		/// <summary>
		/// Goes into the row filter of both views in BeginPrint, so it must be set before printing
		/// starts.
		/// </summary>
		protected int _salesOrderNo = - 1;
		/// <summary>
		/// Index into _salesOrdersView. BeginPrint sets it to 0 and nothing here advances it, so
		/// every order lookup reads the first matching order.
		/// </summary>
		protected int _currentSalesOrder;
		protected DataView _salesOrdersView;
		/// <summary>
		/// Index of the next item row to draw. It persists across DrawPage calls, so a page break
		/// resumes at the row that did not fit.
		/// </summary>
		protected int _currentRow;
		protected DataView _currentRows;
		/// <summary>
		/// Vertical cursor. Each draw method reads it and advances it, and it is set back to
		/// _rowStartPos before every following page.
		/// </summary>
		protected float _pos;
		/// <summary>
		/// These initial fonts are partly replaced by InitializeFonts in the constructor and partly
		/// by SetFonts in BeginPrint. _titleFont, for example, keeps the bold 12 version from
		/// InitializeFonts.
		/// </summary>
		protected Font _titleFont = new Font("Arial", 16.0f);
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
		protected Font _totalAmountFont = new Font("Arial", 12, FontStyle.Bold);
		protected float _pageHeight = 297;
		protected float _headerHeight = 75;
		protected float _lineHeight = 5;
		/// <summary>
		/// The constructor raises this to 25, and PrintBankTransfer can add to it. All space checks
		/// subtract it from _pageHeight.
		/// </summary>
		protected float _footerHeight = 20;
		protected Image _logo = null;
		protected float _rowStartPos = 80;
		protected float _itemCodePos = 20;
		protected float _itemCodeWidth = 14;
		protected float _itemNamePos = 35;
		protected float _itemNameWidth = 79;
		protected float _quantityPos = 115;
		protected float _quantityWidth = 14;
		protected float _measurementUnitPos = 130;
		protected float _measurementUnitWidth = 9;
		protected float _unitPricePos = 140;
		protected float _unitPriceWidth = 19;
		protected float _vatPercentPos = 159;
		protected float _vatPercentWidth = 10;
		protected float _discountPercentPos = 170;
		protected float _discountPercentWidth = 9;
		protected float _amountPos = 180;
		protected float _amountWidth = 20;
		/// <summary>
		/// Selects the priceWithVat and totalAmount columns when true, and price and amount when
		/// false, for row prices, row amounts and the printed sum.
		/// </summary>
		protected bool _usePricesWithVat = true;
		protected string _textItemBase = "";
		protected bool _printBankTransfer = false;
		protected bool _printBarcode = false;
		/// <summary>
		/// True means nothing is pending. DrawPage sets a flag to false when the VAT summary or the
		/// total box did not fit, and the next page draws the pending part instead of rows.
		/// </summary>
		protected bool _vatSumsFinished = true;
		protected bool _invoiceFooterFinished = true;
		/// <summary>
		/// Looked up as TI[key, default]; every key is prefixed with _textItemBase.
		/// </summary>
		protected TextItems _ti;

		/// <summary>
		/// _descriptionCode, _privilegeCode and _isActive are not declared in this class.
		/// </summary>
		public CashReceipt() {
			_textItemBase = "";
			
			_descriptionCode = "";
			_privilegeCode = "";
			_isActive = true;
			InitializeFonts();
			_footerHeight = 25;
		}

		public int SalesOrderNo {
			get {return _salesOrderNo;}
			set {_salesOrderNo = value;}
		}

		public TextItems TI {
			get {return _ti;}
			set {_ti = value;}
		}

		public bool UsePricesWithVat {
			get {return _usePricesWithVat;}
			set {_usePricesWithVat = value;}
		}

		public bool PrintBarcode {
			get {return _printBarcode;}
			set {_printBarcode = value;}
		}

		/// <summary>
		/// Changes _footerHeight only when the value actually flips, so repeated sets do not
		/// accumulate. For example, 25 becomes 126.6 on true, stays 126.6 on a second true, and
		/// returns to 25 on false.
		/// </summary>
		protected bool PrintBankTransfer {
			get {return _printBankTransfer;}
			set {
				if(!_printBankTransfer && value)
					_footerHeight = _footerHeight + 101.6f;
				else if(_printBankTransfer && !value)
					_footerHeight = _footerHeight - 101.6f;
				_printBankTransfer = value;
			}
		}

		/// <summary>
		/// Replaces the regular constructor-time fonts with bold ones of the same sizes.
		/// </summary>
		protected void InitializeFonts() {
			_titleFont = new Font("Arial", 12, FontStyle.Bold);
			_gridFont = new Font("Arial", 10, FontStyle.Bold);
			_deliveryAddressFont = new Font("Arial", 7, FontStyle.Bold);
			_rowFont = new Font("Arial", 8, FontStyle.Bold);
			_basicFont = new Font("Arial", 10, FontStyle.Bold);
			_smallBasicFont = new Font("Arial", 7, FontStyle.Bold);
			_sellerNameFont = new Font("Arial", 12, FontStyle.Bold);
			_sellerAddressFont = new Font("Arial", 7, FontStyle.Bold);
			_bankTransferFont = new Font("Arial", 10, FontStyle.Bold);
		}

		/// <summary>
		/// Resets all paging state, so the same instance can print again.
		/// </summary>
		protected override void BeginPrint() {
			CultureInfo ci = CultureInfo.InstalledUICulture;
			// Cloned so the separators can be changed without altering the culture's own format
			// object. The defaults are "." for decimals and no group separator.
			_ni = (NumberFormatInfo)ci.NumberFormat.Clone();
			_ni.NumberDecimalSeparator = TI[_textItemBase + "decimalseparator", "."];
			_ni.NumberGroupSeparator = TI[_textItemBase + "numbergroupseparator", ""];

			// Both views are rebuilt from the client's tables on every print. The rows are sorted
			// by rowNo, which fixes the print order.
			_currentSalesOrder = 0;
			_salesOrdersView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
			_salesOrdersView.RowFilter = "orderNo = " + _salesOrderNo;
			_salesOrdersView.Sort = "orderNo";

			_currentRow = 0;
			_currentRows = new DataView(Client.GetInstance().SalesOrderRows.SalesOrderRow);
			_currentRows.RowFilter = "orderNo = " + _salesOrderNo;
			_currentRows.Sort = "rowNo";
			// Starting with both flags true makes the first DrawPage draw rows rather than pending
			// sums.
			_vatSumsFinished = true;
			_invoiceFooterFinished = true;

			if(Client.GetInstance().Settings.Settings[0].IslogoNull() == false) {
				// The stream is left open because an Image created by Image.FromStream needs its
				// stream for the image's lifetime. EndPrint disposes the image.
				MemoryStream ms = new MemoryStream(Client.GetInstance().Settings.Settings[0].logo);
				_logo = Image.FromStream(ms);
			}
			else
				_logo = null;

			_pos = _rowStartPos;
			// Runs after the fonts from the constructor, so the client's fonts win for every font
			// it sets.
			SetFonts();
		}

		protected override void EndPrint() {
			if(_logo != null)
				_logo.Dispose();
		}

		/// <summary>
		/// Every page gets the header, the column headings and the footer. Only page 1 gets the
		/// remark note; the other pages start their headings at _rowStartPos. Example with a long
		/// order: page 1 fills with rows and DrawRows returns false, so another page is requested.
		/// Page 2 finishes the rows, but the VAT summary does not fit, so _vatSumsFinished turns
		/// false. Page 3 skips rows, draws the summary without a space check, then the total box.
		/// </summary>
		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages) {
			DrawHeader(graphics);
			if(CurrentPage == 1)
				DrawNote(graphics);
			else
				_pos = _rowStartPos;
			DrawInvoiceHeader(graphics);

			bool rowsFinished = true;
			// Rows are drawn only when no summary part is pending. When one is pending,
			// rowsFinished stays true and the code falls through to the pending branches.
			if(_vatSumsFinished && _invoiceFooterFinished)
				rowsFinished = DrawRows(graphics);
			DrawFooter(graphics);
			if(!rowsFinished) {
				_pos = _rowStartPos;
				hasMorePages = true;
				return;
			}

			// The summary is pending from the previous page, so it is drawn here without checking
			// the space it returns.
			if(!_vatSumsFinished) {
				DrawVatAndSum(graphics);
				_vatSumsFinished = true;
				_invoiceFooterFinished = DrawInvoiceFooter(graphics);
				if(!_invoiceFooterFinished) {
					_pos = _rowStartPos;
					hasMorePages = true;
					return;
				}
			}
			else if(!_invoiceFooterFinished) {
				DrawInvoiceFooter(graphics);
				_invoiceFooterFinished = true;
			}
			else {
				_vatSumsFinished = DrawVatAndSum(graphics);
				if(!_vatSumsFinished) {
					_pos = _rowStartPos;
					hasMorePages = true;
					return;
				}
				_invoiceFooterFinished = DrawInvoiceFooter(graphics);
				if(!_invoiceFooterFinished) {
					_pos = _rowStartPos;
					hasMorePages = true;
					return;
				}
			}
			hasMorePages = false;
		}

		/// <summary>
		/// Draws rows from _currentRow until the next one would not fit above the footer. Returns
		/// false at that point, leaving _currentRow on that row so it is retried on the next page.
		/// Returns true when all rows are drawn.
		/// </summary>
		protected virtual bool DrawRows(IGraphics g) {
			float spaceLeft = _pageHeight - (_pos + _footerHeight);
			while(_currentRow < _currentRows.Count) {
				DataRowView dr = _currentRows[_currentRow];
				string code = (dr["code"] != DBNull.Value ? dr["code"].ToString() : "");
				string item = (dr["item"] != DBNull.Value ? dr["item"].ToString() : "");
				// Up to four decimals and no trailing zeros, so 2.5 prints as "2.5" and 3 prints
				// as "3".
				string quantity = (dr["Quantity"] != DBNull.Value ? Convert.ToDecimal(dr["Quantity"]).ToString("#,###,###,###,###,##0.####", _ni) : "");
				string unit = (dr["unit"] != DBNull.Value ? dr["unit"].ToString() : "");

				string unitPrice = "";
				if(_usePricesWithVat)
					unitPrice = (dr["priceWithVat"] != DBNull.Value ? Convert.ToDecimal(dr["priceWithVat"]).ToString("#,###,###,###,###,##0.00", _ni) : "");
				else
					unitPrice = (dr["price"] != DBNull.Value ? Convert.ToDecimal(dr["price"]).ToString("#,###,###,###,###,##0.00", _ni) : "");

				// "0.###" prints 24 as "24" and 0 as "0". A discount that formats as "0", such as
				// 0 or 0.0001, is then blanked.
				string vatPercent = (dr["vat"] != DBNull.Value ? Convert.ToDecimal(dr["vat"]).ToString("0.###", _ni) : "");
				string discountPercent = (dr["discount"] != DBNull.Value ? Convert.ToDecimal(dr["discount"]).ToString("0.###", _ni) : "");
				if(discountPercent.Equals("0"))
					discountPercent = "";

				string amount = "";
				if(_usePricesWithVat)
					amount = (dr["totalAmount"] != DBNull.Value ? Convert.ToDecimal(dr["totalAmount"]).ToString("#,###,###,###,###,##0.00", _ni) : "");
				else
					amount = (dr["amount"] != DBNull.Value ? Convert.ToDecimal(dr["amount"]).ToString("#,###,###,###,###,##0.00", _ni) : "");

				// Row height is at least _lineHeight and grows in whole multiples of it when the
				// code or the name wraps. Example: a name measuring 7.2, plus 1, gives 8.2, and
				// ceil(8.2 / 5) * 5 = 10.
				float rowHeight = _lineHeight;
				float height = 0;
				height = g.MeasureTextBoxHeight(code, _rowFont, HAlign.Left, _itemCodeWidth) + 1;
				if(height > rowHeight)
					rowHeight = (float)Math.Ceiling(height / _lineHeight) * _lineHeight;
				height = g.MeasureTextBoxHeight(item, _rowFont, HAlign.Left, _itemNameWidth) + 1;
				if(height > rowHeight)
					rowHeight = (float)Math.Ceiling(height / _lineHeight) * _lineHeight;

				// Checked before anything of the row is drawn, so a row is never split across
				// pages.
				if(spaceLeft < rowHeight)
					return false;

				g.DrawTextBox(code, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, rowHeight));
				g.DrawTextBox(item, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemNamePos, _pos, _itemNameWidth, rowHeight));
				g.DrawTextBox(quantity, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_quantityPos, _pos, _quantityWidth, rowHeight));
				g.DrawTextBox(unit, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, rowHeight));
				g.DrawTextBox(unitPrice, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, rowHeight));
				g.DrawTextBox(vatPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_vatPercentPos, _pos, _vatPercentWidth, rowHeight));
				g.DrawTextBox(discountPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, rowHeight));
				g.DrawTextBox(amount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, rowHeight));

				_currentRow++;
				_pos += rowHeight;
				spaceLeft -= rowHeight;
			}
			return true;
		}

		/// <summary>
		/// Draws the total line and, next to it, a VAT breakdown. Returns false, drawing nothing,
		/// when both do not fit together.
		/// </summary>
		protected bool DrawVatAndSum(IGraphics g) {
			float spaceLeft = _pageHeight - (_pos + _footerHeight);
			SortedList vatAmounts = GetVatAmounts();
			// This advance also happens when the method returns false. That does not matter,
			// because DrawPage resets _pos before the next page.
			_pos += _lineHeight;

			string vatText = "";
			// Keys come in ascending VAT order. Example: rows at 10% (20.00 net, 2.00 VAT) and 24%
			// (150.00 net, 36.00 VAT) give "(20.00+VAT 10% 2.00 + 150.00+VAT 24% 36.00 = "
			// followed by the sum of totalAmount and ")".
			foreach(decimal vatPercent in vatAmounts.Keys) {
				decimal[] amounts = (decimal[])vatAmounts[vatPercent];
				string amount = amounts[0].ToString("#,###,###,###,###,##0.00", _ni);
				string vatAmount = amounts[1].ToString("#,###,###,###,###,##0.00", _ni);
				vatText += (vatText.Equals("") ? "(" : " + ");
				vatText += amount;
				vatText += "+";
				vatText += TI[_textItemBase + "vat", "VAT"];
				vatText += " ";
				vatText += vatPercent.ToString("0.##", _ni);
				vatText += "% ";
				vatText += vatAmount;
			}
			vatText += " = ";
			vatText += GetTotalAmount().ToString("#,###,###,###,###,##0.00", _ni);
			vatText += ")";

			// Measured at the width of the 120-wide box it is drawn into.
			float vatTextHeight = g.MeasureTextBoxHeight(vatText, _vatSumFont, HAlign.Left, 120);
			// The height is at least one line, so an empty or one-line breakdown still takes a
			// full _lineHeight.
			if(vatTextHeight < _lineHeight)
				vatTextHeight = _lineHeight;
			if(spaceLeft < _lineHeight + vatTextHeight)
				return false;

			// The label and the amount line up with the unit price and amount columns, at x 140 to
			// 180 and 180 to 200.
			g.DrawTextBox(TI[_textItemBase + "rows_totalamount", "Total"] + " " + GetCurrency(), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(140, _pos, 40, _lineHeight));
			if(_usePricesWithVat)
				g.DrawTextBox(GetTotalAmount().ToString("#,###,###,###,###,##0.00", _ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(180, _pos, 20, _lineHeight));
			else
				g.DrawTextBox(GetAmount().ToString("#,###,###,###,###,##0.00", _ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(180, _pos, 20, _lineHeight));

			// With no VAT keys the text is still measured and still advances _pos, but it is not
			// drawn.
			if(IsVatAdded() && vatAmounts.Keys.Count > 0)
				g.DrawTextBox(vatText, _vatSumFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF(20, _pos, 120, vatTextHeight));

			_pos += vatTextHeight;
			return true;
		}

		/// <summary>
		/// Boxes the order's remark under the header, with a 2-unit inset on each side and 3 units
		/// of extra height, and leaves _pos 5 units below the box. A null or blank remark leaves
		/// _pos at _rowStartPos.
		/// </summary>
		protected void DrawNote(IGraphics g) {
			float noteHeight = 0;
			object remark = _salesOrdersView[_currentSalesOrder]["remark"];
			if(remark != DBNull.Value && !remark.ToString().Trim().Equals("")) {
				noteHeight = g.MeasureTextBoxHeight(remark.ToString(), _gridFont, HAlign.Left, 176) + 3;
				g.DrawRectangle(LineStyle.Solid, LineWeight.Thin, Color.Black, new RectangleF(20, _rowStartPos, 180, noteHeight));
				g.DrawTextBox(remark.ToString(), _gridFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF(22, _rowStartPos, 176, noteHeight));
				_pos = _rowStartPos + noteHeight + 5;
			}
			else
				_pos = _rowStartPos;
		}

		/// <summary>
		/// With a logo present, the image stands in for the seller name and address taken from
		/// settings.
		/// </summary>
		protected void DrawHeader(IGraphics g) {
			if(_logo != null) {
				g.DrawImage(_logo, new RectangleF(22, 12.5f, 80, 20));
			}
			else {
				string company = Client.GetInstance().Settings.Settings[0].company;
				string person = Client.GetInstance().Settings.Settings[0].person;
				string address = Client.GetInstance().Settings.Settings[0].address;
				string postcode = Client.GetInstance().Settings.Settings[0].postcode;
				string city = Client.GetInstance().Settings.Settings[0].city;
				// Builds "address, postcode city", with the contact person on a line above it when
				// the person is not empty.
				address += ", ";
				address += postcode;
				address += " ";
				address += city;
				g.DrawTextBox(company, _sellerNameFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(22, 12.5f, 90, 10));
				if(!person.Equals(""))
					address = person + "\n" + address;
				g.DrawTextBox(address, _sellerAddressFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 22.5f, 90, 10));
			}
			g.DrawTextBox(GetBuyerAddress(), _basicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 37.5f, 90, 32.5f));
			g.DrawTextBox(GetInvoiceTitle(), _titleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(110, 10, 60, 10));
			DrawHeaderGrid(g);

			// Prints the page as "current(total)", for example "1(3)".
			string pageText = CurrentPage.ToString();
			pageText += "(";
			pageText += TotalPages.ToString();
			pageText += ")";
			g.DrawTextBox(pageText, _basicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 10, 30, 10));
		}

		/// <summary>
		/// The grid has four rows of cellHeight above _headerHeight, its top at 75 - 58.33 = 16.67
		/// and its bottom at 50. Rows: date with invoice number (plus original number for credit
		/// notes), buyer reference, customer number with seller reference, and term of payment.
		/// </summary>
		protected void DrawHeaderGrid(IGraphics g) {
			float cellHeight = 8.333333f;
			float gridHeight = 50 + cellHeight;
			DataRowView order = _salesOrdersView[_currentSalesOrder];
			bool isCreditNote = (order["isCreditNote"] != DBNull.Value && Convert.ToBoolean(order["isCreditNote"]));
			float top = _headerHeight - gridHeight;

			g.DrawRectangle(LineStyle.Solid, LineWeight.Thin, Color.Black, new RectangleF(110, top, 90, gridHeight - 3 * cellHeight));
			// i from 7 down to 3 gives y = 16.67, 25, 33.33, 41.67 and 50, the grid's top, its
			// inner lines and its bottom.
			for(int i = 7; i >= 3; i--)
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 110, _headerHeight - i * cellHeight, 200, _headerHeight - i * cellHeight);
			// A credit note splits the first row into three cells at x 140 and 170 to make room
			// for the original invoice number; otherwise it has two cells split at x 155.
			if(isCreditNote) {
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 140, top, 140, top + cellHeight);
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 170, top, 170, top + cellHeight);
			}
			else
				g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 155, top, 155, top + cellHeight);
			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 155, top + 2 * cellHeight, 155, top + 3 * cellHeight);

			g.DrawTextBox(TI[_textItemBase + "invoicedate", "Date"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, top, 40, 4));
			if(isCreditNote) {
				g.DrawTextBox(TI[_textItemBase + "invoiceno", "Invoice no"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(141, top, 30, 4));
				g.DrawTextBox(TI[_textItemBase + "original_invoiceno", "Original invoice no"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(171, top, 30, 4));
			}
			else
				g.DrawTextBox(TI[_textItemBase + "invoiceno", "Invoice no"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, top, 40, 4));
			g.DrawTextBox(TI[_textItemBase + "buyerreference", "Buyer reference"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, top + cellHeight, 40, 4));
			g.DrawTextBox(TI[_textItemBase + "customerno", "Customer no"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, top + 2 * cellHeight, 40, 4));
			g.DrawTextBox(TI[_textItemBase + "sellerreference", "Seller reference"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(156, top + 2 * cellHeight, 40, 4));
			g.DrawTextBox(TI[_textItemBase + "termofpayment", "Term of payment"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(111, top + 3 * cellHeight, 40, 4));

			// The cast requires orderDate to hold a DateTime. The format string comes from the
			// "dateformula" text item.
			string orderDate = (order["orderDate"] != DBNull.Value ? ((DateTime)order["orderDate"]).ToString(TI[_textItemBase + "dateformula", "yyyy-MM-dd"]) : "");
			g.DrawTextBox(orderDate, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, top, 27, cellHeight));

			string orderNo = (order["orderNo"] != DBNull.Value ? order["orderNo"].ToString() : "");
			string originalInvoiceNo = (order["originalInvoiceNo"] != DBNull.Value ? order["originalInvoiceNo"].ToString() : "");
			if(isCreditNote) {
				// Values over 20 characters in the narrow cells, or over 40 in the wide ones,
				// switch to the 7-size font to fit.
				g.DrawTextBox(orderNo, (orderNo.Length > 20 ? _smallBasicFont : _gridFont), Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(142, top, 27, cellHeight));
				g.DrawTextBox(originalInvoiceNo, (originalInvoiceNo.Length > 20 ? _smallBasicFont : _gridFont), Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(172, top, 27, cellHeight));
			}
			else
				g.DrawTextBox(orderNo, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, top, 42, cellHeight));

			string customerReference = (order["customerReference"] != DBNull.Value ? order["customerReference"].ToString() : "");
			g.DrawTextBox(customerReference, (customerReference.Length > 40 ? _smallBasicFont : _gridFont), Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, top + cellHeight, 84, cellHeight));

			string custNo = (order["custNo"] != DBNull.Value ? order["custNo"].ToString() : "");
			g.DrawTextBox(custNo, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, top + 2 * cellHeight, 42, cellHeight));

			string reference = (order["reference"] != DBNull.Value ? order["reference"].ToString() : "");
			g.DrawTextBox(reference, (reference.Length > 20 ? _smallBasicFont : _gridFont), Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(157, top + 2 * cellHeight, 42, cellHeight));

			string termOfPayment = (order["TermOfPayment"] != DBNull.Value ? order["TermOfPayment"].ToString() : "");
			g.DrawTextBox(termOfPayment, (termOfPayment.Length > 40 ? _smallBasicFont : _gridFont), Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, top + 3 * cellHeight, 84, cellHeight));
		}

		/// <summary>
		/// Draws a rule at 297 - _footerHeight, then three columns of four settings lines each, at
		/// x 20, 80 and 140.
		/// </summary>
		protected void DrawFooter(IGraphics g) {
			Font footerFont = Client.GetInstance().FooterFont;
			float footerTop = _pageHeight - _footerHeight;
			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, footerTop, 200, footerTop);

			string left = Client.GetInstance().Settings.Settings[0].left1;
			left = left + "\n" + Client.GetInstance().Settings.Settings[0].left2;
			left = left + "\n" + Client.GetInstance().Settings.Settings[0].left3;
			left = left + "\n" + Client.GetInstance().Settings.Settings[0].left4;
			string middle = Client.GetInstance().Settings.Settings[0].middle1;
			middle = middle + "\n" + Client.GetInstance().Settings.Settings[0].middle2;
			middle = middle + "\n" + Client.GetInstance().Settings.Settings[0].middle3;
			middle = middle + "\n" + Client.GetInstance().Settings.Settings[0].middle4;
			string right = Client.GetInstance().Settings.Settings[0].right1;
			right = right + "\n" + Client.GetInstance().Settings.Settings[0].right2;
			right = right + "\n" + Client.GetInstance().Settings.Settings[0].right3;
			right = right + "\n" + Client.GetInstance().Settings.Settings[0].right4;

			g.DrawTextBox(left, footerFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, footerTop + 1, 59, 14));
			g.DrawTextBox(middle, footerFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(80, footerTop + 1, 59, 14));
			g.DrawTextBox(right, footerFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(140, footerTop + 1, 59, 14));
		}

		/// <summary>
		/// The heading row is as tall as its tallest wrapped label, and never less than
		/// _lineHeight. Labels sit on the bottom edge, and a rule plus 2 units of gap follow before
		/// the first item row.
		/// </summary>
		protected virtual void DrawInvoiceHeader(IGraphics g) {
			string itemCode = TI[_textItemBase + "itemcode", "Code"];
			string itemName = TI[_textItemBase + "itemname", "Item"];
			string quantity = TI[_textItemBase + "quantity", "Quantity"];
			string measurementUnit = TI[_textItemBase + "measurementunit", "Unit"];
			string unitPrice = TI[_textItemBase + "unitprice", "Unit price"] + " " + GetCurrency();
			string vatPercent = TI[_textItemBase + "vatpercent", "Vat %"];
			string discountPercent = TI[_textItemBase + "discountpercent", "Disc. %"];
			string amount = TI[_textItemBase + "rows_amount", "Amount"] + " " + GetCurrency();

			string[] texts = new string[] {itemCode, itemName, quantity, measurementUnit, unitPrice, vatPercent, discountPercent, amount};
			float[] widths = new float[] {_itemCodeWidth, _itemNameWidth, _quantityWidth, _measurementUnitWidth, _unitPriceWidth, _vatPercentWidth, _discountPercentWidth, _amountWidth};
			float headerHeight = _lineHeight;
			for(int i = 0; i < texts.Length; i++) {
				float height = g.MeasureTextBoxHeight(texts[i], _rowHeaderFont, HAlign.Left, widths[i]);
				if(height > headerHeight)
					headerHeight = height;
			}

			g.DrawTextBox(itemCode, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, headerHeight));
			g.DrawTextBox(itemName, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemNamePos, _pos, _itemNameWidth, headerHeight));
			g.DrawTextBox(quantity, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_quantityPos, _pos, _quantityWidth, headerHeight));
			g.DrawTextBox(measurementUnit, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, headerHeight));
			g.DrawTextBox(unitPrice, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, headerHeight));
			g.DrawTextBox(vatPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_vatPercentPos, _pos, _vatPercentWidth, headerHeight));
			g.DrawTextBox(discountPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, headerHeight));
			g.DrawTextBox(amount, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _pos, _amountWidth, headerHeight));

			_pos += headerHeight;
			g.DrawLine(LineStyle.Solid, LineWeight.Thin, Color.Black, 20, _pos, 200, _pos);
			_pos += 2;
		}

		/// <summary>
		/// Checks space from _pos but draws the box fixed just above the page footer, at x 90 to
		/// 200, and does not advance _pos.
		/// </summary>
		protected bool DrawInvoiceFooter(IGraphics g) {
			float boxHeight = 8.333333f;
			if(_pageHeight - (_pos + _footerHeight) < boxHeight)
				return false;
			float boxTop = _pageHeight - (_footerHeight + boxHeight);
			g.DrawRectangle(LineStyle.Solid, LineWeight.Thin, Color.Black, new RectangleF(90, boxTop, 110, boxHeight));
			g.DrawTextBox(TI[_textItemBase + "totalamount", "Total amount"] + " " + GetCurrency(), _totalAmountFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF(92, boxTop, 57, boxHeight));
			g.DrawTextBox(GetTotalAmount().ToString("#,###,###,###,###,##0.00", _ni), _totalAmountFont, Color.Black, HAlign.Right, VAlign.Middle, new RectangleF(150, boxTop, 48, boxHeight));
			return true;
		}

		/// <summary>
		/// Adds one line per present column, with postcode and city sharing a line, and trims the
		/// trailing newline. Company, address, postcode and city give "company\naddress\npostcode
		/// city".
		/// </summary>
		protected string GetBuyerAddress() {
			DataRowView order = _salesOrdersView[_currentSalesOrder];
			string address = "";
			if(order["company"] != DBNull.Value) {
				address += order["company"];
				address += "\n";
			}
			if(order["person"] != DBNull.Value) {
				address += order["person"];
				address += "\n";
			}
			if(order["address"] != DBNull.Value) {
				address += order["address"];
				address += "\n";
			}
			if(order["postcode"] != DBNull.Value) {
				address += order["postcode"];
				address += " ";
				if(order["city"] != DBNull.Value)
					address += order["city"];
				address += "\n";
			}
			else if(order["city"] != DBNull.Value) {
				address += order["city"];
				address += "\n";
			}
			return address.TrimEnd('\n');
		}

		/// <summary>
		/// The small, VAT-sum and total-amount fonts are derived from the client's fonts at sizes
		/// 7, 6 and 12.
		/// </summary>
		protected void SetFonts() {
			_gridTitleFont = Client.GetInstance().TitleFont;
			_rowHeaderFont = Client.GetInstance().TitleFont;
			_basicFont = Client.GetInstance().BasicFont;
			_gridFont = Client.GetInstance().BasicFont;
			_bankTransferFont = Client.GetInstance().BasicFont;
			_rowFont = Client.GetInstance().RowFont;
			_smallBasicFont = new Font(_basicFont.Name, 7, _basicFont.Style);
			_vatSumFont = new Font(_rowFont.Name, 6, FontStyle.Regular);
			_totalAmountFont = new Font(_basicFont.Name, 12, _basicFont.Style);
		}

		/// <summary>
		/// A credit note is detected only when isCreditNote is non-null and converts to true.
		/// </summary>
		protected string GetInvoiceTitle() {
			string title = "";
			bool isCreditNote = (_salesOrdersView[_currentSalesOrder]["isCreditNote"] != DBNull.Value && Convert.ToBoolean(_salesOrdersView[_currentSalesOrder]["isCreditNote"]));
			if(isCreditNote)
				title = TI[_textItemBase + "creditcashreceipt_title", "HYVITYSLASKU"];
			else
				title = TI[_textItemBase + "cashreceipt_title", "KÄTEISMAKSUKUITTI"];
			return title;
		}

		/// <summary>
		/// Formats batchDate with the same date text item as the header grid; a null value gives
		/// "".
		/// </summary>
		protected string GetDueDate() {
			string dueDate = "";
			if(_salesOrdersView[_currentSalesOrder]["batchDate"] != DBNull.Value)
				dueDate = ((DateTime)_salesOrdersView[_currentSalesOrder]["batchDate"]).ToString(TI[_textItemBase + "dateformula", "yyyy-MM-dd"]);
			return dueDate;
		}

		/// <summary>
		/// Returning true makes totals use totalAmount and keeps the VAT grouping from returning
		/// early.
		/// </summary>
		protected bool IsVatAdded() {
			return true;
		}

		/// <summary>
		/// Sums every row of the filtered order, not only the rows drawn so far, treating nulls as
		/// 0.
		/// </summary>
		protected decimal GetTotalAmount() {
			decimal amount = 0m;
			foreach(DataRowView dr in _currentRows) {
				if(IsVatAdded()) {
					amount += (dr["totalAmount"] != DBNull.Value ? Convert.ToDecimal(dr["totalAmount"]) : 0m);
				}
				else {
					amount += (dr["amount"] != DBNull.Value ? Convert.ToDecimal(dr["amount"]) : 0m);
				}
			}
			return amount;
		}

		/// <summary>
		/// Net sum over all of the order's rows; DrawVatAndSum prints it when prices are shown
		/// without VAT.
		/// </summary>
		protected decimal GetAmount() {
			decimal amount = 0m;
			foreach(DataRowView dr in _currentRows) {
				amount += (dr["amount"] != DBNull.Value ? Convert.ToDecimal(dr["amount"]) : 0m);
			}
			return amount;
		}

		/// <summary>
		/// Null vatAmount values count as 0.
		/// </summary>
		protected decimal GetVatAmount() {
			if(!IsVatAdded())
				return 0m;
			decimal vatAmount = 0m;
			foreach(DataRowView dr in _currentRows) {
				vatAmount += (dr["vatAmount"] != DBNull.Value ? Convert.ToDecimal(dr["vatAmount"]) : 0m);
			}
			return vatAmount;
		}

		//key: vatpercent, value: {amount, vatAmount}
		protected SortedList GetVatAmounts() {
			// Rows with a null vat are left out. The cast requires the vat column to hold a
			// decimal. Rows with the same percentage add their amount and vatAmount into one pair.
			if(!IsVatAdded())
				return new SortedList();
			SortedList vatAmounts = new SortedList();
			foreach(DataRowView dr in _currentRows) {
				if(dr["vat"] != DBNull.Value) {
					decimal vatPercent = (decimal)dr["vat"];
					decimal amount = (dr["amount"] != DBNull.Value ? Convert.ToDecimal(dr["amount"]) : 0m);
					decimal vatAmount = (dr["vatAmount"] != DBNull.Value ? Convert.ToDecimal(dr["vatAmount"]) : 0m);
					decimal[] amounts = new decimal[2];
					if(vatAmounts.ContainsKey(vatPercent)) {
						amounts = (decimal[])vatAmounts[vatPercent];
						amounts[0] += amount;
						amounts[1] += vatAmount;
						vatAmounts[vatPercent] = amounts;
					}
					else {
						amounts[0] = amount;
						amounts[1] = vatAmount;
						vatAmounts.Add(vatPercent, amounts);
					}
				}
			}
			return vatAmounts;
		}

		/// <summary>
		/// The currency is fixed, and every label that shows a currency uses this value.
		/// </summary>
		protected string GetCurrency() {
			return "EUR";
		}

		/// <summary>
		/// Account 1 is always included; accounts 2 and 3 are appended on their own lines only when
		/// they are not empty.
		/// </summary>
		protected string GetBankAccounts() {
			string account1 = Client.GetInstance().Settings.Settings[0].account1;
			string account2 = Client.GetInstance().Settings.Settings[0].account2;
			string account3 = Client.GetInstance().Settings.Settings[0].account3;

			string retVal = account1;
			if(!account2.Equals("")) {
				retVal += "\n";
				retVal += account2;
			}
			if(!account3.Equals("")) {
				retVal += "\n";
				retVal += account3;
			}
			return retVal;
		}

	}
}
