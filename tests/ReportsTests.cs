/*
 * Exercises the report framework beneath the program's reports: page counting in
 * PrintableDocument, PrinterGraphics' handling of hard margins and text placement,
 * TextLabelDocument's layout of labels on sheets, and two members of EKirjeReport. Recorders
 * capture drawn text as strings for comparison. Preview shows a PreviewForm2 for a document and
 * pumps messages once before disposing it. Page draws through PrinterGraphics onto a bitmap so
 * that pixels can be checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Seldanor.Whipper.Bl;
using Seldanor.Whipper.Reports;
using Xunit;

namespace DraveVel.Tests
{
	public class ReportsTests
	{
		// Seven rows, three to a page, each page headed "n(N)" as the app's reports do.
		class RowsReport : PrintableDocument
		{
			/// <summary>
			/// Cleared in BeginPrint, so each print or preview pass starts with an empty list.
			/// </summary>
			public List<string> Drawn = new List<string>();
			private int _row;

			protected override void BeginPrint()
			{
				Drawn.Clear();
				_row = 0;
			}

			protected override void DrawPage(IGraphics graphics, ref bool hasMorePages)
			{
				// TotalPages is already 3 on the first page, so pages are counted before drawing.
				// 7 rows at 3 per page split as 3, 3 and 1.
				Draw(graphics, CurrentPage + "(" + TotalPages + ")");
				for(int i = 0; i < 3 && _row < 7; i++, _row++)
				{
					Draw(graphics, "row" + _row);
				}
				// Becomes false once _row reaches 7, which ends the pass.
				hasMorePages = _row < 7;
			}

			private void Draw(IGraphics graphics, string text)
			{
				Drawn.Add(text);
				// Y grows with Drawn.Count, so successive texts do not overlap.
				graphics.DrawTextBox(text, SystemFonts.DefaultFont, Color.Black, HAlign.Left, VAlign.Top, new RectangleF(20, 10 * Drawn.Count, 100, 10));
			}
		}

		class Recorder : IGraphics
		{
			public List<string> Texts = new List<string>();
			public string Page;

			public float MeasureTextBoxHeight(string text, Font font, HAlign hAlign, float width) { return 0; }
			public void DrawTextBox(string text, Font font, Color color, HAlign hAlign, VAlign vAlign, RectangleF rect)
			{
				// Invariant formatting writes decimals with ".", as in "4.5", whatever the current
				// culture.
				Texts.Add(FormattableString.Invariant($"{Page} {text} {hAlign} {vAlign} {rect.X},{rect.Y},{rect.Width},{rect.Height}"));
			}
			public void DrawLine(LineStyle lineStyle, LineWeight lineWeight, Color color, float x1, float y1, float x2, float y2) { }
			public void DrawImage(Image image, RectangleF rect) { }
			public void DrawRectangle(LineStyle lineStyle, LineWeight lineWeight, Color lineColor, RectangleF rect) { }
			public void FillRectangle(Color fillColor, RectangleF rect) { }
		}

		class Labels : TextLabelDocument
		{
			public Recorder Recorder = new Recorder();

			protected override void BeginPrint()
			{
				base.BeginPrint();
				Recorder.Texts.Clear();
			}

			public override void DrawLabel(IGraphics graphics, int index, float x, float y, float width, float height)
			{
				// The page tag is set first, and the base draws into Recorder instead of the given
				// graphics.
				Recorder.Page = CurrentPage + "/" + TotalPages;
				base.DrawLabel(Recorder, index, x, y, width, height);
			}
		}

		class Letter : EKirjeReport
		{
			/// <summary>
			/// Exposes the protected TextItems so the test can inspect it.
			/// </summary>
			public TextItems Texts
			{
				get { return TextItems; }
			}
		}

		static void Preview(PrintableDocument document)
		{
			// Mono's preview asks the default printer for the page and hangs on a message box without one.
			Assert.True(new PrinterSettings().IsValid, "no CUPS printer");
			using(PreviewForm2 form = new PreviewForm2 { Document = document })
			{
				form.Show();
				// Gives the shown form one pass over its pending messages before the using block
				// disposes it; the asserts rely on rendering having happened by then.
				Application.DoEvents();
			}
		}

		[Fact]
		public void PrintableDocumentCountsPagesThenPrintsAndPreviews()
		{
			RowsReport report = new RowsReport();
			Assert.True(new PrinterSettings { PrinterName = "PDF" }.IsValid, "no CUPS printer PDF");
			// Prints one copy to the "PDF" printer, which must exist.
			report.PrintToPrinter("PDF", 1);
			Assert.Equal("1(3) row0 row1 row2 2(3) row3 row4 row5 3(3) row6", string.Join(" ", report.Drawn));

			report.Drawn.Clear();
			Preview(report);
			Assert.Equal("1(3) row0 row1 row2 2(3) row3 row4 row5 3(3) row6", string.Join(" ", report.Drawn));
		}

		// Draws through PrinterGraphics on a 96 dpi bitmap, for a printer with 25.4 mm hard margins.
		static Bitmap Page(bool preview, Action<IGraphics> draw)
		{
			PageSettings settings = new PageSettings();
			// PageSettings hard margins are in hundredths of an inch, so 100 is one inch, 25.4 mm;
			// the fields are private and set by reflection.
			typeof(PageSettings).GetField("hardMarginX", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, 100f);
			typeof(PageSettings).GetField("hardMarginY", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, 100f);
			// 200 px at 96 dpi is about 52.9 mm square.
			Bitmap bitmap = new Bitmap(200, 200);
			using(Graphics graphics = Graphics.FromImage(bitmap))
			{
				draw(new PrinterGraphics(new PrintPageEventArgs(graphics, Rectangle.Empty, Rectangle.Empty, settings), preview));
			}
			return bitmap;
		}

		static bool Ink(Bitmap page, float x, float y)
		{
			// Converts mm to pixels at 96 dpi, e.g. 10 mm becomes 37 px.
			return page.GetPixel((int)(x * 96 / 25.4f), (int)(y * 96 / 25.4f)).A != 0;
		}

		[Fact]
		public void HardMarginsShiftOnlyPrintedPages()
		{
			// The square spans 30..40 mm. When printed it moves back by 25.4 mm to about 4.6..14.6
			// mm, so 10 mm has ink and 35 mm does not; the preview leaves it at 30..40 mm.
			Action<IGraphics> square = g => g.FillRectangle(Color.Black, new RectangleF(30, 30, 10, 10));
			Assert.True(Ink(Page(false, square), 10, 10));
			Assert.False(Ink(Page(false, square), 35, 35));
			Assert.True(Ink(Page(true, square), 35, 35));
		}

		[Fact]
		public void PreviewTextLandsInItsBox()
		{
			Bitmap page = Page(true, g => g.DrawTextBox("MMMM", new Font("Arial", 20), Color.Black, HAlign.Center, VAlign.Middle, new RectangleF(10, 10, 40, 20)));
			int inside = 0, outside = 0;
			for(int x = 0; x < page.Width; x++)
			{
				for(int y = 0; y < page.Height; y++)
				{
					if(page.GetPixel(x, y).A != 0)
					{
						// The box 10..50 x 10..30 mm is about 37.8..189 x 37.8..113.4 px.
						bool inBox = x > 10 * 96 / 25.4f && x < 50 * 96 / 25.4f && y > 10 * 96 / 25.4f && y < 30 * 96 / 25.4f;
						inside += inBox ? 1 : 0;
						outside += inBox ? 0 : 1;
					}
				}
			}
			// Over 100 inked pixels lie inside the box and none outside it.
			Assert.True(inside > 100);
			Assert.Equal(0, outside);
		}

		[Fact]
		public void TextLabelDocumentLaysItemsOnSheets()
		{
			Labels labels = new Labels();
			string[] items = new string[25];
			for(int i = 0; i < items.Length; i++)
			{
				items[i] = "L" + i;
			}
			labels.Items = items;
			// Lower-case "right" still comes out as Right, so the alignment names are read without
			// regard to case.
			labels.Label.Label[0].DefaultXAlign = "right";
			labels.Label.Label[0].DefaultYAlign = "Top";
			Preview(labels);

			Assert.Equal(25, labels.Recorder.Texts.Count);
			// Labels are 70 x 36 with three columns starting at Y 4.5. Index 4 is column 4 mod 3 =
			// 1, so X is 70, and row 4 / 3 = 1, so Y is 40.5. L24 opens page 2, which gives 24
			// labels per sheet.
			Assert.Equal("1/2 L0 Right Top 0,4.5,70,36", labels.Recorder.Texts[0]);
			Assert.Equal("1/2 L4 Right Top 70,40.5,70,36", labels.Recorder.Texts[4]);
			Assert.Equal("2/2 L24 Right Top 0,4.5,70,36", labels.Recorder.Texts[24]);
		}

		[Fact]
		public void EKirjeTextItemsFollowLanguageProviderAndUser()
		{
			// TextItems must be the same instance throughout, with language, provider and user
			// following later changes to the letter.
			Letter letter = new Letter { LanguageCode = "FI", BlProvider = new BlProvider(), User = new User() };
			TextItems texts = letter.Texts;
			Assert.Equal("FI", texts.LanguageCode);
			Assert.Same(letter.BlProvider, texts.BlProvider);
			Assert.Same(letter.User, texts.User);

			letter.LanguageCode = "SV";
			letter.BlProvider = new BlProvider();
			letter.User = new User();
			Assert.Same(texts, letter.Texts);
			Assert.Equal("SV", texts.LanguageCode);
			Assert.Same(letter.BlProvider, texts.BlProvider);
			Assert.Same(letter.User, texts.User);
		}

		[Theory]
		[InlineData("uk", "GB")]
		[InlineData("EL", "GR")]
		[InlineData("de", "DE")]
		[InlineData("XY", "XX")]
		public void ConvertCountryCode(string code, string expected)
		{
			// Maps uk to GB and EL to GR, upper-cases other known codes such as de, and turns an
			// unknown code into XX.
			Assert.Equal(expected, new Letter().ConvertCountryCode(code));
		}
	}
}
