/*
 * An empty class that declares no fields, properties or methods.
 */
namespace Seldanor.Whipper.Bl
{
	public class PluginParameter
	{
	}
}
