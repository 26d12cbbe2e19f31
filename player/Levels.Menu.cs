using UnityEngine;

// Level 1, the menu and garage.
public static partial class Levels
{
	static void BuildMenu()
	{
	}
}
