/*
 * EKirje invoice contract that receives its data as one sales order dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IEKirjeInvoice {
		void SetData(DsSalesOrder salesOrder);
	}
}
