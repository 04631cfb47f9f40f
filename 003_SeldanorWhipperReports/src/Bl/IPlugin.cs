/*
 * A plugin exposes read-only codes and an active flag, plus a settable provider and user.
 */
namespace Seldanor.Whipper.Bl
{
	public interface IPlugin
	{
		string PrivilegeCode { get; }
		string DescriptionCode { get; }
		bool IsActive { get; }
		BlProvider BlProvider { get; set; }
		User User { get; set; }
	}
}
