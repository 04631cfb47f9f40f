/*
 * This is a fixed-size help dialog with a read-only scrolling text box and one close button, which
 * both Enter and Esc trigger, returning OK.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	public class HelpForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Protected so that subclasses can replace the text.
		/// </summary>
		protected System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public HelpForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
			this.txtText = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(8, 8);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(424, 280);
			this.txtText.TabIndex = 1;
			this.txtText.Text = "DraveVel on laskutusohjelma pienyritykselle.\r\n\r\nAloita kirjoittamalla yrityksesi tiedot asetuksiin. Asiakkaat, nimikkeet ja maksuehdot lisätään omissa ikkunoissaan.\r\n\r\nUusi lasku: valitse asiakas, lisää laskurivit ja tallenna. Laskun voi tulostaa, lähettää sähköpostilla, iPost-tulostuspalveluun tai Finvoice-verkkolaskuna.\r\n\r\nLaskut-ikkunassa näet aiemmat laskut ja voit muuttaa niiden tilaa. Erääntyneestä laskusta voi tehdä maksukehotuksen tai siirtää sen perintään.\r\n\r\nOta tiedoistasi varmuuskopio säännöllisesti.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(156, 296);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 32);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Sulje";
			// 
			// HelpForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(440, 336);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ohje";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
