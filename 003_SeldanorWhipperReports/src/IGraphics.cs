/*
 * Device-neutral drawing contract for reports. It defines alignment, line style and line weight
 * enums, and methods to measure text height and to draw text boxes, lines, images and rectangles.
 * Several enum members are aliases with equal values. For example, Dotted equals Dots and Bold
 * equals Thick, so an implementation cannot tell them apart once they are passed in.
 */
using System.Drawing;

namespace Seldanor.Whipper.Reports {
	public enum HAlign {
		Left,
		Center,
		Right
	}

	public enum VAlign {
		Top,
		Middle,
		Bottom,
		/// <summary>
		/// Center has the same value as Middle, so any case written for Middle also handles Center.
		/// </summary>
		Center = Middle
	}

	public enum LineStyle {
		Solid, 
		Dash,
		Dots,
		Dotted = Dots,
		Single = Solid,
		Continuous = Solid,
		Normal = Solid
	}

	public enum LineWeight {
		HairLine,
		VeryThin,
		Thin,
		Normal,
		Thick,
		ExtraThick,
		Hairline = HairLine,
		Hair = HairLine,
		Light = VeryThin,
		Plain = Thin,
		Medium = Normal,
		Bold = Thick,
		Double = ExtraThick
	}

	/// <summary>
	/// IGraphics interface.
	/// </summary>
	public interface IGraphics {
        float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width);
		void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect);
		void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2);
		void DrawImage(Image image, RectangleF rect);
		void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect);
		void FillRectangle(Color fillColor, RectangleF rect);
	}
}
