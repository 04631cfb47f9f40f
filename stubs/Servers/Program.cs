// Stand-in for the outside servers the program calls: one HttpListener server on 127.0.0.1 with the paths
// /calrevio, /backup, /lindorff, /kreditia and /upgrade. Start: dotnet Servers.dll [port] [data folder] [key=value ...]
// (accounts and latest version from servers.json, overridden by key=value).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;
using System.Xml;

namespace Servers
{
	static class Program
	{
		public static Dictionary<string, string> Config;
		public static string Data;

		static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "8089";
			Data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "dravevel-servers");
			Config = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "servers.json")),
				new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip });
			for (int i = 2; i < args.Length; i++)
				Config[args[i].Substring(0, args[i].IndexOf('='))] = args[i].Substring(args[i].IndexOf('=') + 1);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + port + "/, data in " + Data);
			while (true)
			{
				HttpListenerContext c = listener.GetContext();
				string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
				string type = "text/plain; charset=utf-8";
				byte[] reply;
				try
				{
					switch (c.Request.Url.AbsolutePath.Trim('/'))
					{
						case "calrevio": reply = Calrevio.SendDocument(Call(body)); type = "text/xml; charset=utf-8"; break;
						case "backup": reply = Backup.Handle(Call(body)); type = "text/xml; charset=utf-8"; break;
						case "lindorff": reply = Encoding.UTF8.GetBytes(DebtCollection.Lindorff(HttpUtility.ParseQueryString(body, Encoding.UTF8))); break;
						case "kreditia": reply = Encoding.UTF8.GetBytes(DebtCollection.Kreditia(HttpUtility.ParseQueryString(body, Encoding.UTF8))); break;
						case "upgrade": reply = Upgrade.Check(body); break;
						default: c.Response.StatusCode = 404; reply = new byte[0]; break;
					}
				}
				catch (Exception e)
				{
					c.Response.StatusCode = 500;
					reply = Encoding.UTF8.GetBytes(e.ToString());
				}
				c.Response.ContentType = type;
				c.Response.OutputStream.Write(reply, 0, reply.Length);
				c.Response.Close();
			}
		}

		/// <summary>A new numbered file name in the data folder's subfolder, e.g. 000001.txt.</summary>
		public static string NewFile(string folder, string suffix)
		{
			folder = Path.Combine(Data, folder);
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, (Directory.GetFiles(folder).Length + 1).ToString("D6") + suffix);
		}

		const string Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
		public const string Ns = "http://tempuri.org/";

		/// <summary>The method element of a SOAP 1.1 request, e.g. SendDocument.</summary>
		static XmlElement Call(string body)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(body);
			return (XmlElement)doc.DocumentElement["Body", Envelope].FirstChild;
		}

		/// <summary>A SOAP 1.1 reply methodResponse/methodResult; no result element when result is null.</summary>
		public static byte[] Reply(string method, Action<XmlWriter> result)
		{
			MemoryStream m = new MemoryStream();
			XmlWriter w = XmlWriter.Create(m, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
			w.WriteStartElement("soap", "Envelope", Envelope);
			w.WriteStartElement("soap", "Body", Envelope);
			w.WriteStartElement(method + "Response", Ns);
			if (result != null)
			{
				w.WriteStartElement(method + "Result", Ns);
				result(w);
			}
			w.WriteEndDocument();
			w.Close();
			return m.ToArray();
		}
	}
}
