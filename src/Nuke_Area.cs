using UnityEngine;

public class Nuke_Area : MonoBehaviour {

    private float g_f_Scale;
    private Vector3 g_v3_Scale;
    
    public float g_fMaxScale = 15;

	// Use this for initialization
	void Start () {
        g_v3_Scale.x = 1;
        g_v3_Scale.y = 1;
        g_v3_Scale.z = 1;
	}
	
	// Update is called once per frame
	void Update () {

        g_f_Scale += 0.25f;
        if (g_f_Scale > g_fMaxScale) g_f_Scale = g_fMaxScale;
        transform.localScale = g_v3_Scale * g_f_Scale;        
	}
}
