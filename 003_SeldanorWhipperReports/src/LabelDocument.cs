/*
 * Lays out Count labels in a grid across pages, using the sheet geometry in the single Label row
 * that the constructor adds. BeginPrint resets the running index. Each DrawPage call fills up to
 * Columns × Rows cells through DrawLabel, and DrawPage keeps asking for pages until the index
 * reaches Count.
 */
namespace Seldanor.Whipper.Reports
{
	/// <summary>
	/// Lays Count labels on pages, row by row, with the sheet geometry (mm) of Label's first row.
	/// </summary>
	public abstract class LabelDocument : PrintableDocument
	{
		private DsLabel _label = new DsLabel();
		private int _index;

		public LabelDocument()
		{
			_label.Label.AddLabelRow(_label.Label.NewLabelRow());
		}

		public DsLabel Label
		{
			get { return _label; }
		}

		public abstract int Count { get; }

		public abstract void DrawLabel(IGraphics graphics, int index, float x, float y, float width, float height);

		protected override void BeginPrint()
		{
			_index = 0;
		}

		protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
			DsLabel.LabelRow sheet = _label.Label[0];
			for(int i = 0; i < sheet.Columns * sheet.Rows && _index < Count; i++, _index++)
			{
				// With 3 columns, cell i = 4 is column 4 % 3 = 1 and row 4 / 3 = 1. So x =
				// MarginLeft + LabelWidth + SpacingX and y = MarginTop + LabelHeight + SpacingY.
				DrawLabel(graphics, _index, sheet.MarginLeft + i % sheet.Columns * (sheet.LabelWidth + sheet.SpacingX),
					sheet.MarginTop + i / sheet.Columns * (sheet.LabelHeight + sheet.SpacingY), sheet.LabelWidth, sheet.LabelHeight);
			}
			hasMorePages = _index < Count;
		}
	}
}
