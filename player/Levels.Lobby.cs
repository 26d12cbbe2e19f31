using iGUI;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;

// The menu level's lobby (called once the menu's screen is made): where the lobby's elements lie, their scene texts,
// and the network objects: NetCoreWork with its NetworkView and BTooth beside it (BTooth holds Unity's network events
// of LAN and Bluetooth games), PhotonWork with its PhotonView and PhotonCore (Photon's callbacks). The network objects
// stay across levels (DontDestroyOnLoad), so the menu loaded again keeps the ones it has.
public static partial class Levels
{
	static readonly string[] LobbyLayout = {
		"container22: button25 button26 button27 button19 button20 button21 label151",
		"container23: label176 label177 label152 textfield2 button22 button23 button24",
	};
	static readonly string[] LobbyTexts = {
		"button25", "BLUETOOTH", "button26", "LAN", "button27", "ONLINE", "button19", "HOST", "button20", "JOIN",
		"button21", "BACK", "button22", "SEND", "button23", "READY", "button24", "LEAVE",
	};

	static void BuildLobby()
	{
		iGUIRoot root = iGUICode_World.root1;
		foreach (string line in LobbyLayout)
		{
			string[] w = line.Replace(":", "").Split(' ');
			for (int i = 1; i < w.Length; i++) root[w[i]].container = (iGUIContainer)root[w[0]];
		}
		for (int i = 0; i < LobbyTexts.Length; i += 2) root[LobbyTexts[i]].label.text = LobbyTexts[i + 1];

		if (GameObject.Find("NetCoreWork")) return;
		Object("NetCoreWork", null, typeof(NetworkView), typeof(NetCoreWork), typeof(BTooth));
		Object("PhotonWork", null, typeof(PhotonView), typeof(PhotonWork), typeof(PhotonCore));
	}
}
