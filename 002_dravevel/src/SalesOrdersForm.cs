/*
 * Lets the user pick one sales order from the client's shared SalesOrders dataset in a modal grid
 * dialog, filtered by status. ShowDialog refuses to open when the table is empty, clears the
 * previous selection, applies a default filter on the first show and rebinds the grid through
 * RefreshGrid, which replaces the status column filter and attaches the STATUS value list. The
 * grid's InitializeLayout handler hides, captions, sizes and orders the columns and colors
 * credit-note rows. Only status cells can be activated for editing; activating any other cell
 * selects its row instead. Ok, or a double-click on a flagged row, finds the dataset row by order
 * number and exposes it through Selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Printing;


namespace dravevel
{
	public class SalesOrdersForm : BaseForm
	{
		/// <summary>
		/// Row chosen by the last successful Ok. It is reset to null at each ShowDialog and when Ok
		/// finds no active row, and it also stays null if no dataset row has the active row's order
		/// number.
		/// </summary>
		private DsSalesOrder.SalesOrderRow _selection = null;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridOrders;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbFilter;
		private System.ComponentModel.IContainer components;
		public DsSalesOrder.SalesOrderRow Selection
		{
			get { return this._selection; }
		}
		/// <summary>
		/// Makes ShowDialog apply the default filter only once, so later shows keep the user's last
		/// filter choice.
		/// </summary>
		private bool _firstShow = true;

		public SalesOrdersForm()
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
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesOrdersForm));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gridOrders = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.cbFilter = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.gridOrders)).BeginInit();
			this.SuspendLayout();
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
			// gridOrders
			// 
			this.gridOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridOrders.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridOrders.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridOrders.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridOrders.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridOrders.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridOrders.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.gridOrders.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
			this.gridOrders.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this.gridOrders.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridOrders.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.gridOrders.Location = new System.Drawing.Point(16, 48);
			this.gridOrders.Name = "gridOrders";
			this.gridOrders.Size = new System.Drawing.Size(360, 368);
			this.gridOrders.TabIndex = 1;
			this.gridOrders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridOrders_MouseUp);
			this.gridOrders.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridOrders_InitializeLayout);
			this.gridOrders.DoubleClick += new System.EventHandler(this.gridOrders_DoubleClick);
			this.gridOrders.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.gridOrders_BeforeCellActivate);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Rajaus";
			// 
			// cbFilter
			// 
			this.cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilter.Items.AddRange(new object[] {
														  "-Näytä kaikki-",
														  "Avoin",
														  "Maksettu",
														  "Karhuttu",
														  "Riitautettu",
														  "Muutettu",
														  "Hylätty",
														  "Siirretty perintään"});
			this.cbFilter.Location = new System.Drawing.Point(96, 11);
			this.cbFilter.Name = "cbFilter";
			this.cbFilter.Size = new System.Drawing.Size(280, 21);
			this.cbFilter.TabIndex = 0;
			this.cbFilter.SelectedIndexChanged += new System.EventHandler(this.cbFilter_SelectedIndexChanged);
			// 
			// SalesOrdersForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 473);
			this.Controls.Add(this.cbFilter);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gridOrders);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SalesOrdersForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Laskut";
			((System.ComponentModel.ISupportInitialize)(this.gridOrders)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void gridOrders_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.grid_MouseUp(sender, e);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Setting DialogResult to None keeps the modal dialog open after the message; this
				// matters because btnOk is also the AcceptButton for Enter.
				if (this.gridOrders.ActiveRow == null) {
					this._selection = null;
					MessageBox.Show("Ei valittua riviä!");
					this.DialogResult = DialogResult.None;
					return;
				}

				// The grid row is matched back to the dataset by a linear search on orderNo. A
				// DBNull orderNo makes Convert.ToInt32 throw, and the catch below reports the
				// error.
				int orderNo = Convert.ToInt32(this.gridOrders.ActiveRow.Cells["orderNo"].Value);
				DsSalesOrder orders = Client.GetInstance().SalesOrders;
				for (int i = 0; i < orders.SalesOrder.Count; i++) 
				{
					DsSalesOrder.SalesOrderRow orderRow = orders.SalesOrder[i];
					if (orderRow.orderNo == orderNo) 
					{
						this._selection = orderRow;
						break;
					}
				}
				// Setting DialogResult on a modal form closes it, and the caller reads Selection
				// afterwards.
				this.DialogResult = DialogResult.OK;
				this.Hide();
			} 
			catch (Exception err) 
			{
				ErrorHandler.showError(err);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Declared with new rather than override, so this version runs only when the call is made
		/// through a SalesOrdersForm reference. An empty SalesOrder table returns Cancel without
		/// showing the form.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			DsSalesOrder orders = Client.GetInstance().SalesOrders;
			if (orders.SalesOrder.Count == 0) 
			{
				MessageBox.Show("Ei tilauksia.");
				return DialogResult.Cancel;
			}
			this._selection = null;
			if (this._firstShow)
			{
				// Index 1 is "Avoin". Changing the index raises SelectedIndexChanged, which
				// already runs RefreshGrid, and the call below then rebinds a second time.
				this.cbFilter.SelectedIndex = 1;
				this._firstShow = false;
			}
			this.RefreshGrid();
			return base.ShowDialog();
		}
		
		/// <summary>
		/// The STATUS list is created only once, guarded by Exists, but it is linked to the status
		/// column on every refresh after rebinding.
		/// </summary>
		private void CreateValueList()
		{
			if (!this.gridOrders.DisplayLayout.ValueLists.Exists("STATUS")) 
			{
				this.gridOrders.DisplayLayout.ValueLists.Add("STATUS");
				Infragistics.Win.ValueList vlist = this.gridOrders.DisplayLayout.ValueLists["STATUS"];
				vlist.ValueListItems.Add("Avoin");
				vlist.ValueListItems.Add("Maksettu");
				vlist.ValueListItems.Add("Karhuttu");
				vlist.ValueListItems.Add("Riitautettu");
				vlist.ValueListItems.Add("Muutettu");
				vlist.ValueListItems.Add("Hylätty");
			}

			this.gridOrders.DisplayLayout.Bands[0].Columns["status"].ValueList = this.gridOrders.DisplayLayout.ValueLists["STATUS"];
		}

		private void RefreshGrid() 
		{
			DsSalesOrder orders = Client.GetInstance().SalesOrders;
			this.gridOrders.SetDataBinding(orders, "SalesOrder");
			// Turns off the grid's own filter UI on status, so the combo box alone drives that
			// filter. AllRowsInBand makes the band-level ColumnFilters apply to every row.
			this.gridOrders.DisplayLayout.Bands[0].Columns["status"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.gridOrders.DisplayLayout.Bands[0].Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
			// Old conditions are cleared first so filters never pile up. For example, choosing
			// "Maksettu" (index 2) leaves a single status Equals "Maksettu" condition, while index
			// 0 adds none and shows all rows.
			this.gridOrders.DisplayLayout.Bands[0].ColumnFilters["status"].FilterConditions.Clear();

			if (this.cbFilter.SelectedIndex != 0) {
				this.gridOrders.DisplayLayout.Bands[0].ColumnFilters["status"].FilterConditions.Add(Infragistics.Win.UltraWinGrid.FilterComparisionOperator.Equals, this.cbFilter.SelectedItem);
			}
			this.CreateValueList();
		}

		/// <summary>
		/// Every key used here must exist in the SalesOrder table; a missing one throws, the catch
		/// shows the error and the remaining layout steps are skipped.
		/// </summary>
		private void gridOrders_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			try
			{
				e.Layout.Bands[0].Columns["address"].Hidden = true;
				e.Layout.Bands[0].Columns["postcode"].Hidden = true;
				e.Layout.Bands[0].Columns["city"].Hidden = true;
				e.Layout.Bands[0].Columns["custNo"].Hidden = true;
				e.Layout.Bands[0].Columns["termOfPayment"].Hidden = true;
				e.Layout.Bands[0].Columns["penalInterest"].Hidden = true;
				e.Layout.Bands[0].Columns["delivery"].Hidden = true;
				e.Layout.Bands[0].Columns["remarkTime"].Hidden = true;
				e.Layout.Bands[0].Columns["reference"].Hidden = true;
				e.Layout.Bands[0].Columns["customerReference"].Hidden = true;
				e.Layout.Bands[0].Columns["referenceNo"].Hidden = true;
				e.Layout.Bands[0].Columns["remark"].Hidden = true;					
				e.Layout.Bands[0].Columns["isCreditNote"].Hidden = true;
				e.Layout.Bands[0].Columns["originalInvoiceNo"].Hidden = true;	
				e.Layout.Bands[0].Columns["email"].Hidden = true;
				e.Layout.Bands[0].Columns["movedToDeptCollection"].Hidden = true;

				//astetyksiä
				e.Layout.Bands[0].Columns["orderNo"].Header.Caption = "Laskunro";
				e.Layout.Bands[0].Columns["company"].Header.Caption = "Yritys";
				e.Layout.Bands[0].Columns["person"].Header.Caption = "Henkilö";
				e.Layout.Bands[0].Columns["orderDate"].Header.Caption = "Pvm";
				e.Layout.Bands[0].Columns["batchDate"].Header.Caption = "Eräpvm";
				e.Layout.Bands[0].Columns["totalSum"].Header.Caption = "Loppusumma";
				e.Layout.Bands[0].Columns["status"].Header.Caption = "Status";
				e.Layout.Bands[0].Columns["emailSent"].Header.Caption = "Sähköposti";
				e.Layout.Bands[0].Columns["iPostSent"].Header.Caption = "iPost";
				e.Layout.Bands[0].Columns["finvoiceSent"].Header.Caption = "Finvoice";

				e.Layout.Bands[0].Columns["orderNo"].CellActivation = Activation.ActivateOnly;
				e.Layout.Bands[0].Columns["company"].CellActivation = Activation.ActivateOnly;
				e.Layout.Bands[0].Columns["person"].CellActivation = Activation.ActivateOnly;
				e.Layout.Bands[0].Columns["orderDate"].CellActivation = Activation.ActivateOnly;
				e.Layout.Bands[0].Columns["batchDate"].CellActivation = Activation.ActivateOnly;
				e.Layout.Bands[0].Columns["totalSum"].CellActivation = Activation.ActivateOnly;
				// Status is the only editable column, which matches gridOrders_BeforeCellActivate,
				// where activation of every other column is cancelled.
				e.Layout.Bands[0].Columns["status"].CellActivation = Activation.AllowEdit;
				e.Layout.Bands[0].Columns["emailSent"].CellActivation = Activation.ActivateOnly;

				e.Layout.Bands[0].Columns["orderNo"].Width = 80;
				e.Layout.Bands[0].Columns["company"].Width = 120;
				e.Layout.Bands[0].Columns["person"].Width = 120;
				e.Layout.Bands[0].Columns["orderDate"].Width = 80;
				e.Layout.Bands[0].Columns["batchDate"].Width = 80;
				e.Layout.Bands[0].Columns["totalSum"].Width = 80;
				e.Layout.Bands[0].Columns["status"].Width = 120;
				e.Layout.Bands[0].Columns["emailSent"].Width = 80;

				e.Layout.Bands[0].Columns["orderNo"].Header.VisiblePosition = 0;
				e.Layout.Bands[0].Columns["company"].Header.VisiblePosition = 1;
				e.Layout.Bands[0].Columns["person"].Header.VisiblePosition = 2;
				e.Layout.Bands[0].Columns["orderDate"].Header.VisiblePosition = 3;
				e.Layout.Bands[0].Columns["batchDate"].Header.VisiblePosition = 4;
				e.Layout.Bands[0].Columns["totalSum"].Header.VisiblePosition = 5;
				e.Layout.Bands[0].Columns["status"].Header.VisiblePosition = 6;
				e.Layout.Bands[0].Columns["emailSent"].Header.VisiblePosition = 7;
											
				// Shows the total with exactly two decimals, for example 12.5 as 12.50.
				e.Layout.Bands[0].Columns["totalSum"].Format = "0.00";
				

				e.Layout.Bands[0].Columns["orderNo"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
				e.Layout.Bands[0].Columns["orderDate"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
				e.Layout.Bands[0].Columns["batchDate"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
				e.Layout.Bands[0].Columns["totalSum"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
				e.Layout.Bands[0].Columns["emailSent"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

				e.Layout.Override.SelectedRowAppearance.BackColor = Color.LightBlue;
				e.Layout.Override.SelectedRowAppearance.ForeColor = Color.Black;
				e.Layout.Override.HeaderAppearance.BackColor = Color.LightGray;

				e.Layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
				// Alternating column colors come from the base form first, then credit-note rows
				// get their own text color.
				this.SetGridColumnColors(this.gridOrders, Color.White, Color.WhiteSmoke);
				this.SetRowColors();
			} 
			catch (Exception err)
			{
				ErrorHandler.showError(err);
			}
		}

		/// <summary>
		/// Walks the grid's top-level rows and paints credit notes dark red. DBNull is checked
		/// first because Convert.ToBoolean cannot convert it.
		/// </summary>
		private void SetRowColors()
		{
			for (int i = 0; i < this.gridOrders.Rows.Count; i++) 
			{
				UltraGridRow row = this.gridOrders.Rows[i];
				object value = row.Cells["isCreditNote"].Value;					
				if (value != DBNull.Value && Convert.ToBoolean(value)) 
				{
					row.CellAppearance.ForeColor = Color.DarkRed;
				}
			}
		}

		private void cbFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				this.RefreshGrid();
			} 
			catch (Exception err) 
			{
				ErrorHandler.showError(err);
			}
		}

		private void gridOrders_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				// Only double-clicks flagged by the inherited _isGridRowClicked act as Ok, so a
				// double-click elsewhere on the grid, such as on a header, does nothing.
				if (this._isGridRowClicked) 
				{
					this.btnOk_Click(null, null);
				}
			} 
			catch (Exception err) 
			{
				ErrorHandler.showError(err);
			}
		}

		private void gridOrders_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
		{
			try 
			{
				// The key is compared case-insensitively. For any column other than status,
				// activation is cancelled and the row is selected instead, so a click picks the
				// row without entering edit mode.
				if (!e.Cell.Column.Key.ToLower().Equals("status")) 
				{
					e.Cell.Row.Selected = true;
					e.Cancel = true;
				}
			} 
			catch (Exception err) 
			{
				ErrorHandler.showError(err);
			}
		}

	}
}
