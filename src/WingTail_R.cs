using UnityEngine;

public class WingTail_R : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RotX(float fRot)
    {
        Vector3 v3 = Vector3.zero;
        v3.x = fRot;
        this.transform.localEulerAngles = v3;
    }
}
