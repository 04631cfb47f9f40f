/*
 * An empty class; IPlugin and TextItems refer to it through properties.
 */
namespace Seldanor.Whipper.Bl
{
	public class User
	{
	}
}
