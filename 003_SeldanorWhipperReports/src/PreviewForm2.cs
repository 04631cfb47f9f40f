/*
 * Previews a PrintableDocument in a PrintPreviewControl. Setting Document builds the PrintDocument
 * that the control renders, and each time rendering ends the view returns to page one. The arrow
 * buttons move StartPage by one, with ShowPage keeping it in range and updating the page label.
 * Tulosta sends the document to the printer and copy count chosen in the print dialog.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Seldanor.Whipper.Reports
{
	/// <summary>
	/// Shows a PrintableDocument page by page; Tulosta prints it to the printer picked in PrintDialog.
	/// </summary>
	public class PreviewForm2 : Form
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Label lblPage;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PrintPreviewControl previewControl;

		private PrintableDocument _document;

		public PreviewForm2()
		{
			InitializeComponent();
		}

		public PrintableDocument Document
		{
			get { return _document; }
			set
			{
				_document = value;
				PrintDocument printDocument = value.CreatePrintDocument(true);
				// EndPrint fires once the preview has rendered its pages; ShowPage(0) then resets
				// the view and the page label.
				printDocument.EndPrint += delegate { ShowPage(0); };
				previewControl.Document = printDocument;
			}
		}

		private void ShowPage(int page)
		{
			// With 3 pages, a request for page 5 becomes min(5, 2) = 2 and shows "Sivu 3 / 3"; a
			// request for -1 becomes 0.
			page = Math.Max(0, Math.Min(page, _document.TotalPages - 1));
			previewControl.StartPage = page;
			lblPage.Text = "Sivu " + (page + 1) + " / " + _document.TotalPages;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.lblPage = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.previewControl = new System.Windows.Forms.PrintPreviewControl();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.btnPrint);
			this.pnlTop.Controls.Add(this.btnPrevious);
			this.pnlTop.Controls.Add(this.lblPage);
			this.pnlTop.Controls.Add(this.btnNext);
			this.pnlTop.Controls.Add(this.btnClose);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(600, 36);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(6, 6);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 24);
			this.btnPrint.Text = "Tulosta";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(100, 6);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(30, 24);
			this.btnPrevious.Text = "<";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// lblPage
			// 
			this.lblPage.Location = new System.Drawing.Point(134, 6);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(100, 24);
			this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(238, 6);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(30, 24);
			this.btnNext.Text = ">";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(282, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Sulje";
			// 
			// previewControl
			// 
			this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewControl.Name = "previewControl";
			this.previewControl.UseAntiAlias = true;
			// 
			// PreviewForm2
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(900, 1000);
			this.Controls.Add(this.previewControl);
			this.Controls.Add(this.pnlTop);
			this.Name = "PreviewForm2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Esikatselu";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintDialog dialog = new PrintDialog();
			// A new PrinterSettings starts on the system default printer, so the dialog opens
			// there each time.
			dialog.PrinterSettings = new PrinterSettings();
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				_document.PrintToPrinter(dialog.PrinterSettings.PrinterName, dialog.PrinterSettings.Copies);
			}
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			// StartPage is the page now shown, so the arrows step from it while ShowPage clamps
			// the result.
			ShowPage(previewControl.StartPage - 1);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			ShowPage(previewControl.StartPage + 1);
		}
	}
}
