/*
 * Sets up the base invoice with empty text and code prefixes, a 25-unit footer, prices without VAT
 * and no bank transfer or barcode.
 */
using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
	/// DraveVel Laskuraportin layout
	/// </summary>
	public class BasicInvoice: AbstractInvoice
	{
		public BasicInvoice()
		{
			_textItemBase = "";
			_descriptionCode = "";
			_privilegeCode = "";

			_isActive = true;
			InitializeFonts();

			_footerHeight = 25f;
			UsePricesWithVat = false;
			PrintBankTransfer = false;
			PrintBarcode = false;
		}
	}
}
