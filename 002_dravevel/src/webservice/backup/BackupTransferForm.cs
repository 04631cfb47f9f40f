using System;
using System.Threading;
using System.Windows.Forms;

namespace dravevel.webservice.backup
{
	/// <summary>
	/// Shows Note while CurrentThread runs; starts it on Shown if the caller did not. Closes when
	/// the thread ends or CloseDialog is called (from any thread, before or after Shown).
	/// </summary>
	public class BackupTransferForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;
		private volatile bool _close = false;

		public string Note
		{
			get { return lblNote.Text; }
			set { lblNote.Text = value; }
		}

		public Thread CurrentThread { get; set; }

		public BackupTransferForm()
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupTransferForm));
			this.lblNote = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(16, 16);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(328, 48);
			this.lblNote.TabIndex = 0;
			// 
			// timer
			// 
			this.timer.Interval = 200;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// BackupTransferForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 80);
			this.ControlBox = false;
			this.Controls.Add(this.lblNote);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BackupTransferForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DraveVel";
			this.Shown += new System.EventHandler(this.BackupTransferForm_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Safe from the worker thread: only sets a flag that the UI thread's timer acts on.
		/// </summary>
		public void CloseDialog()
		{
			_close = true;
		}

		private void BackupTransferForm_Shown(object sender, System.EventArgs e)
		{
			if ((CurrentThread.ThreadState & ThreadState.Unstarted) != 0)
			{
				CurrentThread.Start();
			}
			timer.Start();
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			if (_close || !CurrentThread.IsAlive)
			{
				timer.Stop();
				this.Close();
			}
		}
	}
}
