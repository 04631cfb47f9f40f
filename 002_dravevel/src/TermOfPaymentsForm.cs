/*
 * A modal dialog for choosing a term of payment from the client's shared data set, and for adding
 * or removing terms from its toolbar. ShowDialog refuses to open on an empty table; otherwise it
 * binds the read-only, single-select grid before showing. Ok, or a double-click handled as Ok,
 * maps the active grid row back to a data row by name and exposes it through Selection. The new
 * button is handed to the client, and remove deletes a matching row after confirmation and saves
 * straight away.
 */
namespace dravevel
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinGrid;
	using System.Web;
	using System.Web.Services;

	public class TermOfPaymentsForm : BaseForm
	{
		/// <summary>
		/// Set by btnOk_Click and read by callers through Selection after ShowDialog returns. An Ok
		/// with no active row leaves it null.
		/// </summary>
		private DsTermOfPayment.TermOfPaymentRow _selection;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridTermOfPayments;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList ilAction;
		private System.Windows.Forms.ToolBar tbAction;
		private System.Windows.Forms.ToolBarButton tbbNew;
		private System.Windows.Forms.ToolBarButton tbbRemove;
		private System.ComponentModel.IContainer components;

		public DsTermOfPayment.TermOfPaymentRow Selection
		{
			get
			{
				return _selection;
			}
		}
		public TermOfPaymentsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TermOfPaymentsForm));
			this.gridTermOfPayments = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ilAction = new System.Windows.Forms.ImageList(this.components);
			this.tbAction = new System.Windows.Forms.ToolBar();
			this.tbbNew = new System.Windows.Forms.ToolBarButton();
			this.tbbRemove = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.gridTermOfPayments)).BeginInit();
			this.SuspendLayout();
			// 
			// gridTermOfPayments
			// 
			this.gridTermOfPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridTermOfPayments.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridTermOfPayments.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridTermOfPayments.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridTermOfPayments.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridTermOfPayments.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridTermOfPayments.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridTermOfPayments.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.gridTermOfPayments.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridTermOfPayments.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridTermOfPayments.Location = new System.Drawing.Point(8, 16);
			this.gridTermOfPayments.Name = "gridTermOfPayments";
			this.gridTermOfPayments.Size = new System.Drawing.Size(376, 368);
			this.gridTermOfPayments.TabIndex = 0;
			this.gridTermOfPayments.DoubleClick += new System.EventHandler(this.gridTermOfPayments_DoubleClick);
			this.gridTermOfPayments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
			this.gridTermOfPayments.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridTermOfPayments_InitializeLayout);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.Location = new System.Drawing.Point(64, 432);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(128, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 432);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Poistu";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ilAction
			// 
			this.ilAction.ImageSize = new System.Drawing.Size(16, 16);
			this.ilAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilAction.ImageStream")));
			this.ilAction.TransparentColor = System.Drawing.Color.Empty;
			// 
			// tbAction
			// 
			this.tbAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tbAction.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbAction.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbNew,
																						this.tbbRemove});
			this.tbAction.Divider = false;
			this.tbAction.Dock = System.Windows.Forms.DockStyle.None;
			this.tbAction.DropDownArrows = true;
			this.tbAction.ImageList = this.ilAction;
			this.tbAction.Location = new System.Drawing.Point(8, 392);
			this.tbAction.Name = "tbAction";
			this.tbAction.ShowToolTips = true;
			this.tbAction.Size = new System.Drawing.Size(376, 26);
			this.tbAction.TabIndex = 1;
			this.tbAction.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbAction_ButtonClick);
			// 
			// tbbNew
			// 
			this.tbbNew.ImageIndex = 0;
			this.tbbNew.ToolTipText = "Uusi";
			// 
			// tbbRemove
			// 
			this.tbbRemove.ImageIndex = 1;
			this.tbbRemove.ToolTipText = "Poista";
			// 
			// TermOfPaymentsForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 473);
			this.Controls.Add(this.tbAction);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gridTermOfPayments);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TermOfPaymentsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Maksuehdot";
			((System.ComponentModel.ISupportInitialize)(this.gridTermOfPayments)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Looks up the data row by exact, case-sensitive name comparison and stops at the first
		/// match, so when names repeat the first row is the one selected.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// jos ei valittua riviä niin pysytään tällä ruudulla
				if (gridTermOfPayments.ActiveRow == null)
				{
					this._selection = null;
					MessageBox.Show("Ei valittua riviä!");
					// btnOk sets no DialogResult: the dialog stays open until a row is chosen.
					this.DialogResult = DialogResult.None;
					return;
				}
				string name = (string) gridTermOfPayments.ActiveRow.Cells["name"].Value;
				DsTermOfPayment ds = Client.GetInstance().TermOfPayments;
				for (int i = 0; i < ds.TermOfPayment.Count; i++)
				{
					DsTermOfPayment.TermOfPaymentRow row = ds.TermOfPayment[i];
					if (row.name.Equals(name))
					{
						this._selection = row;
						break;
					}
				}
				// Hide keeps the form instance alive, so Selection can still be read after
				// ShowDialog returns.
				this.DialogResult = DialogResult.OK;
				this.Hide();
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Declared with new rather than override, so it runs only when called through a
		/// TermOfPaymentsForm reference. A call through a Form reference skips both the empty check
		/// and the grid binding.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			DsTermOfPayment ds = Client.GetInstance().TermOfPayments;
			if (ds.TermOfPayment.Count == 0)
			{
				MessageBox.Show("Ei maksuehtoja.");
				return DialogResult.Cancel;
			}
			// Binding on every open picks up terms added or removed since the previous showing.
			RefreshGrid();
			return base.ShowDialog();
		}

		private void RefreshGrid()
		{
			DsTermOfPayment ds = Client.GetInstance().TermOfPayments;
			gridTermOfPayments.SetDataBinding(ds, "TermOfPayment");
		}

		private void tbAction_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (e.Button == tbbNew)
				{
					Client.GetInstance().NewTermOfPayment();
				}
				else if (e.Button == tbbRemove)
				{
					// ei saa poistaa jos ei ole valittuna riviä
					if (gridTermOfPayments.ActiveRow == null)
					{
						MessageBox.Show("Valitse ensin maksuehto!");
						return;
					}
					// Removal compares names ignoring case, unlike Ok. Answering No moves on to
					// later rows with the same name, and the first row confirmed with Yes is
					// deleted, saved, and ends the loop.
					string nameValue = gridTermOfPayments.ActiveRow.Cells["name"].Value.ToString().ToLower();
					for (int i = 0; i < Client.GetInstance().TermOfPayments.TermOfPayment.Count; i++)
					{
						DsTermOfPayment.TermOfPaymentRow row = Client.GetInstance().TermOfPayments.TermOfPayment[i];
						if (row.name.ToLower().Equals(nameValue))
						{
							if (MessageBox.Show("Haluatko varmasti poistaa maksuehdon: " + row.name + " ?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
							{
								row.Delete();
								Client.GetInstance().SaveTermOfPayments();
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
			finally
			{
				// Restores the cursor on every exit, including the early return when no row is
				// selected.
				this.Cursor = Cursors.Default;
			}
		}

		private void gridTermOfPayments_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			try
			{
				// Runs when the grid is bound. It hides the increase column and shows only the
				// name column, under its own caption.
				e.Layout.Bands[0].Columns["increase"].Hidden = true;
				e.Layout.Bands[0].Columns["name"].Header.Caption = "Maksuehto";
				e.Layout.Bands[0].Columns["name"].Width = 300;
				e.Layout.Override.SelectedRowAppearance.BackColor = System.Drawing.Color.LightBlue;
				e.Layout.Override.SelectedRowAppearance.ForeColor = System.Drawing.Color.Black;
				e.Layout.Override.HeaderAppearance.BackColor = System.Drawing.Color.LightGray;
				e.Layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;

				this.SetGridColumnColors(this.gridTermOfPayments, System.Drawing.Color.White, Color.WhiteSmoke);

			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}
		private void gridTermOfPayments_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// A double-click counts as Ok only while _isGridRowClicked is true. Null sender
				// and arguments are passed because btnOk_Click uses neither.
				if (this._isGridRowClicked == true)
				{
					this.btnOk_Click(null, null);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}
	}
}
