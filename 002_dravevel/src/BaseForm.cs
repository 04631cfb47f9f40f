/*
 * Base form for grid screens that adds two helpers for Infragistics UltraGrid controls.
 * grid_MouseUp is meant to be wired to a grid's MouseUp event; it records in a protected flag
 * whether the release landed on a data cell or a row selector, so derived forms can check that
 * flag. SetGridColumnColors shades each grid column by its displayed position.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Security.Cryptography;

namespace dravevel
{
	public class BaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BaseForm()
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
			// Only an explicit Dispose call passes true; the designer container is released only
			// on that path.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseForm));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm";
			this.Text = "BaseForm";

		}
		#endregion

		/// <summary>
		/// Set on every mouse-up by grid_MouseUp; it reflects only the most recent release.
		/// </summary>
		protected bool _isGridRowClicked = false;
		protected void grid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The cast throws if the handler is attached to anything other than an UltraGrid.
			UltraGrid grid = (UltraGrid) sender;

			// Find what is under mouse
			UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
			if (element == null) 
			{
				_isGridRowClicked = false;
				return;
			}

			UltraGridCell cell = (UltraGridCell) element.GetContext(typeof(UltraGridCell));
			// Row selectors have no cell context, so they are recognised by the element's type
			// name instead.
			if (cell != null || element.GetType().Name.Equals("RowSelectorUIElement")) 
			{
				_isGridRowClicked = true;
				return;
			}

			_isGridRowClicked = false;
		}

		public void SetGridColumnColors(UltraGrid grid, Color oddColor, Color evenColor)
		{
			for(int i = 0; i < grid.DisplayLayout.Bands.Count; i++)
			{
				for(int j = 0; j < grid.DisplayLayout.Bands[i].Columns.Count; j++)
				{
					// Colour follows the displayed order rather than the collection index:
					// VisiblePosition 0 gets evenColor and 1 gets oddColor. Columns moved later
					// are not recoloured until this runs again.
					if (grid.DisplayLayout.Bands[i].Columns[j].Header.VisiblePosition % 2 != 0)
					{
						grid.DisplayLayout.Bands[i].Columns[j].CellAppearance.BackColor = oddColor;
					}
					else
					{
						grid.DisplayLayout.Bands[i].Columns[j].CellAppearance.BackColor = evenColor;
					}
				}
			}
		}
	}
}
