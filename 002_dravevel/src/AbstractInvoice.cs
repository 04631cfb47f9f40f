/*
 * Prints one sales order as a paginated invoice or credit note on a page measured in millimetres,
 * optionally with a bank transfer form and a barcode at the bottom. BeginPrint filters the order
 * header and its rows into two DataViews, loads the logo, sets the number format and fonts, and
 * resets the paging state. DrawPage then runs once per page: it repeats the header, the note (page
 * 1 only) and the column headings, resumes the rows at _currentRow, and finally places the VAT and
 * sum block and the invoice footer box, setting hasMorePages whenever one of these parts reports
 * too little space. All vertical placement shares the cursor _pos, the reserved bottom band
 * _footerHeight, and the two flags that record which closing block is still owed to the next page.
 * EndPrint releases the logo image.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Collections;

using Seldanor.Whipper.Reports;


namespace dravevel {
    /// <summary>
    /// Base class for printed invoices.
    /// </summary>
    public abstract class AbstractInvoice : Report {


        /// <summary>
        /// Cloned in BeginPrint from the installed UI culture, with its separators replaced. Every
        /// quantity, price, percent and sum is formatted with it, so BeginPrint must run before any
        /// Draw method.
        /// </summary>
        protected NumberFormatInfo _ni; // Number format info

        /// <summary>
        /// Put in front of every text item key passed to TI, so a derived invoice can switch its
        /// whole set of labels by changing only this prefix.
        /// </summary>
        protected string _textItemBase = "";
                
        /// <summary>
        /// Both views in BeginPrint are filtered by this number, so it has to be set through
        /// SalesOrderNo before printing starts. With the -1 default, only an order stored under
        /// that exact number would match.
        /// </summary>
        protected int _salesOrderNo = -1;		// SalesOrder number
        /// <summary>
        /// Index into _salesOrdersView of the order being printed. BeginPrint sets it to 0 and
        /// nothing shown here changes it, so every header, note and footer field comes from the
        /// first matching order row.
        /// </summary>
        protected int _currentSalesOrder = 0;	// Current salesOrder
        /// <summary>
        /// Every _salesOrdersView[_currentSalesOrder] lookup needs at least one row to pass the
        /// filter, otherwise the indexer fails in the first Draw method that reads the order.
        /// </summary>
        protected DataView _salesOrdersView; // SalesOrder datatable dataview
        /// <summary>
        /// Index of the next row to draw. It keeps its value between DrawPage calls, so after a
        /// page break the rows resume at the row that did not fit instead of starting again.
        /// </summary>
        protected int _currentRow = 0; // Current row
        /// <summary>
        /// Holds all rows of the order in rowNo order. DrawRows walks it page by page, while every
        /// Get...Amount method sums the whole view, so the totals never depend on which page is
        /// being drawn.
        /// </summary>
        protected DataView _currentRows; // SalesOrderRows, bound to current SalesOrder



        /// <summary>
        /// SetFonts in BeginPrint replaces most of these defaults. _titleFont,
        /// _deliveryAddressFont, _sellerNameFont, _sellerAddressFont and _footerFont are not
        /// touched by SetFonts and keep these values unless InitializeFonts is called.
        /// </summary>
        protected Font _titleFont = new Font( "Arial", 16 ); // otsikko
        protected Font _smallBasicFont = new Font( "Arial", 7 ); // pieni sama kuin muu
        protected Font _basicFont = new Font( "Arial", 10 ); // iso sama kuin muu
        protected Font _gridTitleFont = new Font( "Arial", 6 ); // header pikkuinen
        protected Font _gridFont = new Font( "Arial", 10 ); // header iso
        protected Font _deliveryAddressFont = new Font( "Arial", 7 ); // toimitusosoitteen fontti
        protected Font _rowHeaderFont = new Font( "Arial", 6 ); // Rivin otsikko
        protected Font _rowFont = new Font( "Arial", 8 ); // rivi
        protected Font _vatSumFont = new Font( "Arial", 6 ); // Vat & sum
        protected Font _footerFont = new Font( "Arial", 6 ); // footeri
        protected Font _sellerNameFont = new Font( "Arial", 12 ); // myyjän nimen fontti
        protected Font _sellerAddressFont = new Font( "Arial", 7 ); // myyjän osoitteen, puhelimen, faxin ja email ja www fontti
        protected Font _bankTransferFont = new Font( "Arial", 10 ); // tilisiirron font

        /// <summary>
        /// Decoded from the settings' logo bytes in BeginPrint and disposed in EndPrint. When it is
        /// null, DrawHeader prints the seller name and address in the logo's place.
        /// </summary>
        protected Image _logo = null;					// Logo

        /// <summary>
        /// Every bottom-anchored item (the footer band, the bank transfer form, the invoice footer
        /// box) is placed as an offset up from this height, so the whole bottom layout follows it.
        /// </summary>
        protected float _pageHeight = 297; // Pages height
        /// <summary>
        /// Bottom edge of the header grid: 40 * 5 / 3 gives 66.67 mm. DrawHeaderGrid draws its 50
        /// mm grid upward from here, so the grid spans 16.67 to 66.67 mm.
        /// </summary>
        protected float _headerHeight = 40 * 5 / 3.0f; // Height of "header"
        /// <summary>
        /// Unit row height. A row is at least this tall, and DrawRows rounds taller rows up to a
        /// whole multiple of it.
        /// </summary>
        protected float _lineHeight = 5; // Height of default row
        /// <summary>
        /// Band kept free at the bottom of each page for DrawFooter. Every free-space check
        /// subtracts it from _pageHeight, and PrintBankTransfer adds 101.6 mm to it while the form
        /// is enabled.
        /// </summary>
        protected float _footerHeight = 20; // Height of "footer"
        /// <summary>
        /// Top of the note on page 1 and of the column headings on later pages. DrawPage also
        /// resets _pos to this value before every page break.
        /// </summary>
        protected float _rowStartPos = 80; // Where rows start

        // Row column positions and widths (all values in mm)
        protected float _itemCodePos = 20;
        /// <summary>
        /// Each column is a Pos/Width pair used both to measure and to draw. Widening one column
        /// means moving the Pos of every column to its right. The amount column ends at 180 + 20 =
        /// 200 mm, the right end of the 20–200 mm ruling lines.
        /// </summary>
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
        /// Drawing methods place their content at _pos and move it down by what they used. DrawPage
        /// resets it to _rowStartPos whenever it asks for another page.
        /// </summary>
        protected float _pos; // Current vertical position

        /// <summary>
        /// False means the VAT and sum block did not fit at the end of the previous page and is
        /// owed first on the next one. While it is false, DrawPage skips DrawRows.
        /// </summary>
        protected bool _vatSumsFinished = true; // Used to try to keep vat and sums together
        /// <summary>
        /// False means the invoice footer box did not fit and is still owed. Like _vatSumsFinished,
        /// it makes the next page skip DrawRows. BeginPrint sets both flags to true.
        /// </summary>
        protected bool _invoiceFooterFinished = true; // Used to try to keep vat and sums together
                                  
        /// <summary>
        /// Selects priceWithVat and totalAmount over price and amount for the row columns, and the
        /// gross total over the net sum on the Total line.
        /// </summary>
        protected bool _usePricesWithVat = false; // Use prices with vat or without?
        /// <summary>
        /// Change it only through PrintBankTransfer, which keeps _footerHeight in step with it.
        /// </summary>
        protected bool _printBankTransfer = false; // Print payment formular?
        /// <summary>
        /// Read only in DrawBankTransfer, so a barcode can appear only when PrintBankTransfer is
        /// also on.
        /// </summary>
        protected bool _printBarcode = false; // Print barcode?

        protected TextItems _ti = null;		// Text items

		/// <summary>
		/// BeginPrint reads this value into both row filters. Changing it after BeginPrint has no
		/// effect on views that are already built.
		/// </summary>
		public int SalesOrderNo {
			get {
				return _salesOrderNo;
			}
			set {
				_salesOrderNo = value;
			}
		}
		
		/// <summary>
		/// Must be assigned before BeginPrint, which reads the number separators through it. Every
		/// label on the page is read through it as well.
		/// </summary>
		public TextItems TI {
			get {
				return _ti;
			}
			set {
				_ti = value;
			}
		}

        /// <summary>
        /// Read per row in DrawRows and once in DrawVatAndSum. It changes which columns are shown,
        /// but not what GetTotalAmount or GetAmount sum.
        /// </summary>
        public bool UsePricesWithVat
        {
            get
            {
                return _usePricesWithVat;
            }
            set
            {
                _usePricesWithVat = value;
            }
        }



        public bool PrintBarcode {
            get {
                return _printBarcode;
            }
            set {
                _printBarcode = value;
            }
        }


        /// <summary>
        /// Adds or removes the 101.6 mm form height only on an actual change. Turning it on moves
        /// the default 20 mm band to 121.6 mm, turning it on again leaves it at 121.6, and turning
        /// it off restores 20. Set it before BeginPrint, because DrawFooter and every free-space
        /// check read _footerHeight on each page.
        /// </summary>
        public bool PrintBankTransfer {
            get {
                return _printBankTransfer;
            }
            set {
                if ( ! _printBankTransfer && value != false ) {
                    _footerHeight += 101.6f;
                } else if ( _printBankTransfer && ! value ) {
                    _footerHeight -= 101.6f;
                }
                _printBankTransfer = value;
            }
        }

        /// <summary>
        /// Initializes Fonts to default values which is the Arial
        /// </summary>
        protected void InitializeFonts(){
            // Bold variants of the field defaults, except that the title drops from 16 to 12
            // points. If this is called before BeginPrint, SetFonts later replaces _gridFont,
            // _rowFont, _basicFont, _smallBasicFont and _bankTransferFont again. Only the title,
            // delivery address, seller name and seller address fonts keep these bold versions.
            _titleFont = new Font( "Arial", 12, FontStyle.Bold );
            _gridFont = new Font( "Arial", 10, FontStyle.Bold );
            _deliveryAddressFont = new Font( "Arial", 7, FontStyle.Bold );
            _rowFont = new Font( "Arial", 8, FontStyle.Bold );
            _basicFont = new Font( "Arial", 10, FontStyle.Bold );
            _smallBasicFont = new Font( "Arial", 7, FontStyle.Bold );
            _sellerNameFont = new Font( "Arial", 12, FontStyle.Bold );
            _sellerAddressFont = new Font( "Arial", 7, FontStyle.Bold );
            _bankTransferFont = new Font( "Arial", 10, FontStyle.Bold );
        }



        /// <summary>
        /// Before print action. Here we make everything we need to print the object, e.g. rowsets.
        /// </summary>
        override protected void BeginPrint() {

            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
            // Clone makes a writable copy. The culture's own NumberFormat can be read-only, and
            // the next two lines overwrite its separators.
            _ni = (NumberFormatInfo)ci.NumberFormat.Clone();
            // In every format string used here, "," and "." stand for these two separators. For
            // example, a decimal separator "," and a group separator " " print 1234.5 as "1
            // 234,50" under the 0.00 patterns.
            _ni.NumberDecimalSeparator = TI[_textItemBase + "decimalseparator", "."];
            _ni.NumberGroupSeparator = TI[_textItemBase + "numbergroupseparator", ""];

            // Prepare SalesOrder view
            _currentSalesOrder = 0;

            // tilauksen otsikot
            _salesOrdersView = new DataView( Client.GetInstance().SalesOrders.SalesOrder );
            // The filter is built by appending the integer order number. Both views use the same
            // number, so the header fields and the rows always belong to the same order.
            _salesOrdersView.RowFilter = "orderNo = " + _salesOrderNo;
            _salesOrdersView.Sort = "orderNo";

            // Prepare SalesOrderRow view
            _currentRow = 0;
            // Resetting _currentRow and creating a fresh view lets the same object print again
            // from the first row. The rowNo sort sets the printed row order.
            _currentRows = new DataView( Client.GetInstance().SalesOrderRows.SalesOrderRow );
            _currentRows.RowFilter = "orderNo = " + _salesOrderNo;
            _currentRows.Sort = "rowNo";


            // Both flags start true, so the first DrawPage draws rows and then tries the VAT block
            // and the footer box in turn.
            _vatSumsFinished = true;
            _invoiceFooterFinished = true;

            // Get logo
            if ( ! Client.GetInstance().Settings.Settings[0].IslogoNull() ) {
                // Settings row 0 must exist, and its logo bytes must be an image format that
                // Image.FromStream can read, otherwise BeginPrint throws before any page is drawn.
                _logo = Image.FromStream( new MemoryStream( Client.GetInstance().Settings.Settings[0].logo ) );
            } else {
                _logo = null;
            }

            // Starting cursor for page 1. DrawNote recomputes it anyway before the column headings
            // are placed.
            _pos = _rowStartPos;

            // Runs last, so the client fonts replace both the field defaults and anything
            // InitializeFonts set before.
            SetFonts();
            
        }

        /// <summary>
        /// After print action. Here we should destroy everything we have created before.
        /// </summary>
        override protected void EndPrint() {
            // Only the logo is released here. The views and fonts stay referenced by their fields.
            if ( _logo != null ) {
                _logo.Dispose();
            }
        }

        /// <summary>
        /// Here we draw the print page.
        /// </summary>
        override protected void DrawPage( IGraphics graphics, ref bool hasMorePages ) {

            // Every page repeats the notice check, the header and the column headings. Only page 1
            // gets the note, which sets _pos itself. Later pages start again at _rowStartPos.
            DrawTrialNotice( graphics );
            DrawHeader( graphics );

            if ( CurrentPage == 1 ) {
                DrawNote( graphics );
            } else {
                _pos = _rowStartPos;
            }


            DrawInvoiceHeader(graphics);

            // Rows are drawn only when no closing block is pending. When a flag is false, all rows
            // were already drawn on an earlier page, and draw_rows_finished stays true so control
            // falls through to the owed block.
            bool draw_rows_finished = true;
            if ( _vatSumsFinished && _invoiceFooterFinished )
                draw_rows_finished = DrawRows( graphics );


            // The footer is drawn before the page-break decision, so overflow pages also get the
            // footer band and, when enabled, the bank transfer grid.
            DrawFooter( graphics );
            if ( ! draw_rows_finished ) {
                _pos = _rowStartPos;
                hasMorePages = true;
                return;
            }


            // The VAT block was owed from the previous page. It is drawn on this fresh page
            // without checking its result and marked done, then the footer box is tried, and a
            // failure there starts one more page.
            if ( ! _vatSumsFinished ) {
                DrawVatAndSum(graphics);
                _vatSumsFinished = true;
                _invoiceFooterFinished = DrawInvoiceFooter(graphics);
                if ( !_invoiceFooterFinished ) {
                    _pos = _rowStartPos;
                    hasMorePages = true;
                    return;
                }
            } else if ( ! _invoiceFooterFinished ) {
                DrawInvoiceFooter(graphics);
                _invoiceFooterFinished = true;
            } else {
                // Normal case after the rows fit: the VAT block is tried first, then the footer
                // box, on the same page. For example, if the VAT block fits but the footer box
                // does not, page 2 repeats the headings, skips the rows, and reaches the branch
                // above that draws only the footer box.
                _vatSumsFinished = DrawVatAndSum(graphics);
                if ( !_vatSumsFinished ) {
                    _pos = _rowStartPos;
                    hasMorePages = true;
                    return;
                }
                _invoiceFooterFinished = DrawInvoiceFooter(graphics);
                if ( ! _invoiceFooterFinished ) {
                    _pos = _rowStartPos;
                    hasMorePages = true;
                    return;
                }
            }

            // Rows, VAT block and footer box are all done.
            hasMorePages = false;
        }

        /// <summary>
        /// Print rows returns true if all rows have been printed. If not all rows have
        /// been printed then printing continues on the next page.
        /// </summary>
        protected virtual bool DrawRows( IGraphics g ) {

            // Space between the cursor and the top of the footer band. For example, with _pos at
            // 100 and _footerHeight at 20, 297 - 120 leaves 177 mm.
            float freeSpace = _pageHeight - ( _pos + _footerHeight );

            while ( _currentRow < _currentRows.Count ) {

                DataRowView dr = _currentRows[ _currentRow ];

                // Each column checks for DBNull before Convert.ToDecimal or ToString, because
                // Convert.ToDecimal cannot convert DBNull. Missing values print as blank cells.
                string itemCode = dr[ "code" ] == DBNull.Value ? "" : dr[ "code" ].ToString();
                string itemName = dr[ "item" ] == DBNull.Value ? "" : dr[ "item" ].ToString();
                // Groups thousands and shows up to four decimals without trailing zeros, so 1234.5
                // becomes "1,234.5" when the group separator is "," and 3 prints as "3".
                string quantity = dr[ "Quantity" ] == DBNull.Value ? "" : Convert.ToDecimal( dr[ "Quantity" ] ).ToString( "#,###,###,###,###,##0.####", _ni );
                string unit = dr[ "unit" ] == DBNull.Value ? "" : dr[ "unit" ].ToString();

                string unitPrice = "";
                if(this._usePricesWithVat)
                {
                    // Unit prices always show two decimals. _usePricesWithVat picks the gross or
                    // the net price column.
                    unitPrice = dr["priceWithVat"] == DBNull.Value ? "" : Convert.ToDecimal(dr["priceWithVat"]).ToString("#,###,###,###,###,##0.00", this._ni);
                }
                else
                {
                    unitPrice = dr["price"] == DBNull.Value ? "" : Convert.ToDecimal(dr["price"]).ToString("#,###,###,###,###,##0.00", this._ni);
                }
                
                // VAT and discount show up to three decimals with trailing zeros removed, so
                // 24.000 prints as "24".
                string vatPercent = dr[ "vat" ] == DBNull.Value ? "" : Convert.ToDecimal( dr[ "vat" ] ).ToString( "0.###", _ni );
                string discountPercent = dr[ "discount" ] == DBNull.Value ? "" : Convert.ToDecimal( dr[ "discount" ] ).ToString( "0.###", _ni );
                
                // A zero discount is left blank. Because the text is compared after formatting,
                // 0.0001 rounds to "0" and is blanked too.
                if(discountPercent.Equals("0"))
                {
                    discountPercent = "";
                }

                
                

                // Count amount
                string amount = "";
                // The amount column follows the same gross/net switch as the unit price.
                if(_usePricesWithVat)
                {
                    amount = dr["totalAmount"] == DBNull.Value ? "" : Convert.ToDecimal(dr["totalAmount"]).ToString("#,###,###,###,###,##0.00", this._ni);
                }
                else
                {
                    amount = dr[ "amount" ] == DBNull.Value ? "" : Convert.ToDecimal( dr[ "amount" ] ).ToString( "#,###,###,###,###,##0.00", _ni );
                }

                // Only the code and name columns can wrap, so only those two are measured. The
                // other columns share the resulting height.
                float actualRowHeight = _lineHeight;
                float rowHeight = 0;

                // Each measurement gets 1 mm of padding and is rounded up to whole lines. For
                // example, a name measuring 6.2 mm gives 7.2, then Ceiling(7.2 / 5) = 2 lines, so
                // the row is 10 mm tall.
                rowHeight = g.MeasureTextBoxHeight( itemCode, _rowFont, HAlign.Left, _itemCodeWidth ) + 1;
                if ( rowHeight > actualRowHeight ) {
                    actualRowHeight = (float)Math.Ceiling( rowHeight / _lineHeight ) * _lineHeight;
                }

                rowHeight = g.MeasureTextBoxHeight( itemName, _rowFont, HAlign.Left, _itemNameWidth ) + 1;
                if ( rowHeight > actualRowHeight ) {
                    actualRowHeight = (float)Math.Ceiling( rowHeight / _lineHeight ) * _lineHeight;
                }

                // A row that does not fit returns without moving _currentRow, so the whole row
                // moves to the next page and is never split.
                if ( freeSpace < actualRowHeight ) {
                    return false;
                }

                // Text columns are left-aligned and numeric columns right-aligned. All eight boxes
                // use actualRowHeight, so wrapped rows keep their columns level.
                g.DrawTextBox( itemCode, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _itemCodePos, _pos, _itemCodeWidth, actualRowHeight ) );
                g.DrawTextBox( itemName, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _itemNamePos, _pos, _itemNameWidth, actualRowHeight ) );
                g.DrawTextBox( quantity, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _quantityPos, _pos, _quantityWidth, actualRowHeight ) );
                g.DrawTextBox( unit, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _measurementUnitPos, _pos, _measurementUnitWidth, actualRowHeight ) );
                g.DrawTextBox( unitPrice, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _unitPricePos, _pos, _unitPriceWidth, actualRowHeight ) );
                g.DrawTextBox( vatPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _vatPercentPos, _pos, _vatPercentWidth, actualRowHeight ) );
                g.DrawTextBox( discountPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _discountPercentPos, _pos, _discountPercentWidth, actualRowHeight ) );
                g.DrawTextBox( amount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _amountPos, _pos, _amountWidth, actualRowHeight ) );


                // The cursor, the row index and the remaining space advance together, so the next
                // fit check sees the space this row used.
                _currentRow++;
                _pos += actualRowHeight;
                freeSpace -= actualRowHeight;
            }
            // Also returned at once when the order has no rows.
            return true;

        }

        /// <summary>
        /// Print VAT and sums. Returns true if printing finished, false if more must be printed on the
        /// next page
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        protected virtual bool DrawVatAndSum( IGraphics g ) {

            // Measured before the blank line below is added. The fit check further down adds
            // _lineHeight back to cover that line.
            float freeSpace = _pageHeight - ( _pos + _footerHeight );

            // Get VAT amounts
            SortedList vatAndAmounts = GetVatAmounts();
            // Leaves one blank line between the last row and the totals. If the block then does
            // not fit, _pos has already moved, but DrawPage resets it before the next page.
            _pos += _lineHeight;

            // Builds one line of the form "(net+label p% vat + ... = total)". For example, rates
            // 10 and 24 with net/VAT sums of 50/5 and 100/24 give "(50.00+L 10% 5.00 + 100.00+L
            // 24% 24.00 = 179.00)", where L is the text item label. SortedList returns the rates
            // in ascending order.
            string vatLines = "";
            foreach ( decimal vatPercent in vatAndAmounts.Keys ) {
                decimal[] amounts = ( decimal[] )vatAndAmounts[ vatPercent ];

                // Convert to format
                string amount = amounts[ 0 ].ToString( "#,###,###,###,###,##0.00", _ni );
                string vatAmount = amounts[ 1 ].ToString( "#,###,###,###,###,##0.00", _ni );

                // The first rate opens the parenthesis and later rates are joined with " + ".
                // Apart from that, both branches append the same pieces.
                if ( vatLines.Equals( "" ) ) {
                    vatLines += "(";
                    vatLines += amount;
                    vatLines += "+";
                    vatLines += TI[ _textItemBase + "vat", "VAT" ];
                    vatLines += " ";
                    vatLines += vatPercent.ToString( "0.##", _ni );
                    vatLines += "% ";
                    vatLines += vatAmount;
                } else {
                    vatLines += " + ";
                    vatLines += amount;
                    vatLines += "+";
                    vatLines += TI[ _textItemBase + "vat", "VAT" ];
                    vatLines += " ";
                    vatLines += vatPercent.ToString( "0.##", _ni );
                    vatLines += "% ";
                    vatLines += vatAmount;
                }

            }
            vatLines += " = ";
            // The closing total comes from GetTotalAmount, the sum of totalAmount over all rows.
            vatLines += GetTotalAmount().ToString( "#,###,###,###,###,##0.00", _ni );
            vatLines += ")";

            // The line is measured at a 180 mm width and given at least one line of height, so the
            // cursor always advances by at least _lineHeight.
            float vatLinesHeight = g.MeasureTextBoxHeight( vatLines, _vatSumFont, HAlign.Left, 180 );
            if ( vatLinesHeight < _lineHeight ) {
                vatLinesHeight = _lineHeight;
            }

            // Nothing is drawn unless the blank line and the VAT text both fit. Returning false
            // leaves the block to be drawn on the next page.
            if ( freeSpace < _lineHeight + vatLinesHeight ) {
                return false;
            }


            // Prints the totals
            g.DrawTextBox( TI[ _textItemBase + "rows_totalamount", "Total" ] + " " + GetCurrency(), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 140, _pos, 40, _lineHeight ) );
            // The Total label sits right-aligned in 140–180 mm and the value in the amount column
            // at 180–200 mm. With prices including VAT, the value is the gross total, otherwise
            // the net sum of amount.
            if(_usePricesWithVat)
            {
                g.DrawTextBox(GetTotalAmount().ToString("#,###,###,###,###,##0.00", this._ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(180, _pos, 20, _lineHeight));
            }
            else
            {
                g.DrawTextBox(GetAmount().ToString("#,###,###,###,###,##0.00", this._ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(180, _pos, 20, _lineHeight));
            }

            // The breakdown is drawn only when at least one row has a VAT percent, because
            // GetVatAmounts skips rows whose vat is null.
            if ( IsVatAdded() && vatAndAmounts.Keys.Count > 0 ) {
                g.DrawTextBox( vatLines, _vatSumFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 20, _pos, 120, vatLinesHeight ) );
            }
            // The cursor moves by the VAT text height even when no breakdown is drawn, since the
            // Total line uses the same band.
            _pos += vatLinesHeight;

            return true;

        }

        /// <summary>
        /// Notes are written to the beginning of the page
        /// </summary>
        /// <param name="g"></param>
        protected void DrawNote( IGraphics g ) {

            // DrawPage calls this only on page 1, so the box is anchored at _rowStartPos rather
            // than at the current cursor.
            float noteHeight = 0;

            object objNote = this._salesOrdersView[this._currentSalesOrder]["remark"];

            // A remark that is null, empty or whitespace only draws no box, and the headings start
            // directly at _rowStartPos.
            if ( objNote != DBNull.Value && ! objNote.ToString().Trim().Equals("") ) {

                // Measured at 176 mm, the 180 mm box minus a 2 mm margin on each side, plus 3 mm
                // of padding.
                noteHeight = g.MeasureTextBoxHeight( objNote.ToString(), _gridFont, HAlign.Left, 176 ) + 3;

                g.DrawRectangle( LineStyle.Solid, LineWeight.Normal, Color.Black, new RectangleF( 20, _rowStartPos, 180, noteHeight ) );
                g.DrawTextBox( objNote.ToString(), _gridFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 22, _rowStartPos, 176, noteHeight ) );

                // Leaves 5 mm between the note box and the column headings drawn next.
                _pos = _rowStartPos + noteHeight + 5;

            } else {
                _pos = _rowStartPos;
            }

        }

        /// <summary>
        /// Draws headerr to the page
        /// </summary>
        protected void DrawHeader( IGraphics g ) {

            string sellerName;
            string sellerPostAddress;
            string sellerAddress;
            string sellerPostCode;
            string sellerCity;


            // If we have useable logo we use
            if ( _logo != null ) {
                // The logo box is 80×20 mm at (22, 12.5). When a logo exists, the seller name and
                // address are not printed at all.
                g.DrawImage( _logo, new RectangleF( 22, 12.5F, 80, 20 ) );
            } else {
                // Read from settings row 0. The address line is built as "address, postcode city".
                sellerName = Client.GetInstance().Settings.Settings[ 0 ].company;
                string sellerPerson = Client.GetInstance().Settings.Settings[ 0 ].person;
                sellerAddress = Client.GetInstance().Settings.Settings[ 0 ].address;
                sellerPostCode = Client.GetInstance().Settings.Settings[ 0 ].postcode;
                sellerCity = Client.GetInstance().Settings.Settings[ 0 ].city;
                sellerPostAddress = sellerAddress;
                sellerPostAddress += ", ";
                sellerPostAddress += sellerPostCode;
                sellerPostAddress += " ";
                sellerPostAddress += sellerCity;

                g.DrawTextBox( sellerName, _sellerNameFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 22, 12.5f, 90, 10 ) );
                // A non-empty contact person becomes the first line above the postal address.
                if ( ! sellerPerson.Equals( "" ) ) {
                    sellerPostAddress = sellerPerson + "\n" + sellerPostAddress;
                }
                g.DrawTextBox( sellerPostAddress, _sellerAddressFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 22, 12.5f + 10, 90, 10 ) );
            }

            // Buyer name and postal address and business ID
            g.DrawTextBox( GetBuyerAddress(), _basicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 22, 12.5f + 25, 90, 32.5f ) );


            // The business ID is taken from the order itself first and, when that is blank, from
            // the customer record found through custNo. If neither has a value, nothing is drawn.
            // Any exception in this block is ignored and the header continues.
            try {
                string businessID = TI[ _textItemBase + "businessid", "Business ID" ];

                if (
                    this._salesOrdersView[this._currentSalesOrder]["businessID"] != DBNull.Value &&
                    !this._salesOrdersView[this._currentSalesOrder]["businessID"].ToString().Trim().Equals("")
                    ) {
                    businessID += ": ";
                    businessID += this._salesOrdersView[this._currentSalesOrder]["businessID"].ToString();
                    g.DrawTextBox(businessID, _smallBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 12.5f + 25 + 32.5f, 90, 5));
                } else {
                    object custNo = this._salesOrdersView[this._currentSalesOrder]["custNo"];
                    if ( custNo != DBNull.Value ) {
                        // custNo is converted with Convert.ToInt32, and the returned row is
                        // checked for null before it is read.
                        DsCustomer.CustomerRow row = Client.GetInstance().GetCustomer( Convert.ToInt32( custNo ) );
                        if ( row != null && ! row.IsbusinessIDNull() && row.businessID.Trim().Length > 0 ) {
                            businessID += ": ";
                            businessID += row.businessID;
                            g.DrawTextBox(businessID, _smallBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(22, 12.5f + 25 + 32.5f, 90, 5));
                        }
                    }
                }


            } catch {}
            


            // The title goes in the upper right area, above the header grid.
            g.DrawTextBox( GetInvoiceTitle(), _titleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 110, 10, 60, 10 ) );
            
            DrawHeaderGrid( g );

            // Pagenumbering
            string pageNum = CurrentPage.ToString();
            // Prints "current(total)" right-aligned in 170–200 mm. For example, the second of
            // three pages shows "2(3)".
            pageNum += "(";
            pageNum += TotalPages.ToString();
            pageNum += ")";
            g.DrawTextBox( pageNum, _basicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 170, 10, 30, 10 ) );
        }

        /// <summary>
        /// Draws grid to the header of page
        /// </summary>
        protected void DrawHeaderGrid( IGraphics g ) {
            // Six rows of 50 / 6 = 8.33 mm fill the 50 mm grid. With _headerHeight at 66.67, the
            // grid spans y 16.67 to 66.67 mm and x 110 to 200 mm.
            float rowHeight = 50.0F / 6.0F;
            float secondColumnStart = 50;
            bool creditNote = this._salesOrdersView[this._currentSalesOrder]["isCreditNote"] != DBNull.Value && Convert.ToBoolean( this._salesOrdersView[this._currentSalesOrder]["isCreditNote"] );

            // Grid
            g.DrawRectangle( LineStyle.Solid, LineWeight.Normal, Color.Black, new RectangleF( 110, _headerHeight - secondColumnStart, 90, secondColumnStart ) );
            // The line at 6 * rowHeight lies on the rectangle's top edge. The lines at 1 to 5 rows
            // above the bottom separate the six rows.
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 6 * rowHeight, 200, _headerHeight - 6 * rowHeight );
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 5 * rowHeight, 200, _headerHeight - 5 * rowHeight );
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 4 * rowHeight, 200, _headerHeight - 4 * rowHeight );
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 3 * rowHeight, 200, _headerHeight - 3 * rowHeight );
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 2 * rowHeight, 200, _headerHeight - 2 * rowHeight );
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 110, _headerHeight - 1 * rowHeight, 200, _headerHeight - 1 * rowHeight );

            // The top row (rows counted 0–5 from the top) is split into three cells at 140 and 170
            // mm for a credit note (date, invoice number, original invoice number), and into two
            // cells at 155 mm otherwise.
            if ( creditNote ) {
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 140, _headerHeight - secondColumnStart, 140, _headerHeight - secondColumnStart + rowHeight );
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 170, _headerHeight - secondColumnStart, 170, _headerHeight - secondColumnStart + rowHeight );
            } else {
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 155, _headerHeight - secondColumnStart, 155, _headerHeight - secondColumnStart + rowHeight );
            }
            // This vertical line runs from the top of row 5 up to the top of row 2, splitting rows
            // 2–4 into two cells. Rows 1 (buyer reference) and 5 (delivery method) stay full
            // width, which matches their 84 mm value boxes.
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 155, _headerHeight - rowHeight, 155, _headerHeight - rowHeight - 3 * rowHeight );


            // column texts
            g.DrawTextBox( TI[ _textItemBase + "invoicedate", "Date" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart, 40, 4 ) );
            if ( creditNote ) {
                g.DrawTextBox( TI[ _textItemBase + "invoiceno", "Invoice no" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 141, _headerHeight - secondColumnStart, 30, 4 ) );
                g.DrawTextBox( TI[ _textItemBase + "original_invoiceno", "Original invoice no" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 171, _headerHeight - secondColumnStart, 30, 4 ) );
            } else {
                g.DrawTextBox( TI[ _textItemBase + "invoiceno", "Invoice no" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 156, _headerHeight - secondColumnStart, 40, 4 ) );
            }
            g.DrawTextBox( TI[ _textItemBase + "buyerreference", "Buyer reference" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart + rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "customerno", "Customer no" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart + 2 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "sellerreference", "Seller reference" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 156, _headerHeight - secondColumnStart + 2 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "termofpayment", "Term of payment" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart + 3 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "duedate", "Due date" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 156, _headerHeight - secondColumnStart + 3 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "noticetime", "Notice time" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart + 4 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "overduefinepercent", "Over due fine percent" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 156, _headerHeight - secondColumnStart + 4 * rowHeight, 40, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "deliverymethod", "Delivery method" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 111, _headerHeight - secondColumnStart + 5 * rowHeight, 40, 4 ) );

            // The cast to DateTime requires the orderDate column to hold DateTime values. The date
            // pattern comes from the dateformula text item.
            string created = this._salesOrdersView[this._currentSalesOrder]["orderDate"] == DBNull.Value ? "" : ((DateTime)this._salesOrdersView[this._currentSalesOrder]["orderDate"]).ToString(TI[_textItemBase + "dateformula", "yyyy-MM-dd"]);
            g.DrawTextBox(created, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(112, _headerHeight - secondColumnStart, 27, rowHeight));

            string orderNo = this._salesOrdersView[this._currentSalesOrder]["orderNo"] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "orderNo" ].ToString();
            string originalInvoiceNo = this._salesOrdersView[this._currentSalesOrder]["originalInvoiceNo"] == DBNull.Value ? "" : this._salesOrdersView[this._currentSalesOrder]["originalInvoiceNo"].ToString();
            if ( creditNote ) {
                // Long values switch to the 7-point small font: over 20 characters in the narrow
                // cells, over 40 in the full-width ones.
                g.DrawTextBox( orderNo, orderNo.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 142, _headerHeight - secondColumnStart, 27, rowHeight ) );
                g.DrawTextBox( originalInvoiceNo, originalInvoiceNo.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 172, _headerHeight - secondColumnStart, 27, rowHeight ) );

            } else {
                g.DrawTextBox( orderNo, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 157, _headerHeight - secondColumnStart, 42, rowHeight ) );
            }
                // The buyer reference uses the full-width row, which is why its length limit is
                // 40.
                string customerreference = this._salesOrdersView[this._currentSalesOrder]["customerReference"] == DBNull.Value ? "" : this._salesOrdersView[this._currentSalesOrder]["customerReference"].ToString();
            g.DrawTextBox( customerreference, customerreference.Length > 40 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 112, _headerHeight - secondColumnStart + rowHeight, 84, rowHeight ) );
            string custNo = this._salesOrdersView[ this._currentSalesOrder ][ "custNo" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "custNo" ].ToString();
            g.DrawTextBox( custNo, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 112, _headerHeight - secondColumnStart + 2 * rowHeight, 42, rowHeight ) );
            string reference = this._salesOrdersView[ this._currentSalesOrder ][ "reference" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "reference" ].ToString();
            g.DrawTextBox( reference, reference.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 157, _headerHeight - secondColumnStart + 2 * rowHeight, 42, rowHeight ) );
            string paymentCondition = this._salesOrdersView[ this._currentSalesOrder ][ "TermOfPayment" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "TermOfPayment" ].ToString();
            g.DrawTextBox( paymentCondition, paymentCondition.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 112, _headerHeight - secondColumnStart + 3 * rowHeight, 42, rowHeight ) );
            // Both this cell and the footer box take the due date from the order's batchDate
            // through GetDueDate.
            string dueDate = GetDueDate();
            g.DrawTextBox( dueDate, dueDate.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 157, _headerHeight - secondColumnStart + 3 * rowHeight, 42, rowHeight ) );
            string remarktime = this._salesOrdersView[ this._currentSalesOrder ][ "remarkTime" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "remarkTime" ].ToString();
            g.DrawTextBox( remarktime, remarktime.Length > 20 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 112, _headerHeight - secondColumnStart + 4 * rowHeight, 42, rowHeight ) );
            string penalInterest = this._salesOrdersView[ this._currentSalesOrder ][ "penalInterest" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "penalInterest" ].ToString();
            // The penal interest is always drawn in the grid font, whatever its length.
            g.DrawTextBox( penalInterest, _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 157, _headerHeight - secondColumnStart + 4 * rowHeight, 42, rowHeight ) );
            string delivery = this._salesOrdersView[ this._currentSalesOrder ][ "delivery" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "delivery" ].ToString();
            g.DrawTextBox( delivery, delivery.Length > 40 ? _smallBasicFont : _gridFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 112, _headerHeight - secondColumnStart + 5 * rowHeight, 84, rowHeight ) );
            
        }

        

        /// <summary>
        /// Draws footer to the page
        /// </summary>
        protected void DrawFooter( IGraphics g ) {

            // The footer font comes from the client, not from the font fields. footTop is 297 - 20
            // = 277 mm, or 175.4 mm while the bank transfer form is enabled.
            System.Drawing.Font footFont = Client.GetInstance().FooterFont;

            float footTop = _pageHeight - _footerHeight;

            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 20, footTop, 200, footTop );

            // Each of the three columns joins four settings lines, left, middle and right, with
            // newlines. Each is drawn in a 59×14 mm box starting 1 mm below the rule.
            string footerLeft = Client.GetInstance().Settings.Settings[ 0 ].left1;
            footerLeft += "\n";
            footerLeft += Client.GetInstance().Settings.Settings[ 0 ].left2;
            footerLeft += "\n";
            footerLeft += Client.GetInstance().Settings.Settings[ 0 ].left3;
            footerLeft += "\n";
            footerLeft += Client.GetInstance().Settings.Settings[ 0 ].left4;
            string footerMiddle = Client.GetInstance().Settings.Settings[ 0 ].middle1;
            footerMiddle += "\n";
            footerMiddle += Client.GetInstance().Settings.Settings[ 0 ].middle2;
            footerMiddle += "\n";
            footerMiddle += Client.GetInstance().Settings.Settings[ 0 ].middle3;
            footerMiddle += "\n";
            footerMiddle += Client.GetInstance().Settings.Settings[ 0 ].middle4;
            string footerRight = Client.GetInstance().Settings.Settings[ 0 ].right1;
            footerRight += "\n";
            footerRight += Client.GetInstance().Settings.Settings[ 0 ].right2;
            footerRight += "\n";
            footerRight += Client.GetInstance().Settings.Settings[ 0 ].right3;
            footerRight += "\n";
            footerRight += Client.GetInstance().Settings.Settings[ 0 ].right4;

            g.DrawTextBox( footerLeft, footFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 20, footTop + 1, 59, 14 ) );
            g.DrawTextBox( footerMiddle, footFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 80, footTop + 1, 59, 14 ) );
            g.DrawTextBox( footerRight, footFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 140, footTop + 1, 59, 14 ) );

            // Draw bank transfer form to bottom of page
            if ( PrintBankTransfer ) {
                // The bank form is drawn inside the footer band on every page, because DrawFooter
                // runs on every page.
                DrawBankTransfer( g );
            }

        }

        /// <summary>
        /// Draws bank transfer form to the bottom of page
        /// </summary>
        protected virtual void DrawBankTransfer( IGraphics g ) {

            // The grid and its printed captions appear on every page, but the payment data is
            // filled in only on the last page. Earlier pages show a continuation text in the
            // amount cell instead.
            DrawBankTransferGrid( g );

            if ( CurrentPage == TotalPages ) {


                // Recipient
                string payRecipient = Client.GetInstance().Settings.Settings[ 0 ].company;
                // All positions are offsets from _pageHeight, so the form stays inside the lower
                // 101.6 mm that PrintBankTransfer reserved.
                g.DrawTextBox( payRecipient, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 23, _pageHeight - 84.8F, 87, 14.8F ) );


                // Payer
                g.DrawTextBox( GetBuyerAddress(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 23, _pageHeight - 68F, 87, 25 ) );

                // Either the reference number or a description is printed. The description (a text
                // item followed by the order number) is used only when the order has no reference
                // number.
                string payRemark = this._salesOrdersView[this._currentSalesOrder]["referenceNo"] == DBNull.Value ? "" : this._salesOrdersView[this._currentSalesOrder]["referenceNo"].ToString();
                string payDesc = payRemark.Length > 0 ? "" : TI[ _textItemBase + "banktransfer_remark", "Lasku" ] + ": " + this._salesOrdersView[this._currentSalesOrder]["orderNo"].ToString();

                g.DrawTextBox( payDesc, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 115, _pageHeight - 80F, 88, 35 ) );


                // Reference number
                g.DrawTextBox( payRemark, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 126, _pageHeight - 44.5F, 77, 8.5F ) );

                // Due date
                g.DrawTextBox( GetDueDate(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 126, _pageHeight - 36F, 36, 8.5F ) );

                // IBAN
                g.DrawTextBox( GetIbans(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 35, _pageHeight - 100F, 70, 15.2F ) );

                // BIC
                g.DrawTextBox( GetBics(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 126, _pageHeight - 100F, 70, 15.2F ) );

                // summa euro
                if (this.IsVatAdded())
                {
                    // IsVatAdded returns true, so this cell shows GetTotalAmount, the sum of
                    // totalAmount.
                    g.DrawTextBox(this.GetTotalAmount().ToString("#,###,###,###,###,##0.00", this._ni), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF(173, _pageHeight - 36, 30, 8.5F));
                }
                else
                {
                    g.DrawTextBox(this.GetAmount().ToString("#,###,###,###,###,##0.00", this._ni), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF(173, _pageHeight - 36, 30, 8.5F));
                }

                // Draw barcode...
                if ( _printBarcode ) {
                    // Exceptions from barcode creation are ignored, so the rest of the form is
                    // still printed.
                    try {
                        DrawBarcode( g );
                    } catch {}
                }

            } else {

                // Not last page, draw "continues"
                g.DrawTextBox( TI[ _textItemBase + "banktransfer_continues", ">>> Jatkuu" ], _bankTransferFont, Color.Black, HAlign.Right, VAlign.Middle, new RectangleF( 173, _pageHeight - 36, 30, 8.5F ) );
            }

        }



        /// <summary>
        /// Draws grid of the bank transfer form
        /// </summary>
        protected void DrawBankTransferGrid( IGraphics g ) {

            // The side text image is drawn first, then the grid lines on top of it.
            DrawBankTransferText( g );

            // These fonts are created on every call and disposed at the end of the method.
            Font tinyBasicFont = new Font( "Arial", 6 );
            Font smallerBasicFont = new Font( "Arial", 7 );
            Font boldBasicFont = new Font( "Arial", 10, FontStyle.Bold );
            Font superSmallBasicFont = new Font( "Arial", 6, FontStyle.Bold );

            // Grid
            g.DrawLine( LineStyle.Dotted, LineWeight.Double, Color.Black, 0, _pageHeight - 101.6F, 210, _pageHeight - 101.6F ); // cut from
            // The dotted line just above sits 101.6 mm above the page bottom, 195.4 mm on a 297 mm
            // page. That is the same height PrintBankTransfer adds to _footerHeight, so the form
            // exactly fills the reserved band.
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 4, _pageHeight - 84.8F, 203, _pageHeight - 84.8F );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 4, _pageHeight - 70, 111.4F, _pageHeight - 70 );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 20, _pageHeight - 100, 20, _pageHeight - 70 );
            g.DrawLine( LineStyle.Solid, LineWeight.Double, Color.Black, 20, _pageHeight - 36, 20, _pageHeight - 27.5F );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 163, _pageHeight - 36, 163, _pageHeight - 27.5F );

            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 123, _pageHeight - 44.5F, 123, _pageHeight - 27.5F );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 111.4F, _pageHeight - 100, 111.4F, _pageHeight - 27.5F );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 111.4F, _pageHeight - 44.5F, 203, _pageHeight - 44.5F );
            g.DrawLine( LineStyle.Solid, LineWeight.Double, Color.Black, 20, _pageHeight - 40.2F, 111.4F, _pageHeight - 40.2F );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 4, _pageHeight - 36, 203, _pageHeight - 36 );
            g.DrawLine( LineStyle.Solid, LineWeight.Bold, Color.Black, 4, _pageHeight - 27.5F, 203, _pageHeight - 27.5F );

            // Texts
            string payToAcct = "Saajan\ntilinumero\nMottagarens\nkontonummer";
            // The captions are fixed texts placed right-aligned in the 0–19.5 mm margin column, or
            // at the left of the cells they label.
            g.DrawTextBox( payToAcct, smallerBasicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 0, _pageHeight - 98, 19.5F, 15 ) );

            string IBAN = "IBAN";
            g.DrawTextBox( IBAN, smallerBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 22, _pageHeight - 100, 12, 5 ) );

            string BIC = "BIC";
            g.DrawTextBox( BIC, smallerBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 113.4F, _pageHeight - 100, 12, 5 ) );

            string paySaaja = "Saaja\nMottagare";
            g.DrawTextBox( paySaaja, smallerBasicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 0, _pageHeight - 82.8F, 19.5F, 13 ) );

            string payMaksaja = "Maksajan\nnimi ja\nosoite\nBetalarens\nnamn och\nadress";
            g.DrawTextBox( payMaksaja, smallerBasicFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 0, _pageHeight - 68, 19.5F, 20 ) );

            string paySignature = "Alle-\nkirjoitus\nUnderskrift";
            g.DrawTextBox( paySignature, smallerBasicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( 0, _pageHeight - 50.2F, 19.5F, 10 ) );

            string payFromAcct = "Tililtä nro\nFrån konto nr";
            g.DrawTextBox( payFromAcct, smallerBasicFont, Color.Black, HAlign.Right, VAlign.Middle, new RectangleF( 0, _pageHeight - 36, 19.5F, 8.5F ) );

            string payRefer = "Viitenro\nRef.nr";
            g.DrawTextBox( payRefer, smallerBasicFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 112, _pageHeight - 44.5F, 11, 8.5F ) );

            string payExpire = "Eräpäivä\nFörf.dag";
            g.DrawTextBox( payExpire, smallerBasicFont, Color.Black, HAlign.Left, VAlign.Middle, new RectangleF( 112, _pageHeight - 36, 11, 8.5F ) );

            string payCurrency = "Euro";
            g.DrawTextBox( payCurrency, smallerBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 164, _pageHeight - 35, 11, 8.5F ) );

            
            // The two fine-print paragraphs sit stacked in the lower right area, 8 mm apart.
            string fineSuomi = "Maksu välitetään saajalle maksujenvälityksen ehtojen\nmukaisesti ja vain maksajan ilmoittaman tilinumeron\nperusteella.";
            g.DrawTextBox( fineSuomi, tinyBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 149, _pageHeight - 24, 54, 8 ) );

            string fineSvensk = "Betalningen förmedlas till mottagaren enligt villkoren\nför betalningsförmedling och endast till det\nkontonummer som betalaren angivit.";
            g.DrawTextBox( fineSvensk, tinyBasicFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 149, _pageHeight - 16, 54, 8 ) );

            string bankForm = "PANKKI  BANKEN";
            g.DrawTextBox( bankForm, superSmallBasicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( 173, _pageHeight - 8, 30,4 ) );

            tinyBasicFont.Dispose();
            smallerBasicFont.Dispose();
            boldBasicFont.Dispose();
            superSmallBasicFont.Dispose();

        }

        protected void DrawBankTransferText( IGraphics g ) {
            // Retrieve embedded image of the form's side text
            System.IO.Stream str_ms = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("dravevel.images.tilisiirto.tif");
            if (str_ms != null) {
                System.Drawing.Image ms_image = System.Drawing.Image.FromStream(str_ms);
                if (ms_image != null) {
                    g.DrawImage(ms_image, new System.Drawing.RectangleF(4, _pageHeight - 70, 3, 34));
                    ms_image.Dispose();
                }
                ms_image = null;
                str_ms.Close();
                str_ms = null;
            }
        }



        protected void DrawBarcode( IGraphics g ) {

            // No barcode on credit notes.
            bool creditNote = this._salesOrdersView[this._currentSalesOrder]["isCreditNote"] != DBNull.Value && Convert.ToBoolean(this._salesOrdersView[this._currentSalesOrder]["isCreditNote"]);

            // No barcode is printed without a non-empty reference number, or on a credit note.
            if ( this._salesOrdersView[ this._currentSalesOrder ][ "referenceNo" ] == DBNull.Value || this._salesOrdersView[ this._currentSalesOrder ][ "referenceNo" ].ToString().Equals( "" ) || creditNote ) {
                return;
            }

            // Barcode is printed only if summa is positive
            if ( GetTotalAmount() < 0 ) {
                return;
            }

            // The typed order row is passed with a 3000×237 pixel size, and the image is scaled
            // into a 100×11 mm box near the page bottom.
            Image barcodeImage = Reports.Instance.CreateBarcodeImage( (DsSalesOrder.SalesOrderRow)this._salesOrdersView[ this._currentSalesOrder ].Row, 3000, 237 );

            g.DrawImage( barcodeImage, new RectangleF( 25, _pageHeight - 15, 100, 11 ) );
        }


        /// <summary>
        /// Draws header for row
        /// </summary>
        protected virtual void DrawInvoiceHeader( IGraphics g ) {

            // Every heading is measured at its column width, and the tallest, at least one line,
            // sets the row height. Unlike DrawRows, no padding or rounding to whole lines is
            // added.
            float actualRowHeight = _lineHeight;
            float rowHeight = 0;

            string itemCode = TI[ _textItemBase + "itemcode", "Code" ];
            string itemName = TI[ _textItemBase + "itemname", "Item" ];
            string quantity = TI[ _textItemBase + "quantity", "Quantity" ];
            string unit = TI[ _textItemBase + "measurementunit", "Unit" ];
            // The unit price and amount headings end with the currency code from GetCurrency.
            string unitPrice = TI[ _textItemBase + "unitprice", "Unit price" ] + " " + GetCurrency();
            string vatPercent = TI[ _textItemBase + "vatpercent", "Vat %" ];
            string discountPercent = TI[ _textItemBase + "discountpercent", "Disc. %" ];
            string amount = TI[ _textItemBase + "rows_amount", "Amount" ] + " " + GetCurrency();

            rowHeight = g.MeasureTextBoxHeight( itemCode, _rowHeaderFont, HAlign.Left, _itemCodeWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( itemName, _rowHeaderFont, HAlign.Left, _itemNameWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( quantity, _rowHeaderFont, HAlign.Left, _quantityWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( unit, _rowHeaderFont, HAlign.Left, _measurementUnitWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( unitPrice, _rowHeaderFont, HAlign.Left, _unitPriceWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( vatPercent, _rowHeaderFont, HAlign.Left, _vatPercentWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( discountPercent, _rowHeaderFont, HAlign.Left, _discountPercentWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }

            rowHeight = g.MeasureTextBoxHeight( amount, _rowHeaderFont, HAlign.Left, _amountWidth );
            if ( rowHeight > actualRowHeight ) {
                actualRowHeight = rowHeight;
            }


            // Headings are bottom-aligned, so one-line labels sit on the rule next to wrapped
            // ones.
            g.DrawTextBox( itemCode, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( _itemCodePos, _pos, _itemCodeWidth, actualRowHeight ) );
            g.DrawTextBox( itemName, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( _itemNamePos, _pos, _itemNameWidth, actualRowHeight ) );
            g.DrawTextBox( quantity, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _quantityPos, _pos, _quantityWidth, actualRowHeight ) );
            g.DrawTextBox( unit, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( _measurementUnitPos, _pos, _measurementUnitWidth, actualRowHeight ) );
            g.DrawTextBox( unitPrice, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _unitPricePos, _pos, _unitPriceWidth, actualRowHeight ) );
            g.DrawTextBox( vatPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _vatPercentPos, _pos, _vatPercentWidth, actualRowHeight ) );
            g.DrawTextBox( discountPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _discountPercentPos, _pos, _discountPercentWidth, actualRowHeight ) );
            g.DrawTextBox( amount, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _amountPos, _pos, _amountWidth, actualRowHeight ) );

            // A rule is drawn under the headings, followed by a 2 mm gap before the first row.
            _pos += actualRowHeight;
            g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 20, _pos, 200, _pos );
            _pos += 2;

        }

        /// <summary>
        /// Draws footer for invoice
        /// </summary>
        /// <param name="g"></param>
        protected virtual bool DrawInvoiceFooter( IGraphics g ) {

            // The box is one header-grid row tall, 50 / 6 = 8.33 mm.
            float footerHeight = 50.0F / 6.0F;

            // The check uses _pos, but the box is drawn at a fixed place just above the footer
            // band, not at _pos. With _footerHeight at 20, it spans 268.67 to 277 mm, so it only
            // needs the cursor to be above 268.67.
            if ( _pageHeight - ( _pos + _footerHeight ) < footerHeight ) {
                return false;
            }


            string payrowReference = this._salesOrdersView[ this._currentSalesOrder ][ "referenceNo" ] == DBNull.Value ? "" : this._salesOrdersView[ this._currentSalesOrder ][ "referenceNo" ].ToString();

                // The outer box spans 20–200 mm. The dividers at 60, 95, 130 and 165 mm make five
                // cells: reference, due date, net amount, VAT and total.
                g.DrawRectangle( LineStyle.Solid, LineWeight.Normal, Color.Black, new RectangleF( 20, _pageHeight - ( _footerHeight + footerHeight ), 180, footerHeight ) );

                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 60, _pageHeight - ( _footerHeight + footerHeight ), 60, _pageHeight - _footerHeight );
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 95, _pageHeight - ( _footerHeight + footerHeight ), 95, _pageHeight - _footerHeight );
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 130, _pageHeight - ( _footerHeight + footerHeight ), 130, _pageHeight - _footerHeight );
                g.DrawLine( LineStyle.Solid, LineWeight.Normal, Color.Black, 165, _pageHeight - ( _footerHeight + footerHeight ), 165, _pageHeight - _footerHeight );


            g.DrawTextBox( TI[ _textItemBase + "referenceno", "Reference no" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 21, _pageHeight - ( _footerHeight + footerHeight ), 33, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "duedate", "Due date" ], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 61, _pageHeight - ( _footerHeight + footerHeight ), 33, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "amount", "Amount" ] + " " + GetCurrency(), _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 96, _pageHeight - ( _footerHeight + footerHeight ), 33, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "vatamount", "Vat" ] + " " + GetCurrency(), _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 131, _pageHeight - ( _footerHeight + footerHeight ), 33, 4 ) );
            g.DrawTextBox( TI[ _textItemBase + "totalamount", "Total amount" ] + " " + GetCurrency(), _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 166, _pageHeight - ( _footerHeight + footerHeight ), 33, 4 ) );
           
            // Reference numbers longer than 17 characters use the small font to fit the 36 mm
            // cell.
            if ( payrowReference.Length > 17 ) {
                g.DrawTextBox( payrowReference, _smallBasicFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 22, _pageHeight - ( _footerHeight + footerHeight ), 36, footerHeight ) );
            } else {
                g.DrawTextBox( payrowReference, _basicFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 22, _pageHeight - ( _footerHeight + footerHeight ), 36, footerHeight ) );
            }
            g.DrawTextBox( GetDueDate(), _basicFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF( 62, _pageHeight - ( _footerHeight + footerHeight ), 31, footerHeight ) );
            // Net, VAT and total are three separate sums over all rows: amount, vatAmount and
            // totalAmount.
            g.DrawTextBox( GetAmount().ToString( "#,###,###,###,###,##0.00", _ni ), _basicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( 97, _pageHeight - ( _footerHeight + footerHeight ), 31, footerHeight ) );
            g.DrawTextBox( GetVatAmount().ToString( "#,###,###,###,###,##0.00", _ni ), _basicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( 131, _pageHeight - ( _footerHeight + footerHeight ), 31, footerHeight ) );
            g.DrawTextBox( GetTotalAmount().ToString( "#,###,###,###,###,##0.00", _ni ), _basicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( 167, _pageHeight - ( _footerHeight + footerHeight ), 31, footerHeight ) );
                return true;
        }

        /// <summary>
        /// Format buyer address so that it consists of two rows of address
        /// </summary>
        protected string GetBuyerAddress() {
            // Adds one line for each field present, company, person and address, then "postcode
            // city", or the city alone when there is no postcode. For example, company X, address
            // Y, postcode 12345 and city Z give "X\nY\n12345 Z". When every field is null, the
            // result is empty.
            string header = "";
            if ( this._salesOrdersView[ this._currentSalesOrder ][ "company" ] != DBNull.Value ) {
                header += this._salesOrdersView[ this._currentSalesOrder ][ "company" ];
                header += "\n";
            }
            if ( this._salesOrdersView[ this._currentSalesOrder ][ "person" ] != DBNull.Value ) {
                header += this._salesOrdersView[ this._currentSalesOrder ][ "person" ];
                header += "\n";
            }
            if ( this._salesOrdersView[ this._currentSalesOrder ][ "address" ] != DBNull.Value ) {
                header += this._salesOrdersView[ this._currentSalesOrder ][ "address" ];
                header += "\n";
            }
            if ( this._salesOrdersView[ this._currentSalesOrder ][ "postcode" ] != DBNull.Value ) {
                header += this._salesOrdersView[ this._currentSalesOrder ][ "postcode" ];
                header += " ";
                if ( this._salesOrdersView[ this._currentSalesOrder ][ "city" ] != DBNull.Value ) {
                    header += this._salesOrdersView[ this._currentSalesOrder ][ "city" ];
                }
                header += "\n";
            } else if ( this._salesOrdersView[ this._currentSalesOrder ][ "city" ] != DBNull.Value ) {
               header += this._salesOrdersView[ this._currentSalesOrder ][ "city" ];
               header += "\n";
            }
            // Only trailing newlines are trimmed. A postcode without a city leaves its trailing
            // space in place.
            return header.TrimEnd( "\n".ToCharArray() );
        }

        /// <summary>
        /// Sets fonts to be used when printing.
        /// </summary>
        protected void SetFonts() {
            // Several fields share one client Font instance, for example grid titles and row
            // headers both use TitleFont. The small font is derived as 7 points in the basic
            // font's family and style, and the VAT font as 6 points regular in the row font's
            // family.
            _gridTitleFont = Client.GetInstance().TitleFont;
            _rowHeaderFont = Client.GetInstance().TitleFont;
            _basicFont = Client.GetInstance().BasicFont;
            _gridFont = Client.GetInstance().BasicFont;
            _bankTransferFont = Client.GetInstance().BasicFont;
            _rowFont = Client.GetInstance().RowFont;
            _smallBasicFont = new Font( _basicFont.Name, 7, _basicFont.Style );
            _vatSumFont = new Font( _rowFont.Name, 6, FontStyle.Regular );
        }

        /// <summary>
        /// returns invoice title
        /// </summary>
        /// <returns></returns>
        protected string GetInvoiceTitle() {
            // A null isCreditNote counts as an invoice. The flag chooses between the two title
            // text items.
            bool creditNote = _salesOrdersView[ _currentSalesOrder ][ "isCreditNote" ] != DBNull.Value && Convert.ToBoolean( _salesOrdersView[ _currentSalesOrder ][ "isCreditNote" ] );
            string title;
                        if ( creditNote ) {
                title = TI[ _textItemBase + "creditnote_title", "Credit Note" ];
            } else {
                title = TI[ _textItemBase + "invoice_title", "Invoice" ];
            }
            return title;
        }


        /// <summary>
        /// returns due date
        /// </summary>
        /// <returns></returns>
        protected string GetDueDate() {
            string due_date = "";
            // The due date is the order's batchDate, formatted with the same dateformula pattern
            // as the order date. It is an empty string when batchDate is null.
            if ( _salesOrdersView[ _currentSalesOrder ][ "batchDate" ] != DBNull.Value ) {
                due_date = ( ( DateTime )_salesOrdersView[ _currentSalesOrder ][ "batchDate" ] ).ToString( TI[ _textItemBase + "dateformula", "yyyy-MM-dd" ] );
            }
            return due_date;
        }

        protected bool IsVatAdded() {
            // Because this returns true, GetTotalAmount, GetVatAmount, GetVatAmounts and
            // DrawBankTransfer all take their VAT-inclusive branch.
            return true;
        }


        /// <summary>
        /// returns sum of totalAmount column in current invoicerows
        /// </summary>
        /// <returns></returns>
        protected decimal GetTotalAmount() {
            // Sums totalAmount across all rows of the order, counting nulls as 0.
            decimal amount = 0;
            foreach ( DataRowView dr in _currentRows ) {
                if ( IsVatAdded() ) {
                    amount += dr["totalAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["totalAmount"]);
                } else {
                    amount += dr[ "amount" ] == DBNull.Value ? 0 : Convert.ToDecimal( dr[ "amount" ] ); 
                }
            }
            return amount;
        }

        /// <summary>
        /// returns sum of amount column in current invoicerows
        /// </summary>
        /// <returns></returns>
        protected decimal GetAmount() {
            // Net sum of the amount column across all rows, with nulls counted as 0.
            decimal amount = 0;
            foreach ( DataRowView dr in _currentRows ) {
                    amount += dr[ "amount" ] == DBNull.Value ? 0 : Convert.ToDecimal( dr[ "amount" ] );
            }
            return amount;
        }

        /// <summary>
        /// returns sum of vatAmount column in current invoicerows
        /// </summary>
        /// <returns></returns>
        protected decimal GetVatAmount() {
            // When VAT is not added, the sum is 0, so the footer box shows no VAT.
            if ( ! IsVatAdded() ) {
                return 0;
            }
            decimal vatAmount = 0;
            foreach ( DataRowView dr in _currentRows ) {
                vatAmount += dr[ "vatAmount" ] == DBNull.Value ? 0 : Convert.ToDecimal( dr[ "vatAmount" ] );
            }
            return vatAmount;
        }


        /// <summary>
        /// returns sums of amount and vatAmount columns in current invoicerows, grouped by vat percent
        /// </summary>
        /// <returns></returns>
        protected SortedList GetVatAmounts() {

            if ( !IsVatAdded() ) {
                return new SortedList();
            }

            // Keyed by VAT percent, each value being a decimal[2] of {net sum, VAT sum}. For
            // example, rows (24, 100, 24), (24, 50, 12) and (10, 20, 2) give {10: [20, 2], 24:
            // [150, 36]}. Decimal keys compare by value, so 24 and 24.00 fall under the same key.
            SortedList sl = new SortedList();
            foreach ( DataRowView dr in _currentRows ) {

                // Rows with a null VAT percent are left out of the breakdown entirely.
                if ( dr[ "vat" ] != DBNull.Value ) {

                    // A direct unboxing cast, so the vat column must hold decimal values.
                    // Convert.ToDecimal is used for the amounts instead.
                    decimal vatPercent = ( decimal )dr[ "vat" ];

                    decimal amount = dr[ "amount" ] != DBNull.Value ? Convert.ToDecimal(dr["amount"]) : 0;
                    decimal vatAmount = dr[ "vatAmount" ] != DBNull.Value ? Convert.ToDecimal( dr[ "vatAmount" ] ) : 0;
                    decimal[] summas = new decimal[ 2 ];
                    // For an existing rate, the stored array is updated in place and written back
                    // under the same key.
                    if ( sl.ContainsKey( vatPercent ) ) {
                        summas = ( decimal[] )sl[ vatPercent ];
                        summas[ 0 ] += amount;
                        summas[ 1 ] += vatAmount;
                        sl[ vatPercent ] = summas;
                    } else {
                        summas[ 0 ] = amount;
                        summas[ 1 ] = vatAmount;
                        sl.Add( vatPercent, summas );
                    }

                }
            }

            return sl;
        }

        /// <summary>
        /// Returns the currency for current salesorder
        /// </summary>
        /// <returns></returns>
        protected string GetCurrency() {
            // Appended to the unit price, amount and total labels.
            return "EUR";
        }


        /// <summary>
        /// Formats ibans from 3 string fields
        /// </summary>
        /// <returns>Formatted iban</returns>
        protected string GetIbans() {


            // Each of the three settings IBANs becomes "" when null. The first is always passed to
            // FormatIban, and the second and third are added on their own lines only when
            // non-empty.
            string iban1 = Client.GetInstance().Settings.Settings[0].Isiban1Null() ? "" : Client.GetInstance().Settings.Settings[0].iban1;
            string iban2 = Client.GetInstance().Settings.Settings[0].Isiban2Null() ? "" : Client.GetInstance().Settings.Settings[0].iban2;
            string iban3 = Client.GetInstance().Settings.Settings[0].Isiban3Null() ? "" : Client.GetInstance().Settings.Settings[0].iban3;

            string ibans = Client.GetInstance().FormatIban( iban1 );
            if ( ! iban2.Equals( "" ) ) {
                ibans += "\n";
                ibans += Client.GetInstance().FormatIban( iban2 );
            }
            if ( ! iban3.Equals( "" ) ) {
                ibans += "\n";
                ibans += Client.GetInstance().FormatIban( iban3 );
            }
            return ibans;
        }


        /// <summary>
        /// Formats bics from 3 string fields
        /// </summary>
        /// <returns>Formatted bic</returns>
        protected string GetBics() {

            string bic1 = Client.GetInstance().Settings.Settings[0].Isbic1Null() ? "" : Client.GetInstance().Settings.Settings[0].bic1;
            string bic2 = Client.GetInstance().Settings.Settings[0].Isbic2Null() ? "" : Client.GetInstance().Settings.Settings[0].bic2;
            string bic3 = Client.GetInstance().Settings.Settings[0].Isbic3Null() ? "" : Client.GetInstance().Settings.Settings[0].bic3;

            // BICs are uppercased and joined one per line, with empty second and third values
            // skipped like the IBANs.
            string bics = bic1.ToUpper();
            if ( ! bic2.Equals( "" ) ) {
                bics += "\n";
                bics += bic2.ToUpper();
            }
            if ( ! bic3.Equals( "" ) ) {
                bics += "\n";
                bics += bic3.ToUpper();
            }

            return bics;
        }


        protected void DrawTrialNotice(IGraphics g) {
            // When CheckLicense returns false, a 6-point bold red notice is drawn at (5, 5).
            // DrawPage calls this first, so the notice appears on every page.
            if (!Client.GetInstance().CheckLicense()) {
                string trialNotice = "DraveVel koekäyttö";
                Font trialNoticeFont = new Font("Arial", 6, FontStyle.Bold);
                g.DrawTextBox(trialNotice, trialNoticeFont, Color.Red, HAlign.Left, VAlign.Top, new RectangleF(5, 5, 100, 5));
            }
        }
               

    }
}
