using UnityEngine;

// Traps on the road while the race runs: from time to time one is put on a lane ahead of the player's car. In a
// network race the host puts them and every player makes the ones the messages name (g_Net_*).
public class CreateTraps : MonoBehaviour
{
	public const int TRAP_POWER = 10;			// armour a car loses on a trap

	public static bool g_b_Allow = false;
	public static int g_Net_nCreateType = -1;
	public static Vector3 g_Net_v3_Pos;
	public static Quaternion g_Net_qua_Rot;

	public GameObject[] g_objs_Trap;			// the kinds of trap
	public float g_fInterval = 4;				// seconds between traps
	public float g_fAhead = 60;					// how far ahead of the player

	float g_f_Time;
	int g_n_Count;

	void Start()
	{
		// The statics are reset so a new race does not inherit the last race's allow flag or a
		// pending message.
		g_b_Allow = false;
		g_Net_nCreateType = -1;
	}

	void Create(int _nType, Vector3 _v3Pos, Quaternion _qRot)
	{
		// A type number outside g_objs_Trap, for example from a message, is dropped.
		if (_nType < 0 || _nType >= g_objs_Trap.Length) return;
		GameObject tmp = Instantiate(g_objs_Trap[_nType], _v3Pos, _qRot) as GameObject;
		// RCar2 finds traps by "traps" in the name, both to hit cars and to destroy the trap, so
		// the prefix must stay.
		tmp.name = "traps_" + _nType + "_" + g_n_Count++;
		gDat_Battle.g_lis_gameobj.Add(tmp);
	}

	void Update()
	{
		// A trap named by a message is made before the allow check, so it appears even while
		// g_b_Allow is false.
		if (g_Net_nCreateType >= 0)
		{
			Create(g_Net_nCreateType, g_Net_v3_Pos, g_Net_qua_Rot);
			g_Net_nCreateType = -1;
		}
		if (!g_b_Allow || g_objs_Trap == null || g_objs_Trap.Length == 0) return;

		int nMode = XML_DB.g_lis_GV_I[50].nValue;
		bool bNet = nMode == (int)NetCoreWork.TCP_TYPE.BT || nMode == (int)NetCoreWork.TCP_TYPE.IP || nMode == 25;
		// Modes BT, IP and 25 are network races, as in RCar2.Is_Net_Mode. In those only the host
		// (g_n_Server 1) places traps.
		if (bNet && NetCoreWork.g_n_Server != 1) return;

		g_f_Time += Time.deltaTime;
		if (g_f_Time < g_fInterval) return;
		g_f_Time = 0;

		// the player's car is the first in the race's list
		RCar2 scpPlayer = gDat_Battle.g_lis_gameobj.Count > 0 && gDat_Battle.g_lis_gameobj[0] ? gDat_Battle.g_lis_gameobj[0].GetComponent<RCar2>() : null;
		if (!scpPlayer) return;
		int nType = Random.Range(0, g_objs_Trap.Length);
		// The integer Random.Range excludes its maximum, so the lane is 0..5.
		Vector3 v3Pos = scpPlayer.Get_Line_Pos(g_fAhead, Random.Range(0, 6));
		if (bNet) NetCoreWork.Send2O_Traps(nType, v3Pos, scpPlayer.transform.rotation);
		else Create(nType, v3Pos, scpPlayer.transform.rotation);
	}
}
