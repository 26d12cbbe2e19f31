using UnityEngine;

// A mine dropped on the road: armed after a moment, it blows up under the first car that reaches it.
public class Mine : MonoBehaviour
{
	public const float HIT_RADIUS = 3;

	public int g_nDestoryPower;

	float g_f_ArmTime = 0.5f;

	void Update()
	{
		if (g_f_ArmTime > 0)
		{
			g_f_ArmTime -= Time.deltaTime;
			return;
		}
		foreach (GameObject obj in gDat_Battle.g_lis_gameobj)
		{
			if (obj && obj.GetComponent<RCar2>() && Vector3.Distance(obj.transform.position, transform.position) < HIT_RADIUS)
			{
				RCar2.Hit_Object(obj, g_nDestoryPower);
				gDat_Battle.g_lis_gameobj.Remove(gameObject);
				Destroy(gameObject);
				return;
			}
		}
	}
}
