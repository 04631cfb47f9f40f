/*
 * Base report plugin contract: a settable language code and an untyped data input.
 */
using Seldanor.Whipper.Bl;

namespace Seldanor.Whipper.Reports 
{
	public interface IReport : IPlugin {
		string LanguageCode { get; set; }
		void SetData(object data);
	}
}
