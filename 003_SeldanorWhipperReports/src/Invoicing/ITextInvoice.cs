/*
 * Produces an invoice as a string from a sales order dataset.
 */
using Seldanor.Whipper.Bl.Invoicing;

namespace Seldanor.Whipper.Reports.Invoicing 
{
	public interface ITextInvoice {
		string GetText(DsSalesOrder salesOrder);
	}
}
