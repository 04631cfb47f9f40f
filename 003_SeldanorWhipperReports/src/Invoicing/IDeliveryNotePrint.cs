/*
 * Delivery note printout contract that is fed one delivery note dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface IDeliveryNotePrint {
		void SetData(DsDeliveryNote deliveryNote);
	}
}
