// Stand-in for the Infragistics grid (UltraWinGrid): the grid control on WinForms' DataGridView, written from this program's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win
{
	public class UIElement
	{
		UltraGrid grid;
		UltraGridCell cell;
		UltraGridRow row;
		internal UIElement(UltraGrid grid, UltraGridCell cell, UltraGridRow row)
		{
			this.grid = grid;
			this.cell = cell;
			this.row = row;
		}

		public UIElement ElementFromPoint(Point point)
		{
			DataGridView.HitTestInfo hit = grid.Dgv.HitTest(point.X, point.Y);
			if (hit.Type == DataGridViewHitTestType.Cell)
			{
				UltraGridRow r = new UltraGridRow(grid, grid.Dgv.Rows[hit.RowIndex]);
				return new UIElement(grid, new UltraGridCell(r, grid.DisplayLayout.Bands[0].Columns[hit.ColumnIndex]), r);
			}
			if (hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= 0)
				return new RowSelectorUIElement(grid, new UltraGridRow(grid, grid.Dgv.Rows[hit.RowIndex]));
			return this;
		}

		public object GetContext(Type type)
		{
			if (type == typeof(UltraGridCell))
				return cell;
			if (type == typeof(UltraGridRow))
				return row;
			return null;
		}
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		internal InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
		public UltraGridLayout Layout { get; }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		internal CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
		public UltraGridCell Cell { get; }
	}

	public class RowSelectorUIElement : UIElement
	{
		internal RowSelectorUIElement(UltraGrid grid, UltraGridRow row) : base(grid, null, row) { }
	}

	public class UltraGrid : Control, ISupportInitialize
	{
		internal DataGridView Dgv = new DataGridView();
		internal Dictionary<DataRow, Appearance> RowAppearances = new Dictionary<DataRow, Appearance>();

		public UltraGrid()
		{
			DisplayLayout = new UltraGridLayout(this);
			Dgv.Dock = DockStyle.Fill;
			Dgv.AutoGenerateColumns = false;
			Dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Dgv.MouseUp += (s, e) => OnMouseUp(e);
			Dgv.DoubleClick += (s, e) => OnDoubleClick(e);
			Dgv.CellBeginEdit += Dgv_CellBeginEdit;
			Dgv.CellFormatting += Dgv_CellFormatting;
			Dgv.DataError += (s, e) => { };
			// An edited row goes into the data after the edit has ended, as a filtered row may leave the view then.
			Dgv.CellBeginEdit += (s, e) => { if (!e.Cancel) ((DataRowView) Dgv.Rows[e.RowIndex].DataBoundItem).BeginEdit(); };
			Dgv.CellEndEdit += (s, e) => BeginInvoke((MethodInvoker) ((DataRowView) Dgv.Rows[e.RowIndex].DataBoundItem).EndEdit);
			Controls.Add(Dgv);
		}

		public UltraGridLayout DisplayLayout { get; }
		public event InitializeLayoutEventHandler InitializeLayout;
		public event CancelableCellEventHandler BeforeCellActivate;

		public UltraGridRow ActiveRow { get { return Dgv.CurrentRow == null ? null : new UltraGridRow(this, Dgv.CurrentRow); } }
		/// <summary>
		/// Each read wraps the DataGridView rows in new UltraGridRow objects, so two reads never
		/// give the same object and nothing set on one carries over, unlike Infragistics, which
		/// keeps one row object per row.
		/// </summary>
		public RowsCollection Rows { get { return new RowsCollection(this); } }

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub, unlike the Infragistics grid, which holds
		/// back its setup between the two calls.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		// Binds the table through a new DataView (column filters set its RowFilter), builds the
		// band's columns and raises InitializeLayout; the Override settings apply before and after it.
		public void SetDataBinding(object dataSource, string dataMember)
		{
			DataView view = new DataView(((DataSet) dataSource).Tables[dataMember]);
			Dgv.DataSource = null;
			Dgv.Columns.Clear();
			RowAppearances.Clear();
			DisplayLayout.Bands.List.Clear();
			DisplayLayout.Bands.List.Add(new UltraGridBand(view, Dgv));
			ApplyOverride();
			Dgv.DataSource = view;
			if (InitializeLayout != null)
				InitializeLayout(this, new InitializeLayoutEventArgs(DisplayLayout));
			ApplyOverride();
		}

		void ApplyOverride()
		{
			UltraGridOverride o = DisplayLayout.Override;
			Dgv.AllowUserToAddRows = o.AllowAddNew != AllowAddNew.No;
			Dgv.AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
			Dgv.AllowUserToDeleteRows = o.AllowDelete != DefaultableBoolean.False;
			Dgv.ReadOnly = o.AllowUpdate == DefaultableBoolean.False;
			Dgv.EditMode = o.CellClickAction == CellClickAction.Edit ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditProgrammatically;
			Dgv.RowHeadersVisible = o.RowSelectors != DefaultableBoolean.False;
			Dgv.MultiSelect = o.SelectTypeRow != SelectType.Single;
			if (o.SelectedRowAppearance.BackColor != Color.Empty)
				Dgv.DefaultCellStyle.SelectionBackColor = o.SelectedRowAppearance.BackColor;
			if (o.SelectedRowAppearance.ForeColor != Color.Empty)
				Dgv.DefaultCellStyle.SelectionForeColor = o.SelectedRowAppearance.ForeColor;
			if (o.HeaderAppearance.BackColor != Color.Empty)
			{
				Dgv.EnableHeadersVisualStyles = false;
				Dgv.ColumnHeadersDefaultCellStyle.BackColor = o.HeaderAppearance.BackColor;
			}
			if (o.BorderStyleCell == UIElementBorderStyle.None)
				Dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
			if (o.BorderStyleHeader == UIElementBorderStyle.None)
				Dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		}

		void Dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (BeforeCellActivate == null)
				return;
			CancelableCellEventArgs args = new CancelableCellEventArgs(new UltraGridCell(new UltraGridRow(this, Dgv.Rows[e.RowIndex]), DisplayLayout.Bands[0].Columns[e.ColumnIndex]));
			BeforeCellActivate(this, args);
			e.Cancel = args.Cancel;
		}

		// Column and row appearances are applied as each cell is painted.
		void Dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			Appearance a = DisplayLayout.Bands[0].Columns[e.ColumnIndex].CellAppearance;
			if (a.BackColor != Color.Empty)
				e.CellStyle.BackColor = a.BackColor;
			if (a.TextHAlign == HAlign.Right)
				e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			DataRowView drv = Dgv.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (drv != null && RowAppearances.TryGetValue(drv.Row, out a) && a.ForeColor != Color.Empty)
				e.CellStyle.ForeColor = a.ForeColor;
		}
	}

	public class RowsCollection
	{
		UltraGrid grid;
		internal RowsCollection(UltraGrid grid) { this.grid = grid; }
		public int Count { get { return grid.Dgv.Rows.Count; } }
		public UltraGridRow this[int index] { get { return new UltraGridRow(grid, grid.Dgv.Rows[index]); } }
	}

	public class UltraGridRow
	{
		UltraGrid grid;
		internal DataGridViewRow R;
		internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
		{
			this.grid = grid;
			R = row;
		}
		public CellsCollection Cells { get { return new CellsCollection(this, grid.DisplayLayout.Bands[0].Columns); } }
		public bool Selected { get { return R.Selected; } set { R.Selected = value; } }

		// Kept by data row, so it outlives the DataGridView rows rebuilt on filtering.
		public Appearance CellAppearance
		{
			get
			{
				DataRow row = ((DataRowView) R.DataBoundItem).Row;
				if (!grid.RowAppearances.ContainsKey(row))
					grid.RowAppearances[row] = new Appearance();
				return grid.RowAppearances[row];
			}
		}
	}

	public class CellsCollection
	{
		UltraGridRow row;
		ColumnsCollection columns;
		internal CellsCollection(UltraGridRow row, ColumnsCollection columns)
		{
			this.row = row;
			this.columns = columns;
		}
		public UltraGridCell this[string key] { get { return new UltraGridCell(row, columns[key]); } }
	}

	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}
		public UltraGridRow Row { get; }
		public UltraGridColumn Column { get; }
		public object Value { get { return Row.R.Cells[Column.Col.Index].Value; } set { Row.R.Cells[Column.Col.Index].Value = value; } }
	}
}
