using UnityEngine;

// The race camera: follows the player's car from behind, in front or round it by the view type (XML_DB GV_I[11]:
// 0..2 front views, 10..12 rear views, 3 the result's turn round the car); the field of view widens with a boost.
public class camfollow : MonoBehaviour
{
	public static float CamFOV = 45;
	public static bool g_b_RunAllow = false;
	public static float g_boostRate = 1.0f;

	public Transform target;
	public float distance = 8;
	public float height = 3;

	float g_f_TurnAngle;

	void Start()
	{
		g_b_RunAllow = false;
		g_boostRate = 1.0f;
	}

	void LateUpdate()
	{
		if (!target) return;
		camera.fieldOfView = CamFOV * g_boostRate;
		if (!g_b_RunAllow) return;

		int nView = XML_DB.g_lis_GV_I[11].nValue;
		Vector3 v3Back = -target.forward;
		float fDist = distance, fHeight = height;
		switch (nView % 10)
		{
		case 1: fDist = distance * 1.5f; fHeight = height * 1.5f; break;
		case 2: fDist = distance * 0.5f; fHeight = height * 0.5f; break;
		case 3:
			g_f_TurnAngle += 30 * Time.deltaTime;
			v3Back = Quaternion.Euler(0, g_f_TurnAngle, 0) * v3Back;
			break;
		}
		if (nView >= 10) v3Back = -v3Back;
		transform.position = target.position + v3Back * fDist + Vector3.up * fHeight;
		transform.LookAt(target.position + Vector3.up);
	}
}
