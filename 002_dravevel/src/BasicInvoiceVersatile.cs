/*
 * Constructs an invoice layout that starts active, with empty codes, a footer height of 25 and no
 * bank transfer or barcode printing.
 */
namespace dravevel {
  public class BasicInvoiceVersatile : AbstractInvoiceVersatile {
    public BasicInvoiceVersatile() {
      _textItemBase = "";
      _descriptionCode = "";
      _privilegeCode = "";
      _isActive = true;
      InitializeFonts();
      _footerHeight = 25;
      PrintBankTransfer = false; PrintBarcode = false;
    }
  }
}
