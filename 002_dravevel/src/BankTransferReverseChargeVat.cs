/*
 * Lays out one invoice page by page: a column header, item rows, a total line, a payment box above
 * the page footer, and a bank transfer slip that is filled in only on the last page. Every drawing
 * method works from the shared vertical cursor _pos and moves it down as it draws. The bool
 * methods return false before drawing anything when the height left above the reserved footer band
 * is too small. DrawRows keeps its place in _currentRow, so a later call carries on from the first
 * row that did not fit.
 */
using System;
using System.Data;
using System.Drawing;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
    /// Laskupohja jossa on pankkisiirto-osa ja siinä viivakoodi
	/// </summary>
	public class BankTransferReverseChargeVat : AbstractInvoice
	{
        /// <summary>
        /// Laskun tietoryhmän yleisiä arvoja
        /// </summary>
        public BankTransferReverseChargeVat() : base()
		{
            _textItemBase = "";
            _privilegeCode = "";
            _descriptionCode = "";
            _isActive = true;
            InitializeFonts();
            // Height reserved at the bottom of every page; each fit check subtracts it, and the
            // payment box is anchored just above it.
            _footerHeight = 15;
            UsePricesWithVat = false;

            // Both are on, but DrawBankTransfer still draws the barcode only when the invoice
            // amount equals the total amount.
            this.PrintBankTransfer = true;
            this.PrintBarcode = true;

            // Only the name, quantity, unit and unit price columns are placed here; the code,
            // discount and amount positions and all column widths are not set in this constructor.
            _itemNameWidth = 89;
            _quantityPos = 125;
            _measurementUnitPos = 140;
            _unitPricePos = 150;
        }

        #region Drawing methods

        protected override bool DrawRows(IGraphics g)
        {
            // Page height minus the cursor and the footer band; each drawn row subtracts its
            // height, so the value stays current for the whole loop.
            float availableHeight = _pageHeight - (_pos + _footerHeight);

            // The loop starts at _currentRow, not at zero, because the index persists between
            // calls when rows run onto the next page.
            while (_currentRow < _currentRows.Count)
            {
                DataRowView row = _currentRows[_currentRow];

                // DBNull turns into an empty cell; numbers are formatted through _ni, with
                // quantity showing up to four decimals and price and amount showing two, with
                // digit grouping.
                string itemCode = (row["code"] == System.DBNull.Value ? "" : row["code"].ToString());
                string itemName = (row["item"] == System.DBNull.Value ? "" : row["item"].ToString());
                string quantity = (row["Quantity"] == System.DBNull.Value ? "" : Convert.ToDecimal(row["Quantity"]).ToString("#,###,###,###,###,##0.####", _ni));
                string measurementUnit = (row["unit"] == System.DBNull.Value ? "" : row["unit"].ToString());
                string unitPrice = (row["price"] == System.DBNull.Value ? "" : Convert.ToDecimal(row["price"]).ToString("#,###,###,###,###,##0.00", _ni));
                string discountPercent = (row["discount"] == System.DBNull.Value ? "" : Convert.ToDecimal(row["discount"]).ToString("0.###", _ni));
                // A zero discount, or one that rounds to zero under "0.###" such as 0.0004, prints
                // as "0" and is blanked so undiscounted rows leave the column empty.
                if (discountPercent.Equals("0")) discountPercent = "";
                string amount = (row["amount"] == System.DBNull.Value ? "" : Convert.ToDecimal(row["amount"]).ToString("#,###,###,###,###,##0.00", _ni));

                // Row height starts at one line and grows only in whole line steps; with a line
                // height of 4 and a measured name of 9, Ceiling(9 / 4) = 3 gives a row of 12.
                float lineHeight = _lineHeight;
                float tempHeight = 0; // Tilapäinen näytvän tekstin korkeuden laskentaan

                // Koodi
                tempHeight = g.MeasureTextBoxHeight(itemCode, _rowFont, HAlign.Left, _itemCodeWidth) + 1;
                if (tempHeight > lineHeight)
                    lineHeight = (float)Math.Ceiling(tempHeight / _lineHeight) * _lineHeight;
                // Nimi
                tempHeight = g.MeasureTextBoxHeight(itemName, _rowFont, HAlign.Left, _itemNameWidth) + 1;
                if (tempHeight > lineHeight)
                    lineHeight = (float)Math.Ceiling(tempHeight / _lineHeight) * _lineHeight;
                
                // The fit check comes before any drawing, so a row is never split across pages;
                // _currentRow is left on this row for the next page.
                if (availableHeight < lineHeight) return false;

                g.DrawTextBox(itemCode, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, lineHeight));
                g.DrawTextBox(itemName, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_itemNamePos, _pos, _itemNameWidth, lineHeight));
                g.DrawTextBox(quantity, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_quantityPos, _pos, _quantityWidth, lineHeight));
                g.DrawTextBox(measurementUnit, _rowFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, lineHeight));
                g.DrawTextBox(unitPrice, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, lineHeight));
                g.DrawTextBox(discountPercent, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, lineHeight));
                g.DrawTextBox(amount, _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(_amountPos, _pos, _amountWidth, lineHeight));

                // The index, the cursor and the remaining height all advance together, after the
                // row is fully drawn.
                _currentRow++;
                _pos += lineHeight;
                availableHeight -= lineHeight;
            }
            // Reached only when every row has been drawn.
            return true;
        }

        protected override void DrawInvoiceHeader(IGraphics g)
        {
            // The header height is the tallest measured label, but never less than one line.
            float tempHeight = _lineHeight;
            float neededHeight = 0;

            // The lookup keys are prefixed with _textItemBase, which this constructor sets to
            // empty; the second argument is the default text for each key.
            string itemCode = TI[_textItemBase + "itemcode", "Code"];
            string itemName = TI[_textItemBase + "itemname", "Item"];
            string quantity = TI[_textItemBase + "quantity", "Quantity"];
            string measurementUnit = TI[_textItemBase + "measurementunit", "Unit"];
            string unitPrice = TI[_textItemBase + "unitprice", "Unit price"] + " " + GetCurrency();
            string discountPercent = TI[_textItemBase + "discountpercent", "Disc. %"];
            string amount = TI[_textItemBase + "rows_amount", "Amount"] + " " + GetCurrency();


            neededHeight = g.MeasureTextBoxHeight(itemCode, _rowHeaderFont, HAlign.Left, _itemCodeWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(itemName, _rowHeaderFont, HAlign.Left, _itemNameWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(quantity, _rowHeaderFont, HAlign.Left, _quantityWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(measurementUnit, _rowHeaderFont, HAlign.Left, _measurementUnitWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(unitPrice, _rowHeaderFont, HAlign.Left, _unitPriceWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(discountPercent, _rowHeaderFont, HAlign.Left, _discountPercentWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;
            neededHeight = g.MeasureTextBoxHeight(amount, _rowHeaderFont, HAlign.Left, _amountWidth);
            if (neededHeight > tempHeight) tempHeight = neededHeight;

            // Labels are bottom-aligned in the shared height, so labels of different heights sit
            // on one baseline above the rule.
            g.DrawTextBox(itemCode, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemCodePos, _pos, _itemCodeWidth, tempHeight));
            g.DrawTextBox(itemName, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_itemNamePos, _pos, _itemNameWidth, tempHeight));
            g.DrawTextBox(quantity, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_quantityPos, _pos, _quantityWidth, tempHeight));
            g.DrawTextBox(measurementUnit, _rowHeaderFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(_measurementUnitPos, _pos, _measurementUnitWidth, tempHeight));
            g.DrawTextBox(unitPrice, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_unitPricePos, _pos, _unitPriceWidth, tempHeight));
            g.DrawTextBox(discountPercent, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_discountPercentPos, _pos, _discountPercentWidth, tempHeight));
            g.DrawTextBox(amount, _rowHeaderFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(_amountPos, _pos, _amountWidth, tempHeight));

            _pos += tempHeight;
            // A hairline from x 20 to 200 spans the full table width, followed by a 2-unit gap
            // before the first row.
            g.DrawLine(LineStyle.Solid, LineWeight.Hairline, Color.Black, 20, _pos, 200, _pos);
            _pos += 2;
        }

        protected override bool DrawVatAndSum(IGraphics g)
        {
            // The space left is measured before the blank line is added, so the check needs room
            // for two lines: the gap and the total.
            float availableHeight = _pageHeight - (_pos + _footerHeight);
            _pos += _lineHeight;
            if (availableHeight < _lineHeight + _lineHeight) return false;

            // The label sits right-aligned in x 140 to 180 and the sum in x 180 to 200, the same
            // right edge as the header rule.
            g.DrawTextBox(TI[_textItemBase + "rows_totalamount", "Total"] + " " + GetCurrency(), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(140, _pos, 40, _lineHeight));
            g.DrawTextBox(this.GetAmount().ToString("#,###,###,###,###,##0.00", _ni), _rowFont, Color.Black, HAlign.Right, VAlign.Top, new RectangleF(180, _pos, 20, _lineHeight));
            _pos += _lineHeight;

            return true;
        }

        protected override bool DrawInvoiceFooter(IGraphics g)
        {
            // The payment box is 8 1/3 units tall and is placed at the page bottom above the
            // footer band, not at _pos; the check only makes sure the content above it cannot
            // overlap it.
            float height = 8 + 1 / 3f;
            if (_pageHeight - (_pos + _footerHeight) < height) return false;

            string referenceNo = (_salesOrdersView[_currentSalesOrder]["referenceNo"] == System.DBNull.Value ? "" : _salesOrdersView[_currentSalesOrder]["referenceNo"].ToString());

            // An outline from x 20 to 200, split at 130 and 165 into three cells: reference
            // number, due date and total amount.
            g.DrawRectangle(LineStyle.Solid, LineWeight.Hairline, Color.Black, new RectangleF(20, _pageHeight - (_footerHeight + height), 180, height));
            g.DrawLine(LineStyle.Solid, LineWeight.Hairline, Color.Black, 130, _pageHeight - (_footerHeight + height), 130, _pageHeight - _footerHeight);
            g.DrawLine(LineStyle.Solid, LineWeight.Hairline, Color.Black, 165, _pageHeight - (_footerHeight + height), 165, _pageHeight - _footerHeight);

            // Cell titles sit in a 4-unit strip at the top of each cell, and the values are
            // bottom-aligned below them.
            g.DrawTextBox(TI[_textItemBase + "referenceno", "Reference no"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(21, _pageHeight - (_footerHeight + height), 33, 4));
            g.DrawTextBox(TI[_textItemBase + "duedate", "Due date"], _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(131, _pageHeight - (_footerHeight + height), 33, 4));
            g.DrawTextBox(TI[_textItemBase + "totalamount", "Total amount"] + " " + GetCurrency(), _gridTitleFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(166, _pageHeight - (_footerHeight + height), 33, 4));

            g.DrawTextBox(referenceNo, _basicFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(22, _pageHeight - (_footerHeight + height), 36, height));
            g.DrawTextBox(this.GetDueDate(), _basicFont, Color.Black, HAlign.Left, VAlign.Bottom, new RectangleF(132, _pageHeight - (_footerHeight + height), 31, height));
            g.DrawTextBox(GetAmount().ToString("#,###,###,###,###,##0.00", _ni), _basicFont, Color.Black, HAlign.Right, VAlign.Bottom, new RectangleF(167, _pageHeight - (_footerHeight + height), 31, height));

            return true;
        }

        protected override void DrawBankTransfer(IGraphics g)
        {
            // The slip grid is drawn on every page; its fields are filled in only on the last
            // page.
            DrawBankTransferGrid(g);

            if (this.CurrentPage == this.TotalPages)
            {
                string company = Client.GetInstance().Settings.Settings[0].company;
                string referenceNo = (_salesOrdersView[_currentSalesOrder]["referenceNo"] == System.DBNull.Value ? "" : _salesOrdersView[_currentSalesOrder]["referenceNo"].ToString());
                // The remark is used only when there is no reference number; with an empty
                // reference and order number 1052 it reads "Lasku: 1052" under the default text.
                string remark = (referenceNo.Length > 0 ? "" : TI[_textItemBase + "banktransfer_remark", "Lasku"] + ": " + _salesOrdersView[_currentSalesOrder]["orderNo"].ToString());

                g.DrawTextBox(company, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(23, _pageHeight - 84.8f, 87, 14.8f));
                g.DrawTextBox(GetBuyerAddress(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(23, _pageHeight - 68, 87, 25));
                g.DrawTextBox(remark, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(115, _pageHeight - 80, 88, 35));

                g.DrawTextBox(referenceNo, _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, _pageHeight - 44.5f, 77, 8.5f));
                g.DrawTextBox(this.GetDueDate(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, _pageHeight - 36, 36, 8.5f));
                g.DrawTextBox(GetIbans(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(35, _pageHeight - 100, 77, 15.2f));
                g.DrawTextBox(GetBics(), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(126, _pageHeight - 100, 30, 15.2f));
                g.DrawTextBox(GetAmount().ToString("#,###,###,###,###,##0.00", _ni), _bankTransferFont, Color.Black, HAlign.Left, VAlign.Center, new RectangleF(173, _pageHeight - 36, 30, 8.5f));
                
                // The barcode is drawn only when the amount on the slip equals the invoice total,
                // and any exception from it is swallowed so the slip still prints without it.
                if (_printBarcode && this.GetAmount() == this.GetTotalAmount())
                {
                    try
                    {
                        DrawBarcode(g);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // On earlier pages the "continues" text fills the amount cell, using the same
                // rectangle the amount uses on the last page.
                g.DrawTextBox(TI[_textItemBase + "banktransfer_continues", ">>> Jatkuu"], _bankTransferFont, Color.Black, HAlign.Right, VAlign.Center, new RectangleF(173, _pageHeight - 36, 30, 8.5f));
            }
        }
        #endregion Drawing methods
    }
}
