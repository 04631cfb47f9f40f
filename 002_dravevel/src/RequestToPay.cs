/*
 * Reminder report that sets its base fields and fonts, then turns off both the bank-transfer slip
 * and the barcode.
 */
namespace dravevel
{
	/// <summary>
	/// Maksukehotus ilman tilisiirtolomaketta.
	/// </summary>
	public class RequestToPay : AbstractRequestToPay
	{
		public RequestToPay()
		{
			_textItemBase = "";
			_descriptionCode = "";
			_privilegeCode = "";
			_isActive = true;
			InitializeFonts();
			_footerHeight = 15;

			PrintBankTransfer = false;
			PrintBarcode = false;
		}
	}
}
