// Stand-in for the Photon cloud as a program of its own: runs PhotonCloud on 127.0.0.1 at ARMOREDCAR_PHOTON_PORT
// (default 5055, or the first argument) until the process is stopped. Game processes started
// while it runs use it instead of starting a cloud of their own, so rooms outlive the game processes.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : UnityEngine.Loopback.Setting("ARMOREDCAR_PHOTON_PORT", 5055);
		PhotonCloud cloud = PhotonCloud.Start(port);
		Console.WriteLine("photon cloud on 127.0.0.1:" + cloud.Port);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		return 0;
	}
}
