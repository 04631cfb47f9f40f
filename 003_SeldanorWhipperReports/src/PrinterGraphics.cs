/*
 * Implements the report drawing contract on the Graphics of a print page event, working in
 * millimetres. When printing rather than previewing, every coordinate is shifted left and up by
 * the hard-margin values that PrinterBounds reports. Text calls switch the page unit through
 * SetTextUnit, scale their rectangle or width by the returned units per millimetre, and then set
 * millimetres back, so the line, image and rectangle calls can rely on millimetre units. Pens and
 * brushes are created and disposed within the call that uses them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Seldanor.Whipper.Reports 
{
	public class PrinterGraphics : IGraphics
	{
		private Graphics _graphics;
		private float _leftOffset;
		private float _topOffset;
		/// <summary>
		/// When true, both offsets stay zero and text is laid out in pixels of the preview surface.
		/// </summary>
		private bool _preview;

        public PrinterGraphics(PrintPageEventArgs e, bool preview)
		{
			_graphics = e.Graphics;
			// Millimetres are the unit that all non-text drawing assumes.
			_graphics.PageUnit = GraphicsUnit.Millimeter;
			_preview = preview;

			if(!preview) {
				PrinterBounds bounds = new PrinterBounds(e);
				_leftOffset = bounds.HardMarginLeft;
				_topOffset = bounds.HardMarginTop;
			}
		}


        #region IGraphics Members

        public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width) {
			StringFormat sf = new StringFormat();
			switch(hAlign) {
				case HAlign.Left:
					sf.Alignment = StringAlignment.Near;
					break;

				case HAlign.Center:
					sf.Alignment = StringAlignment.Center;
					break;

				case HAlign.Right:
					sf.Alignment = StringAlignment.Far;
					break;
			}

			// The width is truncated to whole millimetres before scaling. On a printer, 50.7 mm
			// becomes 50 * 72 / 25.4 ≈ 141.7 points, and the cast makes that 141. The measured
			// height comes back in text units and is divided back into millimetres.
			float unitsPerMm = SetTextUnit();
			SizeF size = _graphics.MeasureString(text, TextFont(font), (int)((int)width * unitsPerMm), sf);
			_graphics.PageUnit = GraphicsUnit.Millimeter;

            return size.Height / unitsPerMm;
        }

        public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect) {
			StringFormat sf = new StringFormat();
			switch(hAlign) {
				case HAlign.Left:
					sf.Alignment = StringAlignment.Near;
					break;

				case HAlign.Center:
					sf.Alignment = StringAlignment.Center;
					break;

				case HAlign.Right:
					sf.Alignment = StringAlignment.Far;
					break;
			}
			switch(vAlign) {
				case VAlign.Top:
					sf.LineAlignment = StringAlignment.Near;
					break;

				case VAlign.Middle:
					sf.LineAlignment = StringAlignment.Center;
					break;

				case VAlign.Bottom:
					sf.LineAlignment = StringAlignment.Far;
					break;
			}

			// The offsets are taken off in millimetres before the rectangle is scaled to text
			// units. On a printer, an X of 10 mm then becomes 10 * 72 / 25.4 ≈ 28.35 points.
			rect.X -= _leftOffset;
			rect.Y -= _topOffset;

			float unitsPerMm = SetTextUnit();
			SolidBrush brush = new SolidBrush(color);
			_graphics.DrawString(text, TextFont(font), brush, new RectangleF(rect.X * unitsPerMm, rect.Y * unitsPerMm, rect.Width * unitsPerMm, rect.Height * unitsPerMm), sf);
			// Restored so that later line, image and rectangle calls draw in millimetres again.
			_graphics.PageUnit = GraphicsUnit.Millimeter;
			brush.Dispose();
			sf.Dispose();
        }

        public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2) {
			float lineWidth = 1;

			// Weights map to pen widths in millimetres, from 0.08 for HairLine to 1.00 for
			// ExtraThick. Aliases such as Bold fall into the case of the value they equal. Any
			// other value keeps the 1 mm default.
			switch(lineWeight) {
				case LineWeight.HairLine:
					lineWidth = 0.08f;
					break;

				case LineWeight.VeryThin:
					lineWidth = 0.13f;
					break;

				case LineWeight.Thin:
					lineWidth = 0.25f;
					break;

				case LineWeight.Normal:
					lineWidth = 0.50f;
					break;

				case LineWeight.Thick:
					lineWidth = 0.75f;
					break;

				case LineWeight.ExtraThick:
					lineWidth = 1.00f;
					break;
			}

			Pen pen = new Pen(color, lineWidth);
			// The style aliases resolve to these three values. An unmatched value keeps the pen's
			// default solid style.
			switch(lineStyle) {
				case LineStyle.Dash:
					pen.DashStyle = DashStyle.Dash;
					break;

				case LineStyle.Dots:
					pen.DashStyle = DashStyle.Dot;
					break;
			
				case LineStyle.Solid:
					pen.DashStyle = DashStyle.Solid;
					break;
			}

			// Both end points are shifted by the same offsets used for the other shapes.
			_graphics.DrawLine(pen, x1-_leftOffset, y1-_topOffset, x2-_leftOffset, y2-_topOffset);
			pen.Dispose();
        }

        public void DrawImage(Image image, RectangleF rect) {
			rect.X -= _leftOffset;
			rect.Y -= _topOffset;

			// Drawn directly in millimetres, with the image scaled to fill the rectangle.
			_graphics.DrawImage(image, rect);
        }

        public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect) {
			float lineWidth = 1;

			// Same weight-to-width table as DrawLine.
			switch(lineWeight) {
				case LineWeight.HairLine:
					lineWidth = 0.08f;
					break;

				case LineWeight.VeryThin:
					lineWidth = 0.13f;
					break;

				case LineWeight.Thin:
					lineWidth = 0.25f;
					break;

				case LineWeight.Normal:
					lineWidth = 0.50f;
					break;

				case LineWeight.Thick:
					lineWidth = 0.75f;
					break;

				case LineWeight.ExtraThick:
					lineWidth = 1.00f;
					break;
			}

			Pen pen = new Pen(lineColor, lineWidth);
			switch(lineStyle) {
				case LineStyle.Dash:
					pen.DashStyle = DashStyle.Dash;
					break;

				case LineStyle.Dots:
					pen.DashStyle = DashStyle.Dot;
					break;
			
				case LineStyle.Solid:
					pen.DashStyle = DashStyle.Solid;
					break;
			}

			rect.X -= _leftOffset;
			rect.Y -= _topOffset;

			_graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
			pen.Dispose();
        }
        public void FillRectangle(System.Drawing.Color fillColor, System.Drawing.RectangleF rect) {
			// Shifted by the hard-margin offsets like the other shapes; no unit switch is needed
			// for a fill.
			rect.X -= _leftOffset;
			rect.Y -= _topOffset;

			SolidBrush brush = new SolidBrush(fillColor);
			_graphics.FillRectangle(brush, rect);
			brush.Dispose();
        }
        #endregion

		// Mono's libgdiplus places and measures text in device units whatever the page unit, so
		// text goes in points to a printer and in pixels to a preview bitmap.
		private float SetTextUnit() {
			_graphics.PageUnit = _preview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
			return _preview ? _graphics.DpiX / 25.4f : 72 / 25.4f;
		}

		// It also sizes fonts at 96 dpi: a font given in pixels keeps its points on a printer.
		private Font TextFont(Font font) {
			return _preview ? font : new Font(font.FontFamily, font.SizeInPoints, font.Style, GraphicsUnit.Pixel);
		}
    }
}
