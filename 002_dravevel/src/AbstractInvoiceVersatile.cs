/*
 * Lays out an invoice's item table with ten columns, showing unit price and line amount both
 * excluding and including VAT. The constructor places every column in shared base-class fields as
 * an x offset and a width. DrawInvoiceHeader draws the column headings at _pos, sized to the
 * tallest wrapped heading, then a rule. DrawRows then draws rows from _currentRows starting at
 * _currentRow, moving _pos down after each one. It returns false, leaving _currentRow at the first
 * undrawn row, when that row would not fit above the footer.
 */
using System;
using System.Drawing;
using System.Data;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
	/// DraveVel Laskuraportin layout
	/// </summary>
	public class AbstractInvoiceVersatile: AbstractInvoice
	{
		/// <summary>
		/// Layout of the two columns only this class adds: unit price with VAT fills 135–149
		/// between unit price and discount, and total amount fills 180–200, ending where the header
		/// rule ends.
		/// </summary>
		protected float _unitPriceWithVatPos = 135f;
		protected float _unitPriceWithVatWidth = 14f;
		protected float _totalAmountPos = 180f;
		protected float _totalAmountWidth = 20f;

		/// <summary>
		/// Columns run left to right as code 20–34, name 35–84, VAT 85–94, quantity 95–109, unit
		/// 110–119, unit price 120–134, discount 150–159 and amount 160–179; the draw order in the
		/// methods differs from this page order.
		/// </summary>
		public AbstractInvoiceVersatile()
		{
			_usePricesWithVat = true;
			_itemCodePos = 20f;
			_itemCodeWidth = 14f;

			_itemNamePos = 35f;
			_itemNameWidth = 49f;

			_vatPercentPos = 85;
			_vatPercentWidth = 9f;

			_quantityPos = 95f;
			_quantityWidth = 14f;

			_measurementUnitPos = 110f;
			_measurementUnitWidth = 9f;

			_unitPricePos = 120f;
			_unitPriceWidth = 14f;

			_discountPercentPos = 150f;
			_discountPercentWidth = 9f;

			_amountPos = 160f;
			_amountWidth = 19f;
		}

		/// <summary>
		/// Returns true once every remaining row is drawn, false as soon as the next row does not
		/// fit in the space left.
		/// </summary>
		override protected bool DrawRows(IGraphics g)
		{
			// Room between the current drawing position and the top of the footer area, reduced by
			// each drawn row.
			float freeSpace = _pageHeight - (_pos + _footerHeight);

			while (_currentRow < _currentRows.Count)
			{
				DataRowView row = _currentRows[_currentRow];

				// A DBNull cell becomes an empty string, so that column draws blank instead of
				// failing in ToString or Convert.
				string itemCode = row["code"] == DBNull.Value ? "" : row["code"].ToString();
				string itemName = row["item"] == DBNull.Value ? "" : row["item"].ToString();

				// Quantities keep up to four decimals with trailing zeros dropped (2.5000 prints
				// as 2.5) and use _ni's group separator.
				string itemQuantity = row["Quantity"] == DBNull.Value ? "" : Convert.ToDecimal(row["Quantity"]).ToString("#,###,###,###,###,##0.####", _ni);
				string measurementUnit = row["unit"] == DBNull.Value ? "" : row["unit"].ToString();
				// Money values always show exactly two decimals, as in 12.5 printing as 12.50.
				string unitPrice = row["price"] == DBNull.Value ? "" : Convert.ToDecimal(row["price"]).ToString("#,###,###,###,###,##0.00", _ni);
				string unitPriceWithVat = row["priceWithVat"] == DBNull.Value ? "" : Convert.ToDecimal(row["priceWithVat"]).ToString("#,###,###,###,###,##0.00", _ni);
				// Percentages show up to three decimals without grouping, so 24.000 prints as 24.
				string itemVatPercent = row["vat"] == DBNull.Value ? "" : Convert.ToDecimal(row["vat"]).ToString("0.###", _ni);
				string itemDiscountPercent = row["discount"] == DBNull.Value ? "" : Convert.ToDecimal(row["discount"]).ToString("0.###", _ni);

				// A zero discount is left blank; because of the 0.### format, a value such as
				// 0.0001 also rounds to "0" and is blanked.
				if (itemDiscountPercent.Equals("0")) itemDiscountPercent = "";

				string itemAmount = row["amount"] == DBNull.Value ? "" : Convert.ToDecimal(row["amount"]).ToString("#,###,###,###,###,##0.00", _ni);

				string itemTotalAmount = row["totalAmount"] == DBNull.Value ? "" : Convert.ToDecimal(row["totalAmount"]).ToString("#,###,###,###,###,##0.00", _ni);

				// Only the code and name columns are measured for wrapping, and the row height is
				// rounded up to whole lines: with _lineHeight 4, a name measuring 9 plus 1 gives
				// ceil(10 / 4) = 3 lines, so 12.
				float thisLineHeight = _lineHeight;
				float curHeight = 0f;

				// The extra 1 pads the measured height so text that exactly fills a line still
				// gets room.
				curHeight = g.MeasureTextBoxHeight(itemCode, _rowFont, HAlign.Left, _itemCodeWidth) + 1;
				if (curHeight > thisLineHeight)
				{
					thisLineHeight = (float)Math.Ceiling(curHeight / _lineHeight) * _lineHeight;
				}
				curHeight = g.MeasureTextBoxHeight(itemName, _rowFont, HAlign.Left, _itemNameWidth) + 1;
				if (curHeight > thisLineHeight)
				{
					thisLineHeight = (float)Math.Ceiling(curHeight / _lineHeight) * _lineHeight;
				}

				// Nothing of this row is drawn before returning, so _currentRow and _pos still
				// point at it for the next page.
				if (freeSpace < thisLineHeight)
				{
					return false;
				}
				g.DrawTextBox(itemCode, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, thisLineHeight));
				g.DrawTextBox(itemName, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemNamePos, _pos, _itemNameWidth, thisLineHeight));
				g.DrawTextBox(itemQuantity, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_quantityPos, _pos, _quantityWidth, thisLineHeight));
				g.DrawTextBox(measurementUnit, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, thisLineHeight));
				g.DrawTextBox(unitPrice, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, thisLineHeight));
				g.DrawTextBox(unitPriceWithVat, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_unitPriceWithVatPos, _pos, _unitPriceWithVatWidth, thisLineHeight));
				g.DrawTextBox(itemVatPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_vatPercentPos, _pos, _vatPercentWidth, thisLineHeight));
				g.DrawTextBox(itemDiscountPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, thisLineHeight));
				g.DrawTextBox(itemAmount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, thisLineHeight));
				g.DrawTextBox(itemTotalAmount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_totalAmountPos, _pos, _totalAmountWidth, thisLineHeight));

				// Row index, position and free space advance together, only after the whole row is
				// drawn.
				_currentRow++;
				_pos += thisLineHeight;
				freeSpace -= thisLineHeight;
			}
			return true;
		}

		/// <summary>
		/// Heading texts come from TI with the given English defaults, and the money headings get
		/// the currency appended.
		/// </summary>
		override protected void DrawInvoiceHeader(IGraphics g)
		{
			float curLineHeight = _lineHeight;
			float curHeight = 0;

			string itemCode = TI[_textItemBase + "itemcode", "Code"];
			string itemName = TI[_textItemBase + "itemname", "Item"];
			string itemQuantity = TI[_textItemBase + "quantity", "Quantity"];
			string measurementUnit = TI[_textItemBase + "measurementunit", "Unit"];
			string unitPrice = TI[_textItemBase + "header_unitprice", "Unit price\nexcl.VAT"] + " " + GetCurrency();
			string unitPriceWithVat = TI[_textItemBase + "header_unitpricewithvat", "Unit price\nincl.VAT"] + " " + GetCurrency();
			string itemVatPercent = TI[_textItemBase + "vatpercent", "Vat %"];
			string itemDiscountPercent = TI[_textItemBase + "discountpercent", "Disc. %"];
			string itemAmount = TI[_textItemBase + "header_amount", "Amount\nexcl.VAT"] + " " + GetCurrency();
			string itemTotalAmount = TI[_textItemBase + "header_totalamount", "Amount\nincl.VAT"] + " " + GetCurrency();


			// Header height is the tallest measured heading, not rounded to whole lines or padded;
			// all headings are measured left-aligned even where they are drawn right-aligned.
			curHeight = g.MeasureTextBoxHeight(itemCode, _rowHeaderFont, HAlign.Left, _itemCodeWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemName, _rowHeaderFont, HAlign.Left, _itemNameWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemQuantity, _rowHeaderFont, HAlign.Left, _quantityWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(measurementUnit, _rowHeaderFont, HAlign.Left, _measurementUnitWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}


			curHeight = g.MeasureTextBoxHeight(unitPrice, _rowHeaderFont, HAlign.Left, _unitPriceWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(unitPriceWithVat, _rowHeaderFont, HAlign.Left, _unitPriceWithVatWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemVatPercent, _rowHeaderFont, HAlign.Left, _vatPercentWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemDiscountPercent, _rowHeaderFont, HAlign.Left, _discountPercentWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemAmount, _rowHeaderFont, HAlign.Left, _amountWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}

			curHeight = g.MeasureTextBoxHeight(itemTotalAmount, _rowHeaderFont, HAlign.Left, _totalAmountWidth);
			if (curHeight > curLineHeight)
			{
				curLineHeight = curHeight;
			}
			// Bottom alignment puts one-line headings on the same baseline as the last line of
			// two-line headings.
			g.DrawTextBox(itemCode, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, curLineHeight));
			g.DrawTextBox(itemName, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemNamePos, _pos, _itemNameWidth, curLineHeight));
			g.DrawTextBox(itemQuantity, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_quantityPos, _pos, _quantityWidth, curLineHeight));
			g.DrawTextBox(measurementUnit, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, curLineHeight));
			g.DrawTextBox(unitPrice, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, curLineHeight));
			g.DrawTextBox(unitPriceWithVat, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_unitPriceWithVatPos, _pos, _unitPriceWithVatWidth, curLineHeight));
			g.DrawTextBox(itemVatPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_vatPercentPos, _pos, _vatPercentWidth, curLineHeight));
			g.DrawTextBox(itemDiscountPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, curLineHeight));
			g.DrawTextBox(itemAmount, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _pos, _amountWidth, curLineHeight));
			g.DrawTextBox(itemTotalAmount, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_totalAmountPos, _pos, _totalAmountWidth, curLineHeight));

			// After the headings, a medium rule spans 20 to 200 and a 2-unit gap is left before
			// the first row.
			_pos += curLineHeight;
			g.DrawLine(LineStyle.Solid, LineWeight.Medium, Color.Black, 20, _pos, 200, _pos);
			_pos += 2;

		}
	}
}
