/*
 * Dialog that edits one SalesOrderRow through seven text boxes, each tagged with the column it
 * maps to and kept in _fields. ShowDialog copies each tagged column into its box. Selecting an
 * item fills code, name, unit, price and VAT from the chosen item. OK parses every box and writes
 * all of them back before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// Edits one invoice row; OK writes the fields into SalesOrderRow, the caller computes its sums.
	/// </summary>
	public class SalesOrderRowForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSelectItem;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.TextBox txtItem;
		private System.Windows.Forms.TextBox txtQuantity;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.TextBox txtVat;
		private System.Windows.Forms.TextBox txtDiscount;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This must exist before InitializeComponent runs, which the field initializer ensures;
		/// its order matches the values array in btnOk_Click.
		/// </summary>
		private List<TextBox> _fields = new List<TextBox>();

		public DsRows.RowRow SalesOrderRow { get; set; }

		public SalesOrderRowForm()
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesOrderRowForm));
			this.btnSelectItem = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.txtCode = SettingsForm.AddField(this, _fields, "Koodi", "code", 8, 12, 160);
			this.txtItem = SettingsForm.AddField(this, _fields, "Nimike", "item", 8, 38, 300);
			this.txtQuantity = SettingsForm.AddField(this, _fields, "Määrä", "quantity", 8, 64, 100);
			this.txtUnit = SettingsForm.AddField(this, _fields, "Yksikkö", "unit", 8, 90, 100);
			this.txtPrice = SettingsForm.AddField(this, _fields, "À-hinta (veroton)", "price", 8, 116, 100);
			this.txtVat = SettingsForm.AddField(this, _fields, "ALV %", "vat", 8, 142, 100);
			this.txtDiscount = SettingsForm.AddField(this, _fields, "Alennus %", "discount", 8, 168, 100);
			// btnSelectItem
			this.btnSelectItem.Location = new System.Drawing.Point(331, 10);
			this.btnSelectItem.Name = "btnSelectItem";
			this.btnSelectItem.Size = new System.Drawing.Size(132, 24);
			this.btnSelectItem.TabIndex = 7;
			this.btnSelectItem.Text = "Valitse tuote...";
			this.btnSelectItem.Click += new System.EventHandler(this.btnSelectItem_Click);
			// btnOk
			this.btnOk.Location = new System.Drawing.Point(100, 204);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 204);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Peruuta";
			// SalesOrderRowForm
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(472, 246);
			this.Controls.Add(this.btnSelectItem);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SalesOrderRowForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Laskurivi";
			this.ResumeLayout(false);
		}
		#endregion

		public new DialogResult ShowDialog()
		{
			foreach (TextBox t in _fields)
			{
				// SalesOrderRow must be set first; a DBNull column shows as empty text.
				t.Text = SalesOrderRow[(string)t.Tag].ToString();
			}
			return base.ShowDialog();
		}

		private void btnSelectItem_Click(object sender, System.EventArgs e)
		{
			DsItem._ItemRow item = Client.GetInstance().SelectItem();
			if (item != null)
			{
				txtCode.Text = item["code"].ToString();
				txtItem.Text = item["name"].ToString();
				txtUnit.Text = item["unit"].ToString();
				txtPrice.Text = item["price"].ToString();
				txtVat.Text = item["vat"].ToString();
				// Quantity and discount are left to the user, and focus moves to the quantity box.
				txtQuantity.Focus();
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Number fields: empty is null, anything else must be a number. All are checked before any is written.
			object[] values = new object[_fields.Count];
			for (int i = 0; i < _fields.Count; i++)
			{
				string text = _fields[i].Text.Trim();
				values[i] = text;
				// Only decimal columns are parsed; the other columns get the trimmed text.
				if (SalesOrderRow.Table.Columns[(string)_fields[i].Tag].DataType == typeof(decimal))
				{
					decimal d = 0;
					if (text.Equals(""))
					{
						values[i] = DBNull.Value;
					}
					else if (ItemForm.ParseDecimal(_fields[i], ref d))
					{
						values[i] = d;
					}
					else
					{
						// Returning here leaves the row unchanged and the dialog open.
						return;
					}
				}
			}
			for (int i = 0; i < _fields.Count; i++)
			{
				SalesOrderRow[(string)_fields[i].Tag] = values[i];
			}
			// Closing with OK tells the caller that the row was written.
			this.DialogResult = DialogResult.OK;
		}
	}
}
