/*
 * On first show it reads the data, upgrades older sales order rows and opens the main window, then
 * hides. It closes itself when loading fails, when the main window is already gone, or when that
 * window closes.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// The form Client.Main runs: reads the data, opens MainForm and stays hidden until MainForm
	/// closes, so that Application.Run returns then.
	/// </summary>
	public class LoadForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLoading;
		private System.ComponentModel.Container components = null;

		public LoadForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadForm));
			this.lblLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLoading
			// 
			this.lblLoading.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lblLoading.Location = new System.Drawing.Point(16, 24);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(208, 32);
			this.lblLoading.TabIndex = 0;
			this.lblLoading.Text = "Ladataan...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LoadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 80);
			this.Controls.Add(this.lblLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LoadForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DraveVel";
			this.Shown += new System.EventHandler(this.LoadForm_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		private void LoadForm_Shown(object sender, System.EventArgs e)
		{
			try
			{
				// Paints the label before the blocking read starts.
				this.Refresh();
				if (!Client.GetInstance().ReadData())
				{
					// A false result from ReadData closes the loader, and with it the application.
					this.Close();
					return;
				}
				Client.GetInstance().UpdateSalesOrderRowsFromPreviousVersions();
				Client.GetInstance().OpenMainForm();
				// MainForm may already be closed when showing it ran the message loop.
				bool open = false;
				foreach (Form f in Application.OpenForms)
				{
					if (f is MainForm)
					{
						f.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
						open = true;
					}
				}
				if (!open)
				{
					this.Close();
					return;
				}
				this.Hide();
			}
			catch (Exception ex)
			{
				// Any failure while loading or opening is shown, and then the loader closes.
				ErrorHandler.showError(ex);
				this.Close();
			}
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.Close();
		}
	}
}
