using UnityEngine;

// A missile: a ground missile (type 0) flies straight on, an air missile (1) turns after the nearest car ahead, a
// Zeus missile (2) does so too and its blast reaches every car round the hit. It takes its destroy power off what it
// hits; past its distance it is removed.
public class Missile : MonoBehaviour
{
	public const float HIT_RADIUS = 3;
	public const float ZEUS_RADIUS = 15;

	public int g_n_MisType;
	public bool g_b_Sky_Missile;
	public int g_nSpeed;
	public int g_nDistance;
	public int g_nDestoryPower;
	public GameObject g_obj_Blast;			// the Zeus missile's blast (Nuke_Area)

	GameObject g_obj_Owner;
	GameObject g_obj_Target;
	Vector3 g_v3StartPos;

	void Start()
	{
		g_v3StartPos = transform.position;
		// the car that fired it is the one nearest where it starts
		float fMin = 15;
		foreach (GameObject obj in gDat_Battle.g_lis_gameobj)
		{
			if (obj && obj.GetComponent<RCar2>() && Vector3.Distance(obj.transform.position, g_v3StartPos) < fMin)
			{
				fMin = Vector3.Distance(obj.transform.position, g_v3StartPos);
				g_obj_Owner = obj;
			}
		}
	}

	// the nearest target ahead: a car (a helicopter for a sky missile)
	GameObject Find_Target()
	{
		GameObject objRet = null;
		float fMin = g_nDistance;
		foreach (GameObject obj in gDat_Battle.g_lis_gameobj)
		{
			if (!obj || obj == g_obj_Owner) continue;
			bool bTarget = g_b_Sky_Missile ? obj.name.Contains("Heli_") : (bool)obj.GetComponent<RCar2>();
			if (!bTarget) continue;
			Vector3 v3To = obj.transform.position - transform.position;
			if (Vector3.Angle(transform.forward, v3To) < 60 && v3To.magnitude < fMin)
			{
				fMin = v3To.magnitude;
				objRet = obj;
			}
		}
		return objRet;
	}

	public void ReqDel()
	{
		Destroy(gameObject);
	}

	void Update()
	{
		if (g_n_MisType > 0)
		{
			if (!g_obj_Target) g_obj_Target = Find_Target();
			if (g_obj_Target)
			{
				transform.forward = (g_obj_Target.transform.position - transform.position).normalized;
				rigidbody.velocity = transform.forward * g_nSpeed;
			}
		}

		Vector3 v3Next = transform.position + rigidbody.velocity * Time.deltaTime;
		GameObject objHit = bullet.Find_Hit(transform.position, v3Next, g_obj_Target, g_obj_Owner, HIT_RADIUS);
		if (objHit)
		{
			RCar2.Hit_Object(objHit, g_nDestoryPower);
			if (g_n_MisType == 2)
			{
				foreach (GameObject obj in gDat_Battle.g_lis_gameobj.ToArray())
				{
					if (obj && obj != objHit && obj != g_obj_Owner && obj.GetComponent<RCar2>() && Vector3.Distance(obj.transform.position, objHit.transform.position) < ZEUS_RADIUS)
						RCar2.Hit_Object(obj, g_nDestoryPower);
				}
				if (g_obj_Blast) Instantiate(g_obj_Blast, objHit.transform.position, Quaternion.identity);
			}
			ReqDel();
			return;
		}
		if (Vector3.Distance(g_v3StartPos, transform.position) > g_nDistance) ReqDel();
	}
}
