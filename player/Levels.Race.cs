using UnityEngine;

// The race tracks: levels 2 and up, and the prefabs of cars and weapons.
public static partial class Levels
{
	static readonly string[] RaceNames = { };

	static void BuildRace(int index)
	{
	}
}
