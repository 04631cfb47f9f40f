/*
 * Prints a customer list sorted by company, one fixed-height row per customer, with a title and
 * column header on each page. BeginPrint copies the client's customers into a local dataset, fills
 * empty company names from the person name, and resets the row cursor. DrawPage then draws the
 * header and as many rows as fit. The shared _currentCustomer and _pos fields carry the position
 * from one page to the next until DrawRows reports that every row is drawn.
 */
using System;
using System.Data;
using System.Drawing;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	public class CustomerReport: PrintableDocument
	{
		protected DataView _customerView;
		/// <summary>
		/// Index into _customerView of the next customer to draw; it persists across DrawPage calls
		/// so each page resumes where the previous one stopped.
		/// </summary>
		protected int _currentCustomer;
		/// <summary>
		/// Top of the next row; it grows by _rowHeight per row and is reset to _rowStartPos for
		/// each new page.
		/// </summary>
		protected float _pos;
		
		protected float _rowStartPos = 31;
		protected float _rowHeight = 14;
		protected float _headerHeight = 30;
		/// <summary>
		/// A row is drawn only if at least _rowHeight remains above the footer, so with these
		/// values the last row may start no lower than 268 (297 - 15 - 14).
		/// </summary>
		protected float _pageHeight = 297f;
		protected float _footerHeight = 15f;
		
		protected Font _ownerFont;
		protected Font _titleFont;
		protected Font _headerFont;
		
		protected Font _custNoFont;
		protected Font _nameFont;
		protected Font _additionalNameFont;
		protected Font _descFont;
		protected Font _infoFont;
		protected Font _emailFont;
		
		protected Image _logo;
		
		protected string _ownerName;

		protected string _textItemBase = "";
		
		
		/// <summary>
		/// The three columns start at 20, 80 and 140 and are each 59 wide, so they end at 199,
		/// inside the separator lines that run to 200.
		/// </summary>
		protected float _namePos = 20f;
		protected float _nameWidth = 59f;
        
		protected float _addressPos = 80f;
		protected float _addressWidth = 59f;
        
		protected float _contactPos = 140f;
		protected float _contactWidth = 59f;		

		public CustomerReport() : base(){
            InitializeFonts();
		}

        
		protected void InitializeFonts(){
			
			_ownerFont = new Font("Arial",10, FontStyle.Regular);
			_titleFont = new Font("Arial",16, FontStyle.Bold);
			_headerFont = new Font("Arial",10, FontStyle.Regular);
			_custNoFont = new Font("Arial",8, FontStyle.Regular);
			_nameFont = new Font("Arial",8, FontStyle.Bold); // name
			_additionalNameFont  = new Font("Arial",8, FontStyle.Regular);
			_descFont = new Font("Arial",8, FontStyle.Bold);
			_infoFont = new Font("Arial",8, FontStyle.Regular);
			_emailFont = new Font("Arial",6, FontStyle.Regular); // contactinfo
			
		}
        
		protected override void BeginPrint()
		{
			// Merging into a new dataset means the company values overwritten below change only
			// this copy.
			DsCustomer cust = new DsCustomer();

			cust.Merge(Client.GetInstance().Customers);
			
			foreach (DsCustomer.CustomerRow custRow in cust.Customer){
				// Deleted rows are skipped because their fields cannot be read; an empty company
				// takes the person name so the sort places it by that name.
				if (custRow.RowState != DataRowState.Deleted && custRow.company.Equals("")){
					custRow.company = custRow.person;
				}
			}						

			_customerView = new DataView(cust.Customer);
			// The view's default row filter shows only current rows, so deleted customers are not
			// printed.
			_customerView.Sort = "company";

			_currentCustomer = 0;
			_pos = _rowStartPos;
			
		}

		protected override void EndPrint()
		{
		}


		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{

			DrawHeader(graphics);
			// DrawRows returns true only after the last customer, so another page is requested
			// only when it stops for lack of space.
			hasMorePages = !DrawRows(graphics);
			DrawFooter(graphics);
			
			if (hasMorePages){
				_pos = _rowStartPos;
			}
			
		}

        
		protected void DrawHeader(IGraphics g){            
            g.DrawTextBox("Asiakkaat", _titleFont, Color.Black, HAlign.Center ,VAlign.Top, new RectangleF(70, 5, 80, 10));	
            g.DrawTextBox(DateTime.Today.ToString("d.M.yyyy"), _headerFont, Color.Black, HAlign.Center, VAlign.Top, new RectangleF(70, 15, 80, 5));	
            // The page number is printed as current page followed by the total in parentheses, for
            // example 2(5).
            g.DrawTextBox(CurrentPage + "(" + TotalPages + ")", _headerFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(170, 5, 30, 5));	
            
			g.DrawTextBox("Asiakas", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_namePos, _headerHeight - 4, _nameWidth, 4));	
			g.DrawTextBox("Osoite", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_addressPos, _headerHeight - 4, _addressWidth, 4));	
			g.DrawTextBox("Yhteystiedot", _descFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_contactPos, _headerHeight - 4, _contactWidth, 4));	
			g.DrawLine(LineStyle.Single, LineWeight.Hairline, Color.Black, 20, _headerHeight, 200, _headerHeight);
			
		}


		protected void DrawFooter(IGraphics g){
		}

		protected bool DrawRows(IGraphics g){
			
			while (_currentCustomer < _customerView.Count){

				// Example: on a page starting at 31 the space is 297 - 15 - 31 = 251, and after 17
				// rows it falls to 13, below 14, so each page holds 17 rows.
				float rowspace = _pageHeight - _footerHeight - _pos;

				if (rowspace < _rowHeight ) return false;
				
				// DBNull columns print as empty strings.
				string custNo = _customerView[_currentCustomer]["custNo"] == DBNull.Value ? "": _customerView[_currentCustomer]["custNo"].ToString();
				string address = _customerView[_currentCustomer]["address"] == DBNull.Value ? "": _customerView[_currentCustomer]["address"].ToString();
				string post = _customerView[_currentCustomer]["postcode"] == DBNull.Value ? "": _customerView[_currentCustomer]["postcode"].ToString();
				string city = _customerView[_currentCustomer]["city"] == DBNull.Value ? "": _customerView[_currentCustomer]["city"].ToString();
				string phone =_customerView[_currentCustomer]["phone"] == DBNull.Value ? "": _customerView[_currentCustomer]["phone"].ToString();
				string telefax = _customerView[_currentCustomer]["telefax"] == DBNull.Value ? "": _customerView[_currentCustomer]["telefax"].ToString();
				string email = _customerView[_currentCustomer]["email"] == DBNull.Value ? "": _customerView[_currentCustomer]["email"].ToString();

				// Each row has three 4-high lines at _pos, _pos + 4 and _pos + 8, which fit inside
				// the 14-high row.
				g.DrawTextBox(custNo, _custNoFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_namePos, _pos, _nameWidth, 4));
				g.DrawTextBox(GetCustomerName(), _nameFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_namePos, _pos + 4, _nameWidth, 4));
				g.DrawTextBox(address, _infoFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_addressPos, _pos, _addressWidth, 4));
				// Trim removes the separating space when the postcode or city is empty.
				g.DrawTextBox((post + " " + city).Trim(), _infoFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_addressPos, _pos + 4, _addressWidth, 4));
				g.DrawTextBox("Puhelin", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos, _pos, 15, 4));
				g.DrawTextBox("Telefax", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos, _pos + 4, 15, 4));
				g.DrawTextBox("Sähköp.", _descFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos, _pos + 8, 15, 4));

				// Values start 16 to the right of the 15-wide labels and use the column's
				// remaining 43 width.
				g.DrawTextBox(phone, _infoFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos + 16, _pos, _contactWidth - 16, 4));
				g.DrawTextBox(telefax, _infoFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos + 16, _pos + 4, _contactWidth - 16, 4));
				g.DrawTextBox(email, _emailFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_contactPos + 16, _pos + 8, _contactWidth - 16, 4));

				_pos = _pos + _rowHeight;
				// The dotted separator is drawn 1 above the top of the next row.
				g.DrawLine(LineStyle.Dotted, LineWeight.Hairline, Color.Black, _namePos, _pos - 1, 200, _pos - 1);
				_currentCustomer++;
				
			}
			
			// All customers are drawn; with an empty list this happens at once, giving one page
			// with only the header.
			return true;
		}
		private string GetCustomerName(){
			// DBNull.ToString() is empty, so a missing company also falls back to the person name.
			if (_customerView[_currentCustomer]["company"].ToString().Equals("")){
				return _customerView[_currentCustomer]["person"].ToString();
			}
			return _customerView[_currentCustomer]["company"].ToString();
		}
	}
}
