/*
 * Dialog that prints or previews a payment reminder for the RequestToPay row set by the caller.
 * The shadowing ShowDialog fills the printer list and restores the printer, copy count and barcode
 * choice from the shared settings row. The template list picks the language and slip in
 * CreateReport. Print checks the printer and copy count, prints, then writes the choices back to
 * settings and saves them. Preview shows the same report in a preview window and leaves the dialog
 * open.
 */
namespace dravevel
{
	using System;
	using System.Windows.Forms;
	using Seldanor.Whipper.Reports;

	/// <summary>
	/// Prints or previews a payment reminder.
	/// </summary>
	public class PrintRequestToPayForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cbPrinter;
		private System.Windows.Forms.ComboBox cbTemplate;
		private System.Windows.Forms.TextBox txtCopies;
		private System.Windows.Forms.CheckBox chkBarcode;
		private System.ComponentModel.Container components = null;

		private DsRequestToPay.RequestToPayRow _requestToPay;
		public DsRequestToPay.RequestToPayRow RequestToPay
		{
			get { return _requestToPay; }
			set { _requestToPay = value; }
		}

		public PrintRequestToPayForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintRequestToPayForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cbPrinter = new System.Windows.Forms.ComboBox();
			this.cbTemplate = new System.Windows.Forms.ComboBox();
			this.txtCopies = new System.Windows.Forms.TextBox();
			this.chkBarcode = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Tulostin";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Pohja";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Kopiot";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Viivakoodi";
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(7, 128);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(128, 32);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Tulosta";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.Location = new System.Drawing.Point(143, 128);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(128, 32);
			this.btnPreview.TabIndex = 5;
			this.btnPreview.Text = "Esikatselu";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(279, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Poistu";
			// 
			// cbPrinter
			// 
			this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrinter.Location = new System.Drawing.Point(167, 19);
			this.cbPrinter.Name = "cbPrinter";
			this.cbPrinter.Size = new System.Drawing.Size(232, 21);
			this.cbPrinter.TabIndex = 0;
			// 
			// cbTemplate
			// 
			this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTemplate.Items.AddRange(new object[] {
														"Tilisiirto",
														"Ilman tilisiirtoa",
														"Tilisiirto (ruotsiksi)",
														"Ilman tilisiirtoa (ruotsiksi)"});
			this.cbTemplate.Location = new System.Drawing.Point(167, 43);
			this.cbTemplate.Name = "cbTemplate";
			this.cbTemplate.Size = new System.Drawing.Size(232, 21);
			this.cbTemplate.TabIndex = 1;
			// 
			// txtCopies
			// 
			this.txtCopies.Location = new System.Drawing.Point(167, 68);
			this.txtCopies.Name = "txtCopies";
			this.txtCopies.Size = new System.Drawing.Size(232, 20);
			this.txtCopies.TabIndex = 2;
			// 
			// chkBarcode
			// 
			this.chkBarcode.Location = new System.Drawing.Point(168, 96);
			this.chkBarcode.Name = "chkBarcode";
			this.chkBarcode.Size = new System.Drawing.Size(232, 16);
			this.chkBarcode.TabIndex = 3;
			// 
			// PrintRequestToPayForm
			// 
			this.AcceptButton = this.btnPrint;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(414, 167);
			this.Controls.Add(this.chkBarcode);
			this.Controls.Add(this.txtCopies);
			this.Controls.Add(this.cbTemplate);
			this.Controls.Add(this.cbPrinter);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintRequestToPayForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Maksukehotuksen tulostus";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Hides Form.ShowDialog like PrintForm: the printers and saved defaults are filled only
		/// through a PrintRequestToPayForm reference.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			FillPrinters();

			return base.ShowDialog();
		}

		void FillPrinters()
		{
			this.cbPrinter.Items.Clear();
			foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
			{
				this.cbPrinter.Items.Add(printer);
			}
			DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
			if ( !settings.IsprinterNull() )
			{
				this.cbPrinter.SelectedItem = settings.printer;
			}
			// The template is reset to the first only when none is chosen, so a choice survives
			// reopening the same form.
			if (this.cbTemplate.SelectedIndex < 0)
			{
				this.cbTemplate.SelectedIndex = 0;
			}
			if ( !settings.IscopiesNull() )
			{
				this.txtCopies.Text = settings.copies.ToString();
			}
			// A missing barcode setting counts as on, and so does any positive value.
			this.chkBarcode.Checked = settings.IsbarcodeNull() || settings.barcode > 0;
		}

		/// <summary>
		/// Items 0 and 2 carry the bank-transfer slip, 2 and 3 are in Swedish.
		/// </summary>
		private Report CreateReport()
		{
			// Example: index 3 gives "SE", and since 3 % 2 is 1 the slip is off.
			return (Report) Reports.Instance.GetRequestToPay(_requestToPay, this.cbTemplate.SelectedIndex >= 2 ? "SE" : "FI", this.cbTemplate.SelectedIndex % 2 == 0, this.chkBarcode.Checked);
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				int copies = 1;
				if (this.cbPrinter.SelectedItem == null)
				{
					MessageBox.Show("Valitse tulostin!");
					cbPrinter.Focus();
					// None keeps the dialog open so the user can pick a printer.
					this.DialogResult = DialogResult.None;
					return;
				}
				if (!this.txtCopies.Text.Trim().Equals(""))
				{
					try
					{
						// A count below 1 becomes 1, text that is not a whole number throws into
						// the catch below, and empty text keeps 1.
						copies = Math.Max(1, Convert.ToInt32(this.txtCopies.Text));
					}
					catch (Exception)
					{
						MessageBox.Show("Virheellinen määrä!");
						txtCopies.SelectAll();
						txtCopies.Focus();
						this.DialogResult = DialogResult.None;
						return;
					}
				}

				this.Cursor = Cursors.WaitCursor;
				CreateReport().PrintToPrinter(this.cbPrinter.Text, copies);

				// The choices are stored only when PrintToPrinter returned without throwing.
				Client.GetInstance().Settings.Settings[0].printer = this.cbPrinter.SelectedItem.ToString();
				Client.GetInstance().Settings.Settings[0].copies = copies;
				Client.GetInstance().Settings.Settings[0].barcode = this.chkBarcode.Checked ? 1:0;
				Client.GetInstance().SaveSettings();
			}
			catch ( Exception ex )
			{
				ErrorHandler.showError(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			// The early returns above skip this line, which keeps the dialog open for a
			// correction.
			this.DialogResult = DialogResult.OK;
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				PreviewForm2 form = new PreviewForm2();
				form.Document = CreateReport();
				form.ShowDialog();
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				form.Dispose();
			}
			catch ( Exception ex )
			{
				ErrorHandler.showError(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
