// Stand-in for the Calrevio broker: the SOAP 1.1 SendDocument(documentType, DataSet) service that takes iPost letters
// and Finvoice e-invoices. It keeps each document it accepts as XML in data/calrevio.
using System.Data;
using System.Xml;

namespace Servers
{
	static class Calrevio
	{
		public static byte[] SendDocument(XmlElement call)
		{
			string type = call["documentType", Program.Ns].InnerText;
			XmlElement document = call["document", Program.Ns];
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(new XmlNodeReader(document.SelectSingleNode("*[local-name()='schema']")));
			ds.ReadXml(new XmlNodeReader(document.SelectSingleNode("*[local-name()='diffgram']")), XmlReadMode.DiffGram);
			string answer = Check(type, ds);
			if (answer == "OK")
				ds.WriteXml(Program.NewFile("calrevio", "-" + type + ".xml"));
			DataSet result = new DataSet("Result");
			result.Tables.Add("Result").Columns.Add("Description");
			result.Tables[0].Rows.Add(answer);
			return Program.Reply("SendDocument", w => { result.WriteXmlSchema(w); result.WriteXml(w, XmlWriteMode.DiffGram); });
		}

		static string Check(string type, DataSet ds)
		{
			if (!Has(ds, "SenderParty") || !Program.Config["calrevioAgreementCode"].Equals(ds.Tables["SenderParty"].Rows[0]["AgreementCode"])
				|| !Program.Config["calrevioPassword"].Equals(ds.Tables["SenderParty"].Rows[0]["Password"]))
				return "Virheellinen sopimustunnus tai salasana.";
			string main = type.EndsWith("RequestToPay") ? "RequestToPay" : "Invoice";
			if (!Has(ds, main) || !Has(ds, "ContentDetails"))
				return "Asiakirjasta puuttuu " + (Has(ds, main) ? "ContentDetails" : main) + ".";
			return "OK";
		}

		static bool Has(DataSet ds, string table)
		{
			return ds.Tables[table] != null && ds.Tables[table].Rows.Count > 0;
		}
	}
}
