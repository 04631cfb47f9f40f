/*
 * Edits one item row, or creates a new one when Item is null. ShowDialog fills the fields from the
 * row and records whether it is new. btnOk_Click then checks that the code is non-empty and unique
 * and parses price and VAT. It writes the fields into the row and adds a new row to the shared
 * item table. Invalid input keeps the dialog open.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// Dialog to create or edit an item. Leave Item null to create one; OK writes the fields into
	/// the row (adding a new one) and the caller saves.
	/// </summary>
	public class ItemForm : System.Windows.Forms.Form
	{
		private DsItem._ItemRow _item;

		public DsItem._ItemRow Item
		{
			get { return _item; }
			set { _item = value; }
		}

		/// <summary>
		/// Set by ShowDialog and read by btnOk_Click to choose between creating and editing.
		/// </summary>
		private bool _new = true;

		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.Label lblVat;
		private System.Windows.Forms.TextBox txtVat;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public ItemForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemForm));
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.lblPrice = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.lblVat = new System.Windows.Forms.Label();
			this.txtVat = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(17, 16);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(104, 16);
			this.lblCode.TabIndex = 10;
			this.lblCode.Text = "Koodi";
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(129, 12);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(248, 20);
			this.txtCode.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(17, 44);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(104, 16);
			this.lblName.TabIndex = 11;
			this.lblName.Text = "Nimike";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(129, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(248, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(17, 72);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(104, 16);
			this.lblUnit.TabIndex = 12;
			this.lblUnit.Text = "Yksikkö";
			// 
			// txtUnit
			// 
			this.txtUnit.Location = new System.Drawing.Point(129, 68);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.Size = new System.Drawing.Size(248, 20);
			this.txtUnit.TabIndex = 2;
			// 
			// lblPrice
			// 
			this.lblPrice.Location = new System.Drawing.Point(17, 100);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(104, 16);
			this.lblPrice.TabIndex = 13;
			this.lblPrice.Text = "Hinta (alv 0 %)";
			// 
			// txtPrice
			// 
			this.txtPrice.Location = new System.Drawing.Point(129, 96);
			this.txtPrice.Name = "txtPrice";
			this.txtPrice.Size = new System.Drawing.Size(248, 20);
			this.txtPrice.TabIndex = 3;
			// 
			// lblVat
			// 
			this.lblVat.Location = new System.Drawing.Point(17, 128);
			this.lblVat.Name = "lblVat";
			this.lblVat.Size = new System.Drawing.Size(104, 16);
			this.lblVat.TabIndex = 14;
			this.lblVat.Text = "Alv %";
			// 
			// txtVat
			// 
			this.txtVat.Location = new System.Drawing.Point(129, 124);
			this.txtVat.Name = "txtVat";
			this.txtVat.Size = new System.Drawing.Size(248, 20);
			this.txtVat.TabIndex = 4;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(65, 156);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(201, 156);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Peruuta";
			// 
			// ItemForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 196);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtUnit);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.txtPrice);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.txtVat);
			this.Controls.Add(this.lblVat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ItemForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nimike";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				decimal price = 0;
				decimal vat = 0;
				if (txtCode.Text.Trim().Equals(""))
				{
					MessageBox.Show("Koodi ei voi olla tyhjä!");
					txtCode.Focus();
					// DialogResult None keeps the modal dialog open for correction.
					this.DialogResult = DialogResult.None;
					return;
				}
				if (!CheckCode())
				{
					MessageBox.Show("Koodi on jo käytössä!");
					txtCode.SelectAll();
					txtCode.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				// Empty saves 0; both decimal comma and point are accepted.
				if (!ParseDecimal(txtPrice, ref price) || !ParseDecimal(txtVat, ref vat))
				{
					this.DialogResult = DialogResult.None;
					return;
				}
				if (_new)
				{
					_item = Client.GetInstance().Items._Item.New_ItemRow();
				}
				_item.code = txtCode.Text.Trim();
				_item.name = txtName.Text.Trim();
				_item.unit = txtUnit.Text.Trim();
				_item.price = price;
				_item.vat = vat;
				if (_new)
				{
					// Only new rows are added, because an edited row was changed in place.
					Client.GetInstance().Items._Item.Add_ItemRow(_item);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Blank text returns true and leaves value as the caller set it. Commas become points
		/// before an invariant parse, so "12,50" gives 12.50. "1.234,5" becomes "1.234.5" and
		/// fails, which shows a message and focuses the field.
		/// </summary>
		internal static bool ParseDecimal(TextBox txt, ref decimal value)
		{
			if (txt.Text.Trim().Equals(""))
			{
				return true;
			}
			try
			{
				value = Decimal.Parse(txt.Text.Trim().Replace(",", "."), CultureInfo.InvariantCulture);
				return true;
			}
			catch
			{
				MessageBox.Show("Virheellinen numero!");
				txt.SelectAll();
				txt.Focus();
				return false;
			}
		}

		private bool CheckCode()
		{
			// Deleted rows are skipped because reading their fields throws. The row being edited
			// is skipped so that keeping its own code passes. For example, an existing "ABC"
			// rejects " abc ".
			foreach (DsItem._ItemRow row in Client.GetInstance().Items._Item)
			{
				// Codes are compared case-insensitively, as ItemsForm removes by them.
				if (row.RowState != DataRowState.Deleted && row != Item && row["code"].ToString().ToLower().Equals(txtCode.Text.Trim().ToLower()))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// This hides Form.ShowDialog, so the fields are filled only when the dialog is shown
		/// through an ItemForm reference. DBNull columns show as empty text.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			_new = (Item == null);
			txtCode.Text = _new ? "" : Item["code"].ToString();
			txtName.Text = _new ? "" : Item["name"].ToString();
			txtUnit.Text = _new ? "" : Item["unit"].ToString();
			txtPrice.Text = _new ? "" : Item["price"].ToString();
			txtVat.Text = _new ? "" : Item["vat"].ToString();
			return base.ShowDialog();
		}
	}
}
