using UnityEngine;

public class SGun_Disp : MonoBehaviour {
    public int g_nModel_ID;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BodyShow(int _ModelID)
    {
        if (this.g_nModel_ID == _ModelID)
        {
            this.renderer.enabled = true;
        }
        else
        {
            this.renderer.enabled = false;
        }
    }
}
