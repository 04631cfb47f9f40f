/*
 * Label document whose labels are plain strings. Count is the length of the item array, and
 * DrawLabel prints the item at the given index in black, in a text box filling the label cell.
 * Font and alignment come from the defaults in the first Label row, and each one falls back when
 * its column is null.
 */
using System.Drawing;

namespace Seldanor.Whipper.Reports {
	public class TextLabelDocument : LabelDocument {
        /// <summary>
        /// Starts as an empty array, so Count is 0 until Items is assigned.
        /// </summary>
        protected string[] _items = new string[0];

        #region Public properties

        public string[] Items {
            get { return _items; }
            set { _items = value; }
        }
        public override int Count {
            get { 
                return _items.Length; 
            }
        }

        #endregion
	

        public TextLabelDocument() {
        }
	

        #region Public methods

		public override void DrawLabel(IGraphics graphics, int index, float x, float y, float width, float height) {
			// Defaults
			string defaultFont			= Label.Label[0].IsDefaultFontNull() ? "Arial" : Label.Label[0].DefaultFont;
			int defaultFontSize			= Label.Label[0].IsDefaultFontSizeNull() ? 10 : Label.Label[0].DefaultFontSize;
			bool defaultFontIsBold		= Label.Label[0].IsDefaultFontIsBoldNull() ? false : Label.Label[0].DefaultFontIsBold;
			bool defaultFontIsItalic	= Label.Label[0].IsDefaultFontIsItalicNull() ? false : Label.Label[0].DefaultFontIsItalic;
			string defaultXAlign 		= Label.Label[0].IsDefaultXAlignNull() ? "" : Label.Label[0].DefaultXAlign;
			string defaultYAlign 		= Label.Label[0].IsDefaultYAlignNull() ? "" : Label.Label[0].DefaultYAlign;

			FontStyle fontStyle 		= FontStyle.Regular;
			HAlign hAlign				= HAlign.Left;
			VAlign vAlign				= VAlign.Middle;

			// Bold and italic combine; with neither flag set the style stays Regular.
			if(defaultFontIsBold && !defaultFontIsItalic) {
				fontStyle = FontStyle.Bold;
			} else if(!defaultFontIsBold && defaultFontIsItalic) {
				fontStyle = FontStyle.Italic;
			} else if(defaultFontIsBold && defaultFontIsItalic) {
				fontStyle = FontStyle.Bold | FontStyle.Italic;
			}

			// Alignment text is matched to the lowercased enum names, so "RIGHT" selects Right.
			// Empty or unmatched text keeps Left horizontally and Middle vertically.
			if(defaultXAlign.ToLower().Equals(HAlign.Left.ToString().ToLower())) {
				hAlign = HAlign.Left;
			} else if(defaultXAlign.ToLower().Equals(HAlign.Center.ToString().ToLower())) {
				hAlign = HAlign.Center;
			} else if(defaultXAlign.ToLower().Equals(HAlign.Right.ToString().ToLower())) {
				hAlign = HAlign.Right;
			}

			if(defaultYAlign.ToLower().Equals(VAlign.Top.ToString().ToLower())) {
				vAlign = VAlign.Top;
			} else if(defaultYAlign.ToLower().Equals(VAlign.Middle.ToString().ToLower())) {
				vAlign = VAlign.Middle;
			} else if(defaultYAlign.ToLower().Equals(VAlign.Bottom.ToString().ToLower())) {
				vAlign = VAlign.Bottom;
			}

			// The size is in points, the Font constructor's default unit; for example, the
			// fallback gives 10 pt Arial.
			Font font = new Font(defaultFont, defaultFontSize, fontStyle);
			// The index must be below Count, or the array access throws.
			graphics.DrawTextBox(_items[index], font, Color.Black, hAlign, vAlign, new RectangleF(x, y, width, height));
			font.Dispose();
		}
        #endregion
    }
}
