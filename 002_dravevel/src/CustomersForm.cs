/*
 * Lists customers in a read-only grid bound to the shared Customers data set; the user can pick
 * one row, or create, edit and delete customers from the toolbar. ShowDialog clears the previous
 * pick and rebinds the grid. ActiveCustomer turns the grid's active row into a typed row by its
 * custNo, and both OK and the edit and remove buttons rely on it. OK stores the pick in Selection
 * and hides the form so the caller can read it. A double-click on a row takes the same path as OK.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	public class CustomersForm : BaseForm
	{
		/// <summary>
		/// Null until OK succeeds; it is reset on every ShowDialog, so after a cancel Selection is
		/// null.
		/// </summary>
		private DsCustomer.CustomerRow _selection;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridCustomers;
		private System.Windows.Forms.ToolBar tbAction;
		private System.Windows.Forms.ToolBarButton tbbNew;
		private System.Windows.Forms.ToolBarButton tbbEdit;
		private System.Windows.Forms.ToolBarButton tbbRemove;
		private System.ComponentModel.IContainer components = null;

		public DsCustomer.CustomerRow Selection
		{
			get { return _selection; }
		}

		public CustomersForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomersForm));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gridCustomers = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.tbAction = new System.Windows.Forms.ToolBar();
			this.tbbNew = new System.Windows.Forms.ToolBarButton();
			this.tbbEdit = new System.Windows.Forms.ToolBarButton();
			this.tbbRemove = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.gridCustomers)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.Location = new System.Drawing.Point(148, 432);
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
			this.btnCancel.Location = new System.Drawing.Point(284, 432);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Poistu";
			// 
			// gridCustomers
			// 
			this.gridCustomers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridCustomers.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridCustomers.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridCustomers.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridCustomers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridCustomers.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.gridCustomers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.gridCustomers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.gridCustomers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridCustomers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridCustomers.Location = new System.Drawing.Point(8, 16);
			this.gridCustomers.Name = "gridCustomers";
			this.gridCustomers.Size = new System.Drawing.Size(544, 368);
			this.gridCustomers.TabIndex = 0;
			this.gridCustomers.DoubleClick += new System.EventHandler(this.gridCustomers_DoubleClick);
			this.gridCustomers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
			this.gridCustomers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridCustomers_InitializeLayout);
			// 
			// tbAction
			// 
			this.tbAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tbAction.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbAction.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.tbbNew,
				this.tbbEdit,
				this.tbbRemove});
			this.tbAction.Divider = false;
			this.tbAction.Dock = System.Windows.Forms.DockStyle.None;
			this.tbAction.Location = new System.Drawing.Point(8, 392);
			this.tbAction.Name = "tbAction";
			this.tbAction.ShowToolTips = true;
			this.tbAction.Size = new System.Drawing.Size(544, 26);
			this.tbAction.TabIndex = 1;
			this.tbAction.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.tbAction.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbAction_ButtonClick);
			// 
			// tbbNew
			// 
			this.tbbNew.Text = "Uusi";
			// 
			// tbbEdit
			// 
			this.tbbEdit.Text = "Muokkaa";
			// 
			// tbbRemove
			// 
			this.tbbRemove.Text = "Poista";
			// 
			// CustomersForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(560, 473);
			this.Controls.Add(this.tbAction);
			this.Controls.Add(this.gridCustomers);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CustomersForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Asiakkaat";
			((System.ComponentModel.ISupportInitialize)(this.gridCustomers)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unlike ItemsForm, an empty list is shown too, so the first customer can be made here.
		/// </summary>
		new public DialogResult ShowDialog()
		{
			_selection = null;
			// Rebinding on each showing makes the grid reflect the current Customer table.
			gridCustomers.SetDataBinding(Client.GetInstance().Customers, "Customer");
			return base.ShowDialog();
		}

		private DsCustomer.CustomerRow ActiveCustomer()
		{
			// With no active row the user is asked to choose a customer first, and null is
			// returned; every caller treats null as "do nothing".
			if (gridCustomers.ActiveRow == null)
			{
				MessageBox.Show("Valitse ensin asiakas!");
				return null;
			}
			// The row is fetched through Client by the custNo cell value, cast to int, rather than
			// taken from the grid row.
			return Client.GetInstance().GetCustomer((int)gridCustomers.ActiveRow.Cells["custNo"].Value);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				_selection = ActiveCustomer();
				if (_selection == null)
				{
					// None keeps the dialog open after the no-selection message.
					this.DialogResult = DialogResult.None;
					return;
				}
				this.DialogResult = DialogResult.OK;
				// Hidden, not closed, so the caller can read Selection.
				this.Hide();
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void tbAction_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// New needs no selection, so it is handled before ActiveCustomer, which would
				// otherwise show its prompt.
				if (e.Button == tbbNew)
				{
					Client.GetInstance().NewCustomer();
					return;
				}
				DsCustomer.CustomerRow row = ActiveCustomer();
				if (row == null)
				{
					return;
				}
				if (e.Button == tbbEdit)
				{
					Client.GetInstance().EditCustomer(row);
				}
				else if (e.Button == tbbRemove && MessageBox.Show("Haluatko varmasti poistaa asiakkaan: " + row["company"] + " ?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// SaveCustomers runs right after the row is marked deleted, so removal does
					// not wait for OK. The confirmation text shows the company column.
					row.Delete();
					Client.GetInstance().SaveCustomers();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void gridCustomers_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			try
			{
				// Every column is hidden first, and then only the four listed keys are shown.
				// keys, captions and widths are parallel arrays matched by index; for example,
				// index 1 shows company as "Yritys", 180 wide.
				for (int i = 0; i < e.Layout.Bands[0].Columns.Count; i++)
				{
					e.Layout.Bands[0].Columns[i].Hidden = true;
				}
				string[] keys = { "custNo", "company", "person", "city" };
				string[] captions = { "Numero", "Yritys", "Henkilö", "Postitoimipaikka" };
				int[] widths = { 70, 180, 140, 130 };
				for (int i = 0; i < keys.Length; i++)
				{
					e.Layout.Bands[0].Columns[keys[i]].Hidden = false;
					e.Layout.Bands[0].Columns[keys[i]].Header.Caption = captions[i];
					e.Layout.Bands[0].Columns[keys[i]].Width = widths[i];
				}
				e.Layout.Override.SelectedRowAppearance.BackColor = System.Drawing.Color.LightBlue;
				e.Layout.Override.SelectedRowAppearance.ForeColor = System.Drawing.Color.Black;
				e.Layout.Override.HeaderAppearance.BackColor = System.Drawing.Color.LightGray;
				e.Layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
				SetGridColumnColors(gridCustomers, System.Drawing.Color.White, System.Drawing.Color.WhiteSmoke);
			}
			catch (Exception ex)
			{
				ErrorHandler.showError(ex);
			}
		}

		private void gridCustomers_DoubleClick(object sender, System.EventArgs e)
		{
			// _isGridRowClicked comes from BaseForm; only when it is true does a double-click run
			// the OK path, whose handler does not read its null arguments.
			if (_isGridRowClicked)
			{
				btnOk_Click(null, null);
			}
		}
	}
}
