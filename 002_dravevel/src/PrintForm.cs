/*
 * Shows a modal dialog that prints or previews one sales order as an invoice or cash receipt, and
 * remembers the user's choices. ShowDialog fills the printer list and restores the printer,
 * layout, copies and barcode flag from the first settings row. The print and preview handlers map
 * the chosen list index to a report call, with indices 0–8 using "FI" and 9–17 using "SE". A print
 * that returns normally writes the choices back to that row and saves them. CreateBarcode and its
 * helpers build a barcode string from the order and the first account number: digits are
 * assembled, check-summed, packed in pairs into characters and converted to Unicode.
 */
namespace dravevel
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Seldanor.Whipper.Reports;

	/// <summary>
	/// Summary description for PrintForm.
	/// </summary>
	public class PrintForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cbPrinter;
		/// <summary>
		/// Both click handlers branch on SelectedIndex, and FillPrinters and btnPrint_Click store
		/// and restore the item text. Reordering items changes which report runs, and renaming one
		/// stops a saved choice from being found.
		/// </summary>
		private System.Windows.Forms.ComboBox cbBill;
		private System.Windows.Forms.TextBox txtCopies;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkBarcode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private DsSalesOrder.SalesOrderRow _salesOrder;
		/// <summary>
		/// Must be set before Print or Preview is clicked, because both handlers read orderNo from
		/// it. CreateBarcode also reads its total, reference number and date.
		/// </summary>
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


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container, and the base call runs on
			// both paths.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cbPrinter = new System.Windows.Forms.ComboBox();
			this.cbBill = new System.Windows.Forms.ComboBox();
			this.txtCopies = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkBarcode = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Tulostin";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Laskupohja";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Kopiot";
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
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cbPrinter
			// 
			this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrinter.Location = new System.Drawing.Point(167, 19);
			this.cbPrinter.Name = "cbPrinter";
			this.cbPrinter.Size = new System.Drawing.Size(232, 21);
			this.cbPrinter.TabIndex = 0;
			// 
			// cbBill
			// 
			this.cbBill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBill.Items.AddRange(new object[] {
														"Tilisiirto",
														"Tilisiirto (verolliset hinnat)",
														"Tilisiirto (molemmat hinnat)",
														"Tilisiirto (käänteinen ALV)",
														"Peruslasku",
														"Peruslasku (verolliset hinnat)",
														"Peruslasku (molemmat hinnat)",
														"Peruslasku (käänteinen ALV)",
														"Käteismaksukuitti",
														"Tilisiirto (ruotsiksi)",
														"Tilisiirto (verolliset hinnat) (ruotsiksi)",
														"Tilisiirto (molemmat hinnat)(ruotsiksi)",
														"Tilisiirto (käänteinen ALV)(ruotsiksi)",
														"Peruslasku (ruotsiksi)",
														"Peruslasku (verolliset hinnat) (ruotsiksi)",
														"Peruslasku (molemmat hinnat)(ruotsiksi)",
														"Peruslasku (käänteinen ALV)(ruotsiksi)",
														"Käteismaksukuitti (ruotsiksi)"});
			this.cbBill.Location = new System.Drawing.Point(167, 43);
			this.cbBill.Name = "cbBill";
			this.cbBill.Size = new System.Drawing.Size(232, 21);
			this.cbBill.TabIndex = 1;
			// 
			// txtCopies
			// 
			this.txtCopies.Location = new System.Drawing.Point(167, 68);
			this.txtCopies.Name = "txtCopies";
			this.txtCopies.Size = new System.Drawing.Size(232, 20);
			this.txtCopies.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Viivakoodi";
			// 
			// chkBarcode
			// 
			this.chkBarcode.Location = new System.Drawing.Point(168, 96);
			this.chkBarcode.Name = "chkBarcode";
			this.chkBarcode.Size = new System.Drawing.Size(232, 16);
			this.chkBarcode.TabIndex = 3;
			// 
			// PrintForm
			// 
			this.AcceptButton = this.btnPrint;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(414, 167);
			this.Controls.Add(this.chkBarcode);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtCopies);
			this.Controls.Add(this.cbBill);
			this.Controls.Add(this.cbPrinter);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tulostus";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Declared with new, not override, so FillPrinters runs only when the call is made through
		/// a PrintForm reference. A call through a Form reference opens the dialog with an empty
		/// printer list and nothing restored.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			FillPrinters();

			return base.ShowDialog();
		}

		/// <summary>
		/// Rebuilds the printer list on each showing, then restores the saved choices from
		/// Settings.Settings[0], so that row must exist. The layout is matched by item text, and a
		/// null or blank saved text falls back to index 2. The printer and copies stay unset when
		/// their columns are null.
		/// </summary>
		void FillPrinters()
		{
			this.cbPrinter.Items.Clear();
			for(int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
			{
				string printer = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
				// The entries are printer names as strings, and cbPrinter.Text later passes the
				// chosen name to PrintToPrinter.
				this.cbPrinter.Items.Add(printer);
			}

			if ( !Client.GetInstance().Settings.Settings[0].IsprinterNull() )
			{
				this.cbPrinter.SelectedItem = Client.GetInstance().Settings.Settings[0].printer;
			}

			if ( !Client.GetInstance().Settings.Settings[0].IsdefaultPrintNull() && !Client.GetInstance().Settings.Settings[0].defaultPrint.Trim().Equals("") )
			{
				this.cbBill.SelectedItem = Client.GetInstance().Settings.Settings[0].defaultPrint;
			}
			else
			{
				this.cbBill.SelectedIndex = 2;
			}

			if ( !Client.GetInstance().Settings.Settings[0].IscopiesNull() )
			{
				this.txtCopies.Text = Client.GetInstance().Settings.Settings[0].copies.ToString();
			}

			if ( Client.GetInstance().Settings.Settings[0].IsbarcodeNull() )
			{
				//new installation => default barcode = true
				this.chkBarcode.Checked = true;
			}
			else
			{
				// barcode is stored as an int. Any positive value checks the box, which matches
				// the 1 or 0 written by btnPrint_Click.
				this.chkBarcode.Checked = (Client.GetInstance().Settings.Settings[0].barcode > 0) ? true:false;
			}

		}


		/// <summary>
		/// Validates the printer, layout and copies, builds the chosen report, prints it, and then
		/// persists the choices. Each failed check shows a message, focuses the control and returns
		/// with DialogResult None.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				int copies = 1;
                if (this.cbPrinter.SelectedItem == null)
                {
                    MessageBox.Show("Valitse tulostin!");
                    cbPrinter.Focus();
                    // btnPrint sets no DialogResult: a failed check returns before OK is set, and
                    // the dialog stays open.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (this.cbBill.SelectedItem == null)
                {
                    MessageBox.Show("Valitse laskupohja!");
                    cbBill.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
				// A blank entry gives 1 copy, a whole number below 1 is raised to 1, and text that
				// Convert.ToInt32 cannot parse shows an error. For example, "0" gives 1, "-3"
				// gives 1, "3" gives 3, and "2.5" shows the error.
				if (this.txtCopies.Text.Trim().Equals(""))
				{
					copies = 1;
				}
				else
				{
					try 
					{
						copies = Convert.ToInt32(this.txtCopies.Text);
						if (copies < 1)
						{
							copies = 1;
						}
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

                // The cursor is reset in finally, so it comes back even when building or printing
                // the report throws.
                this.Cursor = Cursors.WaitCursor;

                Seldanor.Whipper.Reports.Report report = null;

                // Each index pairs with the cbBill item at the same position, and 9–17 repeat 0–8
                // with "SE" in place of "FI". For GetInvoice, the first flag is true only for 1
                // and 5 and the second only for 0 and 1. The versatile and reverse-charge calls
                // take one flag, true for 2 and 3 and false for 6 and 7. Cash receipts take no
                // barcode flag.
                if (this.cbBill.SelectedIndex == 0)//Tilisiirto
				{
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", false, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 1)//Tilisiirto (verolliset hinnat)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", true, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 2)//Tilisiirto (molemmat hinnat)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "FI", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 3)//Tilisiirto(käänteinen ALV)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "FI", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 4)//Peruslasku
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", false, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 5)//Peruslasku (verolliset hinnat)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", true, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 6)//Peruslasku (molemmat hinnat)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "FI", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 7)//Peruslasku (käänteinen ALV)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "FI", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 8)//Käteismaksukuitti
                {
					report =  (CashReceipt) Reports.Instance.GetCashReceipt(_salesOrder.orderNo, "FI");
				}
                else if (this.cbBill.SelectedIndex == 9)//Tilisiirto (ruotsiksi)
				{
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", false, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 10)//Tilisiirto (verolliset hinnat) (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", true, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 11)//Tilisiirto (molemmat hinnat)(ruotsiksi)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "SE", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 12)//Tilisiirto (käänteinen ALV)(ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "SE", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 13)//Peruslasku (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", false, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 14)//Peruslasku (verolliset hinnat) (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", true, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 15)//Peruslasku (molemmat hinnat)(ruotsiksi)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "SE", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 16)//Peruslasku (käänteinen ALV)(ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "SE", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 17)//Käteismaksukuitti(ruotsiksi)
                {
					report =  (CashReceipt) Reports.Instance.GetCashReceipt(_salesOrder.orderNo, "SE");
				}

                // Prints to the printer by name with the parsed copy count. The settings below are
                // written only if this call returns normally; an exception jumps to the catch and
                // leaves them unsaved.
                report.PrintToPrinter(this.cbPrinter.Text, copies);

				// defaultPrint holds the item text, not the index, and FillPrinters matches it
				// back against the cbBill items.
				Client.GetInstance().Settings.Settings[0].printer = this.cbPrinter.SelectedItem.ToString();
				Client.GetInstance().Settings.Settings[0].defaultPrint = this.cbBill.SelectedItem.ToString();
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
			// Reached after the try whether or not the catch ran, and setting OK closes the modal
			// dialog. The validation returns above skip this line.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Left empty because the DialogResult of Cancel set on the button in InitializeComponent
		/// already closes the dialog.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{}

		/// <summary>
		/// Uses the same index-to-report mapping as btnPrint_Click, and the two must be kept in
		/// step. Preview needs no printer or copy count and saves no settings.
		/// </summary>
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (this.cbBill.SelectedItem == null)
                {
                    MessageBox.Show("Valitse laskupohja!");
                    cbBill.Focus();
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                Seldanor.Whipper.Reports.Report report = null;

                if (this.cbBill.SelectedIndex == 0)//Tilisiirto
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", false, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 1)//Tilisiirto (verolliset hinnat)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", true, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 2)//Tilisiirto (molemmat hinnat)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "FI", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 3)//Tilisiirto(käänteinen ALV)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "FI", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 4)//Peruslasku
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", false, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 5)//Peruslasku (verolliset hinnat)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "FI", true, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 6)//Peruslasku (molemmat hinnat)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "FI", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 7)//Peruslasku (käänteinen ALV)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "FI", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 8)//Käteismaksukuitti
                {
					report =  (CashReceipt) Reports.Instance.GetCashReceipt(_salesOrder.orderNo, "FI");
				}
                else if (this.cbBill.SelectedIndex == 9)//Tilisiirto (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", false, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 10)//Tilisiirto (verolliset hinnat) (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", true, true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 11)//Tilisiirto (molemmat hinnat)(ruotsiksi)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "SE", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 12)//Tilisiirto (käänteinen ALV)(ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "SE", true, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 13)//Peruslasku (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", false, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 14)//Peruslasku (verolliset hinnat) (ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetInvoice(_salesOrder.orderNo, "SE", true, false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 15)//Peruslasku (molemmat hinnat)(ruotsiksi)
                {
					report =  (AbstractInvoiceVersatile) Reports.Instance.GetVersatileInvoice(_salesOrder.orderNo, "SE", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 16)//Peruslasku (käänteinen ALV)(ruotsiksi)
                {
					report =  (AbstractInvoice) Reports.Instance.GetReverseChargeVatInvoice(_salesOrder.orderNo, "SE", false, chkBarcode.Checked);
				}
                else if (this.cbBill.SelectedIndex == 17)//Käteismaksukuitti(ruotsiksi)
                {
					report =  (CashReceipt) Reports.Instance.GetCashReceipt(_salesOrder.orderNo, "SE");
				}

				// The preview form is modal, so Dispose runs only after the user closes it.
				PreviewForm2 form = new PreviewForm2();
				form.Document = report;
				form.ShowDialog();
				form.Dispose();
			}
			catch ( Exception ex )
			{
				ErrorHandler.showError(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}	}

		/// <summary>
		/// Builds a 54-digit string, then packs it into 30 characters: a start character at 0, 27
		/// digit-pair characters at 1–27, a check character at 28 and a stop character at 29. The
		/// check character is a weighted sum mod 103, as in Code 128 subset C. A failed step shows
		/// a message and returns an empty string.
		/// </summary>
		private string CreateBarcode()
		{
			string returnValue = "";
			returnValue += "2";
			
			//Add account number
			try
			{
				// Adds 14 digits. CreateAccountNumber throws on an empty or unsupported account,
				// and the throw is caught here.
				returnValue += CreateAccountNumber();
			}
			catch
			{
				MessageBox.Show("Tilinumero on virheellinen. Viivakoodia ei voi tulostaa.");
				return "";
			}

			//Add order sum
			string euros;
			string cents;
			try
			{
				// Totals over 999999 would not fit in the six euro digits.
				if ( this.SalesOrder.totalSum > 999999 )
				{
					MessageBox.Show("Laskun summa on liian suuri. Viivakoodia ei voi tulostaa.");
					return "";
				}
				// The format pads the whole part to six digits, so 1234.5 becomes "001234.50" and
				// the first six characters give "001234".
				euros = this.SalesOrder.totalSum.ToString("000000.00").Substring(0,6);
				returnValue += euros;
			}
			catch
			{
				MessageBox.Show("Laskun summa on virheellinen. Viivakoodia ei voi tulostaa.");
				return "";
			}
			// "#.00" ends in two decimals, so the last two characters are the cents. For example,
			// 1234.5 gives "1234.50" and then "50", and 0.5 gives ".50" and then "50".
			cents = this.SalesOrder.totalSum.ToString("#.00");
			cents = cents.Substring(cents.Length-2, 2);
			returnValue += cents;

			//Add reference number
			returnValue += this.AddFrontZeros(this.SalesOrder.referenceNo.Replace(" ",""),20);

			//Add SalesOrder date
			returnValue += this.SalesOrder.batchDate.ToString("yyMMdd");

			//add zeros
			returnValue += "0000";

			//Check sum #1
			returnValue += this.GetCheckSum1(returnValue).ToString();

			// returnValue now holds 1 + 14 + 6 + 2 + 20 + 6 + 4 + 1 = 54 digits. ConvertToSubsetC
			// turns them into 27 pair slots, which leaves slots 0, 28 and 29 for the fixed
			// characters.
			char[] cArray;
			cArray = new char[30];

			cArray[0] = 'ª'; //FNC3
			ConvertToSubsetC(returnValue, cArray);
			// Runs after the pair characters are in place and before spaces are swapped below, so
			// the sum sees the start and pair characters in the form GetCheckSum2 knows how to map
			// back.
			cArray[28] = this.GetCheckSum2(cArray);
			cArray[29] = '¬'; //STOP character

			//Replace SPACE with registered mark
			for (int i = 0; i < cArray.Length;i++ )
			{
				// The pair "00" becomes char 32, a space. It is swapped for 159, which
				// ConvertAnsiToUnicode turns into a Unicode value at the end.
				if ( cArray[i] == 32 )
				{
					cArray[i] = (char) 159; //registered mark
				}
			}

			//Replace a few characters
			if (cArray[28] == 0x7F)
			{
				// The check character can land on 127–129 just as a pair can, so it gets the same
				// substitutes that ConvertToSubsetC uses.
				cArray[28] = 'ß';
			}
			else if (cArray[28] == 0x80)
			{
				cArray[28] = '¡';
			}
			else if (cArray[28] == 0x81)
			{
				cArray[28] = '¢';
			}

			//convert ansi to unicode
			return new string(ConvertAnsiToUnicode(cArray));
		}

		/// <summary>
		/// Keeps only the digits of account1 and reshapes them into a fixed 14-digit form. The key
		/// is the first digit, or the first two digits when the first is 3. Keys 1, 2, 6, 8, 31–34
		/// and 36 keep six leading digits and zero-pad the rest to eight; keys 4 and 5 keep seven
		/// and pad the rest to seven; any other key throws. For example, "123456-785" gives
		/// "123456" + "00000785".
		/// </summary>
		private string CreateAccountNumber()
		{
			string acc = Client.GetInstance().Settings.Settings[0].account1;
			string newAcc = "";

			//Remove unwanted chars
			foreach (char c in acc )
			{
				if ( c >= '0' && c <= '9' )
				{
					newAcc += c.ToString();
				}
			}
		
			//select the beginning of the account
			int accBegin = 0;
			// An account with no digits makes Substring throw here, and CreateBarcode catches that
			// just like the ApplicationException below.
			if (Convert.ToInt32(newAcc.Substring(0,1)) == 3)
			{
				accBegin = Convert.ToInt32(newAcc.Substring(0,2));
			}
			else
			{
				accBegin = Convert.ToInt32(newAcc.Substring(0,1));
			}

			
			//Calculate account number lenghts
			string begin = "";
			string end = "";
			switch (accBegin)
			{
				case 1:
				case 2:
				case 6:
				case 8:
				case 31:
				case 32:
				case 33:
				case 34:
				case 36:
					begin = newAcc.Substring(0,6);
					// AddFrontZeros throws when more than eight digits remain, so over-long
					// accounts are rejected as well.
					end = AddFrontZeros(newAcc.Substring(6, newAcc.Length-6), 8);
					break;
				case 4:
				case 5:
					begin = newAcc.Substring(0,7);
					end = AddFrontZeros(newAcc.Substring(7, newAcc.Length-7), 7);
					break;
				case 3:
				case 7:
				case 35:
				default:
					throw new ApplicationException();
			}
			newAcc = begin + end;

			return newAcc;
		}

		/// <summary>
		/// Left-pads with zeros to exactly length, and input that is already longer throws instead
		/// of being cut. For example, ("785", 8) gives "00000785".
		/// </summary>
		private string AddFrontZeros(string src, int length)
		{
			string retVal = src;
			while ( retVal.Length < length )
			{
				retVal = "0" + retVal;
			}
			if ( retVal.Length > length )
			{
				throw new ApplicationException();
			}

			return retVal;
		}

		/// <summary>
		/// Weights the digits 7, 3, 1, 7, 3, 1… starting from the rightmost, then returns the
		/// distance to the next multiple of ten, with 10 turned into 0. For "123": 3·7 + 2·3 + 1·1
		/// = 28, the next ten is 30, and the result is 2. A sum of 30 gives 40 − 30 = 10, which
		/// becomes 0. A non-digit makes Convert.ToInt32 throw.
		/// </summary>
		private int GetCheckSum1(string src)
		{
			int weight = 7;
			int sum = 0;
			for (int i = src.Length-1; i >= 0; i--)
			{
				string digitChar = src.Substring(i, 1);
				sum += weight * Convert.ToInt32(digitChar);
				if ( weight == 7 )
				{
					weight = 3;
				}
				else if ( weight == 3 )
				{
					weight = 1;
				}
				else
				{
					weight = 7;
				}
			}
			int roundedSum = (sum/10 + 1) * 10;
			int retVal = roundedSum - sum;
			if ( retVal == 10 )
			{
				retVal = 0;
			}

			return retVal;
		}

		/// <summary>
		/// Turns each character back into its symbol value. The start slot counts once and slot i
		/// counts i times, and the total mod 103 plus 32 becomes the check character. Only the
		/// first Length − 2 slots are summed, which is 0–27 of the 30, so the check and stop slots
		/// are left out.
		/// </summary>
		private char GetCheckSum2(char[] src)
		{
			int transform; // transform to 64 char set
			int sum = 0;

			//calculate value
			for (int i = 0; i < (src.Length - 2); i++)
			{
				// The ranges undo the build offsets: a pair character 32 + v gives v back. The
				// substitutes for 127, 128 and 129 fall in the 192–233 and 161–170 branches and
				// map to 95, 96 and 97, the same values the originals would give. A value outside
				// every range throws.
				transform = (int) src[i];
				if (transform >= 0 && transform <= 31)  {transform += 64;}
				else if (transform >= 192 && transform <= 233)  {transform = transform - 192 + 64;}
				else if (transform >= 32  && transform <= 138)  {transform -= 32;}
				else if (transform >= 161 && transform <= 170)  {transform -= 65;}
				else  {throw new ApplicationException();}
			
				if ( i == 0 )
				{
					sum += transform;
				}
				else
				{
					sum += i * transform;
				}
			}
			
			//return char
			return (char) (sum % 103 + 32);
		}

		/// <summary>
		/// Reads src two digits at a time into cArray starting at index 1, storing each pair value
		/// 0–99 plus 32, so "05" becomes char 37 and "99" becomes char 131. src must have an even
		/// length, and cArray needs src.Length / 2 slots after index 0.
		/// </summary>
		private void ConvertToSubsetC(string src, char[] cArray)
		{
			// length is even
			if (src.Length % 2 > 0)
			{
				throw new ApplicationException();
			}
			char tmpCh;
			string twoCh;
			int tmpInt;
			int index = 1;
			for (int i = 0; i < src.Length; i+=2)
			{
				twoCh = src.Substring(i, 2);
				tmpInt = Convert.ToInt32(twoCh) + 32;
				tmpCh = (char) tmpInt;
				cArray[index++] = tmpCh;
			}

			//Replace a few characters
			for (int i = 1; i < cArray.Length - 2; i++)
			{
				// Pairs 95–97 produce 127–129, which are swapped for substitutes. The loop stops
				// before the last two slots, which CreateBarcode fills and handles itself.
				if ( cArray[i] == (char) 127 )
				{
					cArray[i] = 'ß';
				}
				else if ( cArray[i] == (char) 128 )
				{
					cArray[i] = '¡';
				}
				else if ( cArray[i] == (char) 129 )
				{
					cArray[i] = '¢';
				}
			}
		}

		/// <summary>
		/// Changes the array in place and returns it. A slot whose value is a key in the table gets
		/// the mapped value, so 130, 131 and the space substitute 159 are converted, while values
		/// that are not keys, such as 129, pass through unchanged.
		/// </summary>
		private char[] ConvertAnsiToUnicode(char[] cArray)
		{
			// a few chars must be replaced
			Hashtable ansiTable = new Hashtable();
			ansiTable.Add( 128, 8364); //euro sign
			ansiTable.Add( 130, 8218); //single low quote
			ansiTable.Add( 131, 402);  //lower case f with hook
			ansiTable.Add( 132, 8222); //low double quote
			ansiTable.Add( 133, 8230); //horizontal ellipsis
			ansiTable.Add( 134, 8224); //dagger
			ansiTable.Add( 135, 8225); //double dagger
			ansiTable.Add( 136, 710);  //modifier letter circumflex
			ansiTable.Add( 137, 8240); //per mille sign
			ansiTable.Add( 138, 352);  //upper case S with caron
			ansiTable.Add( 139, 8249); //left angle quote, single
			ansiTable.Add( 140, 338);  //OE ligature
			ansiTable.Add( 142, 381);  //upper case Z with caron
			ansiTable.Add( 145, 8216); //left part of single quote
			ansiTable.Add( 146, 8217); //right part of single quote
			ansiTable.Add( 147, 8220); //left part of double quote
			ansiTable.Add( 148, 8221); //right part of double quote
			ansiTable.Add( 149, 8226); //bullet
			ansiTable.Add( 150, 8211); //en dash
			ansiTable.Add( 151, 8212); //em dash
			ansiTable.Add( 152, 732);  //small tilde 
			ansiTable.Add( 153, 8482); //trademark ligature
			ansiTable.Add( 154, 353);  //lower case s with caron
			ansiTable.Add( 155, 8250); //right angle quote, single
			ansiTable.Add( 156, 339);  //oe ligature
			ansiTable.Add( 158, 382);  //lower case z with caron
			ansiTable.Add( 159, 376);  //upper case Y with diaresis

			//replace ansi characters with unicode values
			for (int i = 0; i < cArray.Length; i++)
			{
				if ( ansiTable.Contains((int) cArray[i]) )
				{
					int unicode = (int) ansiTable[(int) cArray[i]];
					cArray[i] = (char) unicode;
				}
			}
			
			return cArray;
		}
	}
}
