/*
 * Collects SMTP authentication settings: username, password, port and an SSL flag, exposed as
 * properties that read and write the controls directly. Callers set the properties before showing
 * the dialog and read them back after OK. Port converts between int and text, using -1 for blank
 * or non-numeric text and an empty box for negative values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dravevel
{
	public class SecureSMTPForm : BaseForm
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label lblSSL;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.CheckBox chkSSL;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public string Username 
		{
			// Username and Password are trimmed on read, so surrounding spaces are dropped, while
			// set stores the text unchanged.
			get { return this.txtUsername.Text.Trim(); }
			set { this.txtUsername.Text = value; }
		}

		public string Password
		{
			get { return this.txtPassword.Text.Trim(); }
			set { this.txtPassword.Text = value; }
		}

		public int Port
		{
			// For example, "587" gives 587, and "" or "abc" gives -1, because Convert.ToInt32
			// throws on both and the catch maps any failure to -1.
			get { 
				try 
				{
					return Convert.ToInt32(this.txtPort.Text);
				}
				catch 
				{
					return -1;
				}
			}
			set
			{ 
				// Any negative value, including the -1 returned for a blank box, is shown as an
				// empty box, so an unset port survives a read-and-write round trip.
				if (value < 0) {
					this.txtPort.Text = "";
				}
				else 
				{
					this.txtPort.Text = value.ToString();
				}
			}
		}

		public bool SSL
		{
			get { return this.chkSSL.Checked; }
			set { this.chkSSL.Checked = value;}
		}

		public SecureSMTPForm()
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
			this.btnOk = new System.Windows.Forms.Button();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblSSL = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.chkSSL = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.Location = new System.Drawing.Point(82, 126);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(8, 16);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.TabIndex = 5;
			this.lblUsername.Text = "Käyttäjätunnus";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 40);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.TabIndex = 6;
			this.lblPassword.Text = "Salasana";
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(8, 64);
			this.lblPort.Name = "lblPort";
			this.lblPort.TabIndex = 7;
			this.lblPort.Text = "Portti";
			// 
			// lblSSL
			// 
			this.lblSSL.Location = new System.Drawing.Point(8, 88);
			this.lblSSL.Name = "lblSSL";
			this.lblSSL.TabIndex = 8;
			this.lblSSL.Text = "SSL-salattu";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(112, 16);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(168, 20);
			this.txtUsername.TabIndex = 0;
			this.txtUsername.Text = "";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(112, 40);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(168, 20);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.Text = "";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(112, 64);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(168, 20);
			this.txtPort.TabIndex = 2;
			this.txtPort.Text = "";
			// 
			// chkSSL
			// 
			this.chkSSL.Location = new System.Drawing.Point(112, 88);
			this.chkSSL.Name = "chkSSL";
			this.chkSSL.TabIndex = 3;
			// 
			// SecureSMTPForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 168);
			this.Controls.Add(this.chkSSL);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.lblSSL);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SecureSMTPForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Autentikoiva SMTP-palvelin";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A blank port is accepted and reads back as -1. Only text that fails to convert keeps
			// the dialog open: btnOk sets no DialogResult, and OK is set only after the check.
			if (!this.txtPort.Text.Trim().Equals("")) 
			{
				try 
				{
					Convert.ToInt32(this.txtPort.Text);
				}
				catch 
				{
					MessageBox.Show("Virheellinen portti!");
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			this.DialogResult = DialogResult.OK;

		}
	}
}
