using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// The car in a race: drives its lane of the race line (gDat_Battle.lis_WayPoint), counts laps and time, carries the
// weapons and items, and takes hits on its armour. The player's car follows the screen's controls, the computer cars
// drive themselves, the cars of other players in a network race are moved by their messages.
public class RCar2 : MonoBehaviour
{
	/// <summary>
	/// A lane's offset from the line is (lane - LANE_MID) * LANE_WIDTH. Lane 0 is 7.5 to the left
	/// and lane 5 is 7.5 to the right of the driving direction.
	/// </summary>
	public const float LANE_WIDTH = 3f;		// the race line's lanes 0..5 side by side
	public const float LANE_MID = 2.5f;
	public const float LANE_MAX = 5f;

	public CarAI_CKIT g_CarCtrl;
	public Shoot_Gun g_Script_Now_Gun0;
	public Shoot_Gun g_Script_Now_Gun1;
	public Shoot_Missile g_Script_Now_Missile;
	public Shoot_Mine g_Script_Now_Mine;

	public bool g_bClockWise = true;
	public int g_nTotalCar;
	public int g_nCurID;
	public int nLine;
	public int g_nGameMode;
	public int g_nRunStage;					// 0 waits for the start, 1 races
	public bool g_bRun = true;				// false once the car is out of the race (finished, or stopped by the mode)
	public bool g_bPlayerControl;
	public bool g_b_PlayerAutoRun;
	public int g_PlayerControlType;
	public bool g_bReqUIUpdate;
	public int g_nSet_SW_Snd;
	public int g_nSet_SW_Vibra;
	public int g_nAntiSODir;
	public int g_nTimeCountDown = -1;

	public int g_n_Car_Sel;
	public int g_n_CS0_Color, g_n_CS1_Engine, g_n_CS2_Turbo, g_n_CS3_Gear, g_n_CS4_Wheel, g_n_CS5_brake, g_n_CS6_susp;
	public int g_nWD_L_Launcher, g_nWD_L_Rocket_G, g_nWD_L_Rocket_A, g_nWD_L_Rocket_Z, g_nWD_L_Gun, g_nWD_L_Mine;
	public int g_nControl;

	public int g_nArmorDefend;
	public int g_nArmorDefendMax;
	public int g_nScore;

	public ObscuredInt g_nItem_Gun, g_nItem_Gun_S, g_nItem_Speed, g_nItem_Missile, g_nItem_Mine;
	public ObscuredInt g_nItem_Missile_AIR, g_nItem_Missile_ZEUS, g_nItem_Shield;

	public int g_nRace_TotalCircle = 1;
	public int g_nCircle = 1;				// the lap driven now
	public float g_fCircleTime;				// race time
	public float g_faccRaceTime;			// race time, kept at the finish
	public float g_fRaceTrackLineID;		// the lane the car drives to
	public int g_Race_nLastSetBlock;		// the segment of the race line: from waypoint n to n+1
	public float g_Race_fAccDistance;		// race line driven up to that segment (negative before the start line)
	public float g_Race_fRunLength;			// driven along that segment

	public float g_f_BoostTime;
	public float g_f_BoostRate = 1.3f;
	public float g_f_ShieldTime;
	public float g_f_CPU_Car_Speed_T2 = 1;	// the computer cars' speed rate set by the race screen
	public float g_f_LerpRate = 1;
	public int g_nSID;

	float g_f_Speed;						// km/h
	float g_f_LineNow;						// the lane the car is on
	float g_f_Accel = 40;					// km/h per second
	float g_f_SteerRate = 2;				// lanes per second
	float g_f_BoostAdd = 3;					// seconds of a boost
	float g_f_WreckTime;
	float g_f_CPU_Rate = 1;
	int g_n_GunSide;
	int g_n_SendCount;
	WingTail_L[] g_scp_WingTail_L;
	WingTail_R[] g_scp_WingTail_R;

	void Awake()
	{
		if (!g_CarCtrl) g_CarCtrl = GetComponent<CarAI_CKIT>();
		g_scp_WingTail_L = GetComponentsInChildren<WingTail_L>();
		g_scp_WingTail_R = GetComponentsInChildren<WingTail_R>();
	}

	// a waypoint of the race line in the driving direction
	Transform WP(int _n)
	{
		int nC = gDat_Battle.lis_WayPoint.Count;
		// This wraps any int, including a negative one, into 0..nC-1: with 13 points, -1 gives 12.
		// An empty list would divide by zero, so Update stops below two waypoints.
		_n = ((_n % nC) + nC) % nC;
		// Counter-clockwise driving reverses the order: 0 stays WP0, and 1 maps to the last point.
		return gDat_Battle.lis_WayPoint[g_bClockWise ? _n : (nC - _n) % nC];
	}

	float SegLen(int _n) { return Vector3.Distance(WP(_n).position, WP(_n + 1).position); }

	/// <summary>
	/// This is the distance from the start line along the race line, summed over all laps.
	/// </summary>
	public float Get_Race_Distance() { return g_Race_fAccDistance + g_Race_fRunLength; }

	bool Is_Net_Mode() { return g_nGameMode == (int)NetCoreWork.TCP_TYPE.BT || g_nGameMode == (int)NetCoreWork.TCP_TYPE.IP || g_nGameMode == 25; }

	public void Set_Init_Rot(float _fRotY)
	{
		transform.rotation = Quaternion.Euler(0, _fRotY, 0);
	}

	public void SetCarKit_Sound_Flag(int _nFlag)
	{
		AudioSource auS = GetComponent<AudioSource>();
		if (!auS) return;
		if (_nFlag == 1) auS.Play();
		else auS.Stop();
	}

	// value number _nIdx of a car part's level in the car detail table (engine km/h, turbo %, ...)
	int Get_CarDetail_Value(int _nType, int _nLv, int _nIdx)
	{
		for (int j = 0; j < XML_DB.g_lis_cardetail.Count; j++)
		{
			if (XML_DB.g_lis_cardetail[j].nT == _nType && XML_DB.g_lis_cardetail[j].nLv == _nLv)
			{
				// For content "180_5", index 1 gives 5. An index past the end, or text that is not
				// a number, falls through to later rows and finally to 0.
				string[] aV = ((string)XML_DB.g_lis_cardetail[j].strContent).Split('_');
				int n;
				if (_nIdx < aV.Length && int.TryParse(aV[_nIdx], out n)) return n;
			}
		}
		return 0;
	}

	// the car's parts, colour and weapons take effect
	public void Update_Inside_Property()
	{
		int nEngine = Get_CarDetail_Value((int)XML_DB.E_CarDetail_TYPE.Engine, g_n_CS1_Engine, 0);
		// A 0 from the table keeps the current maxspeed.
		if (nEngine > 0) g_CarCtrl.maxspeed = nEngine;
		// A turbo value of 20 gives a boost rate of 1.5, and a second value of 2 gives a 5 s
		// boost.
		g_f_BoostRate = 1.3f + Get_CarDetail_Value((int)XML_DB.E_CarDetail_TYPE.Turbo, g_n_CS2_Turbo, 0) / 100f;
		g_f_BoostAdd = 3 + Get_CarDetail_Value((int)XML_DB.E_CarDetail_TYPE.Turbo, g_n_CS2_Turbo, 1);
		// A gears value of 100 gives 50 km/h per second.
		g_f_Accel = 40 + Get_CarDetail_Value((int)XML_DB.E_CarDetail_TYPE.Gears, g_n_CS3_Gear, 0) / 10f;
		// A wheel level of 4 gives 3 lanes per second.
		g_f_SteerRate = 2 + g_n_CS4_Wheel * 0.25f;

		foreach (BodyClr scp in GetComponentsInChildren<BodyClr>(true)) scp.ChangeClr(g_n_CS0_Color);
		foreach (Opt_Reflect scp in GetComponentsInChildren<Opt_Reflect>(true)) scp.ShaderUpdate(XML_DB.g_lis_GV_I[55].nValue);

		foreach (SGun_Disp scp in GetComponentsInChildren<SGun_Disp>(true)) scp.BodyShow(g_nWD_L_Gun);
		foreach (SMis_Disp scp in GetComponentsInChildren<SMis_Disp>(true)) scp.BodyShow(g_nWD_L_Launcher);
		foreach (Shoot_Gun scp in GetComponentsInChildren<Shoot_Gun>(true))
		{
			scp.BodyShow(g_nWD_L_Gun);
			if (scp.g_nModel_ID == g_nWD_L_Gun && scp.g_nGunPosSide == 0) g_Script_Now_Gun0 = scp;
			if (scp.g_nModel_ID == g_nWD_L_Gun && scp.g_nGunPosSide == 1) g_Script_Now_Gun1 = scp;
		}
		foreach (Shoot_Missile scp in GetComponentsInChildren<Shoot_Missile>(true))
		{
			scp.BodyShow(g_nWD_L_Launcher, g_nWD_L_Rocket_G, g_nWD_L_Rocket_A, g_nWD_L_Rocket_Z);
			if (scp.g_nModel_ID == g_nWD_L_Launcher) g_Script_Now_Missile = scp;
		}
		foreach (Shoot_Mine scp in GetComponentsInChildren<Shoot_Mine>(true))
		{
			scp.BodyShow(g_nWD_L_Mine);
			g_Script_Now_Mine = scp;
		}
		// Each call gives a computer car a new random speed factor between 0.9 and 1.0.
		if (!g_bPlayerControl) g_f_CPU_Rate = Random.Range(0.9f, 1.0f);
	}

	// the car takes its place on the race line: the segment it stands by, its lane
	public void Init_Set_TargetPos()
	{
		int nC = gDat_Battle.lis_WayPoint.Count;
		float fBest = float.MaxValue;
		float fAcc = 0;
		for (int i = 0; i < nC; i++)
		{
			Vector3 a = WP(i).position;
			Vector3 dir = (WP(i + 1).position - a).normalized;
			// t is the distance along segment i to the nearest point on that segment, clamped to
			// the segment itself.
			float t = Mathf.Clamp(Vector3.Dot(transform.position - a, dir), 0, SegLen(i));
			float fDist = Vector3.Distance(a + dir * t, transform.position);
			if (fDist < fBest)
			{
				fBest = fDist;
				g_Race_nLastSetBlock = i;
				g_Race_fAccDistance = fAcc;
				g_Race_fRunLength = t;
			}
			// fAcc ends as the track length. For example, a car found 380 along a 400 loop is then
			// set to -20.
			fAcc += SegLen(i);
		}
		// behind the start line: the end of the last lap
		if (Get_Race_Distance() > fAcc / 2) g_Race_fAccDistance -= fAcc;

		// The car starts on its target lane, so there is no steering at the start.
		g_f_LineNow = g_fRaceTrackLineID;
		g_f_Speed = 0;
		Place_On_Line();
	}

	// weapons turn to the view: front (0..2) or rear (10..12)
	public void WeaponRot2View(int _nView)
	{
		if (g_Script_Now_Missile) g_Script_Now_Missile.g_n_WeaponOritent = _nView;
	}

	// 0 waits at the start, 1 starts the race
	public void RunStart(int _nStage)
	{
		g_nRunStage = _nStage;
	}

	public void ShieldUp_Enable()
	{
		g_f_ShieldTime = 5;
		foreach (ShieldUp scp in GetComponentsInChildren<ShieldUp>(true)) scp.gameObject.SetActive(true);
	}

	// the controls: 1 steer (p0 -1 left, 1 right), 2 gun (p1 0 ground, 1 sky), 3 missile (p1 0 ground, 1 air, 2 Zeus),
	// 4 mine, 5 boost, 12 shield, 100 helicopter view (p1 the view type)
	public void Car_Touch_Ctrl(int _nCode, int _P0, int _P1, int _P2)
	{
		switch (_nCode)
		{
		case 1:
			// A lane change is taken only once the car is within 0.05 of its target lane, so a tap
			// during a change is ignored. The result stays within 0..LANE_MAX.
			if (_P0 != 0 && Mathf.Abs(g_f_LineNow - g_fRaceTrackLineID) < 0.05f)
				g_fRaceTrackLineID = Mathf.Clamp(Mathf.Round(g_fRaceTrackLineID) + _P0, 0, LANE_MAX);
			break;
		case 2:
			if (_P1 == 0)
			{
				// With an empty stock the method returns before g_bReqUIUpdate is set.
				if (g_nItem_Gun <= 0) return;
				g_nItem_Gun--;
			}
			else
			{
				if (g_nItem_Gun_S <= 0) return;
				g_nItem_Gun_S--;
			}
			// The sides alternate. Since g_n_GunSide starts at 0, the first shot comes from side
			// 1.
			g_n_GunSide = 1 - g_n_GunSide;
			Shoot_Gun scpGun = g_n_GunSide == 0 ? g_Script_Now_Gun0 : g_Script_Now_Gun1;
			if (scpGun) scpGun.Fire_Start(g_n_GunSide, _P1, g_nWD_L_Gun);
			if (Is_Net_Mode()) NetCoreWork.Send2O_CarShoot(2, g_n_GunSide, _P1, g_nWD_L_Gun);
			break;
		case 3:
			if (_P1 == 0)
			{
				if (g_nItem_Missile <= 0) return;
				g_nItem_Missile--;
			}
			else if (_P1 == 1)
			{
				if (g_nItem_Missile_AIR <= 0) return;
				g_nItem_Missile_AIR--;
			}
			else
			{
				if (g_nItem_Missile_ZEUS <= 0) return;
				g_nItem_Missile_ZEUS--;
			}
			if (g_Script_Now_Missile) g_Script_Now_Missile.Fire_Start(g_nWD_L_Launcher, _P1);
			if (Is_Net_Mode()) NetCoreWork.Send2O_CarShoot(3, g_nWD_L_Launcher, _P1, 0);
			break;
		case 4:
			if (g_nItem_Mine <= 0) return;
			g_nItem_Mine--;
			if (g_Script_Now_Mine) g_Script_Now_Mine.Fire_Start();
			if (Is_Net_Mode()) NetCoreWork.Send2O_CarShoot(4, 0, 0, 0);
			break;
		case 5:
			if (g_nItem_Speed <= 0) return;
			g_nItem_Speed--;
			// A boost resets to its full length; it does not add to the time left.
			g_f_BoostTime = g_f_BoostAdd;
			break;
		case 12:
			if (g_nItem_Shield <= 0) return;
			g_nItem_Shield--;
			ShieldUp_Enable();
			if (Is_Net_Mode()) NetCoreWork.Send2O_CarShoot(12, 0, 0, 0);
			break;
		case 100:
			WeaponRot2View(_P1);
			break;
		}
		g_bReqUIUpdate = true;
	}

	// a hit of a weapon: the shield holds it, else the armour takes the power
	public void Act_Damage(int _nPower)
	{
		// A shield blocks all damage. The armour never drops below 0.
		if (g_f_ShieldTime > 0) return;
		g_nArmorDefend -= _nPower;
		if (g_nArmorDefend < 0) g_nArmorDefend = 0;
	}

	// a weapon reaches an object of the race: a car takes the damage, a trap or a mine is destroyed
	public static void Hit_Object(GameObject _obj, int _nPower)
	{
		if (!_obj) return;
		RCar2 scp = _obj.GetComponent<RCar2>();
		if (scp)
		{
			scp.Act_Damage(_nPower);
			return;
		}
		// Only objects whose name contains "traps" (from CreateTraps) or "Mine" (the mine prefabs)
		// are removed. Check_Traps passes a power of 0 only to remove the trap.
		if (_obj.name.Contains("traps") || _obj.name.Contains("Mine"))
		{
			gDat_Battle.g_lis_gameobj.Remove(_obj);
			Destroy(_obj);
		}
	}

	// a point of the race line ahead of the car, on a lane
	public Vector3 Get_Line_Pos(float _fAhead, float _fLane)
	{
		int n = g_Race_nLastSetBlock;
		float t = g_Race_fRunLength + _fAhead;
		while (t >= SegLen(n)) { t -= SegLen(n); n++; }
		Vector3 a = WP(n).position;
		Vector3 dir = (WP(n + 1).position - a).normalized;
		// Cross(up, dir) points to the right of the driving direction, so lane 2.5 lies on the
		// line itself.
		return a + dir * t + Vector3.Cross(Vector3.up, dir) * ((_fLane - LANE_MID) * LANE_WIDTH);
	}

	void Place_On_Line()
	{
		Vector3 a = WP(g_Race_nLastSetBlock).position;
		Vector3 dir = (WP(g_Race_nLastSetBlock + 1).position - a).normalized;
		Vector3 right = Vector3.Cross(Vector3.up, dir);
		transform.position = a + dir * g_Race_fRunLength + right * ((g_f_LineNow - LANE_MID) * LANE_WIDTH);
		transform.rotation = Quaternion.LookRotation(dir);
		// Dividing by 3 undoes CarAI_CKIT's factor of 3.
		rigidbody.velocity = dir * (g_f_Speed / 3f);
	}

	// the car drives on: speed by the engine, boost and the race screen's rate; along the race line, over to its lane
	void Drive()
	{
		float fTarget = 0;
		g_CarCtrl.motorInput = 0;
		g_CarCtrl.boostInput = g_f_BoostTime > 0 ? 1 : 0;
		if (g_nRunStage == 1 && g_bRun && g_f_WreckTime <= 0)
		{
			g_CarCtrl.motorInput = 1;
			fTarget = g_CarCtrl.maxspeed;
			if (g_f_BoostTime > 0) fTarget *= g_f_BoostRate;
			if (!g_bPlayerControl) fTarget *= g_f_CPU_Rate * g_f_CPU_Car_Speed_T2;
		}
		// Slowing down happens at twice the acceleration rate.
		g_f_Speed = Mathf.MoveTowards(g_f_Speed, fTarget, (fTarget > g_f_Speed ? g_f_Accel : g_f_Accel * 2) * Time.deltaTime);

		// fSteer is this frame's lane change. At 2 lanes/s and 60 fps it is about 0.033, which
		// gives a steer angle of about 10°.
		float fSteer = Mathf.MoveTowards(g_f_LineNow, g_fRaceTrackLineID, g_f_SteerRate * Time.deltaTime) - g_f_LineNow;
		g_f_LineNow += fSteer;
		if (g_CarCtrl.FrontLeftWheelCollider) g_CarCtrl.FrontLeftWheelCollider.steerAngle = fSteer * 300;
		if (g_CarCtrl.FrontRightWheelCollider) g_CarCtrl.FrontRightWheelCollider.steerAngle = fSteer * 300;
		// the wing tails turn against the steering
		foreach (WingTail_L scp in g_scp_WingTail_L) scp.RotX(-fSteer * 300);
		foreach (WingTail_R scp in g_scp_WingTail_R) scp.RotX(fSteer * 300);

		// A long frame may pass several segments. The block number wraps, but g_Race_fAccDistance
		// keeps growing, so laps can be counted.
		g_Race_fRunLength += g_f_Speed / 3f * Time.deltaTime;
		while (g_Race_fRunLength >= SegLen(g_Race_nLastSetBlock))
		{
			g_Race_fRunLength -= SegLen(g_Race_nLastSetBlock);
			g_Race_fAccDistance += SegLen(g_Race_nLastSetBlock);
			g_Race_nLastSetBlock = (g_Race_nLastSetBlock + 1) % gDat_Battle.lis_WayPoint.Count;
		}
		Place_On_Line();
	}

	// a car of another player: its place on the race line from where its messages put it
	void Follow_Position()
	{
		// Bounded by the waypoint count, so the car moves on at most one lap per frame and never
		// steps back. g_Race_fRunLength can be negative if the car is behind the segment's start.
		for (int i = 0; i < gDat_Battle.lis_WayPoint.Count; i++)
		{
			Vector3 a = WP(g_Race_nLastSetBlock).position;
			Vector3 dir = (WP(g_Race_nLastSetBlock + 1).position - a).normalized;
			g_Race_fRunLength = Vector3.Dot(transform.position - a, dir);
			if (g_Race_fRunLength < SegLen(g_Race_nLastSetBlock)) break;
			g_Race_fAccDistance += SegLen(g_Race_nLastSetBlock);
			g_Race_nLastSetBlock = (g_Race_nLastSetBlock + 1) % gDat_Battle.lis_WayPoint.Count;
		}
	}

	// laps and the finish
	void Count_Laps()
	{
		float fLen = gDat_Battle.Get_Track_Length();
		float fDist = Get_Race_Distance();
		// On a 400 track, 850 gives lap 3, capped at the total. Before the start line the distance
		// is negative and the lap stays unchanged.
		if (fDist >= 0) g_nCircle = Mathf.Min(Mathf.FloorToInt(fDist / fLen) + 1, g_nRace_TotalCircle);
		if (g_bRun && fDist >= fLen * g_nRace_TotalCircle)
		{
			g_bRun = false;
			// the time the car crossed the line within this frame
			float fOver = (fDist - fLen * g_nRace_TotalCircle) / Mathf.Max(g_f_Speed / 3f, 0.01f);
			g_fCircleTime = Mathf.Max(g_fCircleTime - fOver, 0);
			g_faccRaceTime = g_fCircleTime;
		}
	}

	// traps on the car's way
	void Check_Traps()
	{
		// The loop runs backwards because Hit_Object removes items from this list.
		for (int i = gDat_Battle.g_lis_gameobj.Count - 1; i >= 0; i--)
		{
			GameObject obj = gDat_Battle.g_lis_gameobj[i];
			if (obj && obj.name.Contains("traps") && Vector3.Distance(obj.transform.position, transform.position) < 2.5f)
			{
				Act_Damage(CreateTraps.TRAP_POWER);
				Hit_Object(obj, 0);
			}
		}
	}

	void Update()
	{
		if (gDat_Battle.lis_WayPoint.Count < 2) return;

		if (g_nRunStage == 1 && g_bRun)
		{
			g_fCircleTime += Time.deltaTime;
			g_faccRaceTime = g_fCircleTime;
		}

		// Other players' cars are left to physics and only follow their messages. The player's own
		// car and the computer cars are kinematic and placed by Drive.
		if (Is_Net_Mode() && !g_bPlayerControl)
		{
			rigidbody.isKinematic = false;
			Follow_Position();
		}
		else
		{
			rigidbody.isKinematic = true;
			Drive();
		}
		Count_Laps();
		Check_Traps();

		// a wrecked car stands a while, then drives on with its armour back (a time race ends on it)
		if (g_nArmorDefend <= 0 && g_nGameMode != 2 && g_f_WreckTime <= 0 && g_nArmorDefendMax > 0)
		{
			// Wrecking stops Drive for 2 s, and then the armour is restored.
			g_f_WreckTime = 2;
			g_f_Speed = 0;
		}
		if (g_f_WreckTime > 0)
		{
			g_f_WreckTime -= Time.deltaTime;
			if (g_f_WreckTime <= 0) g_nArmorDefend = g_nArmorDefendMax;
		}

		if (g_f_BoostTime > 0) g_f_BoostTime -= Time.deltaTime;
		if (g_f_ShieldTime > 0)
		{
			g_f_ShieldTime -= Time.deltaTime;
			if (g_f_ShieldTime <= 0)
				foreach (ShieldUp scp in GetComponentsInChildren<ShieldUp>()) scp.gameObject.SetActive(false);
		}

		// the player's car tells the other players where it is
		if (Is_Net_Mode() && g_bPlayerControl && ++g_n_SendCount % 3 == 0)
		{
			// This is sent on every third frame. g_nSID rises by one per message, starting at 1.
			CarAI_CKIT c = g_CarCtrl;
			NetCoreWork.Send2O_CarInfo(++g_nSID, c.FrontLeftWheelCollider.motorTorque, c.FrontRightWheelCollider.motorTorque,
				c.RearLeftWheelCollider.motorTorque, c.RearRightWheelCollider.motorTorque, c.currentGear, rigidbody.velocity,
				transform.position, transform.forward, transform.rotation, c.motorInput, c.boostInput, c.maxspeed,
				c.FrontLeftWheelCollider.steerAngle, g_Script_Now_Missile ? g_Script_Now_Missile.g_n_WeaponOritent : 0);
		}
	}
}
