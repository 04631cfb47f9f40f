/*
 * EKirje request-to-pay contract that takes a whole DsRequestToPay dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IEKirjeRequestToPay {
		void SetData(DsRequestToPay requestToPay);
	}
}
