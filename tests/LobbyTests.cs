using System;
using UnityEngine;
using Xunit;

// The room's rules (NetMsg2 codes) at the host: this game hosts a Bluetooth room, and its guests' messages come as
// the room's RPCs bring them.
[Collection("game")]
public class LobbyTests : GameTest, IDisposable
{
	NetCoreWork net;

	public LobbyTests()
	{
		// A random port offset for each test, so the tests do not reuse each other's ports.
		Environment.SetEnvironmentVariable("ARMOREDCAR_NET_PORT_OFFSET", new System.Random().Next(1000, 20000).ToString());
		// Inside saveDir, so the Bluetooth folder is deleted with the saves.
		Environment.SetEnvironmentVariable("ARMOREDCAR_BT_DIR", System.IO.Path.Combine(saveDir, "bt"));
	}

	// the next game is a new process: no link, no room
	public new void Dispose()
	{
		Loopback.Reset();
		NetCoreWork.Reset();
		base.Dispose();
	}

	void Host()
	{
		MenuTests.ToMenu();
		Run("click button112", "click button25", "frames 1", "click button19", "frames 5");
		net = UnityEngine.Object.FindObjectOfType<NetCoreWork>();
		// The host itself takes seat 0.
		Assert.Equal(0, Seat(NetCoreWork.g_str_PlayerID));
	}

	/// <summary>
	/// One frame after each message, so the host has acted on it before the test looks.
	/// </summary>
	void From(string guest, string a, string b, string c, string d) { net.NetMsg2(guest, a, b, c, d); Game.Frames(1); }
	void Join(string guest) { From(guest, "010", guest, "", ""); }
	void Ready(string guest) { From(guest, "035", guest, "0", "0_0_0_0_0_0_0_0_0_0_0_0_0_0_"); }
	static int Seat(string uid) { return NetCoreWork.g_lis_RoomMemeber.FindIndex(m => m.bUse && m.strUID == uid); }
	static string Members() { return Game.Element("label176").label.text; }

	[Fact]
	public void GuestsTakeTheFreeSeatsUntilTheRoomIsFull()
	{
		Host();
		for (int i = 1; i <= 6; i++) Join("guest" + i);
		// Seats follow the order of joining. The host and five guests fill the room, so the sixth
		// guest gets no seat.
		for (int i = 1; i <= 5; i++) Assert.Equal(i, Seat("guest" + i));
		Assert.Equal(-1, Seat("guest6"));
		Assert.Contains("6. ", Members());
		Assert.DoesNotContain("7. ", Members());
	}

	[Fact]
	public void ALeavingGuestFreesItsSeatForTheNext()
	{
		Host();
		Join("ann");
		Join("bob");
		From("ann", "020", "ann", "Ann", "1");
		Assert.Contains("2. Ann", Members());
		// The "012" message from the host takes ann out of the room.
		From("host", "012", "ann", "", "");
		Assert.Equal(-1, Seat("ann"));
		Assert.DoesNotContain("Ann", Members());
		Join("cid");
		// cid gets ann's freed seat 1, not the next unused seat.
		Assert.Equal(1, Seat("cid"));
	}

	[Fact]
	public void TheCountDownRunsWhileEveryoneIsReadyThenTheRaceLoadsAndLeadsBackToTheRoom()
	{
		Host();
		Join("ann");
		Ready("ann");
		Run("frames 80");
		// The host is not ready yet, so 80 frames load no race.
		Assert.Equal(1, Application.loadedLevel);		// the host is not ready
		Run("click button23", "frames 20");
		Assert.Equal("2", Game.Element("label152").label.text);
		From("ann", "036", "", "", "");					// ann not ready: no count-down
		Assert.Equal("", Game.Element("label152").label.text);
		Run("frames 80");
		Assert.Equal(1, Application.loadedLevel);
		Ready("ann");
		Run("frames 80");
		// Assert.Equal(2, ...) on nStatus expects ann's seat to read 2 once the race has loaded.
		Assert.Equal(2, NetCoreWork.g_lis_RoomMemeber[1].nStatus);
		Assert.Equal(2, Application.loadedLevel);
		Run("click image5", "click button15", "frames 300");	// back to the menu: the room again
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Game.Element("container23").enabled);
		Assert.Equal(1, NetCoreWork.g_n_Stage);
		From("ann", "50", "1", "0", "");				// ann back in the room too
		Ready("ann");
		Run("click button23", "frames 80");				// all ready again: the next race
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void AGuestCarWhoseLauncherThisCopyLacksIsStillSynced()
	{
		Host();
		Join("ann");
		From("ann", "035", "ann", "0", "0_0_0_0_0_0_0_0_6_0_0_0_0_0_");		// a launcher level with no model here
		Run("click button23", "frames 80");
		RCar2 car = NetCoreWork.g_lis_RoomMemeber[1].g_scp_RCar2;
		Assert.Null(car.g_Script_Now_Missile);
		// The car still takes this message although it has no missile script: the gear changes to
		// 3.
		net.NetMsg_Car(100, 0, 0, 0, 0, 3, Vector3.zero, "ann", 1, car.transform.position, Vector3.forward, Quaternion.identity, 1, 0, 160, 0, 0);
		Assert.Equal(3, car.g_CarCtrl.currentGear);
		// The same message through PhotonWork must also reach the car.
		UnityEngine.Object.FindObjectOfType<PhotonWork>().NetMsg_Car(101, 0, 0, 0, 0, 4, Vector3.zero, "ann", 1, car.transform.position, Vector3.forward, Quaternion.identity, 1, 0, 160, 0, 0);
		Assert.Equal(4, car.g_CarCtrl.currentGear);
	}
}
