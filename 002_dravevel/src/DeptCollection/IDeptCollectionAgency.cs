/*
 * This is the agency contract: a display name and a send operation that returns the outcome.
 */
namespace dravevel.DeptCollection
{
	public interface IDeptCollectionAgency
	{
		string Name { get; }
		DeptCollectorReturnValue Send(DsDeptCollectionParameters parameters);
	}
}
