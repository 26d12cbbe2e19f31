using UnityEngine;

public class SMis_Disp : MonoBehaviour {
    public int g_nModel_ID;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void BodyShow(int _ModelID)
    {
        if (_ModelID == g_nModel_ID)
        {
            this.renderer.enabled = true;
        }
        else
        {
            this.renderer.enabled = false;
        }
    }
}
