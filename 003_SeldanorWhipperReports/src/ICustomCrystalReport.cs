/*
 * Same members as the common report contract, except that Create returns an untyped object which
 * callers must cast.
 */
using Seldanor.Whipper.Bl;
using System.Windows.Forms;


namespace Seldanor.Whipper.Reports 
{
	public interface ICustomCrystalReport : IReport {
		IReportParameterProvider ReportParameterProvider { get; set; }
		Shortcut Shortcut { get; }
		string[] GroupHierarchy { get; }

        object Create();
	}
}
