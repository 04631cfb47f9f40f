/*
 * An empty class; IPlugin and TextItems hold references to it.
 */
namespace Seldanor.Whipper.Bl
{
	public class BlProvider
	{
	}
}
