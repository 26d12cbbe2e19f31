using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// Two players on this machine, each a player program of its own (the engine stand-in is one per process), in a
// network namespace of the test's own with only the loopback (multicast routed there): LAN, Photon and Bluetooth.
[Collection("game")]
public class LobbyPlayersTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "armoredcar-lobby-" + Guid.NewGuid().ToString("N"));
	readonly Process ns;
	readonly List<Player> players = new List<Player>();

	public LobbyPlayersTests()
	{
		// unshare -n gives the shell a network namespace of its own. exec turns the shell into
		// sleep, so ns is the process that holds the namespace for up to 600 s.
		ns = Process.Start(new ProcessStartInfo("unshare", "-n sh -c \"ip link set lo up && ip route add 224.0.0.0/4 dev lo src 127.0.0.1 && exec sleep 600\""));
		// Waits up to 5 s (50 × 100 ms) until sleep has replaced the shell, so loopback and the
		// multicast route are set before a player enters.
		for (int i = 0; i < 50 && !File.ReadAllText("/proc/" + ns.Id + "/cmdline").StartsWith("sleep"); i++) Thread.Sleep(100);
	}

	public void Dispose()
	{
		foreach (Player p in players) p.Dispose();
		ns.Kill();
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	sealed class Player : IDisposable
	{
		readonly Process p;
		readonly List<string> lines = new List<string>();
		int seen, rounds;
		public Player[] others = new Player[0];

		public Player(LobbyPlayersTests t, string name)
		{
			// nsenter starts the player program inside that namespace, so its network traffic
			// reaches only the other player.
			var si = new ProcessStartInfo("nsenter", "--net=/proc/" + t.ns.Id + "/ns/net dotnet " + Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			si.Environment["ARMOREDCAR_SAVE_DIR"] = Path.Combine(t.dir, name);
			// Both players share one Bluetooth folder and are told apart by ARMOREDCAR_BT_NAME.
			si.Environment["ARMOREDCAR_BT_DIR"] = Path.Combine(t.dir, "bt");
			si.Environment["ARMOREDCAR_BT_NAME"] = name;
			p = Process.Start(si);
			p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
			p.BeginOutputReadLine();
			// Stderr is read too, so a full pipe cannot stall the player program.
			p.BeginErrorReadLine();
			t.players.Add(this);
			// to the main menu: sound on, the first-start dialogs closed
			Run("frames 10", "click button1", "frames 200", "click button61", "frames 1", "click button87", "frames 1");
		}

		public void Run(params string[] commands)
		{
			foreach (string c in commands) p.StandardInput.WriteLine(c);
		}

		// runs frames of both games until this one shows the text (after what the commands so far printed)
		public void Sees(string text)
		{
			// An unknown command is echoed as "unknown command: " plus the command. The mark is
			// unique to this player and read position, and Substring(17) sends only its part after
			// that 17-character prefix.
			string mark = "unknown command: sync" + lines.GetHashCode() + seen;
			Run(mark.Substring(17));
			for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(100))
			{
				// The other games get frames too, so messages between the games move on while this
				// one waits.
				foreach (Player o in others) o.Run("frames 2");
				string shown = "shown" + ++rounds;
				Run("frames 2", "show", shown);
				// Waits up to about 1 s (200 × 5 ms) for the echo of this round's marker, so this
				// round's show output is in the lines.
				for (int i = 0; i < 200 && !Printed(shown); i++) Thread.Sleep(5);	// this round's show read before it is looked at
				lock (lines)
				{
					// Text counts only after the mark's echo, and seen moves past the match, so
					// the next Sees starts after it.
					for (; seen < lines.Count; seen++)
						if (lines[seen] == mark) mark = null;
						else if (mark == null && lines[seen].Contains(text)) { seen++; return; }
				}
			}
			// Shows at most the last 30 lines, all of them when fewer came.
			lock (lines) Assert.Fail("no '" + text + "' in:\n" + string.Join("\n", lines.GetRange(Math.Max(0, lines.Count - 30), Math.Min(30, lines.Count))));
		}

		bool Printed(string command)
		{
			lock (lines) return lines.Count > 0 && lines[lines.Count - 1] == "unknown command: " + command;
		}

		public void Dispose()
		{
			if (!p.HasExited) p.Kill();
		}
	}

	// two players in the lobby with the transport of this button
	Player[] Lobby(string transport)
	{
		Player a = new Player(this, "Ann"), b = new Player(this, "Bob");
		a.others = new[] { b };
		b.others = new[] { a };
		// players holds a and b: both open the lobby and pick the same transport.
		foreach (Player p in players) p.Run("click button112", "click " + transport, "frames 5");
		return new[] { a, b };
	}

	static void ReadyAndRace(Player a, Player b)
	{
		a.Run("click button23");
		b.Run("click button23");
		a.Sees("label152: 1");
		a.Sees("level 2 Track1");
		b.Sees("level 2 Track1");
	}

	// after GO b's game runs 2 s on alone (a device ahead of the other): b's car leads past the gun's muzzle (10 units
	// ahead) on the first straight. a fires ten shots, both guns at a time (15 each; b's armour 100): b sees its car
	// wrecked (0 km/h) and a's car pass it (rank 2); were shots or cars not passed on, b would stay first to the finish
	static void ShotAndPassed(Player a, Player b)
	{
		b.Sees("image12: opacity");
		b.Run("frames 40");
		b.Sees("label3: ");		// b's frames have run before a's shots reach it
		for (int i = 0; i < 5; i++) { a.Run("click button11", "click button11"); a.Sees("button11: "); }
		b.Sees("label4: 0 km/h");
		b.Sees("label2: 2");
	}

	[Fact]
	public void LanHostIsFoundJoinedChattedWithAndRacedAgainst()
	{
		Player[] p = Lobby("button26");
		p[0].Run("click button19");
		p[0].Sees("1.  (host)  Wait");
		p[1].Run("click button20");
		p[1].Sees("2.   Wait");
		p[0].Sees("2.   Wait");
		p[1].Run("type textfield2 hello there", "click button22");
		p[0].Sees("label177: : hello there");
		ReadyAndRace(p[0], p[1]);
		ShotAndPassed(p[0], p[1]);
	}

	[Fact]
	public void PhotonRoomIsListedJoinedAndTheGuestBecomesHostWhenTheHostLeaves()
	{
		Player[] p = Lobby("button27");
		// Gives the Photon room time to come up before the host creates it.
		Thread.Sleep(500);
		p[0].Run("frames 5", "click button19");
		p[0].Sees("1.  (host)  Wait");
		p[1].Sees("1/6  ACAR2_");
		p[1].Run("click button20");
		p[1].Sees("2.   Wait");
		p[0].Run("click button24");
		p[1].Sees("2.  (host)  Wait");
		p[0].Run("frames 20", "click button20");
		p[0].Sees("1.   Wait");
		ReadyAndRace(p[1], p[0]);
		ShotAndPassed(p[0], p[1]);
		foreach (Player x in p) x.Run("click image5", "click button15");	// back to the room, and the next race
		p[0].Sees("containers: container23");
		p[1].Sees("containers: container23");
		ReadyAndRace(p[1], p[0]);
	}

	[Fact]
	public void BluetoothDeviceIsPickedAndADisconnectFreesTheSlot()
	{
		Player[] p = Lobby("button25");
		p[0].Run("click button19");
		p[0].Sees("1.  (host)  Wait");
		p[1].Run("click button20");
		p[1].Sees("2.   Wait");
		p[1].Run("click button24", "frames 20", "click button20");
		p[1].Sees("2.   Wait");		// Bob's seat again: the same device gets no seat while it holds one
		ReadyAndRace(p[0], p[1]);
		ShotAndPassed(p[0], p[1]);
	}
}
