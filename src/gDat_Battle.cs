using UnityEngine;
using System.Collections.Generic;

// The track's battle data: which track this is, its race line (the children of this object, in order) and the
// objects in the race (cars, mines, traps) that weapons look for.
public class gDat_Battle : MonoBehaviour
{
	public int g_nSceneID;						// set in the track's scene
	public bool g_bClockWise = true;

	public static int g_s_nSceneID;
	public static bool g_st_bClockWise = true;
	public static List<GameObject> g_lis_gameobj = new List<GameObject>();
	public static List<Transform> lis_WayPoint = new List<Transform>();

	void Awake()
	{
		g_s_nSceneID = g_nSceneID;
		g_st_bClockWise = g_bClockWise;
		g_lis_gameobj = new List<GameObject>();
		lis_WayPoint = new List<Transform>();
		foreach (Transform t in transform)
		{
			lis_WayPoint.Add(t);
		}
	}

	// the length of the race line from waypoint 0 round to waypoint 0
	public static float Get_Track_Length()
	{
		float fLen = 0;
		for (int i = 0; i < lis_WayPoint.Count; i++)
		{
			fLen += Vector3.Distance(lis_WayPoint[i].position, lis_WayPoint[(i + 1) % lis_WayPoint.Count].position);
		}
		return fLen;
	}
}
