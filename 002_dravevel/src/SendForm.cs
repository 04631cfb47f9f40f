/*
 * Dialog that emails an invoice or a payment reminder, with the document attached as a PDF drawn
 * in memory. The caller sets Mode and SalesOrder, plus RequestToPay for a reminder, and the
 * shadowing ShowDialog prefills the recipient, subject and message. Send builds the report chosen
 * by Mode and the saved settings and renders it through PdfGraphics. It then mails it over SMTP
 * using the server, port, login and SSL from the settings row, and for an invoice it stamps the
 * send time on the order and saves the orders. A failure shows the error and leaves the dialog
 * open.
 */
namespace dravevel
{
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Mail;
	using System.Text;
	using System.Windows.Forms;
	using Seldanor.Whipper.Reports;

	/// <summary>
	/// Sends an invoice or a payment reminder by email, the document attached as PDF.
	/// </summary>
	public class SendForm : System.Windows.Forms.Form
	{
		public enum ViewMode
		{
			Invoice,
			RequestToPay
		}

		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private ViewMode _mode;
		private DsSalesOrder.SalesOrderRow _salesOrder;
		private DsRequestToPay.RequestToPayRow _requestToPay;

		public ViewMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public DsSalesOrder.SalesOrderRow SalesOrder
		{
			get { return _salesOrder; }
			set { _salesOrder = value; }
		}

		public DsRequestToPay.RequestToPayRow RequestToPay
		{
			get { return _requestToPay; }
			set { _requestToPay = value; }
		}

		public SendForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendForm));
			this.lblTo = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(15, 16);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(100, 16);
			this.lblTo.TabIndex = 5;
			this.lblTo.Text = "Vastaanottaja";
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(15, 40);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(100, 16);
			this.lblSubject.TabIndex = 6;
			this.lblSubject.Text = "Aihe";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(15, 64);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(100, 16);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.Text = "Viesti";
			// 
			// txtTo
			// 
			this.txtTo.Location = new System.Drawing.Point(120, 13);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(280, 20);
			this.txtTo.TabIndex = 0;
			// 
			// txtSubject
			// 
			this.txtSubject.Location = new System.Drawing.Point(120, 37);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(280, 20);
			this.txtSubject.TabIndex = 1;
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(120, 61);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(280, 160);
			this.txtMessage.TabIndex = 2;
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(136, 232);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(128, 32);
			this.btnSend.TabIndex = 3;
			this.btnSend.Text = "Lähetä";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(272, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Peruuta";
			// 
			// SendForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(414, 275);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.lblTo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lähetä sähköpostilla";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Hides Form.ShowDialog, like PrintForm: the texts are filled only through a SendForm
		/// reference, after SalesOrder, RequestToPay and Mode are set.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
			// The recipient comes from the order even for a reminder, so SalesOrder is needed in
			// both modes.
			this.txtTo.Text = _salesOrder.IsemailNull() ? "" : _salesOrder.email;
			if (_mode == ViewMode.Invoice)
			{
				this.txtSubject.Text = "Lasku " + _salesOrder.orderNo;
				this.txtMessage.Text = "Hyvä asiakas,\r\n\r\nliitteenä lasku " + _salesOrder.orderNo + ".\r\n\r\n";
			}
			else
			{
				this.txtSubject.Text = "Maksukehotus laskusta " + _requestToPay.OrderNo;
				this.txtMessage.Text = "Hyvä asiakas,\r\n\r\nkirjanpitomme mukaan lasku " + _requestToPay.OrderNo + " on vielä maksamatta. Liitteenä maksukehotus. Jos olette jo maksaneet laskun, tämä viesti on aiheeton.\r\n\r\n";
			}
			// The company name from settings closes the message in both modes.
			this.txtMessage.Text += "Ystävällisin terveisin\r\n" + settings.company;
			return base.ShowDialog();
		}

		/// <summary>
		/// Draws the document with the report class that prints it: an invoice with the saved
		/// default template of PrintForm (index 2 when none is saved), a reminder with the slip.
		/// </summary>
		private byte[] CreatePdf()
		{
			DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
			// The barcode follows the shared setting, and a missing value counts as on.
			bool barcode = settings.IsbarcodeNull() || settings.barcode > 0;
			Report report;
			if (_mode == ViewMode.RequestToPay)
			{
				// Reminders are always drawn in Finnish with the slip, whatever was chosen in
				// PrintRequestToPayForm.
				report = (Report) Reports.Instance.GetRequestToPay(_requestToPay, "FI", true, barcode);
			}
			else
			{
				// A name's position in this list is its case number below; a saved name that is
				// not found gives -1 and falls to the default case.
				string[] templates = { "Tilisiirto", "Tilisiirto (verolliset hinnat)", "Tilisiirto (molemmat hinnat)", "Tilisiirto (käänteinen ALV)", "Peruslasku", "Peruslasku (verolliset hinnat)", "Peruslasku (molemmat hinnat)", "Peruslasku (käänteinen ALV)", "Käteismaksukuitti" };
				string template = settings.IsdefaultPrintNull() ? "" : settings.defaultPrint;
				// Swedish items in PrintForm are the Finnish names followed by "(ruotsiksi)".
				string language = template.EndsWith("(ruotsiksi)") ? "SE" : "FI";
				// Example: "Peruslasku (ruotsiksi)" gives language SE, is stripped to "Peruslasku"
				// and finds index 4.
				int index = Array.IndexOf(templates, template.Replace("(ruotsiksi)", "").TrimEnd());
				int no = _salesOrder.orderNo;
				switch (index)
				{
					case 0: report = (Report) Reports.Instance.GetInvoice(no, language, false, true, barcode); break;
					case 1: report = (Report) Reports.Instance.GetInvoice(no, language, true, true, barcode); break;
					case 3: report = (Report) Reports.Instance.GetReverseChargeVatInvoice(no, language, true, barcode); break;
					case 4: report = (Report) Reports.Instance.GetInvoice(no, language, false, false, barcode); break;
					case 5: report = (Report) Reports.Instance.GetInvoice(no, language, true, false, barcode); break;
					case 6: report = (Report) Reports.Instance.GetVersatileInvoice(no, language, false, barcode); break;
					case 7: report = (Report) Reports.Instance.GetReverseChargeVatInvoice(no, language, false, barcode); break;
					case 8: report = (Report) Reports.Instance.GetCashReceipt(no, language); break;
					// Index 2, an empty saved template and an unknown name all land here.
					default: report = (Report) Reports.Instance.GetVersatileInvoice(no, language, true, barcode); break;
				}
			}
			PdfGraphics pdf = new PdfGraphics();
			// NewPage is passed as the page source, and ToArray must follow Render to close the
			// last page.
			report.Render(pdf.NewPage);
			return pdf.ToArray();
		}

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// Only emptiness is checked here; a malformed address makes MailMessage throw, which
			// the catch reports.
			if (this.txtTo.Text.Trim().Equals(""))
			{
				MessageBox.Show("Anna vastaanottajan sähköpostiosoite!");
				this.txtTo.Focus();
				return;
			}
			try
			{
				this.Cursor = Cursors.WaitCursor;
				DsSettings.SettingsRow settings = Client.GetInstance().Settings.Settings[0];
				MailMessage mail = new MailMessage(settings.email, this.txtTo.Text.Trim(), this.txtSubject.Text, this.txtMessage.Text);
				// UTF-8 without a byte-order mark carries the Finnish letters in the subject and
				// body.
				mail.SubjectEncoding = new UTF8Encoding(false);
				mail.BodyEncoding = new UTF8Encoding(false);
				// Both modes name the file by the order number, e.g. Maksukehotus_1042.pdf for a
				// reminder.
				string fileName = (_mode == ViewMode.Invoice ? "Lasku_" : "Maksukehotus_") + _salesOrder.orderNo + ".pdf";
				mail.Attachments.Add(new Attachment(new MemoryStream(CreatePdf()), fileName, "application/pdf"));

				SmtpClient smtp = new SmtpClient(settings.smtpServer);
				// A missing or zero port keeps SmtpClient's default port.
				if (!settings.IssmtpPortNull() && settings.smtpPort > 0)
				{
					smtp.Port = settings.smtpPort;
				}
				// Credentials are set only for a non-empty user name, and a missing password is
				// sent as empty.
				if (!settings.IssmtpUsernameNull() && !settings.smtpUsername.Equals(""))
				{
					smtp.Credentials = new NetworkCredential(settings.smtpUsername, settings.IssmtpPasswordNull() ? "" : settings.smtpPassword);
				}
				smtp.EnableSsl = !settings.IssmtpSSLNull() && settings.smtpSSL;
				smtp.Send(mail);

				// Only invoices record a send time; a reminder leaves the order untouched.
				if (_mode == ViewMode.Invoice)
				{
					_salesOrder.emailSent = DateTime.Now;
					Client.GetInstance().SaveSalesOrders();
				}
				// Reached only after Send returned without throwing.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// The inner exception's message is added below when there is one, so a wrapped
				// cause is shown too.
				MessageBox.Show(ex.Message + (ex.InnerException != null ? "\n\n" + ex.InnerException.Message : ""), "Lähetys epäonnistui", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
