using Seldanor.Whipper.Reports;

namespace dravevel
{
	/// <summary>
    /// Laskupohja jossa on pankkisiirto-osa ja siinä viivakoodi
	/// </summary>
	public class BankTransferWithBarcode : AbstractInvoice
	{
        /// <summary>
        /// Laskun tietoryhmän yleisiä arvoja
        /// </summary>
        public BankTransferWithBarcode() : base()
		{
            // Both slip flags are turned on below, so the invoice prints the bank transfer part
            // with its barcode.
            _textItemBase = "";
            _privilegeCode = "";
            _descriptionCode = "";
            _isActive = true;
            InitializeFonts();
            _footerHeight = 15;
            UsePricesWithVat = false;

            this.PrintBankTransfer = true;
            this.PrintBarcode = true;
		}
	}
}
