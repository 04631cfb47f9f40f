/*
 * Draws report output into a PdfSharpCore document held in memory. Each NewPage call disposes the
 * previous page's surface, adds an A4 page and scales it to millimetres, and every drawing method
 * then works on that current page. NewPage must therefore come before any drawing, and ToArray,
 * which closes the last page and saves all pages to bytes, comes last. Fonts and pens are rebuilt
 * from System.Drawing values on each call, and text is wrapped by GetLines.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
	/// IGraphics that writes A4 PDF pages in millimetres, like PrinterGraphics. Give NewPage to
	/// PrintableDocument.Render and read the file from ToArray.
	/// </summary>
	public class PdfGraphics : IGraphics
	{
		private static PdfSharpCore.Utils.FontResolver _fonts = new PdfSharpCore.Utils.FontResolver();
		private PdfDocument _document = new PdfDocument();
		private XGraphics _graphics;

		public IGraphics NewPage()
		{
			if (_graphics != null)
			{
				_graphics.Dispose();
			}
			PdfPage page = _document.AddPage();
			page.Size = PdfSharpCore.PageSize.A4;
			_graphics = XGraphics.FromPdfPage(page);
			// 72 points per inch divided by 25.4 mm per inch makes one unit about 2.835 points, so
			// the 210 mm A4 width is 210 units.
			_graphics.ScaleTransform(72 / 25.4);
			return this;
		}

		public byte[] ToArray()
		{
			if (_graphics != null)
			{
				_graphics.Dispose();
				_graphics = null;
			}
			MemoryStream ms = new MemoryStream();
			_document.Save(ms, false);
			return ms.ToArray();
		}

		// Font sizes are points; the page unit is a millimetre. A font that is not installed
		// (Arial on Linux) is drawn with DejaVu Sans.
		private XFont GetFont(Font font)
		{
			_fonts.NullIfFontNotFound = true;
			string name = _fonts.ResolveTypeface(font.Name, font.Bold, font.Italic) != null ? font.Name : "DejaVu Sans";
			// Points become millimetres to undo the page scale: 10 pt gives 10 × 25.4 / 72 ≈ 3.53
			// units, which is drawn as 10 pt again. The style is cast by number, so each flag maps
			// to the XFontStyle flag with the same value.
			return new XFont(name, font.SizeInPoints * 25.4 / 72, (XFontStyle)(int)font.Style);
		}

		private XColor GetColor(Color color)
		{
			return XColor.FromArgb(color.A, color.R, color.G, color.B);
		}

		private XPen GetPen(LineStyle lineStyle, LineWeight lineWeight, Color color)
		{
			// Widths are in millimetres and indexed by the numeric LineWeight value: 2 gives 0.25
			// mm, and a value past the table gives 1 mm.
			double[] widths = { 0.08, 0.13, 0.25, 0.50, 0.75, 1.00 };
			XPen pen = new XPen(GetColor(color), (int)lineWeight < widths.Length ? widths[(int)lineWeight] : 1);
			if (lineStyle == LineStyle.Dash)
			{
				pen.DashStyle = XDashStyle.Dash;
			}
			else if (lineStyle == LineStyle.Dots)
			{
				pen.DashStyle = XDashStyle.Dot;
			}
			return pen;
		}

		// Breaks the text at line feeds and, when width > 0, between words.
		private ArrayList GetLines(string text, XFont xfont, float width)
		{
			ArrayList lines = new ArrayList();
			// Carriage returns are dropped so that CRLF and LF both break a line, and null or
			// empty text still yields one empty line.
			foreach (string paragraph in (text == null ? "" : text).Replace("\r", "").Split('\n'))
			{
				string line = "";
				foreach (string word in paragraph.Split(' '))
				{
					string candidate = line.Length == 0 ? word : line + " " + word;
					// A word wraps only when the line already has text, so a word wider than width
					// stays whole on its own line. Example: if "a b" fits and "a b c" does not,
					// the lines are "a b" and "c".
					if (width > 0 && line.Length > 0 && _graphics.MeasureString(candidate, xfont).Width > width)
					{
						lines.Add(line);
						line = word;
					}
					else
					{
						line = candidate;
					}
				}
				lines.Add(line);
			}
			return lines;
		}

		#region IGraphics Members

		public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width)
		{
			XFont xfont = GetFont(font);
			// The height is the line count times the font line height: 3 lines of 4.2 mm give 12.6
			// mm. hAlign does not affect it.
			return (float)(GetLines(text, xfont, (int)width).Count * xfont.GetHeight());
		}

		public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect)
		{
			XFont xfont = GetFont(font);
			ArrayList lines = GetLines(text, xfont, rect.Width);
			double lineHeight = xfont.GetHeight();
			double y = rect.Y;
			if (vAlign == VAlign.Middle)
			{
				// When the lines are taller than the box, this offset is negative and the clip
				// cuts text off at both ends.
				y += (rect.Height - lines.Count * lineHeight) / 2;
			}
			else if (vAlign == VAlign.Bottom)
			{
				y += rect.Height - lines.Count * lineHeight;
			}
			// The state is saved so that Restore removes the clip and later drawing is not limited
			// by it.
			XGraphicsState state = _graphics.Save();
			if (rect.Width > 0 && rect.Height > 0)
			{
				_graphics.IntersectClip(new XRect(rect.X, rect.Y, rect.Width, rect.Height));
			}
			XSolidBrush brush = new XSolidBrush(GetColor(color));
			foreach (string line in lines)
			{
				double x = rect.X;
				if (hAlign != HAlign.Left)
				{
					double free = rect.Width - _graphics.MeasureString(line, xfont).Width;
					x += hAlign == HAlign.Center ? free / 2 : free;
				}
				_graphics.DrawString(line, xfont, brush, x, y, XStringFormats.TopLeft);
				y += lineHeight;
			}
			_graphics.Restore(state);
		}

		public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2)
		{
			_graphics.DrawLine(GetPen(lineStyle, lineWeight, color), x1, y1, x2, y2);
		}

		public void DrawImage(Image image, RectangleF rect)
		{
			MemoryStream ms = new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			byte[] png = ms.ToArray();
			_graphics.DrawImage(XImage.FromStream(() => new MemoryStream(png)), rect.X, rect.Y, rect.Width, rect.Height);
		}

		public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect)
		{
			_graphics.DrawRectangle(GetPen(lineStyle, lineWeight, lineColor), rect.X, rect.Y, rect.Width, rect.Height);
		}

		public void FillRectangle(Color fillColor, RectangleF rect)
		{
			_graphics.DrawRectangle(new XSolidBrush(GetColor(fillColor)), rect.X, rect.Y, rect.Width, rect.Height);
		}

		#endregion
	}
}
