// The stand-in game server as a program: `dotnet run --project stubs/GameServer -- [port]` (or env
// ARMOREDCAR_SERVER_PORT; default 8642). Runs until Ctrl+C or until it is ended.
using System;
using System.Threading;

namespace ArmoredCarServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string p = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ARMOREDCAR_SERVER_PORT");
			GameServer server = new GameServer();
			server.Log = Console.WriteLine;
			server.Start(string.IsNullOrEmpty(p) ? GameServer.DefaultPort : int.Parse(p));
			Console.WriteLine("game server on " + server.Url);
			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
			quit.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
