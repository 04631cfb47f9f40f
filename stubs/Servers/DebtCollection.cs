// Stand-in for the debt-collection agencies Lindorff and Kreditia: each takes a case as a UTF-8 URL-encoded form POST
// and keeps each case it accepts as key=value lines in data/lindorff or data/kreditia.
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace Servers
{
	static class DebtCollection
	{
		public static string Lindorff(NameValueCollection form)
		{
			if (form["Username"] != Program.Config["lindorffUsername"])
				return "Tuntematon käyttäjätunnus.";
			return Keep("lindorff", form, "BuyerName", "BuyerAddress", "BuyerPostCode", "BuyerCity", "InvoiceNo", "Amount", "DueDate") ?? "OK";
		}

		public static string Kreditia(NameValueCollection form)
		{
			if (form["user"] != Program.Config["kreditiaUsername"] || form["pwd"] != Program.Config["kreditiaPassword"])
				return "Virheellinen käyttäjätunnus tai salasana.";
			return Keep("kreditia", form, "toimeksiantaja_nimi", "nimi", "jakeluosoite", "postitoimipaikka", "laskunro", "pääoma", "eräpäivä", "peruste") ?? "Toimeksianto tallennettu.";
		}

		/// <summary>Keeps the case and returns null, or returns the first needed field that is empty.</summary>
		static string Keep(string agency, NameValueCollection form, params string[] needed)
		{
			foreach (string key in needed)
				if (string.IsNullOrEmpty(form[key]))
					return "Pakollinen tieto puuttuu: " + key;
			StringBuilder text = new StringBuilder();
			foreach (string key in form)
				text.Append(key + "=" + form[key] + "\n");
			File.WriteAllText(Program.NewFile(agency, ".txt"), text.ToString());
			return null;
		}
	}
}
