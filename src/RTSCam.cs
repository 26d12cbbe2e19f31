using UnityEngine;

// The garage camera: while allowed, a drag with the mouse or a finger turns it round the car.
public class RTSCam : MonoBehaviour
{
	public static bool g_b_AllowRot = false;

	public Vector3 g_v3_Target = Vector3.zero;		// the point it turns round (the garage car)
	public float g_f_RotSpeed = 0.3f;				// degrees a pixel

	private float g_f_LastX;
	private bool g_b_Drag = false;

	void Update()
	{
		bool bDown = Input.touchCount > 0 || Input.GetMouseButton(0);
		float fX = Input.touchCount > 0 ? Input.GetTouch(0).position.x : Input.mousePosition.x;
		if (!g_b_AllowRot || !bDown)
		{
			g_b_Drag = false;
			return;
		}
		if (g_b_Drag)
		{
			transform.RotateAround(g_v3_Target, Vector3.up, (fX - g_f_LastX) * g_f_RotSpeed);
			transform.LookAt(g_v3_Target);
		}
		g_f_LastX = fX;
		g_b_Drag = true;
	}
}
