/*
 * An empty class that declares no items and no collection members.
 */
namespace Seldanor.Whipper.Bl
{
	public class PluginParameterCollection
	{
	}
}
