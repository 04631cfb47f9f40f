/*
 * Carries the outcome of a send to a collection agency: a failure flag and its error message.
 */
namespace dravevel.DeptCollection
{
	public class DeptCollectorReturnValue
	{
		public string ErrorMessage { get; set; }
		public bool Failed { get; set; }
	}
}
