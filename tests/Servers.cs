using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DraveVel.Tests
{
	/// <summary>
	/// The stand-in server (stubs/Servers, its accounts in servers.json), run with dotnet from its build beside the
	/// tests' build: bin/Servers/debug in an --artifacts-path build, else stubs/Servers/bin/Debug/net10.0.
	/// </summary>
	static class StandIn
	{
		static Dictionary<string, string> _urls = new Dictionary<string, string>();

		/// <summary>
		/// Starts the server once per test run and per settings (key=value over servers.json) on a free port and
		/// returns its base URL, e.g. "http://127.0.0.1:40123/"; it keeps what it receives in Folder(url).
		/// </summary>
		public static string Start(params string[] settings)
		{
			string key = string.Join(" ", settings);
			if (!_urls.ContainsKey(key))
			{
				string url = "http://127.0.0.1:" + FreePort() + "/";
				if (Directory.Exists(Folder(url)))
					Directory.Delete(Folder(url), true);
				string tests = AppDomain.CurrentDomain.BaseDirectory;
				string dll = Path.Combine(tests, "../../Servers/debug/Servers.dll");
				if (!File.Exists(dll))
					dll = Path.Combine(tests, "../../../../stubs/Servers/bin/Debug/net10.0/Servers.dll");
				ProcessStartInfo start = new ProcessStartInfo("dotnet", "exec \"" + dll + "\" " + new Uri(url).Port + " \"" + Folder(url) + "\" " + key);
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				Process server = Process.Start(start);
				// The server writes its first line when it listens.
				server.StandardOutput.ReadLine();
				EventHandler stop = delegate { if (!server.HasExited) server.Kill(); };
				AppDomain.CurrentDomain.DomainUnload += stop;
				AppDomain.CurrentDomain.ProcessExit += stop;
				_urls[key] = url;
			}
			return _urls[key];
		}

		/// <summary>A port on 127.0.0.1 that nothing listens on now.</summary>
		public static int FreePort()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		public static string Folder(string url)
		{
			return Path.Combine(Path.GetTempPath(), "dravevel-servers-" + new Uri(url).Port);
		}
	}
}
