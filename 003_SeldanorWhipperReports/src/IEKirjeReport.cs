/*
 * Plugin contract for reports that take a language code and an untyped data object.
 */
using Seldanor.Whipper.Bl;

namespace Seldanor.Whipper.Reports 
{
	public interface IEKirjeReport : IPlugin {
		string LanguageCode { get; set; }
		void SetData(object data);
	}
}
