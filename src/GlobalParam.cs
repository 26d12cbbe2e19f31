using UnityEngine;

// Values shared between the game's screens across level loads.
public static class GlobalParam
{
	public static int g_nWorldGUIStage = 0;		// the stage the menu screen opens on (the splash sets 10)
}
