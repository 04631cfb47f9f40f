/*
 * Shows a fixed-size about dialog with the program name, a description and the running version.
 * Its one button returns OK and is both the accept and the cancel button, so Enter and Esc both
 * close it.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent, which creates the label, and replaces its
			// placeholder text with Application.ProductVersion.
			lblVersion.Text = "Versio " + Application.ProductVersion;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(296, 28);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "DraveVel";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 52);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(296, 16);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "Versio";
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(16, 76);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(296, 32);
			this.lblText.TabIndex = 2;
			this.lblText.Text = "Laskutusohjelma pienyrityksille.";
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(100, 116);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 32);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Sulje";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(328, 160);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tietoja DraveVelistä";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
