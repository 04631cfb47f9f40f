/*
 * A modal dialog that edits one payment-request row. The caller sets RequestToPay and then calls
 * ShowDialog, which copies the row into the controls. OK, print, send and iPost first run
 * CheckFields, then copy the edited number, date, remark and amount back into the same row.
 * Toolbar clicks are routed to print, send, remove or iPost, and remove deletes the row and closes
 * the dialog with DialogResult.No. The iPost path also finds the matching sales order, asks for a
 * template and records the send time on success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace dravevel
{
	/// <summary>
	/// Summary description for RequestToPayForm.
	/// </summary>
	public class RequestToPayForm : BaseForm
	{
		private System.Windows.Forms.Label lblOrderNoDesc;
		private System.Windows.Forms.Label lblOrderNo;
		private System.Windows.Forms.Label lblNoDesc;
		private System.Windows.Forms.TextBox txtNo;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ImageList imageList24;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ToolBarButton tbbRemove;
		private System.Windows.Forms.ToolBarButton tbbSeparator1;
		private System.Windows.Forms.LinkLabel linkSaveAsDefault;
		private System.Windows.Forms.ToolBarButton tbbSend;
		private System.Windows.Forms.ToolBarButton tbbiPost;

		/// <summary>
		/// The form edits this row in place, so PopulateDataSet changes the caller's dataset row
		/// directly rather than a copy.
		/// </summary>
		private DsRequestToPay.RequestToPayRow _requestToPay;
		public DsRequestToPay.RequestToPayRow RequestToPay
		{
			get
			{
				return _requestToPay;
			}
			set
			{
				_requestToPay = value;
			}
		}

		public RequestToPayForm()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestToPayForm));
			this.lblOrderNoDesc = new System.Windows.Forms.Label();
			this.lblOrderNo = new System.Windows.Forms.Label();
			this.lblNoDesc = new System.Windows.Forms.Label();
			this.txtNo = new System.Windows.Forms.TextBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbbPrint = new System.Windows.Forms.ToolBarButton();
			this.tbbiPost = new System.Windows.Forms.ToolBarButton();
			this.tbbSend = new System.Windows.Forms.ToolBarButton();
			this.tbbSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.tbbRemove = new System.Windows.Forms.ToolBarButton();
			this.imageList24 = new System.Windows.Forms.ImageList(this.components);
			this.linkSaveAsDefault = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblOrderNoDesc
			// 
			this.lblOrderNoDesc.Location = new System.Drawing.Point(8, 48);
			this.lblOrderNoDesc.Name = "lblOrderNoDesc";
			this.lblOrderNoDesc.Size = new System.Drawing.Size(100, 23);
			this.lblOrderNoDesc.TabIndex = 0;
			this.lblOrderNoDesc.Text = "Lasku:";
			// 
			// lblOrderNo
			// 
			this.lblOrderNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOrderNo.Location = new System.Drawing.Point(112, 48);
			this.lblOrderNo.Name = "lblOrderNo";
			this.lblOrderNo.Size = new System.Drawing.Size(128, 23);
			this.lblOrderNo.TabIndex = 0;
			this.lblOrderNo.Text = "-";
			// 
			// lblNoDesc
			// 
			this.lblNoDesc.Location = new System.Drawing.Point(8, 72);
			this.lblNoDesc.Name = "lblNoDesc";
			this.lblNoDesc.Size = new System.Drawing.Size(100, 23);
			this.lblNoDesc.TabIndex = 2;
			this.lblNoDesc.Text = "Kehotusnro:";
			//
			// txtNo
			// 
			this.txtNo.Location = new System.Drawing.Point(112, 72);
			this.txtNo.Name = "txtNo";
			this.txtNo.Size = new System.Drawing.Size(128, 20);
			this.txtNo.TabIndex = 1;
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(8, 96);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(100, 23);
			this.lblDate.TabIndex = 4;
			this.lblDate.Text = "Pvm:";
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(112, 96);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(128, 20);
			this.dtpDate.TabIndex = 2;
			// 
			// txtRemark
			// 
			this.txtRemark.AcceptsReturn = true;
			this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtRemark.Location = new System.Drawing.Point(8, 128);
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRemark.Size = new System.Drawing.Size(376, 128);
			this.txtRemark.TabIndex = 3;
			// 
			// lblAmount
			// 
			this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAmount.Location = new System.Drawing.Point(160, 280);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(100, 23);
			this.lblAmount.TabIndex = 7;
			this.lblAmount.Text = "Maksamatta";
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAmount
			// 
			this.txtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAmount.Location = new System.Drawing.Point(264, 280);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(120, 20);
			this.txtAmount.TabIndex = 4;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
			this.btnOk.Location = new System.Drawing.Point(64, 332);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 332);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Poistu";
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbbPrint,
																					   this.tbbiPost,
																					   this.tbbSend,
																					   this.tbbSeparator1,
																					   this.tbbRemove});
			this.toolBar.ButtonSize = new System.Drawing.Size(24, 24);
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageList24;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(392, 36);
			this.toolBar.TabIndex = 8;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbbPrint
			// 
			this.tbbPrint.ImageIndex = 0;
			this.tbbPrint.Name = "tbbPrint";
			this.tbbPrint.ToolTipText = "Tulosta";
			// 
			// tbbiPost
			// 
			this.tbbiPost.ImageIndex = 3;
			this.tbbiPost.Name = "tbbiPost";
			this.tbbiPost.ToolTipText = "Lähetä iPost-tulostuspalveluun";
			// 
			// tbbSend
			// 
			this.tbbSend.ImageIndex = 2;
			this.tbbSend.Name = "tbbSend";
			this.tbbSend.ToolTipText = "Lähetä";
			// 
			// tbbSeparator1
			// 
			this.tbbSeparator1.Name = "tbbSeparator1";
			this.tbbSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbRemove
			// 
			this.tbbRemove.ImageIndex = 1;
			this.tbbRemove.Name = "tbbRemove";
			this.tbbRemove.ToolTipText = "Poista";
			// 
			// imageList24
			// 
			this.imageList24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList24.ImageStream")));
			this.imageList24.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList24.Images.SetKeyName(0, "");
			this.imageList24.Images.SetKeyName(1, "");
			this.imageList24.Images.SetKeyName(2, "");
			this.imageList24.Images.SetKeyName(3, "itella_8bit.ico");
			// 
			// linkSaveAsDefault
			// 
			this.linkSaveAsDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSaveAsDefault.Location = new System.Drawing.Point(8, 256);
			this.linkSaveAsDefault.Name = "linkSaveAsDefault";
			this.linkSaveAsDefault.Size = new System.Drawing.Size(152, 23);
			this.linkSaveAsDefault.TabIndex = 9;
			this.linkSaveAsDefault.TabStop = true;
			this.linkSaveAsDefault.Text = "Tallenna oletukseksi";
			this.linkSaveAsDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSaveAsDefault_LinkClicked);
			// 
			// RequestToPayForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 373);
			this.Controls.Add(this.linkSaveAsDefault);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.txtRemark);
			this.Controls.Add(this.txtNo);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblNoDesc);
			this.Controls.Add(this.lblOrderNo);
			this.Controls.Add(this.lblOrderNoDesc);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "RequestToPayForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Maksukehotus";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DialogResult ShowDialog()
		{
			PopulateForm();
			// ShowDialog hides the base method rather than overriding it, so the form is only
			// filled when called through a RequestToPayForm reference; RequestToPay must be set
			// first or PopulateForm dereferences null.
			return base.ShowDialog();
		}

		private void PopulateForm()
		{
			// The order number is shown only in a label and is never written back; only No, date,
			// remark and amount can be edited.
			lblOrderNo.Text = _requestToPay.OrderNo.ToString();
			txtNo.Text = _requestToPay.No.ToString();
			dtpDate.Value = _requestToPay.RequestToPayDate;
			txtRemark.Text = _requestToPay.Remark;
			// The amount is written with the current culture and parsed back with the same culture
			// in CheckFields, so the round trip holds; e.g. 12.5 shows as "12,50" under a
			// comma-decimal culture.
			txtAmount.Text = _requestToPay.Amount.ToString("0.00");
			
			// Back to normal
			this.tbbiPost.Visible = false;
			
			// The iPost button is shown only when both credentials are non-null, non-empty and
			// useiPost is on; it is reset to hidden above on every populate.
			if(	Client.GetInstance().Settings.Settings[0].IscalrevioPasswordNull() == false &&
				Client.GetInstance().Settings.Settings[0].IscalrevioUsernameNull() == false && 
				Client.GetInstance().Settings.Settings[0].calrevioUsername.ToString() != "" && 
				Client.GetInstance().Settings.Settings[0].calrevioPassword.ToString() != "" && 
				Client.GetInstance().Settings.Settings[0].useiPost)
			{
				this.tbbiPost.Visible = true;
			}
		}

		private void PopulateDataSet()
		{
			// CheckFields must have returned true first, because these conversions throw on the
			// same text that CheckFields rejects.
			_requestToPay.No = Convert.ToInt32(txtNo.Text);
			_requestToPay.RequestToPayDate = dtpDate.Value;
			_requestToPay.Remark = txtRemark.Text;
			_requestToPay.Amount = Convert.ToDecimal(txtAmount.Text);
		}

		private bool CheckFields()
		{
			try
			{
				// Parsing uses the current culture; any text that fails, including empty, is
				// rejected and the field is selected for re-entry.
				Convert.ToInt32(txtNo.Text);
			}
			catch
			{
				MessageBox.Show("Virheellinen numero!");
				txtNo.SelectAll();
				txtNo.Focus();
				return false;
			}
			
			try
			{
				// Any parsable decimal passes, including zero or a negative value such as "-5".
				Convert.ToDecimal(txtAmount.Text);
			}
			catch
			{
				MessageBox.Show("Virheellinen määrä!");
				txtAmount.SelectAll();
				txtAmount.Focus();
				return false;
			}

			return true;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// CheckFields has already shown its message and focused the bad field, so this branch
			// only keeps the dialog open.
			if(!CheckFields())
			{
				// The OK button sets no DialogResult, so the dialog stays open for correction.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			// Values are written into the row only after CheckFields has parsed both fields, so
			// the conversions here do not throw for the same text.
			PopulateDataSet();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Any other button, such as the separator, matches no branch and does nothing.
			if(e.Button == tbbPrint)
				Print();
			else if(e.Button == tbbSend)
				Send();
			else if(e.Button == tbbRemove)
				Remove();
			else if(e.Button == tbbiPost)
				SendiPost();
		}

		private void SendiPost()
		{
			// The licence check comes before validation, so an unlicensed user sees only the
			// licence message and the row is not touched.
			if(!Client.GetInstance().CheckLicense())
			{
				System.Windows.Forms.MessageBox.Show("Sinun täytyy ostaa ohjelmaan lisenssi käyttääksesi tätä toimintoa.",
					"Kokeiluversio",System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				return;
			}

			if(!CheckFields())
				return;
			// The row is updated here, before the resend question and the template choice, so the
			// edits stay in the row even if the user stops at either step.
			PopulateDataSet();

			CalrevioTemplateSelectForm templateForm = new CalrevioTemplateSelectForm();
			templateForm.DocumentType = "iPostRequestToPay";

			dravevel.webservice.calrevio.iPost iPost = new dravevel.webservice.calrevio.iPost();
			// A non-null iPostSent marks an earlier successful send; resending needs explicit
			// confirmation.
			if(this.RequestToPay.IsiPostSentNull() == false)
			{
				if(System.Windows.Forms.MessageBox.Show("Tämä maksukehotus on jo lähetetty iPost-palveluun. Haluatko varmasti lähettää sen uudelleen?", "HUOM!", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
					return;
			}

			// -1 means no template was chosen, and nothing is sent.
			int templateID = templateForm.RequestTemplateID();
			// The template form is disposed as soon as the ID is read, before any network work
			// starts.
			templateForm.Dispose();
			if(templateID != -1)
			{
				try
				{
					// Find self-referenced salesorder
					DsSalesOrder.SalesOrderRow orderRow = Client.GetInstance().SalesOrders.SalesOrder[0];
					// The first sales order is the fallback: if no non-deleted order has this
					// OrderNo, that first row is sent. If the table is empty, the [0] index above
					// throws, and the general catch passes the error to ErrorHandler.
					foreach(DsSalesOrder.SalesOrderRow order in Client.GetInstance().SalesOrders.SalesOrder)
					{
						// Deleted rows are skipped because ADO.NET throws when current values are
						// read from a row in the Deleted state.
						if(order.RowState != System.Data.DataRowState.Deleted)
						{
							if(order.orderNo == this.RequestToPay.OrderNo)
							{
								orderRow = order;
								break;
							}
						}
					}

					// Only the exact reply "OK" counts as success, and any other text is shown to
					// the user as the error message.
					string result = iPost.Send(iPost.CreateRequestToPayData(orderRow, this.RequestToPay, templateID));
					if(result != "OK")
					{
						System.Windows.Forms.MessageBox.Show(result, "Lähetyksessä tapahtui virhe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}
					else
					{
						// The send time is stored only on an "OK" reply, so failed sends can be
						// retried without the resend warning.
						_requestToPay.iPostSent = System.DateTime.Now;

						_requestToPay.EndEdit();
					}
				}
				catch(System.Net.WebException)
				{
					// Connection failures get this fixed message, and every other exception goes
					// to ErrorHandler.showError.
					System.Windows.Forms.MessageBox.Show("Yhteyden muodostus etäpalvelimeen epäonnistui!","",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				}            
				catch(Exception er)
				{
					ErrorHandler.showError(er);
				}
			}
		}

		private void Print()
		{
			// Print and send validate the fields and copy them into the row, so they work from
			// the values on the screen.
			if(!CheckFields())
				return;
			PopulateDataSet();
			// The row passed here already holds the values on the screen, even if the dialog is
			// later cancelled.
			Client.GetInstance().OpenPrintRequestToPayForm(_requestToPay);
		}

		private void Send()
		{
			if(!CheckFields())
				return;
			PopulateDataSet();
			Client.GetInstance().SendRequestToPay(_requestToPay);
		}

		private void Remove()
		{
			if(MessageBox.Show("Oletko varma, että haluat poistaa maksukehotuksen?","",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question)
				== DialogResult.Yes)
			{
				// In ADO.NET, Delete removes a newly added row outright and only marks any other
				// row as Deleted until changes are accepted.
				_requestToPay.Delete();
				// DialogResult.No tells the caller the row was deleted, as distinct from OK or
				// Cancel.
				this.DialogResult = DialogResult.No;
				this.Hide();
			}
		}

		private void linkSaveAsDefault_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Saves the current text as the default for new reminders immediately, independent of
			// OK or Cancel.
			Client.GetInstance().Settings.Settings[0].requestToPayText = txtRemark.Text;
			// The new default text is stored through SaveSettings straight away and does not
			// depend on how the dialog closes.
			Client.GetInstance().SaveSettings();
		}
	}
}
