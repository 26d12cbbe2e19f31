using UnityEngine;

// A gun's bullet: flies at its target (or straight on), hits it or the first car, trap or mine it reaches, and takes
// its destroy power off; out of range it is removed.
public class bullet : MonoBehaviour
{
	public const float RANGE = 500;
	public const float HIT_RADIUS = 2.5f;

	public Vector3 g_v3InitDir;
	public int g_nDestoryPower;
	public GameObject g_obj_Target;

	Vector3 g_v3StartPos;

	void Start()
	{
		g_v3StartPos = transform.position;
	}

	// the object within reach of this frame's flight: the target first, else any car, trap or mine on the way
	public static GameObject Find_Hit(Vector3 _v3From, Vector3 _v3To, GameObject _objTarget, GameObject _objOwner, float _fRadius)
	{
		if (_objTarget && Dist_To_Path(_objTarget.transform.position, _v3From, _v3To) < _fRadius) return _objTarget;
		foreach (GameObject obj in gDat_Battle.g_lis_gameobj)
		{
			if (!obj || obj == _objOwner) continue;
			if (Dist_To_Path(obj.transform.position, _v3From, _v3To) < _fRadius) return obj;
		}
		return null;
	}

	static float Dist_To_Path(Vector3 _v3P, Vector3 _v3A, Vector3 _v3B)
	{
		Vector3 ab = _v3B - _v3A;
		float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(_v3P - _v3A, ab) / ab.sqrMagnitude) : 0;
		return Vector3.Distance(_v3P, _v3A + ab * t);
	}

	void Update()
	{
		Vector3 v3Next = transform.position + rigidbody.velocity * Time.deltaTime;
		GameObject objHit = Find_Hit(transform.position, v3Next, g_obj_Target, null, HIT_RADIUS);
		if (objHit)
		{
			RCar2.Hit_Object(objHit, g_nDestoryPower);
			Destroy(gameObject);
			return;
		}
		if (Vector3.Distance(g_v3StartPos, transform.position) > RANGE) Destroy(gameObject);
	}
}
