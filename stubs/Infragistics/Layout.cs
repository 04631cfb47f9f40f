// Stand-in for the Infragistics grid (UltraWinGrid): layout, columns, filters, value lists, written from this program's callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// There is no Default member in this stub, so an unset property reads as True, unlike the
	/// Infragistics enum, whose first member is Default.
	/// </summary>
	public enum DefaultableBoolean { True, False }
	public enum HAlign { Default, Right }
	public enum UIElementBorderStyle { None }

	public class Appearance
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public HAlign TextHAlign { get; set; }
	}

	public class ValueList
	{
		public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
	}

	public class ValueListItemsCollection
	{
		internal List<object> Items = new List<object>();
		/// <summary>
		/// Add returns the data value itself in this stub, unlike Infragistics, which returns the
		/// new ValueListItem.
		/// </summary>
		public object Add(object dataValue) { Items.Add(dataValue); return dataValue; }
	}

	public class ValueListsCollection
	{
		Dictionary<string, ValueList> lists = new Dictionary<string, ValueList>();
		public bool Exists(string key) { return lists.ContainsKey(key); }
		public ValueList Add(string key) { return lists[key] = new ValueList(); }
		public ValueList this[string key] { get { return lists[key]; } }
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly }
	public enum AllowAddNew { No }
	public enum AllowColMoving { NotAllowed }
	public enum AllowColSwapping { NotAllowed }
	public enum CellClickAction { Edit, RowSelect }
	public enum HeaderClickAction { SortSingle, SortMulti }
	public enum SelectType { Single }
	public enum RowFilterMode { AllRowsInBand }
	public enum FilterComparisionOperator { Equals }

	public class UltraGridOverride
	{
		public AllowAddNew AllowAddNew { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		/// <summary>
		/// AllowColSwapping, BorderStyleRow and RowFilterMode are stored but never applied in this
		/// stub, unlike Infragistics, which applies them to the grid.
		/// </summary>
		public AllowColSwapping AllowColSwapping { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public CellClickAction CellClickAction { get; set; }
		// DataGridView sorts by one column at a time, so both values sort on a header click.
		public HeaderClickAction HeaderClickAction { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public Appearance SelectedRowAppearance { get; } = new Appearance();
		public Appearance HeaderAppearance { get; } = new Appearance();
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleHeader { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public RowFilterMode RowFilterMode { get; set; }
	}

	public class UltraGridLayout
	{
		internal UltraGridLayout(UltraGrid grid) { UIElement = new UIElement(grid, null, null); }
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public BandsCollection Bands { get; } = new BandsCollection();
		public UIElement UIElement { get; }
		public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
	}

	public class BandsCollection
	{
		internal List<UltraGridBand> List = new List<UltraGridBand>();
		public UltraGridBand this[int index] { get { return List[index]; } }
		public int Count { get { return List.Count; } }
	}

	public class UltraGridBand
	{
		internal DataView View;
		internal DataGridView Dgv;
		internal UltraGridBand(DataView view, DataGridView dgv)
		{
			View = view;
			Dgv = dgv;
			foreach (DataColumn c in view.Table.Columns)
			{
				DataGridViewColumn col = c.DataType == typeof(bool) ? (DataGridViewColumn) new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				col.Name = col.DataPropertyName = col.HeaderText = c.ColumnName;
				col.SortMode = DataGridViewColumnSortMode.Automatic;
				dgv.Columns.Add(col);
				Columns.List.Add(new UltraGridColumn(this, col));
			}
			ColumnFilters = new ColumnFiltersCollection(this);
		}
		public ColumnsCollection Columns { get; } = new ColumnsCollection();
		/// <summary>
		/// This band-level Override is never read in this stub, unlike Infragistics, where band
		/// settings take precedence over those of the layout's Override.
		/// </summary>
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public ColumnFiltersCollection ColumnFilters { get; }

		// All conditions of all columns must hold (DataView.RowFilter).
		internal void ApplyFilters()
		{
			string filter = "";
			foreach (KeyValuePair<string, ColumnFilter> f in ColumnFilters.Filters)
			{
				foreach (object v in f.Value.FilterConditions.Values)
				{
					string literal = v is string ? "'" + ((string) v).Replace("'", "''") + "'" : Convert.ToString(v, CultureInfo.InvariantCulture);
					filter += (filter.Length > 0 ? " AND " : "") + "[" + f.Key + "] = " + literal;
				}
			}
			View.RowFilter = filter;
		}

		internal List<DataGridViewColumn> Order()
		{
			List<DataGridViewColumn> order = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn c in Dgv.Columns)
				order.Add(c);
			order.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
			return order;
		}

		// Mono's DataGridView re-sorts the columns on a DisplayIndex change instead of shifting
		// the others, so each column in turn is sent to the end.
		internal void SetOrder(List<DataGridViewColumn> order)
		{
			bool mono = Type.GetType("Mono.Runtime") != null;
			for (int k = 0; k < order.Count; k++)
				order[k].DisplayIndex = mono ? order.Count + k : order.Count - 1;
		}
	}

	public class ColumnsCollection
	{
		internal List<UltraGridColumn> List = new List<UltraGridColumn>();
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn c = List.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
				if (c == null)
					throw new ArgumentException("Key not found: " + key, "key");
				return c;
			}
		}
		public UltraGridColumn this[int index] { get { return List[index]; } }
		public int Count { get { return List.Count; } }
	}

	public class UltraGridColumn
	{
		UltraGridBand band;
		Activation activation;
		ValueList valueList;
		internal DataGridViewColumn Col;
		internal UltraGridColumn(UltraGridBand band, DataGridViewColumn col)
		{
			this.band = band;
			Col = col;
			Header = new ColumnHeader(this, band);
		}
		public string Key { get { return Col.DataPropertyName; } }
		public bool Hidden { get { return !Col.Visible; } set { Col.Visible = !value; } }
		public ColumnHeader Header { get; }
		public int Width { get { return Col.Width; } set { Col.Width = value; } }
		public Appearance CellAppearance { get; } = new Appearance();
		public Activation CellActivation { get { return activation; } set { activation = value; Col.ReadOnly = value != Activation.AllowEdit; } }
		public string Format { get { return Col.DefaultCellStyle.Format; } set { Col.DefaultCellStyle.Format = value; } }
		/// <summary>
		/// AllowRowFiltering is stored but not read in this stub, so filters set through
		/// ColumnFilters apply whatever its value, unlike Infragistics, where it turns the column's
		/// filtering on or off.
		/// </summary>
		public DefaultableBoolean AllowRowFiltering { get; set; }

		// The column is replaced by a drop-down column of the list's items; values in the data
		// that the list lacks are added too, so that every cell still shows its value.
		public ValueList ValueList
		{
			get { return valueList; }
			set
			{
				valueList = value;
				DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
				c.Name = Col.Name;
				c.DataPropertyName = Key;
				c.HeaderText = Col.HeaderText;
				c.Width = Col.Width;
				c.Visible = Col.Visible;
				c.ReadOnly = activation != Activation.AllowEdit;
				c.DefaultCellStyle = Col.DefaultCellStyle;
				c.SortMode = DataGridViewColumnSortMode.Automatic;
				c.FlatStyle = FlatStyle.Flat;
				c.Items.AddRange(value.ValueListItems.Items.ToArray());
				foreach (DataRow r in band.View.Table.Rows)
				{
					if (r.RowState != DataRowState.Deleted && !(r[Key] is DBNull) && !c.Items.Contains(r[Key]))
						c.Items.Add(r[Key]);
				}
				List<DataGridViewColumn> order = band.Order();
				order[order.IndexOf(Col)] = c;
				int index = Col.Index;
				band.Dgv.Columns.RemoveAt(index);
				band.Dgv.Columns.Insert(index, c);
				band.SetOrder(order);
				Col = c;
			}
		}
	}

	public class ColumnHeader
	{
		UltraGridColumn column;
		UltraGridBand band;
		internal ColumnHeader(UltraGridColumn column, UltraGridBand band)
		{
			this.column = column;
			this.band = band;
		}
		public string Caption { get { return column.Col.HeaderText; } set { column.Col.HeaderText = value; } }
		public int VisiblePosition
		{
			get { return column.Col.DisplayIndex; }
			set
			{
				List<DataGridViewColumn> order = band.Order();
				order.Remove(column.Col);
				order.Insert(Math.Min(value, order.Count), column.Col);
				band.SetOrder(order);
			}
		}
	}

	public class ColumnFiltersCollection
	{
		UltraGridBand band;
		internal Dictionary<string, ColumnFilter> Filters = new Dictionary<string, ColumnFilter>();
		internal ColumnFiltersCollection(UltraGridBand band) { this.band = band; }
		public ColumnFilter this[string key]
		{
			get
			{
				string k = band.Columns[key].Key;
				if (!Filters.ContainsKey(k))
					Filters[k] = new ColumnFilter(band);
				return Filters[k];
			}
		}
	}

	public class ColumnFilter
	{
		internal ColumnFilter(UltraGridBand band) { FilterConditions = new FilterConditionsCollection(band); }
		public FilterConditionsCollection FilterConditions { get; }
	}

	public class FilterConditionsCollection
	{
		UltraGridBand band;
		internal List<object> Values = new List<object>();
		internal FilterConditionsCollection(UltraGridBand band) { this.band = band; }
		public void Clear() { Values.Clear(); band.ApplyFilters(); }
		/// <summary>
		/// The operator is ignored in this stub, so every condition tests equality, unlike
		/// Infragistics, which compares by the given operator.
		/// </summary>
		public object Add(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			Values.Add(compareValue);
			band.ApplyFilters();
			return compareValue;
		}
	}
}
