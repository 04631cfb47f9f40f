/*
 * Dialog that returns a date range as picked days without a time of day; OK and Cancel close it
 * with their dialog results.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravevel
{
	/// <summary>
	/// Asks the period of a report; both dates are inclusive.
	/// </summary>
	public class PeriodForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public DateTime StartDate
		{
			// The time of day is dropped, so a day picked at any hour comes back as midnight.
			get { return dtpStart.Value.Date; }
		}

		public DateTime EndDate
		{
			get { return dtpEnd.Value.Date; }
		}

		public PeriodForm()
		{
			InitializeComponent();
			// Opens on the first day of the current month through today.
			dtpStart.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			dtpEnd.Value = DateTime.Today;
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeriodForm));
			this.lblStart = new System.Windows.Forms.Label();
			this.lblEnd = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lblStart
			this.lblStart.Location = new System.Drawing.Point(16, 19);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(100, 16);
			this.lblStart.Text = "Alkaen";
			// lblEnd
			this.lblEnd.Location = new System.Drawing.Point(16, 47);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(100, 16);
			this.lblEnd.Text = "Päättyen";
			// dtpStart
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpStart.Location = new System.Drawing.Point(120, 16);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(120, 20);
			this.dtpStart.TabIndex = 0;
			// dtpEnd
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEnd.Location = new System.Drawing.Point(120, 44);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(120, 20);
			this.dtpEnd.TabIndex = 1;
			// btnOk
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(8, 80);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			// btnCancel
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(144, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Peruuta";
			// PeriodForm
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 122);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.lblEnd);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PeriodForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aikaväli";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
