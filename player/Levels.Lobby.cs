using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;

// The menu level's network objects (lobby): NetCoreWork with its NetworkView and BTooth beside it (BTooth holds Unity's
// network events of LAN and Bluetooth games), PhotonWork with its PhotonView and PhotonCore (Photon's callbacks).
// They stay across levels (DontDestroyOnLoad), so the menu loaded again keeps the ones it has.
public static partial class Levels
{
	static void BuildLobby()
	{
		if (GameObject.Find("NetCoreWork")) return;
		Object("NetCoreWork", null, typeof(NetworkView), typeof(NetCoreWork), typeof(BTooth));
		Object("PhotonWork", null, typeof(PhotonView), typeof(PhotonWork), typeof(PhotonCore));
	}
}
