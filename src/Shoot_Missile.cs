/*
 * Launches missiles from a turret. The four-argument BodyShow builds three missile slots
 * (Missile_G, Missile_A, Missile_Z) with speed, distance and power read from XML_DB. A Fire_Start
 * overload arms a one-shot flag. In Update, InitG runs once to read the turret flags. While the
 * renderer is enabled, Update eases the turret back to rest after idle frames, or, when armed,
 * shows the muzzle spark and spawns the slot chosen by g_n_MisType. Create_Missile indexes
 * g_lis_MissilePPT, so the four-argument BodyShow must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shoot_Missile : MonoBehaviour
{

    public class clsReturnValue
    {
        public int nV0;
        public int nV1;
        public int nV2;
    }

    /// <summary>
    /// One entry per missile slot.
    /// </summary>
    public class clsMissilePPT
    {
        public int nType;
        public int nModelID;
        public GameObject obj;
        public int nSpeed;
        public int nDistance;
        public int nPower;
    }

    bool g_bFire = false;
    /// <summary>
    /// Below 10 the turret rests at local rotation zero. At 10 or above it rests turned 180 degrees
    /// about Y.
    /// </summary>
    public int g_n_WeaponOritent;
    public GameObject gobj_Missile;

    GameObject gobj_Missile_0_0;
    GameObject gobj_Missile_0_1;
    GameObject gobj_Missile_1_0;
    GameObject gobj_Missile_1_1;
    GameObject gobj_Missile_2_0;
    GameObject gobj_Missile_2_1;

    public int g_nModel_ID;

    /// <summary>
    /// Frames since the last shot. It is reset to 0 when firing.
    /// </summary>
    int g_nShotaftercount;

    bool g_b_Sky_Missile;

    /// <summary>
    /// Slot index into g_lis_MissilePPT, set by Fire_Start(_Model, _Type). After BodyShow builds
    /// its three slots, only 0 to 2 index a slot.
    /// </summary>
    int g_n_MisType;
    int g_n_DirType;

    /// <summary>
    /// Set by InitG from fields 1 to 3 of the turret record.
    /// </summary>
    bool g_b_Shot_Rear;
    bool g_b_Shot_Sky;
    bool g_b_Shot_AM;



    // Use this for initialization
    void Start()
    {
        g_bFire = false;
    }


    /// <summary>
    /// Arms whatever the model.
    /// </summary>
    public void Fire_Start()
    {
        g_bFire = true;
    }

    public void Fire_Start(int _Model)
    {
        if (_Model == g_nModel_ID)
        {
            g_bFire = true;
        }
    }
    /// <summary>
    /// Stores the slot only for a matching model, then arms.
    /// </summary>
    public void Fire_Start(int _Model, int _Type)
    {

        if (_Model != g_nModel_ID) return;

        g_n_MisType = _Type;

        Vector3 v3 = new Vector3(0, 0, 0);

        if (_Model == g_nModel_ID)
        {
            g_bFire = true;
        }
    }



    /// <summary>
    /// Only toggles visibility and leaves g_lis_MissilePPT as it is.
    /// </summary>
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

    List<clsMissilePPT> g_lis_MissilePPT;

    /// <summary>
    /// Parses the first three underscore fields of record (1, nType1, nType2). Example:
    /// "250_800_40" gives 250, 800, 40, used as speed, distance and power. Fewer than three parts
    /// leaves zeros. A non-numeric field throws.
    /// </summary>
    clsReturnValue GetMissilePPT(int nType1, int nType2)
    {
        clsReturnValue nReturn = new clsReturnValue();

        string value1 = XML_DB.Get_WeaponDetail_Content(1, nType1, nType2);      
        string[] value1Split = value1.Split('_');

        if (value1Split.Length >= 3)
        {
            string sValue = value1Split[0];
            nReturn.nV0 = int.Parse(sValue);

            sValue = value1Split[1];
            nReturn.nV1 = int.Parse(sValue);

            sValue = value1Split[2];
            nReturn.nV2 = int.Parse(sValue);

            return nReturn;
        }

        return nReturn;
    }



    /// <summary>
    /// Returns field 2 of the same record, or 0 with fewer than three parts.
    /// </summary>
    int GetDestoryPower(int nType1, int nType2)
    {
        string value1 = XML_DB.Get_WeaponDetail_Content(1, nType1, nType2);
        string[] value1Split = value1.Split('_');

        if (value1Split.Length >= 3)
        {
            string sValue = value1Split[2];
            return int.Parse(sValue);
        }

        return 0;
    }

    /// <summary>
    /// Slots 0 and 1 read record group 0 with the given model IDs. Slot 2 reads group 1.
    /// </summary>
    public void BodyShow(int _ModelID, int nMis_0_0, int nMis_0_1, int nMis_1_0)
    {
        if (_ModelID == g_nModel_ID)
        {
            g_lis_MissilePPT = new List<clsMissilePPT>();

            int i = 0;
            // Adds three empty slots first so the index assignments below stay in range.
            while (i < 3)
            {
                clsMissilePPT tmpA = new clsMissilePPT();
                g_lis_MissilePPT.Add(tmpA);

                i++;
            }
            this.renderer.enabled = true;



            g_lis_MissilePPT[0].nType = 0;
            g_lis_MissilePPT[0].nModelID = nMis_0_0;
            g_lis_MissilePPT[1].nType = 0;
            g_lis_MissilePPT[1].nModelID = nMis_0_1;
            g_lis_MissilePPT[2].nType = 1;
            g_lis_MissilePPT[2].nModelID = nMis_1_0;



            g_lis_MissilePPT[0].obj = Resources.Load("PreFabWeap/Missile_G", typeof(GameObject)) as GameObject;
            g_lis_MissilePPT[1].obj = Resources.Load("PreFabWeap/Missile_A", typeof(GameObject)) as GameObject;
            g_lis_MissilePPT[2].obj = Resources.Load("PreFabWeap/Missile_Z", typeof(GameObject)) as GameObject;


            i = 0;
            while (i < g_lis_MissilePPT.Count)
            {

               clsReturnValue tmpA = GetMissilePPT(g_lis_MissilePPT[i].nType,g_lis_MissilePPT[i].nModelID);
               
               g_lis_MissilePPT[i].nSpeed = tmpA.nV0;
               g_lis_MissilePPT[i].nDistance = tmpA.nV1;
               g_lis_MissilePPT[i].nPower = tmpA.nV2;
           

                i++;
            }
        }
        else
        {
            this.renderer.enabled = false;
        }
    }


    /// <summary>
    /// Checked before the renderer test, so InitG runs once on the first Update even when the
    /// turret is hidden.
    /// </summary>
    bool g_bReq_Init = true;
    /// <summary>
    /// Reads record (0, 0, g_nModel_ID). With at least four parts, a "1" in field 1, 2 or 3 turns
    /// on the rear, sky or anti-missile flag. The flags are only set here, never cleared.
    /// </summary>
    void InitG()
    {
        string value1 = XML_DB.Get_WeaponDetail_Content(0, 0, g_nModel_ID);
        string[] value1Split = value1.Split('_');
        if(value1Split.Length >= 4)
        {
            string value="";

            value = value1Split[0];
            if (value == "1") 
            {
            }

            value = value1Split[1];
            if (value == "1")
            {
                g_b_Shot_Rear = true;
            }

            value = value1Split[2];
            if (value == "1") 
            {
                g_b_Shot_Sky = true;
            }

            value = value1Split[3];
            if (value == "1") 
            {
                g_b_Shot_AM = true;
            }

        }

    }


    int g_nCarID;    

    int g_nCreateCount;
    // Update is called once per frame
    void Update()
    {
        if (g_bReq_Init)
        {
            g_bReq_Init = false;
            InitG();
        }
        if(!this.renderer.enabled)
        {
            return;
        }
        if (!g_bFire)
        {

            g_nShotaftercount++;
            // Example: on the 11th frame without firing, easing starts. Each frame closes 2% of
            // the remaining gap to the rest rotation.
            if (g_nShotaftercount > 10)
            {


                if (g_n_WeaponOritent < 10)
                {
                    Vector3 v3 = new Vector3(0, 0, 0);
                    Quaternion pointQuaternionStep1 = Quaternion.Euler(v3);
                    transform.localRotation = Quaternion.Lerp(transform.localRotation, pointQuaternionStep1, 0.02f);

                }
                else if (g_n_WeaponOritent >= 10)
                {
                    Vector3 v3 = new Vector3(0, 180, 0);
                    Quaternion pointQuaternionStep1 = Quaternion.Euler(v3);
                    transform.localRotation = Quaternion.Lerp(transform.localRotation, pointQuaternionStep1, 0.02f);
                }
            }
        }

        if (g_bFire)
        {
            g_nShotaftercount = 0;
            // Cleared at once, so each arming launches one missile.
            g_bFire = false;

            Component[] tList;
            Vector3 v3StartPos = Vector3.zero;
            tList = this.GetComponentsInChildren<FlameSpark>();
            // The last FlameSpark's position is the muzzle. With none, the world origin is used.
            foreach (FlameSpark trans in tList)
            {
                v3StartPos = trans.transform.position;
                trans.ShowSpark();
            }

            // Spawns 10 units ahead along the turret's forward.
            Vector3 v3Pos = v3StartPos + transform.forward * 10;

            Vector3 pointVector = transform.eulerAngles;
            Quaternion pointQuaternion1 = Quaternion.Euler(pointVector);


             Create_Missile(g_n_MisType, v3Pos);
        }
    }

    void Create_Missile(int nID, Vector3 vPos)
    {
        // The missile takes the turret's rotation. nID must index a built slot.
        GameObject tmp = Instantiate(g_lis_MissilePPT[nID].obj, vPos, transform.rotation) as GameObject;
        // Example: car ID 0, third missile gives "Missile_G(Clone)ID0_C2_". The counter keeps the
        // names distinct.
        tmp.name = tmp.name + "ID" + g_nCarID.ToString() + "_C" + g_nCreateCount.ToString() + "_";
        g_nCreateCount++;


        Missile scp = tmp.GetComponent<Missile>();

        scp.g_n_MisType = g_n_MisType;

        scp.g_b_Sky_Missile = g_b_Sky_Missile;

        scp.g_nSpeed = g_lis_MissilePPT[nID].nSpeed;
        scp.g_nDistance = g_lis_MissilePPT[nID].nDistance;
        scp.g_nDestoryPower = g_lis_MissilePPT[nID].nPower;

        if (tmp)
        {
            // When global setting 13 is 0, the missile's AudioSource is stopped.
            if (XML_DB.g_lis_GV_I[13].nValue == 0)
            {
                tmp.audio.Stop();
            }

            // The launch speed is the slot's speed along the missile's forward, which matches the
            // turret's rotation.
            tmp.rigidbody.velocity = tmp.transform.forward * scp.g_nSpeed;

        }
    }
}
