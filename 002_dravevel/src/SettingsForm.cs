/*
 * Edits the application's single settings row in a tabbed dialog. Text boxes are built in code
 * from caption and column pairs, and each box's Tag names the row column it edits. Only this
 * class's own ShowDialog loads the row, Client's fonts, the logo and the SMTP values into the
 * controls; calling the dialog through a Form-typed reference runs Form.ShowDialog instead and
 * loads nothing. btnOk_Click writes everything back. Font, logo and SMTP edits wait in fields and
 * reach the row or Client only on OK, so Cancel leaves them unapplied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// Edits the one Settings row. On first start OK adds the row and the caller saves; otherwise OK saves.
	/// </summary>
	public class SettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabCompany;
		private System.Windows.Forms.TabPage tabBank;
		private System.Windows.Forms.TabPage tabFooter;
		private System.Windows.Forms.TabPage tabFonts;
		private System.Windows.Forms.TabPage tabEmail;
		private System.Windows.Forms.TabPage tabServices;
		private System.Windows.Forms.TabPage tabLicense;
		private System.Windows.Forms.Label lblReferenceNoType;
		private System.Windows.Forms.ComboBox cbReferenceNoType;
		private System.Windows.Forms.CheckBox chkRF;
		private System.Windows.Forms.CheckBox chkUseiPost;
		private System.Windows.Forms.Button btnTitleFont;
		private System.Windows.Forms.Button btnRowFont;
		private System.Windows.Forms.Button btnFooterFont;
		private System.Windows.Forms.Button btnBasicFont;
		private System.Windows.Forms.Label lblLogo;
		private System.Windows.Forms.Button btnLogo;
		private System.Windows.Forms.Button btnRemoveLogo;
		private System.Windows.Forms.Button btnSmtpLogin;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Text boxes whose Tag is the Settings column they edit.
		/// </summary>
		private List<TextBox> _fields = new List<TextBox>();
		/// <summary>
		/// Parallel arrays of four, indexed by each font button's Tag: 0 title, 1 row, 2 footer, 3
		/// basic.
		/// </summary>
		private Button[] _fontButtons;
		private string[] _fontNames = { "Otsikot", "Rivit", "Alatunniste", "Perusteksti" };
		private Font[] _fonts;
		/// <summary>
		/// Bytes of the chosen image file, or null for no logo; they reach the row only on OK.
		/// </summary>
		private byte[] _logo;
		/// <summary>
		/// Kept for the form's lifetime, so the login, port and SSL values entered there stay until
		/// OK copies them to the row.
		/// </summary>
		private SecureSMTPForm _smtpForm = new SecureSMTPForm();
		/// <summary>
		/// The row being edited: a new detached row on first start, otherwise the table's first
		/// row.
		/// </summary>
		private DsSettings.SettingsRow _row;

		/// <summary>
		/// When true, ShowDialog creates a new row and OK adds it to the table without saving; OK
		/// then clears the flag.
		/// </summary>
		public bool FirstStartUp { get; set; }

		public SettingsForm()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which creates these buttons; before that the
			// array would hold nulls.
			_fontButtons = new Button[] { btnTitleFont, btnRowFont, btnFooterFont, btnBasicFont };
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
		/// Adds a caption and a text box for a column; the box's Tag is the column.
		/// </summary>
		internal static TextBox AddField(Control parent, List<TextBox> fields, string caption, string column, int x, int y, int width)
		{
			Label label = new Label();
			label.Location = new Point(x, y + 3);
			label.Size = new Size(150, 16);
			label.Text = caption;
			TextBox txt = new TextBox();
			txt.Location = new Point(x + 155, y);
			txt.Size = new Size(width, 20);
			txt.Name = "txt" + column;
			txt.Tag = column;
			// Columns such as calrevioPassword or backupWebServicePassword get a masked box.
			if (column.EndsWith("Password"))
			{
				txt.PasswordChar = '*';
			}
			parent.Controls.Add(label);
			parent.Controls.Add(txt);
			fields.Add(txt);
			return txt;
		}

		/// <summary>
		/// Takes alternating caption and column strings and lays out one field per pair, 26 pixels
		/// apart, starting at y = 12. It returns the y just below the last field, where callers
		/// place extra controls; two pairs give fields at 12 and 38 and return 64. The list must
		/// have even length, or reading the last column throws.
		/// </summary>
		private int AddFields(TabPage page, params string[] captionsAndColumns)
		{
			int y = 12;
			for (int i = 0; i < captionsAndColumns.Length; i += 2)
			{
				AddField(page, _fields, captionsAndColumns[i], captionsAndColumns[i + 1], 8, y, 300);
				y += 26;
			}
			return y;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabCompany = new System.Windows.Forms.TabPage();
			this.tabBank = new System.Windows.Forms.TabPage();
			this.tabFooter = new System.Windows.Forms.TabPage();
			this.tabFonts = new System.Windows.Forms.TabPage();
			this.tabEmail = new System.Windows.Forms.TabPage();
			this.tabServices = new System.Windows.Forms.TabPage();
			this.tabLicense = new System.Windows.Forms.TabPage();
			this.lblReferenceNoType = new System.Windows.Forms.Label();
			this.cbReferenceNoType = new System.Windows.Forms.ComboBox();
			this.chkRF = new System.Windows.Forms.CheckBox();
			this.chkUseiPost = new System.Windows.Forms.CheckBox();
			this.btnTitleFont = new System.Windows.Forms.Button();
			this.btnRowFont = new System.Windows.Forms.Button();
			this.btnFooterFont = new System.Windows.Forms.Button();
			this.btnBasicFont = new System.Windows.Forms.Button();
			this.lblLogo = new System.Windows.Forms.Label();
			this.btnLogo = new System.Windows.Forms.Button();
			this.btnRemoveLogo = new System.Windows.Forms.Button();
			this.btnSmtpLogin = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// tabControl
			this.tabControl.Controls.Add(this.tabCompany);
			this.tabControl.Controls.Add(this.tabBank);
			this.tabControl.Controls.Add(this.tabFooter);
			this.tabControl.Controls.Add(this.tabFonts);
			this.tabControl.Controls.Add(this.tabEmail);
			this.tabControl.Controls.Add(this.tabServices);
			this.tabControl.Controls.Add(this.tabLicense);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(496, 380);
			this.tabControl.TabIndex = 0;
			this.tabCompany.Text = "Yritys";
			this.tabBank.Text = "Pankki";
			this.tabFooter.Text = "Alatunniste";
			this.tabFonts.Text = "Fontit";
			this.tabEmail.Text = "Sähköposti";
			this.tabServices.Text = "Palvelut";
			this.tabLicense.Text = "Lisenssi";
			AddFields(this.tabCompany, "Yritys", "company", "Yhteyshenkilö", "person", "Osoite", "address", "Postinumero", "postcode",
				"Postitoimipaikka", "city", "Y-tunnus / ALV-numero", "vatNumber", "Verkkolaskuosoite (OVT)", "OrganisationUnitNumber");
			int y = AddFields(this.tabBank, "Tilinumero 1", "account1", "Tilinumero 2", "account2", "Tilinumero 3", "account3",
				"IBAN 1", "iban1", "IBAN 2", "iban2", "IBAN 3", "iban3", "BIC 1", "bic1", "BIC 2", "bic2", "BIC 3", "bic3");
			// cbReferenceNoType: index = Settings.referenceNoType as CopyForm reads it
			this.lblReferenceNoType.Location = new System.Drawing.Point(8, y + 3);
			this.lblReferenceNoType.Size = new System.Drawing.Size(150, 16);
			this.lblReferenceNoType.Text = "Viitenumero";
			this.cbReferenceNoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbReferenceNoType.Items.AddRange(new object[] { "Ei viitenumeroa", "Asiakasnumerosta", "Laskunumerosta", "Asiakas- ja laskunumerosta" });
			this.cbReferenceNoType.Location = new System.Drawing.Point(163, y);
			this.cbReferenceNoType.Name = "cbReferenceNoType";
			this.cbReferenceNoType.Size = new System.Drawing.Size(300, 21);
			this.chkRF.Location = new System.Drawing.Point(163, y + 26);
			this.chkRF.Name = "chkRF";
			this.chkRF.Size = new System.Drawing.Size(300, 20);
			this.chkRF.Text = "Kansainvälinen RF-viite";
			this.tabBank.Controls.Add(this.lblReferenceNoType);
			this.tabBank.Controls.Add(this.cbReferenceNoType);
			this.tabBank.Controls.Add(this.chkRF);
			TextBox txtRequestToPayText = AddField(this.tabBank, _fields, "Maksukehotuksen teksti", "requestToPayText", 8, y + 52, 300);
			txtRequestToPayText.Multiline = true;
			txtRequestToPayText.Height = 44;
			AddFields(this.tabFooter, "Vasen 1", "left1", "Vasen 2", "left2", "Vasen 3", "left3", "Vasen 4", "left4",
				"Keski 1", "middle1", "Keski 2", "middle2", "Keski 3", "middle3", "Keski 4", "middle4",
				"Oikea 1", "right1", "Oikea 2", "right2", "Oikea 3", "right3", "Oikea 4", "right4");
			// font buttons: Tag = index into _fonts
			this.btnTitleFont.Location = new System.Drawing.Point(8, 12);
			this.btnTitleFont.Tag = 0;
			this.btnRowFont.Location = new System.Drawing.Point(8, 48);
			this.btnRowFont.Tag = 1;
			this.btnFooterFont.Location = new System.Drawing.Point(8, 84);
			this.btnFooterFont.Tag = 2;
			this.btnBasicFont.Location = new System.Drawing.Point(8, 120);
			this.btnBasicFont.Tag = 3;
			foreach (Button b in new Button[] { this.btnTitleFont, this.btnRowFont, this.btnFooterFont, this.btnBasicFont })
			{
				b.Size = new System.Drawing.Size(460, 28);
				b.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				b.Click += new System.EventHandler(this.btnFont_Click);
				this.tabFonts.Controls.Add(b);
			}
			this.lblLogo.Location = new System.Drawing.Point(8, 172);
			this.lblLogo.Size = new System.Drawing.Size(180, 16);
			this.btnLogo.Location = new System.Drawing.Point(196, 166);
			this.btnLogo.Size = new System.Drawing.Size(128, 28);
			this.btnLogo.Text = "Valitse logo...";
			this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
			this.btnRemoveLogo.Location = new System.Drawing.Point(332, 166);
			this.btnRemoveLogo.Size = new System.Drawing.Size(128, 28);
			this.btnRemoveLogo.Text = "Poista logo";
			this.btnRemoveLogo.Click += new System.EventHandler(this.btnRemoveLogo_Click);
			this.tabFonts.Controls.Add(this.lblLogo);
			this.tabFonts.Controls.Add(this.btnLogo);
			this.tabFonts.Controls.Add(this.btnRemoveLogo);
			y = AddFields(this.tabEmail, "SMTP-palvelin", "smtpServer", "Lähettäjän osoite", "email");
			this.btnSmtpLogin.Location = new System.Drawing.Point(163, y);
			this.btnSmtpLogin.Size = new System.Drawing.Size(300, 28);
			this.btnSmtpLogin.Text = "Kirjautuminen, portti ja SSL...";
			this.btnSmtpLogin.Click += new System.EventHandler(this.btnSmtpLogin_Click);
			this.tabEmail.Controls.Add(this.btnSmtpLogin);
			y = AddFields(this.tabServices, "iPost/Finvoice-tunnus", "calrevioUsername", "iPost/Finvoice-salasana", "calrevioPassword",
				"iPost/Finvoice-osoite", "calrevioUrl", "Varmuuskopiopalvelun tunnus", "backupWebServiceUsername",
				"Varmuuskopiopalvelun salasana", "backupWebServicePassword", "Varmuuskopiopalvelun osoite", "backupWebServiceUrl",
				"Perintä, Kreditia-osoite", "DeptCollectionKreditiaURL", "Perintä, Lindorff-osoite", "DeptCollectionLindorffURL",
				"Päivitysten tarkistusosoite", "upgradeCheckUrl");
			this.chkUseiPost.Location = new System.Drawing.Point(163, y);
			this.chkUseiPost.Name = "chkUseiPost";
			this.chkUseiPost.Size = new System.Drawing.Size(300, 20);
			this.chkUseiPost.Text = "Käytä iPost-palvelua";
			this.tabServices.Controls.Add(this.chkUseiPost);
			AddFields(this.tabLicense, "Lisenssinumero", "licenseNumber", "Lisenssiavain", "licenseKey");
			// btnOk
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(120, 396);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// btnCancel
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Peruuta";
			// openFileDialog
			this.openFileDialog.Filter = "Kuvat (*.bmp;*.gif;*.jpg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|(*.*)|*.*";
			// SettingsForm
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(512, 438);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Asetukset";
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public new DialogResult ShowDialog()
		{
			DsSettings ds = Client.GetInstance().Settings;
			// NewSettingsRow gives a detached row holding column defaults; it joins the table only
			// when OK adds it.
			_row = FirstStartUp ? ds.Settings.NewSettingsRow() : ds.Settings[0];
			if (FirstStartUp)
			{
				string licenseNo = "";
				string licenseKey = "";
				// A license read from a file pre-fills the license fields on first start;
				// otherwise they keep the row's values.
				if (Client.GetInstance().GetLicenseFromFile(ref licenseNo, ref licenseKey))
				{
					_row.licenseNumber = licenseNo;
					_row.licenseKey = licenseKey;
				}
			}
			foreach (TextBox t in _fields)
			{
				// A null column comes back as DBNull, whose ToString is String.Empty, so null
				// columns show as blank boxes.
				t.Text = _row[(string)t.Tag].ToString();
			}
			// A null type selects index 3, customer and invoice number. A stored value is used
			// directly as the index, so it must be 0 to 3, or setting SelectedIndex throws.
			cbReferenceNoType.SelectedIndex = _row.IsreferenceNoTypeNull() ? 3 : _row.referenceNoType;
			// The Is...Null checks come first because typed row getters throw on a null column; a
			// null flag shows unchecked.
			chkRF.Checked = !_row.IsUseRFCreditorReferenceNull() && _row.UseRFCreditorReference;
			chkUseiPost.Checked = !_row.IsuseiPostNull() && _row.useiPost;
			// On first start there is no row yet and Client's getters return their defaults.
			_fonts = new Font[] { Client.GetInstance().TitleFont, Client.GetInstance().RowFont, Client.GetInstance().FooterFont, Client.GetInstance().BasicFont };
			ShowFonts();
			_logo = _row.IslogoNull() ? null : _row.logo;
			ShowLogo();
			_smtpForm.Username = _row.IssmtpUsernameNull() ? "" : _row.smtpUsername;
			_smtpForm.Password = _row.IssmtpPasswordNull() ? "" : _row.smtpPassword;
			// -1 marks an unset port; on OK, any negative port goes back to a null column.
			_smtpForm.Port = _row.IssmtpPortNull() ? -1 : _row.smtpPort;
			_smtpForm.SSL = !_row.IssmtpSSLNull() && _row.smtpSSL;
			return base.ShowDialog();
		}

		private void ShowFonts()
		{
			for (int i = 0; i < 4; i++)
			{
				// For example, a 10-point bold Arial title font shows as "Otsikot: Arial 10
				// lihavoitu".
				_fontButtons[i].Text = _fontNames[i] + ": " + _fonts[i].Name + " " + _fonts[i].SizeInPoints + (_fonts[i].Bold ? " lihavoitu" : "") + (_fonts[i].Italic ? " kursivoitu" : "");
			}
		}

		private void ShowLogo()
		{
			lblLogo.Text = _logo == null ? "Ei logoa" : "Logo valittu";
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			// Tag holds the _fonts index assigned in InitializeComponent.
			int i = (int)((Button)sender).Tag;
			fontDialog.Font = _fonts[i];
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				// The font changes only on OK; cancelling the font dialog keeps the previous font.
				_fonts[i] = fontDialog.Font;
				ShowFonts();
			}
		}

		private void btnLogo_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The file's bytes are kept as they are and written to the logo column on OK.
				_logo = File.ReadAllBytes(openFileDialog.FileName);
				ShowLogo();
			}
		}

		private void btnRemoveLogo_Click(object sender, System.EventArgs e)
		{
			_logo = null;
			ShowLogo();
		}

		private void btnSmtpLogin_Click(object sender, System.EventArgs e)
		{
			_smtpForm.ShowDialog();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Only a first-start row is detached; a row already in the table would throw if added
			// again.
			if (FirstStartUp)
			{
				Client.GetInstance().Settings.Settings.AddSettingsRow(_row);
			}
			foreach (TextBox t in _fields)
			{
				// Values are trimmed, so leading and trailing spaces typed in any box are not
				// stored.
				_row[(string)t.Tag] = t.Text.Trim();
			}
			// The combo index is stored directly as the reference number type.
			_row.referenceNoType = cbReferenceNoType.SelectedIndex;
			_row.UseRFCreditorReference = chkRF.Checked;
			_row.useiPost = chkUseiPost.Checked;
			// Fonts are stored through Client's setters, not in the row.
			Client.GetInstance().TitleFont = _fonts[0];
			Client.GetInstance().RowFont = _fonts[1];
			Client.GetInstance().FooterFont = _fonts[2];
			Client.GetInstance().BasicFont = _fonts[3];
			// No logo is stored as a null column.
			if (_logo == null)
			{
				_row.SetlogoNull();
			}
			else
			{
				_row.logo = _logo;
			}
			_row.smtpUsername = _smtpForm.Username;
			_row.smtpPassword = _smtpForm.Password;
			if (_smtpForm.Port < 0)
			{
				_row.SetsmtpPortNull();
			}
			else
			{
				_row.smtpPort = _smtpForm.Port;
			}
			_row.smtpSSL = _smtpForm.SSL;
			// Clearing the flag means reopening this form instance edits the added row and saves
			// on OK.
			if (FirstStartUp)
			{
				// the caller (Client.ReadSettings) saves
				FirstStartUp = false;
			}
			else
			{
				Client.GetInstance().SaveSettings();
			}
		}
	}
}
