/*
 * A fixed-size dialog that creates or edits one payment-term row (a name and a number of days) in
 * the client's shared TermOfPayments dataset. The caller sets TermOfPayment to a row to edit it,
 * or leaves it null to create one, and then calls ShowDialog, which chooses the mode and fills the
 * text boxes. OK checks that the name is not empty and not used by another row (ignoring case),
 * parses the days, and then either updates the given row in place or builds a new row and adds it
 * to the table. After OK, TermOfPayment holds the saved row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dev=Infragistics.Win;
using Seldanor.Whipper.Reports;
using dravevel;

namespace dravevel
{
	public class TermOfPaymentForm : System.Windows.Forms.Form
	{
		private DsTermOfPayment.TermOfPaymentRow _termOfPayment;

        public DsTermOfPayment.TermOfPaymentRow TermOfPayment
        {
            get { return _termOfPayment; }
            set { _termOfPayment = value; }
        }

        /// <summary>
        /// Reset by ShowDialog from whether TermOfPayment is null, so one form instance can be
        /// reused for either mode.
        /// </summary>
        private bool _new = true;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblIncrease;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtBatchDate;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public TermOfPaymentForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TermOfPaymentForm));
            this.lblName = new System.Windows.Forms.Label();
            this.lblIncrease = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtBatchDate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(17, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(104, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nimi";
            // 
            // lblIncrease
            // 
            this.lblIncrease.Location = new System.Drawing.Point(17, 44);
            this.lblIncrease.Name = "lblIncrease";
            this.lblIncrease.Size = new System.Drawing.Size(104, 16);
            this.lblIncrease.TabIndex = 1;
            this.lblIncrease.Text = "Päivät";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(65, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(128, 32);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(201, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Peruuta";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(129, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(248, 20);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "";
            // 
            // txtBatchDate
            // 
            this.txtBatchDate.Location = new System.Drawing.Point(129, 40);
            this.txtBatchDate.Name = "txtBatchDate";
            this.txtBatchDate.Size = new System.Drawing.Size(248, 20);
            this.txtBatchDate.TabIndex = 1;
            this.txtBatchDate.Text = "";
            // 
            // TermOfPaymentForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 111);
            this.Controls.Add(this.txtBatchDate);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblIncrease);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TermOfPaymentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Maksuehto";
            this.ResumeLayout(false);

        }


        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // An empty days box saves 0.
                int days = 0;

                if (txtName.Text.Trim().Equals(""))
                {
                    MessageBox.Show("Nimi ei voi olla tyhjä!");
                    txtName.Focus();
                    // btnOk sets no DialogResult: a failed check returns before OK is set, and
                    // the dialog stays open.
                    this.DialogResult = DialogResult.None;
                    return;
                }


                if (!CheckName())
                {
                    MessageBox.Show("Nimi on jo käytössä!");
                    txtName.SelectAll();
                    txtName.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (!txtBatchDate.Text.Trim().Equals(""))
                {
                    try
                    {
                        // Int32 parsing rejects text such as "14.5" or "abc" but accepts a sign,
                        // so "-5" is stored as a negative day count.
                        days = Convert.ToInt32(txtBatchDate.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Virheellinen numero!");
                        txtBatchDate.SelectAll();
                        txtBatchDate.Focus();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                
                // The new row is created only after every check has passed, so a rejected entry
                // leaves nothing in the table. Its fields are set before AddTermOfPaymentRow puts
                // it in the table.
                if (_new)
                {
                    _termOfPayment = Client.GetInstance().TermOfPayments.TermOfPayment.NewTermOfPaymentRow();
                }
                // The name is stored trimmed, which keeps stored names consistent with the trimmed
                // comparison in CheckName.
                TermOfPayment.name = txtName.Text.Trim();
                TermOfPayment.increase = days;

                if (_new)
                {
                    Client.GetInstance().TermOfPayments.TermOfPayment.AddTermOfPaymentRow(TermOfPayment);
                }
            }
            catch(Exception ex)
            {
                // An error keeps the dialog open, as a failed check does.
                ErrorHandler.showError(ex);
                this.DialogResult = DialogResult.None;
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // OK is set outside the try block, so it is reached only after a save that did not
            // return early.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows form as dialog
        /// </summary>
        public new System.Windows.Forms.DialogResult ShowDialog()
        {
            // ShowDialog hides Form.ShowDialog with new, so calling it through a Form-typed
            // reference skips the mode choice and PopulateForm.
            if (TermOfPayment == null)
            {
                _new = true;
            }
            else
            {
                _new = false;
            }
            PopulateForm();

            return base.ShowDialog();
        }

        private void PopulateForm()
        {
            if (_new)
            {
                txtName.Text = "";
                txtBatchDate.Text = "";

            }
            else
            {
                txtName.Text = TermOfPayment.name;
                txtBatchDate.Text = TermOfPayment.increase.ToString();
            }
            
        }

        private bool CheckName()
        {
            DsTermOfPayment dsTop = Client.GetInstance().TermOfPayments;

            for (int i = 0; i < dsTop.TermOfPayment.Count; i++)
            {
                DsTermOfPayment.TermOfPaymentRow row = dsTop.TermOfPayment[i];
                if (row.name.ToLower().Equals(txtName.Text.Trim().ToLower()))
                {
                    // The row being edited is skipped by reference, so saving a term under its own
                    // name still passes.
                    if (row != TermOfPayment)
                    {
                        return false;
                    }
                }
            }
            return true;

        }
	}
}
