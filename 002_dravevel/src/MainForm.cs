/*
 * Edits one invoice at a time: a header of customer and invoice fields, plus its rows held in a
 * local DsRows table that the grid shows. Loading copies the invoice row's columns into text boxes
 * by their Tag and copies its stored rows into _rows. Saving reverses this: it numbers new rows,
 * applies queued removals, sums totalSum and then calls Client's save methods. _salesOrder stays
 * null until the first save, so print, email, copy, broker sends, new reminders and debt
 * collection all call SaveSalesOrder first and stop when it returns false. Closing the form saves
 * all data and may upload a backup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// The invoice editor; its menu reaches every job of the program.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip menu;
		private System.Windows.Forms.ToolStripMenuItem miRequestToPay;
		private System.Windows.Forms.GroupBox grpCustomer;
		private System.Windows.Forms.GroupBox grpInvoice;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.TextBox txtPerson;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtPostcode;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtBusinessID;
		private System.Windows.Forms.TextBox txtTermOfPayment;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Button btnSelectCustomer;
		private System.Windows.Forms.Button btnSaveCustomer;
		private System.Windows.Forms.Button btnTermOfPayment;
		private System.Windows.Forms.Label lblOrderNo;
		private System.Windows.Forms.Label lblReferenceNo;
		private System.Windows.Forms.DateTimePicker dtpOrderDate;
		private System.Windows.Forms.DateTimePicker dtpBatchDate;
		private System.Windows.Forms.ComboBox cbStatus;
		private System.Windows.Forms.DataGridView gridRows;
		private System.Windows.Forms.Button btnAddRow;
		private System.Windows.Forms.Button btnEditRow;
		private System.Windows.Forms.Button btnRemoveRow;
		private System.Windows.Forms.Label lblTotals;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Null while the invoice is new and unsaved.
		/// </summary>
		private DsSalesOrder.SalesOrderRow _salesOrder;
		/// <summary>
		/// Shown in the header. For a new invoice it is requested from GetNewOrderNo when the
		/// editor is reset and requested again at the first save.
		/// </summary>
		private int _orderNo;
		/// <summary>
		/// 0 stands for no customer. LoadSalesOrder maps a null custNo to 0, and SaveSalesOrder
		/// writes the value back as it is.
		/// </summary>
		private int _custNo;
		private DsRows _rows = new DsRows();
		/// <summary>
		/// Saved rows removed in the editor; Save removes them from the data.
		/// </summary>
		private List<int> _removedRows = new List<int>();
		/// <summary>
		/// Text boxes whose Tag is the SalesOrder column they edit; the customer ones are also Customer columns.
		/// </summary>
		private List<TextBox> _fields = new List<TextBox>();
		/// <summary>
		/// Filled by SettingsForm.AddField in InitializeComponent, which then copies each box into
		/// _fields as well, so these boxes are also saved with the invoice and cleared by
		/// NewSalesOrder.
		/// </summary>
		private List<TextBox> _customerFields = new List<TextBox>();
		/// <summary>
		/// One instance is reused by every report that asks for a period.
		/// </summary>
		private PeriodForm _periodForm = new PeriodForm();

		/// <summary>
		/// InitializeComponent must run first because it fills _fields and _customerFields. The
		/// grid is bound to _rows.Row before NewSalesOrder clears it, so the grid follows every row
		/// added, edited or deleted in the local table.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			gridRows.DataSource = _rows.Row;
			RefreshAutoCompleteLists();
			NewSalesOrder();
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

		/// <summary>
		/// A null handler makes a parent item that only opens a submenu. The item is returned so
		/// that callers can add children or set its Tag.
		/// </summary>
		private ToolStripMenuItem AddMenu(ToolStripItemCollection items, string text, EventHandler click)
		{
			ToolStripMenuItem mi = new ToolStripMenuItem(text);
			if (click != null)
			{
				mi.Click += click;
			}
			items.Add(mi);
			return mi;
		}

		/// <summary>
		/// The caption sits 3 pixels below y so that its text lines up with an input placed at y.
		/// For example, y 46 puts the caption at 49.
		/// </summary>
		private static Label AddCaption(Control parent, string text, int y)
		{
			Label label = new Label();
			label.Location = new Point(8, y + 3);
			label.Size = new Size(150, 16);
			label.Text = text;
			parent.Controls.Add(label);
			return label;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Besides layout, this fills _customerFields and _fields, whose Tag values drive loading
		/// and saving. It also ties each report menu item to a report Type through its Tag.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menu = new System.Windows.Forms.MenuStrip();
			this.grpCustomer = new System.Windows.Forms.GroupBox();
			this.grpInvoice = new System.Windows.Forms.GroupBox();
			this.btnSelectCustomer = new System.Windows.Forms.Button();
			this.btnSaveCustomer = new System.Windows.Forms.Button();
			this.btnTermOfPayment = new System.Windows.Forms.Button();
			this.lblOrderNo = new System.Windows.Forms.Label();
			this.lblReferenceNo = new System.Windows.Forms.Label();
			this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
			this.dtpBatchDate = new System.Windows.Forms.DateTimePicker();
			this.cbStatus = new System.Windows.Forms.ComboBox();
			this.gridRows = new System.Windows.Forms.DataGridView();
			this.btnAddRow = new System.Windows.Forms.Button();
			this.btnEditRow = new System.Windows.Forms.Button();
			this.btnRemoveRow = new System.Windows.Forms.Button();
			this.lblTotals = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridRows)).BeginInit();
			this.grpCustomer.SuspendLayout();
			this.grpInvoice.SuspendLayout();
			this.SuspendLayout();
			// menu
			ToolStripMenuItem file = AddMenu(this.menu.Items, "Tiedosto", null);
			AddMenu(file.DropDownItems, "Uusi lasku", this.miNew_Click);
			AddMenu(file.DropDownItems, "Avaa lasku...", this.miOpen_Click);
			AddMenu(file.DropDownItems, "Tallenna", this.miSave_Click);
			AddMenu(file.DropDownItems, "Kopioi / hyvityslasku...", this.miCopy_Click);
			AddMenu(file.DropDownItems, "Poista lasku", this.miRemove_Click);
			file.DropDownItems.Add(new ToolStripSeparator());
			AddMenu(file.DropDownItems, "Tulosta...", this.miPrint_Click);
			AddMenu(file.DropDownItems, "Lähetä sähköpostilla...", this.miEmail_Click);
			AddMenu(file.DropDownItems, "Lähetä iPost...", delegate { SendToBroker("iPostInvoice", "iPostSent"); });
			AddMenu(file.DropDownItems, "Lähetä Finvoice...", delegate { SendToBroker("FinvoiceInvoice", "finvoiceSent"); });
			this.miRequestToPay = AddMenu(file.DropDownItems, "Maksukehotus", null);
			this.miRequestToPay.DropDownOpening += new System.EventHandler(this.miRequestToPay_DropDownOpening);
			AddMenu(this.miRequestToPay.DropDownItems, "Uusi maksukehotus...", this.miNewRequestToPay_Click);
			AddMenu(file.DropDownItems, "Perintään...", this.miDeptCollection_Click);
			file.DropDownItems.Add(new ToolStripSeparator());
			ToolStripMenuItem backup = AddMenu(file.DropDownItems, "Varmuuskopio", null);
			AddMenu(backup.DropDownItems, "Luo varmuuskopio...", delegate { Client.GetInstance().SaveData(); Backup.CreateBackup(); });
			AddMenu(backup.DropDownItems, "Palauta varmuuskopio...", delegate { Client.GetInstance().SaveData(); Backup.RestoreBackup(); ReloadData(); });
			AddMenu(backup.DropDownItems, "Lähetä varmuuskopio etäpalvelimelle", delegate { Client.GetInstance().SaveData(); webservice.backup.BackupBroker.UploadBackup(); });
			AddMenu(backup.DropDownItems, "Palauta varmuuskopio etäpalvelimelta", delegate { Client.GetInstance().SaveData(); webservice.backup.BackupBroker.GetLatestBackup(); ReloadData(); });
			file.DropDownItems.Add(new ToolStripSeparator());
			AddMenu(file.DropDownItems, "Lopeta", delegate { Close(); });
			ToolStripMenuItem registers = AddMenu(this.menu.Items, "Rekisterit", null);
			AddMenu(registers.DropDownItems, "Asiakkaat...", this.btnSelectCustomer_Click);
			AddMenu(registers.DropDownItems, "Uusi asiakas...", delegate { Client.GetInstance().NewCustomer(); });
			AddMenu(registers.DropDownItems, "Muokkaa laskun asiakasta...", this.miEditCustomer_Click);
			registers.DropDownItems.Add(new ToolStripSeparator());
			AddMenu(registers.DropDownItems, "Tuotteet...", delegate { Client.GetInstance().SelectItem(); });
			AddMenu(registers.DropDownItems, "Uusi tuote...", delegate { Client.GetInstance().NewItem(); });
			AddMenu(registers.DropDownItems, "Muokkaa tuotetta...", this.miEditItem_Click);
			registers.DropDownItems.Add(new ToolStripSeparator());
			AddMenu(registers.DropDownItems, "Maksuehdot...", delegate { Client.GetInstance().SelectTermOfPayment(); });
			AddMenu(registers.DropDownItems, "Uusi maksuehto...", delegate { Client.GetInstance().NewTermOfPayment(); });
			AddMenu(registers.DropDownItems, "Muokkaa maksuehtoa...", this.miEditTermOfPayment_Click);
			// reports: Tag = report class
			ToolStripMenuItem reports = AddMenu(this.menu.Items, "Raportit", null);
			AddMenu(reports.DropDownItems, "Asiakasluettelo", this.miReport_Click).Tag = typeof(CustomerReport);
			AddMenu(reports.DropDownItems, "Laskutetut", this.miReport_Click).Tag = typeof(InvoicedReport);
			AddMenu(reports.DropDownItems, "Avoimet laskut", this.miReport_Click).Tag = typeof(OpenInvoicesReport);
			AddMenu(reports.DropDownItems, "Myynti verokannoittain", this.miReport_Click).Tag = typeof(SalesByVat);
			AddMenu(reports.DropDownItems, "Myynti asiakkaittain", this.miReport_Click).Tag = typeof(SalesByCustomers);
			AddMenu(reports.DropDownItems, "Käteismaksut", this.miReport_Click).Tag = typeof(CashPaymentReport);
			AddMenu(reports.DropDownItems, "Sähköpostilla lähetetyt", this.miReport_Click).Tag = typeof(SentByEmailReport);
			AddMenu(reports.DropDownItems, "iPostilla lähetetyt", this.miReport_Click).Tag = typeof(SentByiPostReport);
			AddMenu(reports.DropDownItems, "Perintään siirretyt", this.miReport_Click).Tag = typeof(SentToDeptCollectionReport);
			AddMenu(reports.DropDownItems, "Kassavirta laskuittain", this.miReport_Click).Tag = typeof(CashFlowByInvoicesReport);
			AddMenu(this.menu.Items, "Asetukset", delegate { Client.GetInstance().OpenSettingsForm(); });
			ToolStripMenuItem help = AddMenu(this.menu.Items, "Ohje", null);
			AddMenu(help.DropDownItems, "Ohje", delegate { Client.GetInstance().OpenHelpForm(); });
			AddMenu(help.DropDownItems, "Päivitykset", delegate { Client.GetInstance().ShowUpgradeCheck(); });
			AddMenu(help.DropDownItems, "Finvoice", delegate { Client.GetInstance().OpenFinvoiceAdvertForm(); });
			AddMenu(help.DropDownItems, "Tietoja", delegate { Client.GetInstance().OpenAboutForm(); });
			this.menu.Name = "menu";
			// grpCustomer
			this.grpCustomer.Location = new System.Drawing.Point(8, 32);
			this.grpCustomer.Name = "grpCustomer";
			this.grpCustomer.Size = new System.Drawing.Size(392, 356);
			this.grpCustomer.Text = "Asiakas";
			this.txtCompany = SettingsForm.AddField(this.grpCustomer, _customerFields, "Yritys", "company", 8, 20, 220);
			this.txtPerson = SettingsForm.AddField(this.grpCustomer, _customerFields, "Henkilö", "person", 8, 46, 220);
			this.txtAddress = SettingsForm.AddField(this.grpCustomer, _customerFields, "Osoite", "address", 8, 72, 220);
			this.txtPostcode = SettingsForm.AddField(this.grpCustomer, _customerFields, "Postinumero", "postcode", 8, 98, 220);
			this.txtCity = SettingsForm.AddField(this.grpCustomer, _customerFields, "Postitoimipaikka", "city", 8, 124, 220);
			this.txtEmail = SettingsForm.AddField(this.grpCustomer, _customerFields, "Sähköposti", "email", 8, 150, 220);
			this.txtBusinessID = SettingsForm.AddField(this.grpCustomer, _customerFields, "Y-tunnus", "businessID", 8, 176, 220);
			foreach (TextBox t in _customerFields)
			{
				t.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
				t.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
				_fields.Add(t);
			}
			this.txtCompany.Leave += new System.EventHandler(this.txtCompany_Leave);
			this.btnSelectCustomer.Location = new System.Drawing.Point(163, 206);
			this.btnSelectCustomer.Name = "btnSelectCustomer";
			this.btnSelectCustomer.Size = new System.Drawing.Size(108, 26);
			this.btnSelectCustomer.Text = "Valitse...";
			this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
			this.btnSaveCustomer.Location = new System.Drawing.Point(275, 206);
			this.btnSaveCustomer.Name = "btnSaveCustomer";
			this.btnSaveCustomer.Size = new System.Drawing.Size(108, 26);
			this.btnSaveCustomer.Text = "Uusi asiakas";
			this.btnSaveCustomer.Click += new System.EventHandler(this.btnSaveCustomer_Click);
			this.grpCustomer.Controls.Add(this.btnSelectCustomer);
			this.grpCustomer.Controls.Add(this.btnSaveCustomer);
			this.txtRemark = SettingsForm.AddField(this.grpCustomer, _fields, "Lisätiedot", "remark", 8, 246, 220);
			this.txtRemark.Multiline = true;
			this.txtRemark.Height = 96;
			// grpInvoice
			this.grpInvoice.Location = new System.Drawing.Point(408, 32);
			this.grpInvoice.Name = "grpInvoice";
			this.grpInvoice.Size = new System.Drawing.Size(392, 356);
			this.grpInvoice.Text = "Lasku";
			AddCaption(this.grpInvoice, "Laskun numero", 20);
			this.lblOrderNo.Location = new System.Drawing.Point(163, 23);
			this.lblOrderNo.Name = "lblOrderNo";
			this.lblOrderNo.Size = new System.Drawing.Size(220, 16);
			AddCaption(this.grpInvoice, "Laskun päivä", 46);
			this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpOrderDate.Location = new System.Drawing.Point(163, 46);
			this.dtpOrderDate.Name = "dtpOrderDate";
			this.dtpOrderDate.Size = new System.Drawing.Size(120, 20);
			this.txtTermOfPayment = SettingsForm.AddField(this.grpInvoice, _fields, "Maksuehto", "termOfPayment", 8, 72, 160);
			this.txtTermOfPayment.ReadOnly = true;
			this.btnTermOfPayment.Location = new System.Drawing.Point(327, 71);
			this.btnTermOfPayment.Name = "btnTermOfPayment";
			this.btnTermOfPayment.Size = new System.Drawing.Size(56, 22);
			this.btnTermOfPayment.Text = "...";
			this.btnTermOfPayment.Click += new System.EventHandler(this.btnTermOfPayment_Click);
			AddCaption(this.grpInvoice, "Eräpäivä", 98);
			this.dtpBatchDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpBatchDate.Location = new System.Drawing.Point(163, 98);
			this.dtpBatchDate.Name = "dtpBatchDate";
			this.dtpBatchDate.Size = new System.Drawing.Size(120, 20);
			SettingsForm.AddField(this.grpInvoice, _fields, "Viivästyskorko", "penalInterest", 8, 124, 220);
			SettingsForm.AddField(this.grpInvoice, _fields, "Toimitusehto", "delivery", 8, 150, 220);
			SettingsForm.AddField(this.grpInvoice, _fields, "Huomautusaika", "remarkTime", 8, 176, 220);
			SettingsForm.AddField(this.grpInvoice, _fields, "Viitteemme", "reference", 8, 202, 220);
			SettingsForm.AddField(this.grpInvoice, _fields, "Viitteenne", "customerReference", 8, 228, 220);
			AddCaption(this.grpInvoice, "Tila", 254);
			this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatus.Items.AddRange(new object[] { "Avoin", "Maksettu", "Karhuttu", "Riitautettu", "Muutettu", "Hylätty", "Siirretty perintään" });
			this.cbStatus.Location = new System.Drawing.Point(163, 254);
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.Size = new System.Drawing.Size(220, 21);
			AddCaption(this.grpInvoice, "Viitenumero", 280);
			this.lblReferenceNo.Location = new System.Drawing.Point(163, 283);
			this.lblReferenceNo.Name = "lblReferenceNo";
			this.lblReferenceNo.Size = new System.Drawing.Size(220, 16);
			this.grpInvoice.Controls.Add(this.lblOrderNo);
			this.grpInvoice.Controls.Add(this.dtpOrderDate);
			this.grpInvoice.Controls.Add(this.btnTermOfPayment);
			this.grpInvoice.Controls.Add(this.dtpBatchDate);
			this.grpInvoice.Controls.Add(this.cbStatus);
			this.grpInvoice.Controls.Add(this.lblReferenceNo);
			// gridRows: columns of DsRows.Row
			string[] columns = { "code", "Koodi", "item", "Nimike", "quantity", "Määrä", "unit", "Yksikkö", "price", "À-hinta", "vat", "ALV %", "discount", "Ale %", "totalAmount", "Yhteensä" };
			for (int i = 0; i < columns.Length; i += 2)
			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.DataPropertyName = columns[i];
				column.Name = columns[i];
				column.HeaderText = columns[i + 1];
				column.Width = i == 2 ? 260 : 70;
				this.gridRows.Columns.Add(column);
			}
			this.gridRows.AllowUserToAddRows = false;
			this.gridRows.AllowUserToDeleteRows = false;
			this.gridRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gridRows.AutoGenerateColumns = false;
			this.gridRows.Location = new System.Drawing.Point(8, 396);
			this.gridRows.MultiSelect = false;
			this.gridRows.Name = "gridRows";
			this.gridRows.ReadOnly = true;
			this.gridRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridRows.Size = new System.Drawing.Size(792, 180);
			this.gridRows.CellDoubleClick += delegate { this.btnEditRow_Click(null, null); };
			// row buttons and totals
			this.btnAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddRow.Location = new System.Drawing.Point(8, 584);
			this.btnAddRow.Name = "btnAddRow";
			this.btnAddRow.Size = new System.Drawing.Size(112, 28);
			this.btnAddRow.Text = "Lisää rivi...";
			this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
			this.btnEditRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEditRow.Location = new System.Drawing.Point(124, 584);
			this.btnEditRow.Name = "btnEditRow";
			this.btnEditRow.Size = new System.Drawing.Size(112, 28);
			this.btnEditRow.Text = "Muokkaa riviä...";
			this.btnEditRow.Click += new System.EventHandler(this.btnEditRow_Click);
			this.btnRemoveRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemoveRow.Location = new System.Drawing.Point(240, 584);
			this.btnRemoveRow.Name = "btnRemoveRow";
			this.btnRemoveRow.Size = new System.Drawing.Size(112, 28);
			this.btnRemoveRow.Text = "Poista rivi";
			this.btnRemoveRow.Click += new System.EventHandler(this.btnRemoveRow_Click);
			this.lblTotals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotals.Location = new System.Drawing.Point(360, 590);
			this.lblTotals.Name = "lblTotals";
			this.lblTotals.Size = new System.Drawing.Size(440, 16);
			this.lblTotals.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// MainForm
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(808, 620);
			this.Controls.Add(this.grpCustomer);
			this.Controls.Add(this.grpInvoice);
			this.Controls.Add(this.gridRows);
			this.Controls.Add(this.btnAddRow);
			this.Controls.Add(this.btnEditRow);
			this.Controls.Add(this.btnRemoveRow);
			this.Controls.Add(this.lblTotals);
			this.Controls.Add(this.menu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lasku";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.gridRows)).EndInit();
			this.grpCustomer.ResumeLayout(false);
			this.grpInvoice.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Builds one suggestion list per customer text box from the customer column named in its
		/// Tag, skipping nulls.
		/// </summary>
		public void RefreshAutoCompleteLists()
		{
			foreach (TextBox t in _customerFields)
			{
				AutoCompleteStringCollection list = new AutoCompleteStringCollection();
				foreach (DsCustomer.CustomerRow c in Client.GetInstance().Customers.Customer)
				{
					// Reading a column of a deleted row throws, so RowState is checked before the
					// value is read.
					if (c.RowState != DataRowState.Deleted && c[(string)t.Tag] != DBNull.Value)
					{
						list.Add(c[(string)t.Tag].ToString());
					}
				}
				t.AutoCompleteCustomSource = list;
			}
		}

		/// <summary>
		/// Clearing _removedRows matters here: leftover row numbers would otherwise be removed
		/// under the order number of the next invoice saved.
		/// </summary>
		private void NewSalesOrder()
		{
			_salesOrder = null;
			_orderNo = Client.GetInstance().GetNewOrderNo();
			_custNo = 0;
			foreach (TextBox t in _fields)
			{
				t.Text = "";
			}
			dtpOrderDate.Value = DateTime.Today;
			dtpBatchDate.Value = DateTime.Today;
			cbStatus.SelectedItem = "Avoin";
			_rows.Row.Clear();
			_removedRows.Clear();
			ShowHeader();
		}

		/// <summary>
		/// Field values are copied by Tag, and this invoice's rows are copied from SalesOrderRows
		/// into the local table. Edits therefore stay local until SaveSalesOrder writes them back.
		/// </summary>
		private void LoadSalesOrder(DsSalesOrder.SalesOrderRow salesOrder)
		{
			_salesOrder = salesOrder;
			_orderNo = salesOrder.orderNo;
			_custNo = salesOrder.IscustNoNull() ? 0 : salesOrder.custNo;
			foreach (TextBox t in _fields)
			{
				// A null column yields DBNull, whose ToString is an empty string, so the box is
				// cleared.
				t.Text = salesOrder[(string)t.Tag].ToString();
			}
			dtpOrderDate.Value = salesOrder.IsorderDateNull() ? DateTime.Today : salesOrder.orderDate;
			dtpBatchDate.Value = salesOrder.IsbatchDateNull() ? DateTime.Today : salesOrder.batchDate;
			cbStatus.SelectedItem = salesOrder["status"].ToString();
			_rows.Row.Clear();
			_removedRows.Clear();
			DataView dv = new DataView(Client.GetInstance().SalesOrderRows.SalesOrderRow);
			// The filter is built from the number, for example "orderNo = 42". Sorting by rowNo
			// keeps the stored row order.
			dv.RowFilter = "orderNo = " + _orderNo;
			dv.Sort = "rowNo";
			foreach (DataRowView drv in dv)
			{
				// The copied rowNo is not null, and SaveSalesOrder relies on that to treat these
				// rows as already stored.
				DsRows.RowRow row = _rows.Row.NewRowRow();
				CopyRow(drv.Row, row);
				_rows.Row.AddRowRow(row);
			}
			ShowHeader();
		}

		/// <summary>
		/// Copies by the target table's column names, so every target column must also exist in the
		/// source or the indexer throws. Source columns missing from the target are ignored.
		/// </summary>
		private static void CopyRow(DataRow from, DataRow to)
		{
			foreach (DataColumn c in to.Table.Columns)
			{
				to[c.ColumnName] = from[c.ColumnName];
			}
		}

		/// <summary>
		/// Null sums count as 0. For example, rows with amount 10 and null give "Veroton 10.00"
		/// with N2, which uses the current culture's separators.
		/// </summary>
		private void ShowHeader()
		{
			this.Text = "Lasku " + _orderNo;
			lblOrderNo.Text = _orderNo.ToString();
			lblReferenceNo.Text = _salesOrder == null ? "" : _salesOrder["referenceNo"].ToString();
			decimal amount = 0, vatAmount = 0, totalAmount = 0;
			foreach (DsRows.RowRow r in _rows.Row)
			{
				amount += r.IsamountNull() ? 0 : r.amount;
				vatAmount += r.IsvatAmountNull() ? 0 : r.vatAmount;
				totalAmount += r.IstotalAmountNull() ? 0 : r.totalAmount;
			}
			lblTotals.Text = String.Format("Veroton {0:N2}    ALV {1:N2}    Yhteensä {2:N2}", amount, vatAmount, totalAmount);
		}

		/// <summary>
		/// Client's row formula; a row without a price has no sums. Discount is never left null (iPost and Finvoice read it).
		/// </summary>
		private static void CalculateRow(DsRows.RowRow r)
		{
			if (r.IsdiscountNull())
			{
				r.discount = 0;
			}
			if (r.IspriceNull())
			{
				// The chained assignment clears all four sums together, so a row whose price was
				// removed keeps no stale totals.
				r["priceWithVat"] = r["amount"] = r["vatAmount"] = r["totalAmount"] = DBNull.Value;
				return;
			}
			Client.CalculateRow(r);
		}

		/// <summary>
		/// Writes the invoice and its rows into the data and saves both files.
		/// </summary>
		private bool SaveSalesOrder()
		{
			Client client = Client.GetInstance();
			DsSalesOrder.SalesOrderRow so = _salesOrder;
			if (so == null)
			{
				so = client.SalesOrders.SalesOrder.NewSalesOrderRow();
				// The number shown since NewSalesOrder is replaced by a fresh one at the first
				// save.
				_orderNo = client.GetNewOrderNo();
			}
			so.orderNo = _orderNo;
			so.custNo = _custNo;
			foreach (TextBox t in _fields)
			{
				// Every box, the customer ones included, is stored trimmed into the SalesOrder
				// column named by its Tag.
				so[(string)t.Tag] = t.Text.Trim();
			}
			so.orderDate = dtpOrderDate.Value.Date;
			so.batchDate = dtpBatchDate.Value.Date;
			so.status = cbStatus.Text;
			// Queued removals run under the current _orderNo before any rows are written.
			foreach (int rowNo in _removedRows)
			{
				client.RemoveSalesOrderRow(_orderNo, rowNo);
			}
			_removedRows.Clear();
			decimal totalSum = 0;
			foreach (DsRows.RowRow r in _rows.Row)
			{
				// A null rowNo marks a row added in the editor: it gets this invoice's number and
				// a new row number, and a copy is appended to SalesOrderRows. Because rowNo is set
				// on the local row too, a later save updates that row instead of adding it again.
				if (r.IsrowNoNull())
				{
					r.orderNo = _orderNo;
					r.rowNo = client.GetNewRowNo(_orderNo);
					DsSalesOrderRow.SalesOrderRowRow sor = client.SalesOrderRows.SalesOrderRow.NewSalesOrderRowRow();
					CopyRow(r, sor);
					client.SalesOrderRows.SalesOrderRow.AddSalesOrderRowRow(sor);
				}
				else
				{
					// Rows that already have a rowNo are written over their stored copy.
					CopyRow(r, client.GetSalesOrderRow(_orderNo, r.rowNo));
				}
				totalSum += r.IstotalAmountNull() ? 0 : r.totalAmount;
			}
			so.totalSum = totalSum;
			// The reference number is created only at the first save, after totalSum and the other
			// columns are filled, because CreateReferenceNo receives the filled row.
			if (_salesOrder == null)
			{
				so.referenceNo = CopyForm.CreateReferenceNo(so);
				client.SalesOrders.SalesOrder.AddSalesOrderRow(so);
				_salesOrder = so;
			}
			ShowHeader();
			// Because && short-circuits, SaveSalesOrderRows runs only if SaveSalesOrders returned
			// true. A false result stops the calling menu action.
			return client.SaveSalesOrders() && client.SaveSalesOrderRows();
		}

		/// <summary>
		/// Only custNo and the customer boxes change; invoice fields and rows are kept.
		/// </summary>
		private void SetCustomer(DsCustomer.CustomerRow customer)
		{
			_custNo = customer.custNo;
			foreach (TextBox t in _customerFields)
			{
				t.Text = customer[(string)t.Tag].ToString();
			}
		}

		/// <summary>
		/// Runs after a backup is restored. It rereads settings and data, refreshes suggestions and
		/// starts a new invoice in place of the one that was open.
		/// </summary>
		private void ReloadData()
		{
			Client.GetInstance().ReadSettings();
			Client.GetInstance().ReadData();
			RefreshAutoCompleteLists();
			NewSalesOrder();
		}

		private void ShowRequestToPay(DsRequestToPay.RequestToPayRow requestToPay)
		{
			// The reminders are saved after the dialog, whatever it returns.
			Client.GetInstance().ShowRequestToPay(requestToPay);
			Client.GetInstance().SaveRequestsToPay();
		}

		/// <summary>
		/// Sends the invoice through the broker as iPost or Finvoice and marks the send time.
		/// </summary>
		private void SendToBroker(string documentType, string sentColumn)
		{
			if (!SaveSalesOrder())
			{
				return;
			}
			// The callers pass iPostSent or finvoiceSent. A non-null value there means an earlier
			// send succeeded, and sending again needs a Yes.
			if (_salesOrder[sentColumn] != DBNull.Value &&
				MessageBox.Show("Tämä lasku on jo lähetetty. Haluatko varmasti lähettää sen uudelleen?", "HUOM!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return;
			}
			CalrevioTemplateSelectForm templateForm = new CalrevioTemplateSelectForm();
			templateForm.DocumentType = documentType;
			int templateID = templateForm.RequestTemplateID();
			templateForm.Dispose();
			// A template ID of -1 stops the send before anything is created.
			if (templateID == -1)
			{
				return;
			}
			try
			{
				string result;
				// Any documentType other than "iPostInvoice" is sent as Finvoice.
				if (documentType.Equals("iPostInvoice"))
				{
					webservice.calrevio.iPost sender = new webservice.calrevio.iPost();
					result = sender.Send(sender.CreateInvoiceData(_salesOrder, templateID));
				}
				else
				{
					webservice.calrevio.Finvoice sender = new webservice.calrevio.Finvoice();
					result = sender.Send(sender.CreateInvoiceData(_salesOrder, templateID));
				}
				// Only the exact text "OK" counts as success. Any other text is shown as the
				// error, and no send time is stored.
				if (result != "OK")
				{
					MessageBox.Show(result, "Lähetyksessä tapahtui virhe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The send time is saved at once, separately from SaveSalesOrder's earlier
					// save.
					_salesOrder[sentColumn] = DateTime.Now;
					Client.GetInstance().SaveSalesOrders();
				}
			}
			catch (System.Net.WebException)
			{
				// A WebException gets its own connection message; every other exception goes to
				// ErrorHandler.
				MessageBox.Show("Yhteyden muodostus etäpalvelimeen epäonnistui!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void miNew_Click(object sender, System.EventArgs e)
		{
			NewSalesOrder();
		}

		private void miOpen_Click(object sender, System.EventArgs e)
		{
			DsSalesOrder.SalesOrderRow salesOrder = Client.GetInstance().SelectSalesOrder();
			// A null result from SelectSalesOrder keeps the current invoice open.
			if (salesOrder != null)
			{
				LoadSalesOrder(salesOrder);
			}
			else if (_salesOrder != null)
			{
				// the list may have changed its status
				cbStatus.SelectedItem = _salesOrder["status"].ToString();
			}
		}

		private void miSave_Click(object sender, System.EventArgs e)
		{
			SaveSalesOrder();
		}

		private void miCopy_Click(object sender, System.EventArgs e)
		{
			// The invoice is saved first so that OpenCopyForm receives a stored row. When a copy
			// is returned, both tables are saved and the copy replaces the original in the editor.
			if (!SaveSalesOrder())
			{
				return;
			}
			DsSalesOrder.SalesOrderRow copy = Client.GetInstance().OpenCopyForm(_salesOrder);
			if (copy != null)
			{
				Client.GetInstance().SaveSalesOrders();
				Client.GetInstance().SaveSalesOrderRows();
				LoadSalesOrder(copy);
			}
		}

		private void miRemove_Click(object sender, System.EventArgs e)
		{
			// The question shows _orderNo even for an unsaved invoice, which is then only cleared.
			if (MessageBox.Show("Haluatko varmasti poistaa laskun " + _orderNo + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// Only a saved invoice is removed from the data; in either case the editor is reset.
			if (_salesOrder != null)
			{
				Client.GetInstance().RemoveSalesOrder(_salesOrder);
				Client.GetInstance().SaveSalesOrders();
				Client.GetInstance().SaveSalesOrderRows();
			}
			NewSalesOrder();
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			if (SaveSalesOrder())
			{
				Client.GetInstance().OpenPrintForm(_salesOrder);
			}
		}

		private void miEmail_Click(object sender, System.EventArgs e)
		{
			// Invoices are saved a second time only when SendEmail returns OK.
			if (SaveSalesOrder() && Client.GetInstance().SendEmail(_salesOrder) == DialogResult.OK)
			{
				Client.GetInstance().SaveSalesOrders();
			}
		}

		private void miRequestToPay_DropDownOpening(object sender, System.EventArgs e)
		{
			// the first item is "Uusi maksukehotus"; then the invoice's earlier reminders
			while (miRequestToPay.DropDownItems.Count > 1)
			{
				miRequestToPay.DropDownItems.RemoveAt(1);
			}
			if (_salesOrder == null)
			{
				return;
			}
			foreach (DsRequestToPay.RequestToPayRow r in Client.GetInstance().RequestsToPay.RequestToPay)
			{
				if (r.RowState != DataRowState.Deleted && r.OrderNo == _orderNo)
				{
					AddMenu(miRequestToPay.DropDownItems, String.Format("Maksukehotus {0} ({1:d.M.yyyy})", r["No"], r["RequestToPayDate"]),
						delegate(object s, EventArgs a) { ShowRequestToPay((DsRequestToPay.RequestToPayRow)((ToolStripItem)s).Tag); }).Tag = r;
				}
			}
		}

		private void miNewRequestToPay_Click(object sender, System.EventArgs e)
		{
			// The invoice is saved first, so _salesOrder and totalSum are set before the reminder
			// is built.
			if (!SaveSalesOrder())
			{
				return;
			}
			DsRequestToPay requestsToPay = Client.GetInstance().RequestsToPay;
			// The new number is one above the highest No for this invoice. Existing reminders 1
			// and 3 give 4; none give 1.
			int no = 0;
			foreach (DsRequestToPay.RequestToPayRow r in requestsToPay.RequestToPay)
			{
				if (r.RowState != DataRowState.Deleted && r.OrderNo == _orderNo && !r.IsNoNull() && r.No > no)
				{
					no = r.No;
				}
			}
			// Settings row 0 must exist. Its requestToPayText, or an empty string, becomes the
			// remark.
			DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
			DsRequestToPay.RequestToPayRow requestToPay = requestsToPay.RequestToPay.NewRequestToPayRow();
			requestToPay.OrderNo = _orderNo;
			requestToPay.No = no + 1;
			requestToPay.RequestToPayDate = DateTime.Today;
			requestToPay.Remark = settings.IsrequestToPayTextNull() ? "" : settings.requestToPayText;
			requestToPay.Amount = _salesOrder.totalSum;
			requestsToPay.RequestToPay.AddRequestToPayRow(requestToPay);
			// Cancel leaves the row as it was: a new reminder is then not made
			if (Client.GetInstance().ShowRequestToPay(requestToPay) == DialogResult.Cancel)
			{
				// Delete on a row that was added but not accepted removes it from the table.
				requestToPay.Delete();
			}
			// The reminders are saved whether or not the dialog was cancelled.
			Client.GetInstance().SaveRequestsToPay();
		}

		private void miDeptCollection_Click(object sender, System.EventArgs e)
		{
			// After an OK, the invoice is saved and reloaded so that the editor shows the row as
			// the dialog left it.
			if (SaveSalesOrder() && Client.GetInstance().OpenDeptCollectionForm(_salesOrder) == DialogResult.OK)
			{
				Client.GetInstance().SaveSalesOrders();
				LoadSalesOrder(_salesOrder);
			}
		}

		private void miEditCustomer_Click(object sender, System.EventArgs e)
		{
			// Edits the stored customer linked to this invoice. The customer fields already copied
			// into the invoice are not refreshed afterwards.
			DsCustomer.CustomerRow customer = Client.GetInstance().GetCustomer(_custNo);
			if (customer != null)
			{
				Client.GetInstance().EditCustomer(customer);
			}
		}

		private void miEditItem_Click(object sender, System.EventArgs e)
		{
			DsItem._ItemRow item = Client.GetInstance().SelectItem();
			if (item != null)
			{
				Client.GetInstance().EditItem(item);
			}
		}

		private void miEditTermOfPayment_Click(object sender, System.EventArgs e)
		{
			DsTermOfPayment.TermOfPaymentRow termOfPayment = Client.GetInstance().SelectTermOfPayment();
			if (termOfPayment != null)
			{
				Client.GetInstance().EditTermOfPayment(termOfPayment);
			}
		}

		/// <summary>
		/// Shows the report class in the item's Tag; a report with StartDate/EndDate asks the period first.
		/// </summary>
		private void miReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Tag holds the report Type set in InitializeComponent. Only types with a
				// StartDate property ask for a period, and those must also have EndDate.
				Type type = (Type)((ToolStripItem)sender).Tag;
				System.Reflection.PropertyInfo startDate = type.GetProperty("StartDate");
				if (startDate != null && _periodForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Each report type must derive from PrintableDocument and have a public
				// parameterless constructor; otherwise the cast or CreateInstance throws into the
				// catch below.
				Seldanor.Whipper.Reports.PrintableDocument report = (Seldanor.Whipper.Reports.PrintableDocument)Activator.CreateInstance(type);
				if (startDate != null)
				{
					startDate.SetValue(report, _periodForm.StartDate, null);
					type.GetProperty("EndDate").SetValue(report, _periodForm.EndDate, null);
				}
				Seldanor.Whipper.Reports.PreviewForm2 preview = new Seldanor.Whipper.Reports.PreviewForm2();
				preview.Document = report;
				preview.ShowDialog();
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void btnSelectCustomer_Click(object sender, System.EventArgs e)
		{
			DsCustomer.CustomerRow customer = Client.GetInstance().SelectCustomer();
			RefreshAutoCompleteLists();
			if (customer != null)
			{
				SetCustomer(customer);
			}
		}

		private void btnSaveCustomer_Click(object sender, System.EventArgs e)
		{
			// Stores the typed customer fields as a new customer and links the invoice to the
			// returned number. The invoice itself is written later by SaveSalesOrder.
			_custNo = Client.GetInstance().SaveNewCustomer(txtCompany.Text.Trim(), txtPerson.Text.Trim(), txtAddress.Text.Trim(),
				txtPostcode.Text.Trim(), txtCity.Text.Trim(), txtBusinessID.Text.Trim(), txtEmail.Text.Trim());
			RefreshAutoCompleteLists();
		}

		private void txtCompany_Leave(object sender, System.EventArgs e)
		{
			// a typed company that is a customer fills in the customer
			foreach (DsCustomer.CustomerRow c in Client.GetInstance().Customers.Customer)
			{
				// The trimmed text is compared with each company case-sensitively, and the first
				// match wins. The current customer is skipped, so leaving the box unchanged does
				// not refill the fields.
				if (c.RowState != DataRowState.Deleted && c.custNo != _custNo && c["company"].ToString().Equals(txtCompany.Text.Trim()))
				{
					SetCustomer(c);
					return;
				}
			}
		}

		private void btnTermOfPayment_Click(object sender, System.EventArgs e)
		{
			DsTermOfPayment.TermOfPaymentRow termOfPayment = Client.GetInstance().SelectTermOfPayment();
			if (termOfPayment != null)
			{
				txtTermOfPayment.Text = termOfPayment.name;
				// The due date is the order date plus the term's increase in days: day 1 with
				// increase 14 gives day 15. A null increase uses the order date.
				dtpBatchDate.Value = dtpOrderDate.Value.Date.AddDays(termOfPayment.IsincreaseNull() ? 0 : termOfPayment.increase);
			}
		}

		private void btnAddRow_Click(object sender, System.EventArgs e)
		{
			DsRows.RowRow row = _rows.Row.NewRowRow();
			// The row joins _rows only after OK, so a cancelled row never reaches the grid. Its
			// rowNo stays null until SaveSalesOrder.
			if (Client.GetInstance().EditSalesOrderRow(row) == DialogResult.OK)
			{
				CalculateRow(row);
				_rows.Row.AddRowRow(row);
				ShowHeader();
			}
		}

		private void btnEditRow_Click(object sender, System.EventArgs e)
		{
			if (gridRows.CurrentRow == null)
			{
				return;
			}
			// The grid is bound through the table's DataView, so DataBoundItem is a DataRowView
			// whose Row is the local RowRow. The dialog edits that row in place.
			DsRows.RowRow row = (DsRows.RowRow)((DataRowView)gridRows.CurrentRow.DataBoundItem).Row;
			if (Client.GetInstance().EditSalesOrderRow(row) == DialogResult.OK)
			{
				CalculateRow(row);
				ShowHeader();
			}
		}

		private void btnRemoveRow_Click(object sender, System.EventArgs e)
		{
			if (gridRows.CurrentRow == null)
			{
				return;
			}
			DsRows.RowRow row = (DsRows.RowRow)((DataRowView)gridRows.CurrentRow.DataBoundItem).Row;
			// Only stored rows have a rowNo to queue for removal at save. New rows are simply
			// deleted from the local table.
			if (!row.IsrowNoNull())
			{
				_removedRows.Add(row.rowNo);
			}
			row.Delete();
			ShowHeader();
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// All data is saved on close. A backup is then uploaded if a backup web service
			// username is set and is not empty.
			Client.GetInstance().SaveData();
			Client.GetInstance().RemoveTemporaryBackups();
			Client.GetInstance().DisposeForms();
			DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
			if (!settings.IsbackupWebServiceUsernameNull() && !settings.backupWebServiceUsername.Equals(""))
			{
				webservice.backup.BackupBroker.UploadBackup(true, true);
			}
		}
	}
}
