using UnityEngine;

public class Time2Del : MonoBehaviour
{

    public float g_fTimeSec2Del = 3;

    float g_f_Now;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        g_f_Now += Time.deltaTime;
        if (g_f_Now > g_fTimeSec2Del)
        {
            Destroy(this.gameObject);
        }

    }

    public void DestoryNow()
    {
        Destroy(this.gameObject);
    }
}
