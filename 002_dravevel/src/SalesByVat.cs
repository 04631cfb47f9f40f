/*
 * Builds and prints a sales report for a date range, grouped by VAT rate. BeginPrint gathers the
 * rows of every order dated within StartDate–EndDate, folds them into one summary row per rate and
 * computes the overall totals. DrawPage is then called once per page: it draws the header,
 * continues the rows from where the last page stopped, and finally draws the totals block. Paging
 * progress lives in _currentRow, _isRowsDone and _pos, so BeginPrint must run before the first
 * DrawPage.
 */
using System;
using System.Data;
using System.Collections;
using Seldanor.Whipper.Reports;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace dravevel
{

	/// <summary>
	/// Päivämäärän mukaan suodatettu, alv-kannoittain ryhmitelty myyntiraportti.
	/// </summary>
	public class SalesByVat : PrintableDocument
	{

		#region Yksityiset muuttujat ja vakiot.

		/// <summary>
		/// Set up in BeginPrint with a comma decimal separator and an empty group separator, so the
		/// "#,###…" patterns print no grouping: 1234.5 with a "0.00" ending prints "1234,50".
		/// </summary>
		protected NumberFormatInfo _ni;

		/// <summary>
		/// One row per distinct VAT rate, sorted by vat, rebuilt on every BeginPrint.
		/// </summary>
		protected DataView _salesView;
		/// <summary>
		/// Index of the next row to print; kept across DrawPage calls so the next page resumes
		/// where the last one stopped.
		/// </summary>
		protected int _currentRow;
		/// <summary>
		/// Becomes true once every row is drawn, after which DrawPage only tries the totals.
		/// </summary>
		protected bool _isRowsDone;

		/// <summary>
		/// Vertical position of the next line, in the same units as the layout constants below.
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
		/// Keyed by currency text; each value is object[] { rowCount, amount, vatAmount,
		/// totalAmount }, and DrawSums reads indexes 1 to 3.
		/// </summary>
		protected SortedList _sums;

		/// <summary>
		/// Both default to today, so an unset range covers the current day only.
		/// </summary>
		protected DateTime _startDate = DateTime.Today;
		protected DateTime _endDate = DateTime.Today;

		#endregion

		#region Julkiset ominaisuudet.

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
		
		#endregion

		#region  Rivien ja sarakkeiden määritykset.
		/// <summary>
		/// Rows start below the header line at 30 and must end before 297 - 15 = 282; at 5 per row
		/// that fits rows at 35, 40, …, 275, which is 49 rows per page.
		/// </summary>
		protected float _rowStartPos = 35;
		protected float _rowHeight = 5;
		protected float _headerHeight = 30;
		protected float _pageHeight = 297;
		protected float _footerHeight = 15;
		protected string _textItemBase = "";
		#endregion

		#region Sarakkeet

		/// <summary>
		/// Column x-positions and widths; each currency column sits just right of its amount
		/// column.
		/// </summary>
		protected float _vatPos = 55;
		protected float _vatWidth = 24;
		protected float _amountPos = 80;
		protected float _amountWidth = 24;
		protected float _currencyPos = 105;
		protected float _currencyWidth = 14;
		protected float _vatAmountPos = 120;
		protected float _vatAmountWidth = 24;
		protected float _currency2Pos = 145;
		protected float _currency2Width = 14;
		protected float _totalAmountPos = 160;
		protected float _totalAmountWidth = 24;
		protected float _currency3Pos = 185;
		protected float _currency3Width = 14;

		#endregion

		#region Konstruktorit

		/// <summary>
		/// Luo uuden SalesByVat raportti-instanssin.
		/// </summary>
		public SalesByVat()
		{
			InitializeFonts();
		}

		#endregion

		#region Yksityiset metodit

		/// <summary>
		/// Alustaa raportin fontit.
		/// </summary>
		protected void InitializeFonts()
		{
			_ownerFont = new Font("Arial", 10, FontStyle.Regular);
			_titleFont = new Font("Arial",16,FontStyle.Bold);
			_headerFont = new Font("Arial",10,FontStyle.Regular);
			_rowFont = new Font("Arial",8,FontStyle.Regular);
			_descFont = new Font("Arial",8,FontStyle.Bold);
		}

		#endregion

		#region Kantaluokan metodien ylikirjoitukset

		/// <summary>
		/// Suoritetaan ennen raportin tulostuksen alkua.
		/// </summary>
		protected override void BeginPrint()
		{
			// Asetetaan number formatter.
			CultureInfo ci = CultureInfo.InstalledUICulture;
			// The culture's own NumberFormat can be read-only, so a clone is modified instead.
			_ni = (NumberFormatInfo) ci.NumberFormat.Clone();
			_ni.NumberDecimalSeparator=",";
			_ni.NumberGroupSeparator="";

			DataView orderRowView;
			DataView orderView;
			DsSalesOrderRow myDataSet;

			// Luodaan datat vain kerran.
			orderRowView = new DataView( Client.GetInstance().SalesOrderRows.SalesOrderRow );
			orderView = new DataView( Client.GetInstance().SalesOrders.SalesOrder );
			// The end bound is the day after EndDate with a strict "<", so orders from any time on
			// the end day are included.
			orderView.RowFilter = "orderDate >= '"+_startDate.ToString("yyyy-MM-dd") + "' AND orderDate < '"+_endDate.AddDays(1).ToString("yyyy-MM-dd")+"'";
			myDataSet = new DsSalesOrderRow();

			foreach ( DataRowView orderRow in orderView )
			{
				// Re-filtered for each order, and each matching row is copied into myDataSet, so
				// myDataSet ends up holding only rows of orders in range.
				orderRowView.RowFilter = "orderNo = " + orderRow["orderNo"].ToString();

				foreach ( DataRowView row in orderRowView )
				{
					myDataSet.Tables[0].ImportRow( row.Row );
				}
			}

			DataView myView = new DataView( myDataSet.SalesOrderRow );
			// Sorting puts equal rates next to each other, so one pass can group them.
			myView.Sort = "vat";
			decimal? oldVat = null;
			DsSalesOrderRow grouped = new DsSalesOrderRow();
			DsSalesOrderRow.SalesOrderRowRow summaryRow = null;

			foreach ( DataRowView row in myView )
			{
				decimal? newVat = null;
				if ( row["vat"] != System.DBNull.Value )
				{
					newVat = Convert.ToDecimal( row["vat"] );
				}

				// Starts a new group on the first row or when the rate changes. Nullable
				// comparison treats two missing rates as equal, so consecutive rows without a rate
				// share one group. Example: rates 10, 24, 24 with amounts 100, 50, 30 give groups
				// 10 → 100 and 24 → 80.
				if ( newVat != oldVat || summaryRow == null )
				{
					oldVat = newVat;
					summaryRow = grouped.SalesOrderRow.NewSalesOrderRowRow();

					// A group without a rate leaves the summary row's vat unassigned.
					if ( newVat != null )
					{
						summaryRow.vat = newVat.Value;
					}

					// Starts the sums at zero so the additions below work; null amounts in source
					// rows are skipped rather than added.
					summaryRow.amount = 0;
					summaryRow.vatAmount = 0;
					summaryRow.totalAmount = 0;

					grouped.SalesOrderRow.AddSalesOrderRowRow( summaryRow );
				}

				if ( row["amount"] != System.DBNull.Value )
				{
					summaryRow.amount += Convert.ToDecimal( row["amount"] );
				}

				if ( row["vatAmount"] != System.DBNull.Value )
				{
					summaryRow.vatAmount += Convert.ToDecimal( row["vatAmount"] );
				}

				if ( row["totalAmount"] != System.DBNull.Value )
				{
					summaryRow.totalAmount += Convert.ToDecimal( row["totalAmount"] );
				}
			}

			// Resets the paging state so a repeated print starts again from the first row at the
			// top.
			_salesView = new DataView( grouped.SalesOrderRow );
			_salesView.Sort = "vat";
			_currentRow = 0;
			_isRowsDone = false;
			// Must follow the _salesView assignment because CreateSums iterates it.
			CreateSums();
			_pos = _rowStartPos;
		}

		/// <summary>
		/// Suoritetaan tulostuksen jälkeen.
		/// </summary>
		protected override void EndPrint()
		{
		}

		/// <summary>
		/// Piirtää raportin sivun.
		/// </summary>
		/// <param name="graphics">Grafiikat, joilla piirretään.</param>
		/// <param name="hasMorePages">Ilmaisee, onko raportissa vielä tulostettavaa.</param>
		protected override void DrawPage( IGraphics graphics, ref bool hasMorePages )
		{

			DrawHeader( graphics );

			if ( !_isRowsDone )
			{
				// DrawRows returns false when the page fills, which requests another page.
				_isRowsDone = DrawRows( graphics );
				hasMorePages = _isRowsDone ? false : true;
			}

			// Also reached in the same call in which the rows finish, so the totals can follow the
			// last rows on the same page.
			if ( _isRowsDone )
			{
				if ( !DrawSums( graphics ) )
				{
					hasMorePages = true;
				}
				else
				{
					hasMorePages = false;
				}
			}

			DrawFooter( graphics );

			if ( hasMorePages )
			{
				// Only reset when another page follows, so the next page starts at the row area
				// top.
				_pos = _rowStartPos;
			}
		}

		/// <summary>
		/// Piirtää raportin ylätunnisteen.
		/// </summary>
		/// <param name="g">Grafiikat, joilla piirretään.</param>
		protected void DrawHeader( IGraphics g )
		{
			string dateInfo = "";
			dateInfo = _startDate.ToString("d.M.yyyy");
			dateInfo += " - ";
			dateInfo += _endDate.ToString("d.M.yyyy");

			// Otsikko keskelle.
			g.DrawTextBox( "Myynti Alv", _titleFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF( 70, 5, 80, 10 ) );
			g.DrawTextBox( dateInfo, _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF( 70, 15, 80, 5 ) );

			// Sivunumerot oikeaan yläsarakkeeseen.
			string pagesInfo;
			// Produces text like "2(3)" for page 2 of 3.
			pagesInfo = ""+CurrentPage;
			pagesInfo += "(";
			pagesInfo += TotalPages;
			pagesInfo += ")";

			g.DrawTextBox( pagesInfo, _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( 170, 5, 30, 5 ) );

			// Column headings are bottom-aligned in a 4-unit box that ends on the header line.
			g.DrawTextBox( "Alv %", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _vatPos, _headerHeight-4, _vatWidth, 4 ) );
			g.DrawTextBox( "Summa", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _amountPos, _headerHeight-4, _amountWidth, 4 ) );
			g.DrawTextBox( "Alv", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _vatAmountPos, _headerHeight-4, _vatAmountWidth, 4 ) );
			g.DrawTextBox( "Sis.Alv", _descFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF( _totalAmountPos, _headerHeight-4, _totalAmountWidth, 4 ) );

			// Erottaja otsikon ja rivien väliin.
			g.DrawLine( LineStyle.Solid, LineWeight.Light, Color.Black, 20, _headerHeight, 200, _headerHeight );
		}

		/// <summary>
		/// Piirtää sivun alatunnisteen.
		/// </summary>
		/// <param name="g">Grafiikat, joilla piirretään.</param>
		protected void DrawFooter( IGraphics g )
		{
			// Raportissa ei ole alatunnistetta.
		}

		/// <summary>
		/// Piirtää raportin sisällön rivit.
		/// </summary>
		/// <param name="g">Grafiikat, joilla piirretään.</param>
		protected bool DrawRows( IGraphics g )
		{
			while ( _currentRow < _salesView.Count )
			{
				// Space left between the next line and the footer; a row is drawn only if a full
				// row height still fits.
				float areaHeight = _pageHeight - _footerHeight - _pos;

				// Onko tilaa uudelle riville?
				if ( areaHeight < _rowHeight )
				{
					// Tilaa ei ole, siirrytään seuraavalle sivulle.
					return false;
				}

				string vat;

				if ( _salesView[ _currentRow ]["vat"] != System.DBNull.Value )
				{
					decimal d = (decimal) _salesView[ _currentRow ]["vat"];
					// The "##" ending shows up to two decimals only when needed: 24 prints "24",
					// 12.5 prints "12,5".
					vat = d.ToString( "#,###,###,###,###,##0.##", _ni );
				}
				else
				{
					vat = "";
				}

				string amount;

				if ( _salesView[ _currentRow ]["amount"] != System.DBNull.Value )
				{
					decimal d = (decimal) _salesView[ _currentRow ]["amount"];
					// Amounts always show two decimals: 100 prints "100,00".
					amount = d.ToString( "#,###,###,###,###,##0.00", _ni );
				}
				else
				{
					amount = "";
				}

				string vatAmount;

				if ( _salesView[ _currentRow ]["vatAmount"] != System.DBNull.Value )
				{
					decimal d = (decimal) _salesView[ _currentRow ]["vatAmount"];
					vatAmount = d.ToString( "#,###,###,###,###,##0.00", _ni );
				}
				else
				{
					vatAmount = "";
				}

				string currency = "EUR";
				string totalAmount = _salesView[ _currentRow ]["totalAmount"] == System.DBNull.Value ? "" : ((decimal) _salesView[ _currentRow ]["totalAmount"]).ToString( "#,###,###,###,###,##0.00", _ni );

				g.DrawTextBox( vat, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _vatPos, _pos, _vatWidth, _rowHeight ) );
				g.DrawTextBox( amount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _amountPos, _pos, _amountWidth, _rowHeight ) );
				g.DrawTextBox( currency, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currencyPos, _pos, _currencyWidth, _rowHeight ) );
				// The VAT amount and its currency are drawn only for rows that have a rate, so a
				// rate-less group shows those columns empty.
				if ( _salesView[ _currentRow ]["vat"] != System.DBNull.Value)
				{
					g.DrawTextBox( vatAmount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _vatAmountPos, _pos, _vatAmountWidth, _rowHeight ) );
					g.DrawTextBox( currency, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currency2Pos, _pos, _currency2Width, _rowHeight ) );
				}

				g.DrawTextBox( totalAmount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _totalAmountPos, _pos, _totalAmountWidth, _rowHeight ) );
				g.DrawTextBox( currency, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currency3Pos, _pos, _currency3Width, _rowHeight ) );

				// Both advance before the next check, so a return of false resumes at the next
				// unprinted row.
				_pos += _rowHeight;
				_currentRow++;
			}

			return true;
		}

		/// <summary>
		/// Piirtää raportin summarivit.
		/// </summary>
		/// <param name="g">Grafiikat, joilla piirretään.</param>
		protected bool DrawSums( IGraphics g )
		{
			// Onko tilaa uudelle riville?
			float areaHeight = _pageHeight - _footerHeight - _pos;

			// Tarvitaan tilaa sarakkeille, sekä summariville ("Yhteensä" teksti).
			if ( areaHeight < ( _rowHeight * ( _sums.Count + 1 ) ) && _pos != _rowStartPos )
			{
				// Ei ole tilaa, siirrytään seuraavalle sivulle.
				return false;
			}

			// The gap and separator line are drawn only when rows precede the totals on this page.
			if ( _pos != _rowStartPos )
			{
				_pos += _rowHeight;
				g.DrawLine( LineStyle.Solid, LineWeight.Light, Color.Black, 20, _pos - 1, 200, _pos - 1 );
			}

			// The label is drawn once, on the same line as the first currency's totals.
			g.DrawTextBox( "Yhteensä", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( 20, _pos, 60, _rowHeight ) );

			foreach ( string k in _sums.Keys )
			{
				decimal amount = (decimal) ((object[]) _sums[k])[1];
				decimal vatAmount = (decimal) ((object[]) _sums[k])[2];
				decimal totalAmount = (decimal) ((object[]) _sums[k])[3];

				g.DrawTextBox( amount.ToString( "#,###,###,###,###,##0.00", _ni ), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _amountPos, _pos, _amountWidth, _rowHeight ) );
				// The currency key itself is printed as the unit after each total.
				g.DrawTextBox( k, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currencyPos, _pos, _currencyWidth, _rowHeight ) );
				g.DrawTextBox( vatAmount.ToString( "#,###,###,###,###,##0.00", _ni ), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _vatAmountPos, _pos, _vatAmountWidth, _rowHeight ) );
				g.DrawTextBox( k, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currency2Pos, _pos, _currency2Width, _rowHeight ) );
				g.DrawTextBox( totalAmount.ToString( "#,###,###,###,###,##0.00", _ni ), _descFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF( _totalAmountPos, _pos, _totalAmountWidth, _rowHeight ) );
				g.DrawTextBox( k, _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF( _currency3Pos, _pos, _currency3Width, _rowHeight ) );

				_pos += _rowHeight;
			}

			return true;
		}

		/// <summary>
		/// Luo raportille summat.
		/// </summary>
		private void CreateSums()
		{
			_sums = new SortedList();
			int rowCount = 0; // row count
			decimal amountSum = 0; // saldo sum
			decimal vatAmountSum = 0; // vat amount sum
			decimal totalAmountSum = 0; // total saldo sum

			foreach ( DataRowView row in _salesView )
			{
				rowCount++;
				// Every grouped row had its amounts set to zero when created, so these columns
				// hold a value in each row.
				amountSum += Convert.ToDecimal( row[ "amount" ] );
				vatAmountSum += Convert.ToDecimal( row[ "vatAmount" ] );
				totalAmountSum += Convert.ToDecimal( row[ "totalAmount" ] );
			}

			// A single "EUR" entry holds the totals; rowCount counts VAT groups, not order rows.
			_sums.Add( "EUR", new object[]
				{
					rowCount,
					amountSum,
					vatAmountSum,
					totalAmountSum
				} );
		}

		#endregion
	}

}
