/*
 * Request-to-pay printout contract that is fed a single row, not the whole dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IRequestToPayPrint {
		void SetData(DsRequestToPay.RequestToPayRow requestToPay);
	}
}
