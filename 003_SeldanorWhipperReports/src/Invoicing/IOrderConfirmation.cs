/*
 * Order confirmation contract that receives its sales orders as one dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IOrderConfirmation {
		void SetData(DsSalesOrder salesOrders);
	}
}
