// Stand-in for the upgrade check: takes the form POST ret, product, version and licenseno, answers in UTF-7 whether
// a newer version than the one posted is out, and logs each check in data/upgrade.log.
using System;
using System.IO;
using System.Text;
using System.Web;

namespace Servers
{
	static class Upgrade
	{
		public static byte[] Check(string body)
		{
			Directory.CreateDirectory(Program.Data);
			File.AppendAllText(Path.Combine(Program.Data, "upgrade.log"), body + "\n");
			string version = HttpUtility.ParseQueryString(body)["version"] ?? "";
			string latest = Program.Config["latestVersion"];
			Version posted;
			string answer;
			// The form posts the version unencoded: a "+" of "2.9.3+abc" arrives as a space.
			if (!Version.TryParse(version.Split(' ')[0], out posted))
				answer = "Tuntematon versio: " + version;
			else if (posted < new Version(latest))
				answer = "Uusi versio " + latest + " on saatavilla.";
			else
				answer = "Käytössäsi on uusin versio.";
			return Encoding.UTF7.GetBytes(answer);
		}
	}
}
