using System.Drawing;
using System.Drawing.Printing;

namespace Seldanor.Whipper.Reports
{
	/// <summary>
	/// A document drawn page by page through IGraphics. Every print first runs the document once
	/// on a throwaway Graphics to count its pages, so TotalPages is known on page 1.
	/// </summary>
	public class PrintableDocument
	{
		private int _currentPage;
		private int _totalPages;

		protected int CurrentPage
		{
			get { return _currentPage; }
		}

		protected internal int TotalPages
		{
			get { return _totalPages; }
		}

		protected virtual void BeginPrint()
		{
		}

		protected virtual void DrawPage(IGraphics graphics, ref bool hasMorePages)
		{
		}

		protected virtual void EndPrint()
		{
		}

		public void PrintToPrinter(string printerName, int copies)
		{
			PrintDocument document = CreatePrintDocument(false);
			document.PrinterSettings.PrinterName = printerName;
			document.PrinterSettings.Copies = (short)copies;
			document.Print();
		}

		/// <summary>
		/// In preview the hard-margin offset is not taken.
		/// </summary>
		internal PrintDocument CreatePrintDocument(bool preview)
		{
			PrintDocument document = new PrintDocument();
			document.BeginPrint += delegate
			{
				CountPages();
				_currentPage = 0;
				BeginPrint();
			};
			document.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				bool hasMorePages = false;
				_currentPage++;
				DrawPage(new PrinterGraphics(e, preview), ref hasMorePages);
				e.HasMorePages = hasMorePages;
			};
			document.EndPrint += delegate
			{
				EndPrint();
			};
			return document;
		}

		/// <summary>
		/// Draws every page through the IGraphics that nextPage returns for it, e.g. a PDF page.
		/// </summary>
		public void Render(System.Func<IGraphics> nextPage)
		{
			CountPages();
			RunPages(nextPage);
		}

		private void CountPages()
		{
			_totalPages = 0;
			using(Bitmap bitmap = new Bitmap(1, 1))
			using(Graphics graphics = Graphics.FromImage(bitmap))
			{
				RunPages(delegate { return new PrinterGraphics(new PrintPageEventArgs(graphics, Rectangle.Empty, Rectangle.Empty, null), true); });
			}
			_totalPages = _currentPage;
		}

		private void RunPages(System.Func<IGraphics> nextPage)
		{
			_currentPage = 0;
			BeginPrint();
			bool hasMorePages = true;
			while(hasMorePages)
			{
				hasMorePages = false;
				_currentPage++;
				DrawPage(nextPage(), ref hasMorePages);
			}
			EndPrint();
		}
	}
}
