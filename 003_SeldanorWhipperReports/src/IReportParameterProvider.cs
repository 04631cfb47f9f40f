/*
 * An empty interface, so implementing it requires no members.
 */
namespace Seldanor.Whipper.Reports
{
	public interface IReportParameterProvider
	{
	}
}
