using UnityEngine;

public class SGun_MRot : MonoBehaviour
{

    float zRotation;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (! this.renderer.enabled)
        {
            return;
        }
        zRotation -= 20;
        this.transform.localEulerAngles = new Vector3(0, 0, zRotation);
    }

 
}
