/*
 * Spins a wheel about x in proportion to how far the root moved since the last frame. When
 * g_nYTurn is 1, it also adds fifteen times the parent's per-frame yaw change as steering.
 */
using UnityEngine;

public class WheelRot : MonoBehaviour
{

    float fAngle;
    public int g_nYTurn = 1;

    float g_fLastY;

    Vector3 g_v3LastPos = new Vector3();
    // Use this for initialization
    void Start()
    {
        g_v3LastPos = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        float _Mag = Vector3.Magnitude(this.transform.root.position - g_v3LastPos);
        g_v3LastPos = transform.root.position;

        // Example: a 0.1 unit move in a 0.02 s frame adds 0.02*500*0.1*10 = 10 degrees.
        fAngle += Time.deltaTime * 500 * _Mag * 10;

        float tmpA = transform.parent.rotation.eulerAngles.x + fAngle;
        if (tmpA > 360) tmpA -= 360;
        if (tmpA < -360) tmpA += 360;

        // Yaw change since the previous frame, which stored g_fLastY at its end.
        float tmpB = transform.parent.rotation.eulerAngles.y - g_fLastY;
        transform.rotation = transform.parent.rotation;
        if (g_nYTurn == 1)
        {
            transform.rotation = Quaternion.Euler(tmpA, transform.parent.rotation.eulerAngles.y + tmpB * 15, transform.parent.rotation.eulerAngles.z);
        }
        else
        {
            transform.rotation = Quaternion.Euler(tmpA, transform.parent.rotation.eulerAngles.y, transform.parent.rotation.eulerAngles.z);
        }
        g_fLastY = transform.parent.rotation.eulerAngles.y;
    }
}
