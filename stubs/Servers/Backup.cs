// Stand-in for the backup service: SOAP 1.1 UploadBackup(username, password, content) and GetLatestBackup(username,
// password). It keeps each upload in data/backup/<user>.
using System;
using System.IO;
using System.Xml;

namespace Servers
{
	static class Backup
	{
		public static byte[] Handle(XmlElement call)
		{
			string user = call["username", Program.Ns].InnerText;
			bool ok = user == Program.Config["backupUsername"] && call["password", Program.Ns].InnerText == Program.Config["backupPassword"];
			string folder = Path.Combine("backup", user);
			if (call.LocalName == "UploadBackup")
			{
				if (ok)
					File.WriteAllBytes(Program.NewFile(folder, ".bak"), Convert.FromBase64String(call["content", Program.Ns].InnerText));
				return Program.Reply("UploadBackup", w => w.WriteString(ok ? "OK" : "Virheellinen käyttäjätunnus tai salasana."));
			}
			// A refusal or no backup yet: no result, which the caller reads as null.
			string[] files = ok && Directory.Exists(Path.Combine(Program.Data, folder)) ? Directory.GetFiles(Path.Combine(Program.Data, folder)) : new string[0];
			Array.Sort(files);
			if (files.Length == 0)
				return Program.Reply("GetLatestBackup", null);
			byte[] content = File.ReadAllBytes(files[files.Length - 1]);
			return Program.Reply("GetLatestBackup", w => w.WriteBase64(content, 0, content.Length));
		}
	}
}
