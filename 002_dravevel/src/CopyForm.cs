/*
 * Builds a new sales order from an existing one, either as a plain copy or as a credit note. The
 * caller sets SalesOrder before showing the dialog, and NewSalesOrder holds the result once OK has
 * been handled. btnOk_Click writes the new header and its rows into the client's shared order and
 * row tables. CreateReferenceNo is static and depends only on its argument and the settings.
 * GetBatchDate turns a payment term name into a due date.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dravevel
{
	public class CopyForm : BaseForm
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rbCopy;
		private System.Windows.Forms.RadioButton rbCreditNote;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The order being copied; it must be set before OK is clicked, because btnOk_Click reads
		/// its fields without a null check.
		/// </summary>
		private DsSalesOrder.SalesOrderRow _salesOrder = null;
		/// <summary>
		/// Stays null until btnOk_Click runs, so it holds a row only after an OK result.
		/// </summary>
		private DsSalesOrder.SalesOrderRow _newSalesOrder = null;

		public DsSalesOrder.SalesOrderRow SalesOrder 
		{
			get
			{
				return _salesOrder;
			}
			set
			{
				_salesOrder = value;
			}
		}
		public DsSalesOrder.SalesOrderRow NewSalesOrder 
		{
			get
			{
				return _newSalesOrder;
			}
		}
		
		public CopyForm()
		{
			InitializeComponent();
		}
      
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rbCopy = new System.Windows.Forms.RadioButton();
			this.rbCreditNote = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(29, 82);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(165, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Poistu";
			// 
			// rbCopy
			// 
			this.rbCopy.Checked = true;
			this.rbCopy.Location = new System.Drawing.Point(16, 16);
			this.rbCopy.Name = "rbCopy";
			this.rbCopy.Size = new System.Drawing.Size(296, 24);
			this.rbCopy.TabIndex = 2;
			this.rbCopy.TabStop = true;
			this.rbCopy.Text = "Kopioi";
			// 
			// rbCreditNote
			// 
			this.rbCreditNote.Location = new System.Drawing.Point(16, 40);
			this.rbCreditNote.Name = "rbCreditNote";
			this.rbCreditNote.Size = new System.Drawing.Size(296, 24);
			this.rbCreditNote.TabIndex = 3;
			this.rbCreditNote.Text = "Hyvityslasku";
			// 
			// CopyForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(322, 127);
			this.Controls.Add(this.rbCreditNote);
			this.Controls.Add(this.rbCopy);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kopioi";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The header is filled first and the rows second; the header is added to the table last,
		/// once totalSum is known. Columns that may hold DBNull, such as email, go through the
		/// indexer so that a null carries over instead of throwing from the typed getter.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			decimal totalSum = 0;
			_newSalesOrder = Client.GetInstance().SalesOrders.SalesOrder.NewSalesOrderRow();

			_newSalesOrder.orderNo = Client.GetInstance().GetNewOrderNo();
			_newSalesOrder.company = _salesOrder.company;
			_newSalesOrder.person = _salesOrder.person;
			_newSalesOrder.address = _salesOrder.address;
			_newSalesOrder.postcode = _salesOrder.postcode;
			_newSalesOrder.city = _salesOrder.city;
			_newSalesOrder.custNo = _salesOrder.custNo;
			_newSalesOrder["email"] = _salesOrder["email"];
			_newSalesOrder.termOfPayment = _salesOrder.termOfPayment;
			_newSalesOrder.batchDate = GetBatchDate(_salesOrder.termOfPayment);
			_newSalesOrder.penalInterest = _salesOrder.penalInterest;
			_newSalesOrder.delivery = _salesOrder.delivery;
			_newSalesOrder.remarkTime = _salesOrder.remarkTime;
			_newSalesOrder.reference = _salesOrder.reference;
			_newSalesOrder.customerReference = _salesOrder.customerReference;
			_newSalesOrder.orderDate = DateTime.Today;
			_newSalesOrder.status = "Avoin";
            _newSalesOrder.remark = _salesOrder.remark;

			// A credit note points back at the source order number and gets an empty reference
			// number. Every non-null quantity and amount is negated, so a row total of 120 becomes
			// -120.
			if( rbCreditNote.Checked )
			{
				_newSalesOrder.isCreditNote = true;
				_newSalesOrder.originalInvoiceNo = _salesOrder.orderNo;
				_newSalesOrder.referenceNo = "";

				// Sort new saleorder rows by rowNo and copy rows
				DataView dv = new DataView( Client.GetInstance().SalesOrderRows.SalesOrderRow );
				// The filter appends the numeric order number, and the sort keeps the copies in
				// rowNo order; each copy keeps its rowNo but takes the new orderNo.
				dv.RowFilter = "orderNo = " + _salesOrder.orderNo;
				dv.Sort = "rowNo ASC";
				foreach(DataRowView drv in dv)
				{
					DsSalesOrderRow.SalesOrderRowRow row = (DsSalesOrderRow.SalesOrderRowRow)drv.Row;
					DsSalesOrderRow.SalesOrderRowRow newRow = Client.GetInstance().SalesOrderRows.SalesOrderRow.NewSalesOrderRowRow();

					newRow.orderNo = _newSalesOrder.orderNo;
					newRow.rowNo = row.rowNo;
					newRow["code"] = row["code"];
					newRow["item"] = row["item"];
					if (!row.IsquantityNull()) newRow.quantity = -row.quantity;
					newRow["unit"] = row["unit"];
					newRow["discount"] = row["discount"];
					newRow["vat"] = row["vat"];
					newRow["price"] = row["price"];
					newRow["priceWithVat"] = row["priceWithVat"];
					if (!row.IsamountNull()) newRow.amount = -row.amount;
					if (!row.IsvatAmountNull()) newRow.vatAmount = -row.vatAmount;
					if (!row.IstotalAmountNull())
					{
						newRow.totalAmount = -row.totalAmount;
						totalSum += newRow.totalAmount;
					}
				
					Client.GetInstance().SalesOrderRows.SalesOrderRow.AddSalesOrderRowRow( newRow );
				}
			}
			else
			{
				// Sort new saleorder rows by rowNo and copy rows
				DataView dv = new DataView( Client.GetInstance().SalesOrderRows.SalesOrderRow );
				dv.RowFilter = "orderNo = " + _salesOrder.orderNo;
				dv.Sort = "rowNo ASC";
				foreach(DataRowView drv in dv)
				{
					DsSalesOrderRow.SalesOrderRowRow row = (DsSalesOrderRow.SalesOrderRowRow)drv.Row;
					DsSalesOrderRow.SalesOrderRowRow newRow = Client.GetInstance().SalesOrderRows.SalesOrderRow.NewSalesOrderRowRow();

					newRow.orderNo = _newSalesOrder.orderNo;
					newRow.rowNo = row.rowNo;
					newRow["code"] = row["code"];
					newRow["item"] = row["item"];
					if (!row.IsquantityNull()) newRow.quantity = row.quantity;
					newRow["unit"] = row["unit"];
					newRow["discount"] = row["discount"];
					newRow["vat"] = row["vat"];
					newRow["price"] = row["price"];
					newRow["priceWithVat"] = row["priceWithVat"];
					if (!row.IsamountNull()) newRow.amount = row.amount;
					if (!row.IsvatAmountNull()) newRow.vatAmount = row.vatAmount;
					if (!row.IstotalAmountNull()) 
					{
						newRow.totalAmount = row.totalAmount;
						totalSum += newRow.totalAmount;
					}
				
					Client.GetInstance().SalesOrderRows.SalesOrderRow.AddSalesOrderRowRow( newRow );
				}

				// New reference number
				_newSalesOrder.referenceNo = CreateReferenceNo(_newSalesOrder);
			}

			_newSalesOrder.totalSum = totalSum;
			Client.GetInstance().SalesOrders.SalesOrder.AddSalesOrderRow(_newSalesOrder);
		}

		/// <summary>
		/// The digits come from referenceNoType: 0 gives no reference, 1 uses the customer number,
		/// and 2 uses the order number. Any other or unset type uses the customer number followed
		/// by the order number padded to six digits. Weights 7, 3, 1 repeat from the right.
		/// Example, type 2 with order 12: 2·7 + 1·3 = 17, which rounds up to 20, so the check digit
		/// is 3 and the result is "123".
		/// </summary>
		internal static string CreateReferenceNo(DsSalesOrder.SalesOrderRow salesOrder)
		{
			string ret = "";
			string digits = "";

			int type = (Client.GetInstance().Settings.Settings[0].IsreferenceNoTypeNull()) ? 3 : Client.GetInstance().Settings.Settings[0].referenceNoType;
			switch(type)
			{
				case 0:
					return "";
				case 1:
					// Type 1 with customer number 0 yields no reference at all.
					if (salesOrder.custNo != 0) digits = salesOrder.custNo.ToString();
					else return "";
					break;
				case 2:
					digits = salesOrder.orderNo.ToString();
					break;
				default:
					digits = salesOrder.custNo.ToString();
					// Length 6
					digits += salesOrder.orderNo.ToString("000000");
					break;
			}

			int weight = 7;
			int sum = 0;
			for(int pos = digits.Length - 1; pos >= 0; pos--)
			{
				string c = digits.Substring(pos, 1);
				sum += weight * Convert.ToInt32(c);

				if (weight == 7) weight = 3;
				else if (weight == 3) weight = 1;
				else weight = 7;
			}
			// This is the next multiple of ten above sum. A sum of 20 gives 30 and a difference of
			// 10, which becomes check digit 0.
			int roundedSum = ((sum / 10) + 1) * 10;
			int checkDigit = roundedSum - sum;
			if (checkDigit == 10)
				checkDigit = 0;

			digits += checkDigit.ToString();

			// Stripping after the check digit changes nothing, because leading zeros add nothing
			// to the weighted sum; customer 0 in the default type gives "0000042" and shows it
			// without the zeros.
			while(digits.StartsWith("0"))
			{
				digits = digits.Substring(1, digits.Length-1);
			}

			int digitCount=0;
			for(int pos = digits.Length - 1; pos >= 0; pos--)
			{
				string c = digits.Substring(pos, 1);
				// A space follows each digit at counts 0, 5, 10 from the right, so "1234567"
				// becomes "12 34567 ", and the final Trim drops the trailing space.
				if (digitCount++ % 5 == 0)
				{
					ret = " " + ret;
					ret = c + ret;					
				}
				else
				{
					ret = c + ret;
				}
			}
				
			if (Util.UseRFCreditorReference()) ret = Util.GetSplittedReferenceNumber(ret);

			return ret.Trim();
		}
		
		/// <summary>
		/// Returns today plus the increase of the first non-deleted term whose name matches; an
		/// increase of 14 gives today plus 14 days. Deleted rows are skipped because reading their
		/// fields would throw.
		/// </summary>
		private DateTime GetBatchDate(string termOfPayment)
		{
			DsTermOfPayment ts = Client.GetInstance().TermOfPayments;
			for( int i = 0; i < ts.TermOfPayment.Count; i++)
			{
				DsTermOfPayment.TermOfPaymentRow row = ts.TermOfPayment[i];
				// Both names are lowercased; a term that is not found gives today as the due date.
				if ((row.RowState != DataRowState.Deleted) && (row.name.ToLower().Equals(termOfPayment.ToLower())))
				{
					return DateTime.Today.AddDays(row.increase);
				}
			}
			return DateTime.Today;
		}
	}
}
