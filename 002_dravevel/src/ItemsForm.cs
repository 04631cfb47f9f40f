/*
 * Shows the items of the client's shared item data set in a read-only grid and lets the user pick
 * one, add one or delete one. ShowDialog does not open when there are no items and otherwise binds
 * the grid first. Ok, Enter or a double-click on a row looks up the data set row with the same
 * code and exposes it through Selection. The toolbar asks the client to create an item, or deletes
 * the chosen item after confirmation and saves the items.
 */
using System;

namespace dravevel {
  public class ItemsForm : BaseForm {
    /// <summary>
    /// Null until Ok finds a matching row; it refers to a row of the shared data set, and if no
    /// code matches it keeps its earlier value.
    /// </summary>
    private DsItem._ItemRow _selection; public DsItem._ItemRow Selection {get {return _selection;}}
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private Infragistics.Win.UltraWinGrid.UltraGrid gridItems;
    private System.Windows.Forms.ImageList ilAction;
    private System.Windows.Forms.ToolBar tbAction;
    private System.Windows.Forms.ToolBarButton tbbNew;
    private System.Windows.Forms.ToolBarButton tbbRemove;
    private System.ComponentModel.IContainer components;

    public ItemsForm() {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
		
    #region Windows Form Designer generated code
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ItemsForm));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.gridItems = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.ilAction = new System.Windows.Forms.ImageList(this.components);
      this.tbAction = new System.Windows.Forms.ToolBar();
      this.tbbNew = new System.Windows.Forms.ToolBarButton();
      this.tbbRemove = new System.Windows.Forms.ToolBarButton();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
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
      // gridItems
      // 
      this.gridItems.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
      this.gridItems.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.gridItems.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.gridItems.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.gridItems.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.gridItems.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.gridItems.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.gridItems.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.gridItems.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.gridItems.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.gridItems.Location = new System.Drawing.Point(8, 16);
      this.gridItems.Name = "gridItems";
      this.gridItems.Size = new System.Drawing.Size(376, 368);
      this.gridItems.TabIndex = 0;
      this.gridItems.DoubleClick += new System.EventHandler(this.gridItems_DoubleClick);
      this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
      this.gridItems.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridItems_InitializeLayout);
      // 
      // ilAction
      // 
      this.ilAction.ImageSize = new System.Drawing.Size(16, 16);
      this.ilAction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilAction.ImageStream")));
      this.ilAction.TransparentColor = System.Drawing.Color.Empty;
      // 
      // tbAction
      // 
      this.tbAction.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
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
      // ItemsForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(392, 473);
      this.Controls.Add(this.tbAction);
      this.Controls.Add(this.gridItems);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ItemsForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Nimikkeet";
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
        
    /// <summary>
    /// Declared with new, so it hides the Form method instead of overriding it: a call through a
    /// Form reference skips the empty check and the grid binding. With an empty Item table it shows
    /// a message and returns Cancel without opening the form.
    /// </summary>
    new public System.Windows.Forms.DialogResult ShowDialog() {
      DsItem ds = Client.GetInstance().Items;
      if (ds._Item.Count == 0) {
        System.Windows.Forms.MessageBox.Show("Ei nimikkeitä.");
        return System.Windows.Forms.DialogResult.Cancel;
      }
      RefreshGrid();
      return base.ShowDialog();
    }

    private void RefreshGrid() {
      DsItem ds = Client.GetInstance().Items;
      // gridItems_InitializeLayout expects this table to have the columns code, name, unit, price
      // and vat.
      gridItems.SetDataBinding(ds,"Item");
    }    

    private void btnOk_Click(object sender, System.EventArgs e) {
      try {
        if (gridItems.ActiveRow == null) {
          _selection = null;
          System.Windows.Forms.MessageBox.Show("Ei valittua riviä!");
          // btnOk sets no DialogResult: the dialog stays open until a row is chosen.
          this.DialogResult = System.Windows.Forms.DialogResult.None;
          return;
        }

        // The code is matched exactly here, while removal compares lower-cased codes; the cast
        // needs the code cell to hold a string.
        string itemCode = (string)gridItems.ActiveRow.Cells["code"].Value;
        DsItem ds = Client.GetInstance().Items;
        for (int i = 0; i < ds._Item.Count; i++) {
          DsItem._ItemRow row = ds._Item[i];
          if (row.code.Equals(itemCode)) {
            _selection = row;
            break;
          }
        }
      
        // Setting DialogResult ends the modal loop, so ShowDialog returns OK to the caller.
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Hide();
      } catch (Exception ex) {
        ErrorHandler.showError(ex);
      }
    }

    /// <summary>
    /// Nothing to do here: the button's DialogResult of Cancel and its role as CancelButton close
    /// the dialog.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e) {
    }
    
    private void tbAction_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
      try {
        // The wait cursor is restored in finally, also after the early return when no row is
        // active.
        Cursor = System.Windows.Forms.Cursors.WaitCursor;
        if (e.Button == tbbNew) {
          Client.GetInstance().NewItem();
        } else if (e.Button == tbbRemove) {
          if (gridItems.ActiveRow == null) {
            System.Windows.Forms.MessageBox.Show("Valitse ensin nimike!");
            return;        
          }
          string itemCode = gridItems.ActiveRow.Cells["code"].Value.ToString().ToLower();
          for (int i = 0; i < Client.GetInstance().Items._Item.Count; i++) {
            DsItem._ItemRow row = Client.GetInstance().Items._Item[i];
            if (row.code.ToLower().Equals(itemCode)) {
              // Each row whose code matches ignoring case is asked about in turn; Yes deletes it,
              // saves all items and stops, No moves on, so codes that differ only in case each get
              // their own question.
              if (System.Windows.Forms.MessageBox.Show("Haluatko varmasti poistaa tuotteen: " + row.code + " ?","",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                row.Delete();
                Client.GetInstance().SaveItems();
                return;
              }              
            }
          }
        }
      } catch (Exception ex) {
        ErrorHandler.showError(ex);
      } finally {
        Cursor = System.Windows.Forms.Cursors.Default;
      }
    }  
        
    /// <summary>
    /// Runs when the grid lays out its bound columns: only code (100 wide) and name (200 wide) stay
    /// visible with their captions. A missing column throws inside the try and is shown as an
    /// error.
    /// </summary>
    private void gridItems_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e) {
      try {
        e.Layout.Bands[0].Columns["unit"].Hidden = true;
        e.Layout.Bands[0].Columns["price"].Hidden = true;
        e.Layout.Bands[0].Columns["vat"].Hidden = true;
      
        e.Layout.Bands[0].Columns["code"].Header.Caption = "Koodi";
        e.Layout.Bands[0].Columns["name"].Header.Caption = "Nimike";
        e.Layout.Bands[0].Columns["code"].Width = 100;        
        e.Layout.Bands[0].Columns["name"].Width = 200;

        e.Layout.Override.SelectedRowAppearance.BackColor = System.Drawing.Color.LightBlue;
        e.Layout.Override.SelectedRowAppearance.ForeColor = System.Drawing.Color.Black;
        e.Layout.Override.HeaderAppearance.BackColor = System.Drawing.Color.LightGray;
        e.Layout.Override.BorderStyleCell      = Infragistics.Win.UIElementBorderStyle.None;
        e.Layout.Override.BorderStyleHeader    = Infragistics.Win.UIElementBorderStyle.None;
        e.Layout.Override.BorderStyleRow       = Infragistics.Win.UIElementBorderStyle.None;
        SetGridColumnColors(gridItems,System.Drawing.Color.White,System.Drawing.Color.WhiteSmoke);

      } catch (Exception ex) {
        ErrorHandler.showError(ex);
      }
    }

    private void gridItems_DoubleClick(object sender, System.EventArgs e) {
      try {
        // A double-click acts as Ok only when _isGridRowClicked is set; btnOk_Click ignores its
        // arguments, so passing null is harmless.
        if (_isGridRowClicked) {
          btnOk_Click(null,null);
        }
      } catch (Exception ex) {
        ErrorHandler.showError(ex);
      }
    }
  }
}
