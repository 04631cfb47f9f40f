/*
 * Posts the product version, plus the license number when one is set, to an upgrade check URL on a
 * worker thread, then shows the reply in a read-only box. ShowDialog starts the check before the
 * form appears. The close button stays disabled, and closing is cancelled, until a reply or a
 * failure message has arrived.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Threading;
using System.IO;

namespace dravevel
{
	public class UpgradeCheckForm : BaseForm
	{
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fallback endpoint, used when the upgradeCheckUrl setting is null or empty.
        /// </summary>
        private string _url = "http://www.invoiceapp.example/upgradecheck.php";

		public UpgradeCheckForm()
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMessage.Location = new System.Drawing.Point(8, 8);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(280, 208);
			this.txtMessage.TabIndex = 0;
			this.txtMessage.Text = "";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(82, 224);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 32);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Poistu";
			// 
			// UpgradeCheckForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtMessage);
			this.Name = "UpgradeCheckForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Päivitysten tarkistus";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UpgradeCheckForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hides the base ShowDialog so that each display clears the text and starts a new check; a
		/// call through a Form reference reaches the base method and skips the check.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			txtMessage.Text = "";
			StartCheck();
			return base.ShowDialog();
		}

		private void StartCheck()
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			btnClose.Enabled = false;
			txtMessage.Text = "Tarkistetaan päivityksiä...";
			txtMessage.Select(0,0);

			// BeginInvoke in ThreadProc needs a window handle, and the form is not shown yet when
			// the worker starts.
			if (!IsHandleCreated) CreateHandle();
			Thread t = new Thread(new ThreadStart(ThreadProc));
            t.Start();
		}
        
		/// <summary>
		/// This runs on a worker thread: it fetches the message there and hands the controls'
		/// changes to the form's thread with BeginInvoke (StartCheck creates the handle for it).
		/// </summary>
		private void ThreadProc()
		{
			string message = GetMessage();
			BeginInvoke(new MethodInvoker(delegate
			{
				txtMessage.Text = message;
				txtMessage.Select(0,0);

				this.Cursor = System.Windows.Forms.Cursors.Default;
				btnClose.Enabled = true;
			}));
        }

        /// <summary>
        /// Any exception while building, sending or reading the request is caught and replaced by a
        /// fixed failure text, so the worker always has something to show.
        /// </summary>
        private string GetMessage()
        {
			try
			{
				string postData = "ret=1&product=hl";
				postData += "&version=";
				postData += System.Windows.Forms.Application.ProductVersion;
				if ((!Client.GetInstance().Settings.Settings[0].IslicenseNumberNull()) && (!Client.GetInstance().Settings.Settings[0].licenseNumber.Equals("")))
				{
					postData += "&licenseno=";
					postData += Client.GetInstance().Settings.Settings[0].licenseNumber;
				}

				ASCIIEncoding encoding = new ASCIIEncoding();
				byte[] data = encoding.GetBytes(postData);

				string url = Client.GetInstance().Settings.Settings[0].IsupgradeCheckUrlNull() ? "" : Client.GetInstance().Settings.Settings[0].upgradeCheckUrl;
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url.Equals("") ? _url : url);
				webRequest.Method="POST";
				webRequest.ContentType="application/x-www-form-urlencoded";
				webRequest.ContentLength = data.Length;

				Stream stream = webRequest.GetRequestStream();
				stream.Write(data, 0, data.Length);
				stream.Close();

				WebResponse response = webRequest.GetResponse();
				StreamReader reader = new StreamReader(response.GetResponseStream(),Encoding.UTF7);

				string ret = reader.ReadToEnd();

				reader.Close();
				response.Close();

				return ret;
			}
			catch
			{
				return "Tarkistus epäonnistui! Yritä myöhemmin uudelleen.";
			}
        }

		private void UpgradeCheckForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blocks closing the window while the check runs; btnClose is enabled again only in
			// the worker's BeginInvoke callback.
			if (!this.btnClose.Enabled) e.Cancel = true;
		}
	}
}
