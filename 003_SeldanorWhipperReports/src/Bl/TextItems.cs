/*
 * Holds a provider, a language code and a user as plain settable properties.
 */
namespace Seldanor.Whipper.Bl
{
	public class TextItems
	{
		public BlProvider BlProvider { get; set; }
		public string LanguageCode { get; set; }
		public User User { get; set; }
	}
}
