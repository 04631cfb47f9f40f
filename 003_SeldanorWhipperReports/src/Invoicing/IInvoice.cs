/*
 * Invoice printout contract that takes a sales order dataset as its data.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IInvoice {
		void SetData(DsSalesOrder salesOrders);
	}
}
