/*
 * Edits one customer row through pairs of labels and text boxes; each editable box holds its
 * column name in Tag, so loading and saving loop over Controls instead of naming each field.
 * ShowDialog decides between new and edit from whether Customer is null, then fills the boxes.
 * btnOk_Click checks the company box, creates and numbers a row in new mode, and copies every
 * tagged box into the row. A new row is then added to the shared customer table. Customer must be
 * set, or left null, before ShowDialog is called.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// Dialog to create or edit a customer. Leave Customer null to create one; OK writes the fields
	/// into the row (adding a new one) and the caller saves.
	/// </summary>
	public class CustomerForm : System.Windows.Forms.Form
	{
		private DsCustomer.CustomerRow _customer;

		public DsCustomer.CustomerRow Customer
		{
			get { return _customer; }
			set { _customer = value; }
		}

		/// <summary>
		/// Set by ShowDialog and read by btnOk_Click, so it reflects how Customer stood when the
		/// dialog was opened.
		/// </summary>
		private bool _new = true;

		private System.Windows.Forms.Label lblCustNo;
		private System.Windows.Forms.TextBox txtCustNo;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label lblPerson;
		private System.Windows.Forms.TextBox txtPerson;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label lblPostcode;
		private System.Windows.Forms.TextBox txtPostcode;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.Label lblTelefax;
		private System.Windows.Forms.TextBox txtTelefax;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblBusinessID;
		private System.Windows.Forms.TextBox txtBusinessID;
		private System.Windows.Forms.Label lblTermOfPayment;
		private System.Windows.Forms.TextBox txtTermOfPayment;
		private System.Windows.Forms.Label lblPenalInterest;
		private System.Windows.Forms.TextBox txtPenalInterest;
		private System.Windows.Forms.Label lblDelivery;
		private System.Windows.Forms.TextBox txtDelivery;
		private System.Windows.Forms.Label lblRemarkTime;
		private System.Windows.Forms.TextBox txtRemarkTime;
		private System.Windows.Forms.Label lblRemark;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label lblContactPerson;
		private System.Windows.Forms.TextBox txtContactPerson;
		private System.Windows.Forms.Label lblContactPersonEmail;
		private System.Windows.Forms.TextBox txtContactPersonEmail;
		private System.Windows.Forms.Label lblContactPersonPhone;
		private System.Windows.Forms.TextBox txtContactPersonPhone;
		private System.Windows.Forms.Label lblFinvoiceID;
		private System.Windows.Forms.TextBox txtFinvoiceID;
		private System.Windows.Forms.Label lblFinvoiceIntermediator;
		private System.Windows.Forms.TextBox txtFinvoiceIntermediator;
		private System.Windows.Forms.Label lblOrganisationUnitNumber;
		private System.Windows.Forms.TextBox txtOrganisationUnitNumber;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public CustomerForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerForm));
			this.lblCustNo = new System.Windows.Forms.Label();
			this.txtCustNo = new System.Windows.Forms.TextBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.lblPerson = new System.Windows.Forms.Label();
			this.txtPerson = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblPostcode = new System.Windows.Forms.Label();
			this.txtPostcode = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.lblTelefax = new System.Windows.Forms.Label();
			this.txtTelefax = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblBusinessID = new System.Windows.Forms.Label();
			this.txtBusinessID = new System.Windows.Forms.TextBox();
			this.lblTermOfPayment = new System.Windows.Forms.Label();
			this.txtTermOfPayment = new System.Windows.Forms.TextBox();
			this.lblPenalInterest = new System.Windows.Forms.Label();
			this.txtPenalInterest = new System.Windows.Forms.TextBox();
			this.lblDelivery = new System.Windows.Forms.Label();
			this.txtDelivery = new System.Windows.Forms.TextBox();
			this.lblRemarkTime = new System.Windows.Forms.Label();
			this.txtRemarkTime = new System.Windows.Forms.TextBox();
			this.lblRemark = new System.Windows.Forms.Label();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblContactPerson = new System.Windows.Forms.Label();
			this.txtContactPerson = new System.Windows.Forms.TextBox();
			this.lblContactPersonEmail = new System.Windows.Forms.Label();
			this.txtContactPersonEmail = new System.Windows.Forms.TextBox();
			this.lblContactPersonPhone = new System.Windows.Forms.Label();
			this.txtContactPersonPhone = new System.Windows.Forms.TextBox();
			this.lblFinvoiceID = new System.Windows.Forms.Label();
			this.txtFinvoiceID = new System.Windows.Forms.TextBox();
			this.lblFinvoiceIntermediator = new System.Windows.Forms.Label();
			this.txtFinvoiceIntermediator = new System.Windows.Forms.TextBox();
			this.lblOrganisationUnitNumber = new System.Windows.Forms.Label();
			this.txtOrganisationUnitNumber = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// fields: lblX / txtX (Tag = column name)
			// 
			this.lblCustNo.Location = new System.Drawing.Point(12, 16);
			this.lblCustNo.Name = "lblCustNo";
			this.lblCustNo.Size = new System.Drawing.Size(136, 16);
			this.lblCustNo.TabIndex = 100;
			this.lblCustNo.Text = "Asiakasnumero";
			this.txtCustNo.Location = new System.Drawing.Point(152, 12);
			this.txtCustNo.Name = "txtCustNo";
			this.txtCustNo.Size = new System.Drawing.Size(224, 20);
			this.txtCustNo.TabIndex = 0;
			this.txtCustNo.ReadOnly = true;
			this.txtCustNo.TabStop = false;
			this.lblCompany.Location = new System.Drawing.Point(12, 44);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(136, 16);
			this.lblCompany.TabIndex = 101;
			this.lblCompany.Text = "Yritys";
			this.txtCompany.Location = new System.Drawing.Point(152, 40);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(224, 20);
			this.txtCompany.TabIndex = 1;
			this.txtCompany.Tag = "company";
			this.lblPerson.Location = new System.Drawing.Point(12, 72);
			this.lblPerson.Name = "lblPerson";
			this.lblPerson.Size = new System.Drawing.Size(136, 16);
			this.lblPerson.TabIndex = 102;
			this.lblPerson.Text = "Henkilö";
			this.txtPerson.Location = new System.Drawing.Point(152, 68);
			this.txtPerson.Name = "txtPerson";
			this.txtPerson.Size = new System.Drawing.Size(224, 20);
			this.txtPerson.TabIndex = 2;
			this.txtPerson.Tag = "person";
			this.lblAddress.Location = new System.Drawing.Point(12, 100);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(136, 16);
			this.lblAddress.TabIndex = 103;
			this.lblAddress.Text = "Osoite";
			this.txtAddress.Location = new System.Drawing.Point(152, 96);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(224, 20);
			this.txtAddress.TabIndex = 3;
			this.txtAddress.Tag = "address";
			this.lblPostcode.Location = new System.Drawing.Point(12, 128);
			this.lblPostcode.Name = "lblPostcode";
			this.lblPostcode.Size = new System.Drawing.Size(136, 16);
			this.lblPostcode.TabIndex = 104;
			this.lblPostcode.Text = "Postinumero";
			this.txtPostcode.Location = new System.Drawing.Point(152, 124);
			this.txtPostcode.Name = "txtPostcode";
			this.txtPostcode.Size = new System.Drawing.Size(224, 20);
			this.txtPostcode.TabIndex = 4;
			this.txtPostcode.Tag = "postcode";
			this.lblCity.Location = new System.Drawing.Point(12, 156);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(136, 16);
			this.lblCity.TabIndex = 105;
			this.lblCity.Text = "Postitoimipaikka";
			this.txtCity.Location = new System.Drawing.Point(152, 152);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(224, 20);
			this.txtCity.TabIndex = 5;
			this.txtCity.Tag = "city";
			this.lblPhone.Location = new System.Drawing.Point(12, 184);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(136, 16);
			this.lblPhone.TabIndex = 106;
			this.lblPhone.Text = "Puhelin";
			this.txtPhone.Location = new System.Drawing.Point(152, 180);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(224, 20);
			this.txtPhone.TabIndex = 6;
			this.txtPhone.Tag = "phone";
			this.lblTelefax.Location = new System.Drawing.Point(12, 212);
			this.lblTelefax.Name = "lblTelefax";
			this.lblTelefax.Size = new System.Drawing.Size(136, 16);
			this.lblTelefax.TabIndex = 107;
			this.lblTelefax.Text = "Faksi";
			this.txtTelefax.Location = new System.Drawing.Point(152, 208);
			this.txtTelefax.Name = "txtTelefax";
			this.txtTelefax.Size = new System.Drawing.Size(224, 20);
			this.txtTelefax.TabIndex = 7;
			this.txtTelefax.Tag = "telefax";
			this.lblEmail.Location = new System.Drawing.Point(12, 240);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(136, 16);
			this.lblEmail.TabIndex = 108;
			this.lblEmail.Text = "Sähköposti";
			this.txtEmail.Location = new System.Drawing.Point(152, 236);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(224, 20);
			this.txtEmail.TabIndex = 8;
			this.txtEmail.Tag = "email";
			this.lblBusinessID.Location = new System.Drawing.Point(12, 268);
			this.lblBusinessID.Name = "lblBusinessID";
			this.lblBusinessID.Size = new System.Drawing.Size(136, 16);
			this.lblBusinessID.TabIndex = 109;
			this.lblBusinessID.Text = "Y-tunnus";
			this.txtBusinessID.Location = new System.Drawing.Point(152, 264);
			this.txtBusinessID.Name = "txtBusinessID";
			this.txtBusinessID.Size = new System.Drawing.Size(224, 20);
			this.txtBusinessID.TabIndex = 9;
			this.txtBusinessID.Tag = "businessID";
			this.lblTermOfPayment.Location = new System.Drawing.Point(12, 296);
			this.lblTermOfPayment.Name = "lblTermOfPayment";
			this.lblTermOfPayment.Size = new System.Drawing.Size(136, 16);
			this.lblTermOfPayment.TabIndex = 110;
			this.lblTermOfPayment.Text = "Maksuehto";
			this.txtTermOfPayment.Location = new System.Drawing.Point(152, 292);
			this.txtTermOfPayment.Name = "txtTermOfPayment";
			this.txtTermOfPayment.Size = new System.Drawing.Size(224, 20);
			this.txtTermOfPayment.TabIndex = 10;
			this.txtTermOfPayment.Tag = "termOfPayment";
			this.lblPenalInterest.Location = new System.Drawing.Point(392, 16);
			this.lblPenalInterest.Name = "lblPenalInterest";
			this.lblPenalInterest.Size = new System.Drawing.Size(136, 16);
			this.lblPenalInterest.TabIndex = 111;
			this.lblPenalInterest.Text = "Viivästyskorko";
			this.txtPenalInterest.Location = new System.Drawing.Point(532, 12);
			this.txtPenalInterest.Name = "txtPenalInterest";
			this.txtPenalInterest.Size = new System.Drawing.Size(224, 20);
			this.txtPenalInterest.TabIndex = 11;
			this.txtPenalInterest.Tag = "penalInterest";
			this.lblDelivery.Location = new System.Drawing.Point(392, 44);
			this.lblDelivery.Name = "lblDelivery";
			this.lblDelivery.Size = new System.Drawing.Size(136, 16);
			this.lblDelivery.TabIndex = 112;
			this.lblDelivery.Text = "Toimitusehto";
			this.txtDelivery.Location = new System.Drawing.Point(532, 40);
			this.txtDelivery.Name = "txtDelivery";
			this.txtDelivery.Size = new System.Drawing.Size(224, 20);
			this.txtDelivery.TabIndex = 12;
			this.txtDelivery.Tag = "delivery";
			this.lblRemarkTime.Location = new System.Drawing.Point(392, 72);
			this.lblRemarkTime.Name = "lblRemarkTime";
			this.lblRemarkTime.Size = new System.Drawing.Size(136, 16);
			this.lblRemarkTime.TabIndex = 113;
			this.lblRemarkTime.Text = "Huomautusaika";
			this.txtRemarkTime.Location = new System.Drawing.Point(532, 68);
			this.txtRemarkTime.Name = "txtRemarkTime";
			this.txtRemarkTime.Size = new System.Drawing.Size(224, 20);
			this.txtRemarkTime.TabIndex = 13;
			this.txtRemarkTime.Tag = "remarkTime";
			this.lblRemark.Location = new System.Drawing.Point(392, 100);
			this.lblRemark.Name = "lblRemark";
			this.lblRemark.Size = new System.Drawing.Size(136, 16);
			this.lblRemark.TabIndex = 114;
			this.lblRemark.Text = "Lisätiedot";
			this.txtRemark.Location = new System.Drawing.Point(532, 96);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(224, 20);
			this.txtRemark.TabIndex = 14;
			this.txtRemark.Tag = "remark";
			this.lblContactPerson.Location = new System.Drawing.Point(392, 128);
			this.lblContactPerson.Name = "lblContactPerson";
			this.lblContactPerson.Size = new System.Drawing.Size(136, 16);
			this.lblContactPerson.TabIndex = 115;
			this.lblContactPerson.Text = "Yhteyshenkilö";
			this.txtContactPerson.Location = new System.Drawing.Point(532, 124);
			this.txtContactPerson.Name = "txtContactPerson";
			this.txtContactPerson.Size = new System.Drawing.Size(224, 20);
			this.txtContactPerson.TabIndex = 15;
			this.txtContactPerson.Tag = "contactPerson";
			this.lblContactPersonEmail.Location = new System.Drawing.Point(392, 156);
			this.lblContactPersonEmail.Name = "lblContactPersonEmail";
			this.lblContactPersonEmail.Size = new System.Drawing.Size(136, 16);
			this.lblContactPersonEmail.TabIndex = 116;
			this.lblContactPersonEmail.Text = "Yhteyshenk. sähköposti";
			this.txtContactPersonEmail.Location = new System.Drawing.Point(532, 152);
			this.txtContactPersonEmail.Name = "txtContactPersonEmail";
			this.txtContactPersonEmail.Size = new System.Drawing.Size(224, 20);
			this.txtContactPersonEmail.TabIndex = 16;
			this.txtContactPersonEmail.Tag = "contactPersonEmail";
			this.lblContactPersonPhone.Location = new System.Drawing.Point(392, 184);
			this.lblContactPersonPhone.Name = "lblContactPersonPhone";
			this.lblContactPersonPhone.Size = new System.Drawing.Size(136, 16);
			this.lblContactPersonPhone.TabIndex = 117;
			this.lblContactPersonPhone.Text = "Yhteyshenk. puhelin";
			this.txtContactPersonPhone.Location = new System.Drawing.Point(532, 180);
			this.txtContactPersonPhone.Name = "txtContactPersonPhone";
			this.txtContactPersonPhone.Size = new System.Drawing.Size(224, 20);
			this.txtContactPersonPhone.TabIndex = 17;
			this.txtContactPersonPhone.Tag = "contactPersonPhone";
			this.lblFinvoiceID.Location = new System.Drawing.Point(392, 212);
			this.lblFinvoiceID.Name = "lblFinvoiceID";
			this.lblFinvoiceID.Size = new System.Drawing.Size(136, 16);
			this.lblFinvoiceID.TabIndex = 118;
			this.lblFinvoiceID.Text = "Verkkolaskuosoite";
			this.txtFinvoiceID.Location = new System.Drawing.Point(532, 208);
			this.txtFinvoiceID.Name = "txtFinvoiceID";
			this.txtFinvoiceID.Size = new System.Drawing.Size(224, 20);
			this.txtFinvoiceID.TabIndex = 18;
			this.txtFinvoiceID.Tag = "finvoiceID";
			this.lblFinvoiceIntermediator.Location = new System.Drawing.Point(392, 240);
			this.lblFinvoiceIntermediator.Name = "lblFinvoiceIntermediator";
			this.lblFinvoiceIntermediator.Size = new System.Drawing.Size(136, 16);
			this.lblFinvoiceIntermediator.TabIndex = 119;
			this.lblFinvoiceIntermediator.Text = "Välittäjätunnus";
			this.txtFinvoiceIntermediator.Location = new System.Drawing.Point(532, 236);
			this.txtFinvoiceIntermediator.Name = "txtFinvoiceIntermediator";
			this.txtFinvoiceIntermediator.Size = new System.Drawing.Size(224, 20);
			this.txtFinvoiceIntermediator.TabIndex = 19;
			this.txtFinvoiceIntermediator.Tag = "finvoiceIntermediator";
			this.lblOrganisationUnitNumber.Location = new System.Drawing.Point(392, 268);
			this.lblOrganisationUnitNumber.Name = "lblOrganisationUnitNumber";
			this.lblOrganisationUnitNumber.Size = new System.Drawing.Size(136, 16);
			this.lblOrganisationUnitNumber.TabIndex = 120;
			this.lblOrganisationUnitNumber.Text = "Organisaatioyksikkö";
			this.txtOrganisationUnitNumber.Location = new System.Drawing.Point(532, 264);
			this.txtOrganisationUnitNumber.Name = "txtOrganisationUnitNumber";
			this.txtOrganisationUnitNumber.Size = new System.Drawing.Size(224, 20);
			this.txtOrganisationUnitNumber.TabIndex = 20;
			this.txtOrganisationUnitNumber.Tag = "organisationUnitNumber";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(252, 328);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 21;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(388, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 99;
			this.btnCancel.Text = "Peruuta";
			// 
			// CustomerForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(768, 368);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.txtCustNo, this.lblCustNo,
				this.txtCompany, this.lblCompany,
				this.txtPerson, this.lblPerson,
				this.txtAddress, this.lblAddress,
				this.txtPostcode, this.lblPostcode,
				this.txtCity, this.lblCity,
				this.txtPhone, this.lblPhone,
				this.txtTelefax, this.lblTelefax,
				this.txtEmail, this.lblEmail,
				this.txtBusinessID, this.lblBusinessID,
				this.txtTermOfPayment, this.lblTermOfPayment,
				this.txtPenalInterest, this.lblPenalInterest,
				this.txtDelivery, this.lblDelivery,
				this.txtRemarkTime, this.lblRemarkTime,
				this.txtRemark, this.lblRemark,
				this.txtContactPerson, this.lblContactPerson,
				this.txtContactPersonEmail, this.lblContactPersonEmail,
				this.txtContactPersonPhone, this.lblContactPersonPhone,
				this.txtFinvoiceID, this.lblFinvoiceID,
				this.txtFinvoiceIntermediator, this.lblFinvoiceIntermediator,
				this.txtOrganisationUnitNumber, this.lblOrganisationUnitNumber});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Asiakas";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty or whitespace-only company keeps the dialog open: DialogResult None
				// cancels the close, and returning skips the final OK.
				if (txtCompany.Text.Trim().Equals(""))
				{
					MessageBox.Show("Yritys ei voi olla tyhjä!");
					txtCompany.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				if (_new)
				{
					_customer = Client.GetInstance().Customers.Customer.NewCustomerRow();
					// The number comes from a new GetNewCustomerNo call; txtCustNo is read-only
					// and has no Tag, so the copy loop below never writes custNo.
					_customer.custNo = Client.GetInstance().GetNewCustomerNo();
				}
				// Each column's TextBox carries the column name in Tag.
				foreach (Control c in Controls)
				{
					if (c.Tag != null)
					{
						// Each value is trimmed and stored as a string through the column-name
						// indexer; for example, Tag "city" with text " Espoo " stores "Espoo".
						_customer[(string)c.Tag] = c.Text.Trim();
					}
				}
				if (_new)
				{
					// Only a new row is added, after its fields are filled; an edited row is
					// changed in place.
					Client.GetInstance().Customers.Customer.AddCustomerRow(_customer);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
			// btnOk has no DialogResult of its own, so setting it here is what closes the modal
			// dialog.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Declared with new, it hides Form.ShowDialog, so it runs only when called through a
		/// CustomerForm reference; the mode and the box contents are set before the form is shown.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			_new = (Customer == null);
			txtCustNo.Text = _new ? Client.GetInstance().GetNewCustomerNo().ToString() : Customer.custNo.ToString();
			foreach (Control c in Controls)
			{
				if (c.Tag != null)
				{
					// New mode clears every tagged box. Edit mode copies each column through
					// ToString, so a DBNull value shows as an empty box.
					c.Text = _new ? "" : Customer[(string)c.Tag].ToString();
				}
			}
			return base.ShowDialog();
		}
	}
}
