namespace dravevel
{
	/// <summary>The Finvoice advert: the help form's window with a title and text of its own.</summary>
	public class FinvoiceAdvertForm : HelpForm
	{
		public FinvoiceAdvertForm()
		{
			this.Text = "Finvoice-verkkolasku";
			this.txtText.Text = "Finvoice on pankkien verkkolaskumuoto. Verkkolasku kulkee sähköisesti suoraan vastaanottajan verkkopankkiin tai taloushallinnon järjestelmään: ei tulostusta, kirjekuoria eikä postimaksuja.\r\n\r\nDraveVel lähettää laskun Finvoice-verkkolaskuna välityspalvelun kautta. Tarvitset asiakkaan verkkolaskuosoitteen ja välittäjätunnuksen (asiakastiedot) sekä palvelun käyttäjätunnuksen (asetukset).";
		}
	}
}
