/*
 * Prints a list of the sales orders whose iPostSent date falls between StartDate and EndDate, both
 * days included, ordered by send date and order number, and ends it with a count and total keyed
 * by currency. BeginPrint filters the shared sales order table into a view, prepares the number
 * format and computes the totals; DrawPage is then called once per page. Each page gets the
 * header, then as many rows as fit, and once the rows are done, the totals if they fit. The row
 * index _currentInvoice, the flag _isRowsDone and the vertical position _pos carry progress from
 * one page to the next.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Globalization;

using Seldanor.Whipper.Reports;

namespace dravevel {
	public class SentByiPostReport: PrintableDocument {
    /// <summary>
    /// Defaults to today at midnight; only the date part reaches the filter in BeginPrint.
    /// </summary>
    protected DateTime _startDate = DateTime.Today; public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }
    protected DateTime _endDate = DateTime.Today; public DateTime EndDate { get { return _endDate; } set { _endDate = value; } }

    /// <summary>
    /// First row position on every page, 5 below the header rule drawn at _headerHeight 30.
    /// </summary>
    protected float _rowStartPos = 35;
    protected float _rowHeight = 5;
    protected float _headerHeight = 30;
    /// <summary>
    /// Rows end where _pageHeight minus _footerHeight leaves room, here at 282.
    /// </summary>
    protected float _pageHeight = 297;
    protected float _footerHeight = 15;

    protected string _textItemBase = "";

    /// <summary>
    /// Left edge and width of each column; for example, the amount spans 150 to 179, right-aligned,
    /// and the currency starts at 180.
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
    /// Built in BeginPrint: comma as decimal separator and no group separator.
    /// </summary>
    protected NumberFormatInfo _ni;
    protected DataView _invoiceView;
    protected int _currentInvoice;
    protected bool _isRowsDone;
    protected float _pos;
    
    protected Font _ownerFont;
    protected Font _titleFont;
    protected Font _headerFont;
    protected Font _rowFont;
    protected Font _descFont;

    protected Image _logo;            
    protected string _ownerName;

    /// <summary>
    /// Maps a currency key to an object array holding the int count and the decimal sum.
    /// </summary>
    protected SortedList _sums;
    public SentByiPostReport() {
      InitializeFonts();
    }

    protected void InitializeFonts() {
      _ownerFont = new Font("Arial", 10, FontStyle.Regular);
      _titleFont = new Font("Arial", 16, FontStyle.Bold);
      _headerFont = new Font("Arial", 10, FontStyle.Regular);
      _rowFont = new Font("Arial", 8, FontStyle.Regular);
      _descFont = new Font("Arial", 8, FontStyle.Bold);
    }
    #region PrintableDocument
    protected override void BeginPrint() {
      CultureInfo ci = CultureInfo.InstalledUICulture; 
      // Cloning gives a writable copy, so the separators can be changed without touching the
      // culture.
      _ni = (NumberFormatInfo)(ci.NumberFormat.Clone()); 
      _ni.NumberDecimalSeparator = ","; 
      // With an empty group separator the pattern's commas print nothing: 1234567.5 prints as
      // "1234567,50".
      _ni.NumberGroupSeparator = "";

      _invoiceView = new DataView(Client.GetInstance().SalesOrders.SalesOrder);
      // The end bound is the day after EndDate with "<", so the whole last day is included; with
      // StartDate and EndDate both day D, rows from D at midnight up to but not including D+1
      // match.
      _invoiceView.RowFilter = "iPostSent >= '" + _startDate.ToString("yyyy-MM-dd") + "' AND iPostSent < '" + _endDate.AddDays(1).ToString("yyyy-MM-dd") + "'";
      _invoiceView.Sort = "iPostSent, orderNo";
      // Resets the paging state so a second print starts from the first row.
      _currentInvoice = 0;
      
      _isRowsDone = false;
      // Must follow the view setup, since the totals are summed over the filtered view.
      CreateSums();
      _pos = _rowStartPos;
    }

    protected override void EndPrint() {
    }

    /// <summary>
    /// When DrawRows finishes on a page, the same call goes on to the totals; if they do not fit,
    /// one more page follows with only the header and totals.
    /// </summary>
    protected override void DrawPage(IGraphics graphics, ref bool hasMorePages) {
      DrawHeader(graphics);

      if (!_isRowsDone) {
        _isRowsDone = DrawRows(graphics);
        hasMorePages = _isRowsDone ? false : true;
      }

      if (_isRowsDone) {
        if (!DrawSums(graphics)) {
          hasMorePages = true;
        } else {
          hasMorePages = false;
        }
      }

      DrawFooter(graphics);
      if (hasMorePages) {
        // The position is reset only for a following page; on the last page it keeps where drawing
        // ended.
        _pos = _rowStartPos;
      }
    }

    protected void DrawHeader(IGraphics g) {
      string dateStr = "";      
      dateStr = _startDate.ToString("d.M.yyyy"); dateStr += " - "; dateStr += _endDate.ToString("d.M.yyyy");
      g.DrawTextBox("iPost palveluun lähetetyt laskut",_titleFont,Color.Black,HAlign.Center,VAlign.Top,new RectangleF(50,5,120,10));
      g.DrawTextBox(dateStr,_headerFont,Color.Black,HAlign.Center,VAlign.Top,new RectangleF(70,15,80,5));
      string pageStr;
      // Prints the page number with the total in brackets, such as "2(3)".
      pageStr = CurrentPage.ToString();      
      pageStr += "("; pageStr += TotalPages.ToString(); pageStr += ")";
      g.DrawTextBox(pageStr,_headerFont,Color.Black,HAlign.Right,VAlign.Top,new RectangleF(170,5,30,5));

      g.DrawTextBox("Lähetyspvm",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,new RectangleF(_datePos,_headerHeight-4,_dateWidth,4));
      g.DrawTextBox("Lasku",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,new RectangleF(_invoiceNoPos,_headerHeight-4,_invoiceNoWidth,4));
      g.DrawTextBox("Alkup.",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,new RectangleF(_originalInvoiceNoPos,_headerHeight-4,_originalInvoiceNoWidth,4));
      g.DrawTextBox("Asiakas",_descFont,Color.Black,HAlign.Left,VAlign.Bottom,new RectangleF(_namePos,_headerHeight-4,_nameWidth,4));
      g.DrawTextBox("Loppusumma",_descFont,Color.Black,HAlign.Right,VAlign.Bottom,new RectangleF(_amountPos,_headerHeight-4,_amountWidth,4));
      g.DrawLine(LineStyle.Solid,LineWeight.Plain,Color.Black,20,_headerHeight,200,_headerHeight);
    }

    protected void DrawFooter(IGraphics g) {
    }

    protected bool DrawRows(IGraphics g) {
      while (_currentInvoice < _invoiceView.Count) {        
        // Stops when less than one row height is left above 282: rows go at 35, 40, up to 275,
        // which is 49 rows per page, and 280 is left for the next page.
        if (_pageHeight-_footerHeight-_pos < _rowHeight){
          return false;
        }
                
        // DBNull fields print as empty strings; iPostSent is printed as a date without the time.
        string dateStr     = _invoiceView[_currentInvoice]["iPostSent"] == DBNull.Value ? "" : ((DateTime)_invoiceView[_currentInvoice]["iPostSent"]).ToString("d.M.yyyy");
        string invoiceNo   = _invoiceView[_currentInvoice]["orderNo"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["orderNo"].ToString();
        string origInvoice = _invoiceView[_currentInvoice]["originalInvoiceNo"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["originalInvoiceNo"].ToString();
        string nameStr     = _invoiceView[_currentInvoice]["company"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["company"].ToString();
        // Falls back to the person name when no company is set.
        if (nameStr.Equals("")) {
          nameStr          = _invoiceView[_currentInvoice]["person"] == DBNull.Value ? "" : _invoiceView[_currentInvoice]["person"].ToString();          
        }
        // Unboxing to decimal requires totalSum to be stored as decimal; other numeric types throw
        // InvalidCastException.
        string amountStr   = _invoiceView[_currentInvoice]["totalSum"] == DBNull.Value ? "" : ((decimal)_invoiceView[_currentInvoice]["totalSum"]).ToString("#,###,###,###,###,##0.00",_ni);
        // Every row is printed as EUR, matching the single key created in CreateSums.
        string currencyStr = "EUR";

        g.DrawTextBox(dateStr,_rowFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_datePos,_pos,_dateWidth,_rowHeight));
        g.DrawTextBox(invoiceNo,_rowFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_invoiceNoPos,_pos,_invoiceNoWidth,_rowHeight));
        g.DrawTextBox(origInvoice,_rowFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_originalInvoiceNoPos,_pos,_originalInvoiceNoWidth,_rowHeight));
        g.DrawTextBox(nameStr,_rowFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_namePos,_pos,_nameWidth,_rowHeight));
        g.DrawTextBox(amountStr,_rowFont,Color.Black,HAlign.Right,VAlign.Top,new RectangleF(_amountPos,_pos,_amountWidth,_rowHeight));
        g.DrawTextBox(currencyStr,_rowFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_currencyPos,_pos,_currencyWidth,_rowHeight));
        _pos += _rowHeight;        
        _currentInvoice++;
      }          
      return true;
    }

    protected bool DrawSums(IGraphics g) {
      // Needs one row for the spacer plus one per total: with one currency, 10, so at _pos 275
      // only 7 remain and the totals move to the next page. At the top of a page the check is
      // skipped, so the totals always print there and paging ends.
      if (_pageHeight-_footerHeight-_pos < _rowHeight*(_sums.Count+1) && _pos != _rowStartPos) {
        return false;
      }

      // After rows, one empty row is skipped and a rule is drawn 1 unit above the totals line.
      if (_pos != _rowStartPos) {
        _pos += _rowHeight;
        g.DrawLine(LineStyle.Solid,LineWeight.Plain,Color.Black,20,_pos-1,200,_pos-1);
      }
      // The label shares its line with the first total.
      g.DrawTextBox("Yhteensä",_descFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(20,_pos,60,_rowHeight));
      foreach (string key in _sums.Keys) {        
        // Reads the count and sum back in the order CreateSums stored them.
        int count = (int)((object[])_sums[key])[0];
        decimal sum = (decimal)((object[])_sums[key])[1];
        g.DrawTextBox(count.ToString(),_descFont,Color.Black,HAlign.Right,VAlign.Top,new RectangleF(100,_pos,19,_rowHeight));
        g.DrawTextBox("kpl",_descFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(120,_pos,20,_rowHeight));
        g.DrawTextBox(sum.ToString("#,###,###,###,###,##0.00",_ni),_descFont,Color.Black,HAlign.Right,VAlign.Top,new RectangleF(_amountPos,_pos,_amountWidth,_rowHeight));
        g.DrawTextBox(key,_descFont,Color.Black,HAlign.Left,VAlign.Top,new RectangleF(_currencyPos,_pos,_currencyWidth,_rowHeight));
        _pos += _rowHeight;
      }
      return true;
    }
    #endregion
    /// <summary>
    /// Counts every row in the filtered view under one EUR entry.
    /// </summary>
    private void CreateSums() {
      _sums = new SortedList();

      int count = 0;
      decimal sum = 0;
      // A DBNull totalSum counts as 0, as DrawRows shows such a row with an empty amount.
      foreach (DataRowView row in _invoiceView) {
        count++;
        sum += row["totalSum"] == DBNull.Value ? 0 : Convert.ToDecimal(row["totalSum"]);
      }
      // The key is printed as the currency beside the total.
      _sums.Add("EUR",new object [2] { count, sum });      
    }          
  }
}
