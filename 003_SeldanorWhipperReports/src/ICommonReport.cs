/*
 * Report plugin contract that takes a parameter provider, exposes a shortcut and group path, and
 * builds a PrintableDocument.
 */
using System.Windows.Forms;

namespace Seldanor.Whipper.Reports 
{
	public interface ICommonReport : IReport {
		IReportParameterProvider ReportParameterProvider { get; set; }
		Shortcut Shortcut { get; }
		string[] GroupHierarchy { get; }
		
		PrintableDocument Create();
	}
}
