using System.Drawing.Printing;

namespace Seldanor.Whipper.Reports
{
	/// <summary>
	/// The printer's hard margins in millimetres (PageSettings gives hundredths of an inch).
	/// </summary>
	public class PrinterBounds
	{
		public float HardMarginLeft { get; }
		public float HardMarginTop { get; }

		public PrinterBounds(PrintPageEventArgs e)
		{
			HardMarginLeft = e.PageSettings.HardMarginX * 0.254f;
			HardMarginTop = e.PageSettings.HardMarginY * 0.254f;
		}
	}
}
