/*
 * Drops mines. BodyShow loads the Mine_<model> prefab and its power from XML_DB. Fire_Start hides
 * this renderer and arms the drop. Update spawns one mine on a frame counter multiple of 5,
 * registers it in gDat_Battle.g_lis_gameobj, and then steps g_nStep to stop.
 */
using UnityEngine;

public class Shoot_Mine : MonoBehaviour {

    int g_nRunCount;


    bool g_bFire;

    /// <summary>
    /// 0 idle, 1 mine dropped, 2 drop done, 3 stopped. Fire_Start resets 3 to 0.
    /// </summary>
    int g_nStep;
    public GameObject gobj_Mine;

    int g_DestoryPower;
    // Use this for initialization
    void Start()
    {

    }

    public void Fire_Start()
    {
        g_bFire = true;
        this.renderer.enabled = false;

        if (g_nStep == 3) g_nStep = 0;
    }

    int GetDestoryPower(int nType)
    {
        string value1 = XML_DB.Get_WeaponDetail_Content(3, 0, nType);
        // The whole record must be an integer, or int.Parse throws.
        return int.Parse(value1);
    }
    public void BodyShow(int _ModelID)
    {
        gobj_Mine = Resources.Load("PreFabWeap/Mine_" + _ModelID, typeof(GameObject)) as GameObject;


        g_DestoryPower = GetDestoryPower(_ModelID);
       
    }

    // Update is called once per frame
    void Update()
    {

       // Example: armed at counter 7, the mine drops at 10, step 2 at 14, stop at 15, so one mine
       // per Fire_Start.
       if (g_nStep == 2)
       {
           g_nStep = 3;
           g_bFire = false;
       }

       if (g_bFire)
        {
            if (g_nRunCount % 5 == 0)
            {
                g_nStep = 1;
                Vector3 v3Pos = transform.position;
                Quaternion pointQuaternion1 = Quaternion.Euler(new Vector3(0, 0, 0));
                GameObject tmp = Instantiate(gobj_Mine, v3Pos, pointQuaternion1) as GameObject;

                // Instantiated names contain "Mine", so Shoot_Gun's Fire_T1 can select this mine
                // as a target.
                gDat_Battle.g_lis_gameobj.Add(tmp);

                Mine scpTemp = tmp.GetComponent<Mine>();
                scpTemp.g_nDestoryPower = g_DestoryPower;

                if (XML_DB.g_lis_GV_I[13].nValue == 0)
                {
                    tmp.audio.Stop();
                }


            }
            else if (g_nStep == 1 && g_nRunCount % 5 == 4)
            {
                g_nStep = 2;
            }

        }
        g_nRunCount++;
    }
}
