/*
 * Lets the user pick a collection agency and enter credentials, a reason and reminder expenses. It
 * then builds a parameters dataset from the company settings, the sales order and the customer
 * record, and sends it through the chosen agency. SalesOrder must be set before Send is clicked.
 * On success the order is stamped, marked and saved, and the dialog returns OK. On bad input or a
 * failed send it stays open.
 */
namespace dravevel
{
	using System;
	using System.Windows.Forms;
	using dravevel.DeptCollection;

	/// <summary>
	/// Hands an invoice to a debt-collection agency.
	/// </summary>
	public class DeptCollectionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAgency;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblReason;
		private System.Windows.Forms.Label lblExpenses;
		private System.Windows.Forms.ComboBox cbAgency;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtReason;
		private System.Windows.Forms.TextBox txtExpenses;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private DsSalesOrder.SalesOrderRow _salesOrder;
		public DsSalesOrder.SalesOrderRow SalesOrder
		{
			get { return _salesOrder; }
			set { _salesOrder = value; }
		}

		public DeptCollectionForm()
		{
			InitializeComponent();
			this.cbAgency.Items.Add(new Lindorff());
			this.cbAgency.Items.Add(new Kreditia());
			// Selecting the first agency keeps SelectedItem non-null for the cast in
			// btnSend_Click, and the combo shows each agency's Name.
			this.cbAgency.SelectedIndex = 0;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeptCollectionForm));
			this.lblAgency = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblReason = new System.Windows.Forms.Label();
			this.lblExpenses = new System.Windows.Forms.Label();
			this.cbAgency = new System.Windows.Forms.ComboBox();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtReason = new System.Windows.Forms.TextBox();
			this.txtExpenses = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAgency
			// 
			this.lblAgency.Location = new System.Drawing.Point(15, 16);
			this.lblAgency.Name = "lblAgency";
			this.lblAgency.Size = new System.Drawing.Size(140, 16);
			this.lblAgency.TabIndex = 7;
			this.lblAgency.Text = "Perintätoimisto";
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(15, 40);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(140, 16);
			this.lblUsername.TabIndex = 8;
			this.lblUsername.Text = "Käyttäjätunnus";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(15, 64);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(140, 16);
			this.lblPassword.TabIndex = 9;
			this.lblPassword.Text = "Salasana";
			// 
			// lblReason
			// 
			this.lblReason.Location = new System.Drawing.Point(15, 88);
			this.lblReason.Name = "lblReason";
			this.lblReason.Size = new System.Drawing.Size(140, 16);
			this.lblReason.TabIndex = 10;
			this.lblReason.Text = "Perinnän peruste";
			// 
			// lblExpenses
			// 
			this.lblExpenses.Location = new System.Drawing.Point(15, 160);
			this.lblExpenses.Name = "lblExpenses";
			this.lblExpenses.Size = new System.Drawing.Size(140, 16);
			this.lblExpenses.TabIndex = 11;
			this.lblExpenses.Text = "Muistutuskulut (€)";
			// 
			// cbAgency
			// 
			this.cbAgency.DisplayMember = "Name";
			this.cbAgency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAgency.Location = new System.Drawing.Point(160, 13);
			this.cbAgency.Name = "cbAgency";
			this.cbAgency.Size = new System.Drawing.Size(240, 21);
			this.cbAgency.TabIndex = 0;
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(160, 37);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(240, 20);
			this.txtUsername.TabIndex = 1;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(160, 61);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(240, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// txtReason
			// 
			this.txtReason.Location = new System.Drawing.Point(160, 85);
			this.txtReason.Multiline = true;
			this.txtReason.Name = "txtReason";
			this.txtReason.Size = new System.Drawing.Size(240, 68);
			this.txtReason.TabIndex = 3;
			this.txtReason.Text = "Maksamaton lasku";
			// 
			// txtExpenses
			// 
			this.txtExpenses.Location = new System.Drawing.Point(160, 157);
			this.txtExpenses.Name = "txtExpenses";
			this.txtExpenses.Size = new System.Drawing.Size(240, 20);
			this.txtExpenses.TabIndex = 4;
			this.txtExpenses.Text = "0";
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(136, 192);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(128, 32);
			this.btnSend.TabIndex = 5;
			this.btnSend.Text = "Siirrä perintään";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(272, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Peruuta";
			// 
			// DeptCollectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(414, 235);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.txtExpenses);
			this.Controls.Add(this.txtReason);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.cbAgency);
			this.Controls.Add(this.lblExpenses);
			this.Controls.Add(this.lblReason);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.lblAgency);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeptCollectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Siirto perintään";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Columns are copied by key so that empty ones stay DBNull, which the agencies skip.
		/// </summary>
		private DsDeptCollectionParameters CreateParameters(decimal expenses)
		{
			DsDeptCollectionParameters p = new DsDeptCollectionParameters();
			DsDeptCollectionParameters.AuthenticationRow auth = p.Authentication.NewAuthenticationRow();
			auth.Usename = this.txtUsername.Text.Trim();
			auth.Password = this.txtPassword.Text;
			p.Authentication.AddAuthenticationRow(auth);

			// Company details come from the first settings row, so at least one such row must
			// exist.
			DsSettings.SettingsRow s = Client.GetInstance().Settings.Settings[0];
			DsDeptCollectionParameters.OwnerRow owner = p.Owner.NewOwnerRow();
			owner["BusinessID"] = s["vatNumber"];
			owner["Name"] = s["company"];
			owner["ContactPerson"] = s["person"];
			owner["Address"] = s["address"];
			owner["PostCode"] = s["postcode"];
			owner["City"] = s["city"];
			// An IBAN is preferred, and the plain account number is used only when iban1 is
			// DBNull.
			owner["BankAccount"] = s["iban1"] != DBNull.Value ? s["iban1"] : s["account1"];
			p.Owner.AddOwnerRow(owner);

			DsDeptCollectionParameters.AssignmentRow a = p.Assignment.NewAssignmentRow();
			a["CustomerNo"] = _salesOrder["custNo"];
			a["BusinessID"] = _salesOrder["businessID"];
			a["Name"] = _salesOrder["company"];
			a["ContactPerson"] = _salesOrder["person"];
			a["Address"] = _salesOrder["address"];
			a["PostCode"] = _salesOrder["postcode"];
			a["City"] = _salesOrder["city"];
			a.Country = "Suomi";
			// Phone stays DBNull when the order's customer number has no customer record.
			DsCustomer.CustomerRow customer = Client.GetInstance().GetCustomer(_salesOrder.custNo);
			if (customer != null)
			{
				a["Phone"] = customer["phone"];
			}
			a.InvoiceNo = _salesOrder.orderNo;
			a["InvoiceDate"] = _salesOrder["orderDate"];
			a["DueDate"] = _salesOrder["batchDate"];
			a.Amount = _salesOrder.totalSum;
			try
			{
				// For example, "8 %" becomes "8" and then 8, converted with the current culture.
				// Any exception while reading or converting leaves Interest unassigned.
				a.Interest = Convert.ToDecimal(_salesOrder.penalInterest.Replace("%", "").Trim());
			}
			catch (Exception)
			{
			}
			a["ReferenceNo"] = _salesOrder["referenceNo"];
			a.ReasonForCollection = this.txtReason.Text.Trim();
			a.NotificationExpenses = expenses;
			// This is true when any request-to-pay row has this order's number, found through a
			// DataTable filter expression.
			a.IsRequestToPay = Client.GetInstance().RequestsToPay.RequestToPay.Select("OrderNo = " + _salesOrder.orderNo).Length > 0;
			// A DBNull or blank business ID marks the debtor as not a company.
			a.IsCompany = !_salesOrder.IsbusinessIDNull() && !_salesOrder.businessID.Trim().Equals("");
			a.Language = "FI";
			p.Assignment.AddAssignmentRow(a);
			return p;
		}

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			decimal expenses = 0;
			try
			{
				// Blank expenses keep 0. Text that Convert.ToDecimal rejects shows a message and
				// keeps the dialog open with the field selected.
				if (!this.txtExpenses.Text.Trim().Equals(""))
				{
					expenses = Convert.ToDecimal(this.txtExpenses.Text);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Virheelliset muistutuskulut!");
				txtExpenses.SelectAll();
				txtExpenses.Focus();
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			// Send runs synchronously on the UI thread, so the wait cursor stays until it returns.
			DeptCollectorReturnValue result = ((IDeptCollectionAgency)this.cbAgency.SelectedItem).Send(CreateParameters(expenses));
			this.Cursor = Cursors.Default;
			if (result.Failed)
			{
				// A failed result must carry an ErrorMessage, because it is trimmed here.
				MessageBox.Show(result.ErrorMessage.Trim(), "Siirto perintään epäonnistui", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The order changes only after a successful send, and SaveSalesOrders persists them
			// before the dialog closes with OK.
			_salesOrder.movedToDeptCollection = DateTime.Now;
			_salesOrder.status = "Siirretty perintään";
			Client.GetInstance().SaveSalesOrders();
			this.DialogResult = DialogResult.OK;
		}
	}
}
