/*
 * Configures an invoice layout whose constructor clears the text and code fields and turns on bank
 * transfer and barcode printing.
 */
using Seldanor.Whipper.Reports;


namespace dravevel
{
	public class BankTransferVersatile: AbstractInvoiceVersatile{
			
		public BankTransferVersatile() : base(){
		

			_textItemBase = "";
			
			_descriptionCode = "";
			_privilegeCode = "";

			
			_isActive = true;
			
			
			InitializeFonts();

			_footerHeight = 15f;

			PrintBankTransfer = true;
			PrintBarcode = true;
			
		}
				
	}
}
