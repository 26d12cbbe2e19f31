/*
 * Fires guided bullets from a gun mount. When the model ID matches, BodyShow loads the bullet
 * prefab and its speed, distance and power from XML_DB. A Fire_Start overload arms a one-shot flag
 * when the side (and the model, where given) match. Each frame Update calls Fire_T1 while the
 * renderer is enabled. Fire_T1 spawns one bullet at the FlameSpark muzzle and sets its power. It
 * then scans gDat_Battle.g_lis_gameobj for ground or helicopter targets by name inside a 35-degree
 * cone and turns the bullet toward the chosen one. BodyShow has to run before the first shot,
 * because only it assigns the prefab fields.
 */
using UnityEngine;

public class Shoot_Gun : MonoBehaviour
{

    int g_nStep;
    public int g_nModel_ID;

    /// <summary>
    /// Set to 1 when the chosen target's name contains "caa" and to 2 for "traps". For any other
    /// target it keeps its previous value.
    /// </summary>
    int g_nHitType;
    /// <summary>
    /// Compared with the side argument of every Fire_Start overload. Only a matching side arms this
    /// gun.
    /// </summary>
    public int g_nGunPosSide;    //left,right
    /// <summary>
    /// One-shot trigger. Start clears it, Fire_Start sets it, and Fire_T0/Fire_T1 clear it when
    /// they spawn. So each arming produces at most one bullet.
    /// </summary>
    bool g_bFire = true;

    /// <summary>
    /// 0 selects ground targets. Any other value selects names containing "Heli_". Only the
    /// three-argument Fire_Start assigns it.
    /// </summary>
    int g_n_DirType;

    public GameObject gobj_Bullet;
    /// <summary>
    /// BodyShow loads both from the same prefab path. g_n_DirType picks which one is instantiated.
    /// </summary>
    GameObject gobj_Bullet_0;
    GameObject gobj_Bullet_1;

    bullet g_blt__AI;

    /// <summary>
    /// Power parsed from the sixth underscore field of the weapon record. g_DestoryPower_1 is a
    /// copy of it.
    /// </summary>
    int g_DestoryPower_0;
    int g_DestoryPower_1;

    int g_nSpeed_0;
    int g_nDistance_0;

    /// <summary>
    /// The FlameSpark kept by Start. Fire_T1 uses its position as the muzzle.
    /// </summary>
    FlameSpark g_scp_FlameSpark;

    // Use this for initialization
    void Start()
    {
        // Overrides the field initializer's true, so nothing fires before a Fire_Start call.
        g_bFire = false;

        Component[] tList;
        tList = this.GetComponentsInChildren<FlameSpark>();
        // If there are several FlameSpark children, the last one returned is kept.
        foreach (FlameSpark trans in tList)
        {

            g_scp_FlameSpark = trans;

        }
    }

    public class clsReturnValue
    {
        public int nV0;
        public int nV1;
        public int nV2;
    }

    /// <summary>
    /// Reads record (2, 0, nType) from XML_DB and parses fields 3, 4 and 5 of its
    /// underscore-separated parts. Example: "a_b_c_400_200_15" gives nV0=400, nV1=200, nV2=15. With
    /// fewer than six parts all three stay 0. A non-numeric field makes int.Parse throw.
    /// </summary>
    clsReturnValue GetDestoryPower(int nType)
    {
        clsReturnValue nReturn = new clsReturnValue();

        string value1 = XML_DB.Get_WeaponDetail_Content(2, 0, nType);
        string[] value1Split = value1.Split('_');

        if (value1Split.Length >= 6)
        {
            string sValue = value1Split[3];
            nReturn.nV0 = int.Parse(sValue);

            sValue = value1Split[4];
            nReturn.nV1 = int.Parse(sValue);

            sValue = value1Split[5];
            nReturn.nV2 = int.Parse(sValue);

            return nReturn;
        }

        return nReturn;

    }

    public void BodyShow(int _ModelID)
    {
        // Only the mount whose g_nModel_ID matches loads prefabs and stats. Other mounts keep what
        // they had.
        if (g_nModel_ID == _ModelID)
        {
            gobj_Bullet_0 = Resources.Load("PreFabWeap/BulletT2", typeof(GameObject)) as GameObject;
            gobj_Bullet_1 = Resources.Load("PreFabWeap/BulletT2", typeof(GameObject)) as GameObject;

            clsReturnValue value = GetDestoryPower(_ModelID);
            g_nSpeed_0 = value.nV0;
            g_nDistance_0 = value.nV1;
            g_DestoryPower_0 = value.nV2;

            g_DestoryPower_1 = g_DestoryPower_0;
        }
        else
        {
        }
    }
    /// <summary>
    /// Arms on a side match alone, whatever the model.
    /// </summary>
    public void Fire_Start(int _shootSide)
    {
        if (_shootSide == g_nGunPosSide)
        {
            g_bFire = true;
        }
    }

    public void Fire_Start(int _shootSide, int _Model)
    {
        if (_Model == g_nModel_ID && _shootSide == g_nGunPosSide)
        {
            g_bFire = true;
        }
    }

    /// <summary>
    /// Also stores the target class. It stays in effect for later shots armed by the other
    /// overloads.
    /// </summary>
    public void Fire_Start(int _shootSide, int _Dir, int _Model)
    {

        if (_Model == g_nModel_ID && _shootSide == g_nGunPosSide)
        {
            g_n_DirType = _Dir;
            g_bFire = true;
        }
    }



    /// <summary>
    /// Kept between shots. gobj_Target holds the last target chosen, although g_bTargetFound is
    /// reset at each shot.
    /// </summary>
    bool g_bTargetFound = false;
    GameObject gobj_Target;
    /// <summary>
    /// Same shot sequence as Fire_T1, with three differences. It spawns 1 unit ahead of the last
    /// FlameSpark child, rotated 90 degrees about Y. It shows every child spark. It scans every
    /// GameObject in the scene rather than the battle list.
    /// </summary>
    void Fire_T0()
    {

        if (g_bFire)
        {
            g_bFire = false;
            g_bTargetFound = false;
            g_nStep = 1;


            bool bTarget = false;

            float fMinDist = 1000;
            float fRetAngle = 1000;


            float fAngle;
            float fDist;
            float fDirAngle;

            Component[] tList;
            Vector3 v3StartPos = Vector3.zero;
            tList = this.GetComponentsInChildren<FlameSpark>();
            foreach (FlameSpark trans in tList)
            {
                v3StartPos = trans.transform.position;
                trans.ShowSpark();
            }

            Vector3 v3Pos = v3StartPos + transform.root.forward * 1;


            Quaternion pointQuaternion1 = Quaternion.Euler(new Vector3(0, 90, 0));

            GameObject tmp = null;


            if (g_n_DirType == 0)
                tmp = Instantiate(gobj_Bullet_0, v3Pos, pointQuaternion1) as GameObject;
            else
                tmp = Instantiate(gobj_Bullet_1, v3Pos, pointQuaternion1) as GameObject;

            // When global setting 13 is 0, the new bullet's AudioSource is stopped.
            if (XML_DB.g_lis_GV_I[13].nValue == 0)
            {
                tmp.audio.Stop();
            }

            // The bullet gets its initial direction and power. It starts at 300 units per second
            // along the vehicle root's forward, in case no target is chosen.
            bullet scp_Blt_0 = tmp.GetComponent<bullet>();
            scp_Blt_0.g_v3InitDir = transform.root.forward;
            scp_Blt_0.g_nDestoryPower = g_DestoryPower_0;

            tmp.rigidbody.velocity = transform.root.forward * 300;


            GameObject[] gameObjs = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];

            g_bTargetFound = false;
            foreach (GameObject trans in gameObjs)
            {

                bTarget = false;
                if (g_n_DirType == 0)
                {
                    if (trans.name.Contains("ccc")) bTarget = true;
                    else if (trans.name.Contains("traps")) bTarget = true;
                    else if (trans.name.Contains("caa")) bTarget = true;
                    else if (trans.name.Contains("Mine")) bTarget = true;
                    else if (trans.name.Contains("Car")) bTarget = true;

                }
                else
                {
                    if (trans.name.Contains("Heli_")) bTarget = true;
                }

                if (bTarget)
                {
                    // The angle is measured between the vehicle's facing and the direction from
                    // the spawn point to the candidate. The distance is also measured from the
                    // spawn point.
                    fAngle = Vector3.Angle(transform.root.forward, trans.transform.position - v3Pos);

                    fDist = Vector3.Magnitude(trans.transform.position - v3Pos);

                    fDirAngle = Vector3.Angle(transform.root.forward, trans.transform.forward);


                    // A candidate must lie within 35 degrees of the facing and more than 0.1 but
                    // less than 500 units away.
                    if (fAngle < 35 && fDist > 0.1f && fDist < 500)

                    {
                        if (fDist < fMinDist)
                        {
                            fRetAngle = fAngle * 2;
                            // The bound becomes 1.5 times the accepted distance, so a later
                            // candidate replaces the current one if it is under 1.5 times as far.
                            // Example: a target at 100 sets the bound to 150, and a later one at
                            // 120 is then taken (bound 180).
                            fMinDist = fDist * 1.5f;

                            g_bTargetFound = true;
                            gobj_Target = trans;

                            if (trans.name.Contains("caa")) g_nHitType = 1; //caa
                            else if (trans.name.Contains("traps")) g_nHitType = 2; //traps

                        }

                    }
                }


                // Inside the loop, so the bullet's heading is set again after every scanned
                // object. It points straight ahead until a target is found, then at the current
                // gobj_Target.
                if (g_bTargetFound == false)
                {
                    tmp.transform.forward = transform.root.forward;
                    tmp.rigidbody.velocity = transform.root.forward * 300;
                }
                else if (gobj_Target)
                {
                    scp_Blt_0.g_obj_Target = gobj_Target;
                    Vector3 v3Dir = gobj_Target.transform.position + new Vector3(0, 0.5f, 0) - transform.position;
                    Vector3 movement = v3Dir / v3Dir.magnitude;

                    // Overwrites the raised aim point above. The bullet heads for the target's
                    // origin, with the direction measured from this gun's transform rather than
                    // the spawn point.
                    v3Dir = gobj_Target.transform.position - transform.position;
                    movement = v3Dir / v3Dir.magnitude;

                    tmp.transform.forward = movement;
                    tmp.rigidbody.velocity = movement * 300;

                }



            }


        }
    }


    /// <summary>
    /// Spawns 10 units ahead of the cached FlameSpark with identity rotation. It then picks a
    /// target from gDat_Battle.g_lis_gameobj, using the same name, cone and distance rules as
    /// Fire_T0.
    /// </summary>
    void Fire_T1()
    {

        if (g_bFire)
        {
            g_bFire = false;
            g_bTargetFound = false;
            g_nStep = 1;


            bool bTarget = false;

            float fMinDist = 1000;
            float fRetAngle = 1000;


            float fAngle;
            float fDist;
            float fDirAngle;

            Vector3 v3StartPos = Vector3.zero;
            // With no cached FlameSpark, the spawn point is the world origin plus the forward
            // offset.
            if (g_scp_FlameSpark)
            {
                v3StartPos = g_scp_FlameSpark.transform.position;
                g_scp_FlameSpark.ShowSpark();
            }

            Vector3 v3Pos = v3StartPos + transform.root.forward * 10;


            Quaternion pointQuaternion1 = Quaternion.Euler(new Vector3(0, 0, 0));

            GameObject tmp = null;


            if (g_n_DirType == 0)
                tmp = Instantiate(gobj_Bullet_0, v3Pos, pointQuaternion1) as GameObject;
            else
                tmp = Instantiate(gobj_Bullet_1, v3Pos, pointQuaternion1) as GameObject;

            if (XML_DB.g_lis_GV_I[13].nValue == 0)
            {
                tmp.audio.Stop();
            }

            bullet scp_Blt_0 = tmp.GetComponent<bullet>();
            scp_Blt_0.g_v3InitDir = transform.root.forward;
            scp_Blt_0.g_nDestoryPower = g_DestoryPower_0;

            tmp.rigidbody.velocity = transform.root.forward * 300;


            // Destroyed entries in the shared list test false and are skipped.
            for (int nC = 0; nC < gDat_Battle.g_lis_gameobj.Count; nC++)
            {
                if (gDat_Battle.g_lis_gameobj[nC])
                {
                    bTarget = false;
                    string sName = gDat_Battle.g_lis_gameobj[nC].name;
                    if (g_n_DirType == 0)
                    {
                        if (sName.Contains("ccc")) bTarget = true;
                        else if (sName.Contains("traps")) bTarget = true;
                        else if (sName.Contains("caa")) bTarget = true;
                        else if (sName.Contains("Mine")) bTarget = true;
                        else if (sName.Contains("Car")) bTarget = true;

                    }
                    else
                    {
                        if (sName.Contains("Heli_")) bTarget = true;
                    }

                    if (bTarget)
                    {
                        fAngle = Vector3.Angle(transform.root.forward, gDat_Battle.g_lis_gameobj[nC].transform.position - v3Pos);

                        fDist = Vector3.Magnitude(gDat_Battle.g_lis_gameobj[nC].transform.position - v3Pos);

                        fDirAngle = Vector3.Angle(transform.root.forward, gDat_Battle.g_lis_gameobj[nC].transform.forward);


                        if (fAngle < 35 && fDist > 0.1f && fDist < 500)

                        {
                            if (fDist < fMinDist)
                            {
                                fRetAngle = fAngle * 2;
                                fMinDist = fDist * 1.5f;

                                g_bTargetFound = true;
                                gobj_Target = gDat_Battle.g_lis_gameobj[nC];

                                if (gDat_Battle.g_lis_gameobj[nC].name.Contains("caa")) g_nHitType = 1; //caa
                                else if (gDat_Battle.g_lis_gameobj[nC].name.Contains("traps")) g_nHitType = 2; //traps

                            }

                        }
                    }


                    // Same per-object reset of heading and velocity as in Fire_T0, applied only
                    // for live list entries.
                    if (g_bTargetFound == false)
                    {
                        tmp.transform.forward = transform.root.forward;
                        tmp.rigidbody.velocity = transform.root.forward * 300;
                    }
                    else if (gobj_Target)
                    {
                        scp_Blt_0.g_obj_Target = gobj_Target;
                        Vector3 v3Dir = gobj_Target.transform.position + new Vector3(0, 0.5f, 0) - transform.position;
                        Vector3 movement = v3Dir / v3Dir.magnitude;

                        v3Dir = gobj_Target.transform.position - transform.position;
                        movement = v3Dir / v3Dir.magnitude;

                        tmp.transform.forward = movement;
                        tmp.rigidbody.velocity = movement * 300;

                    }

                }

            }
        }
    }



    // Update is called once per frame
    void Update()
    {
        // While the renderer is disabled, an armed g_bFire stays set. It fires on the first frame
        // the renderer is enabled again.
        if (!this.renderer.enabled)
        {
            return;
        }

        // Returns at once unless Fire_Start has armed the gun.
        Fire_T1();
    }
}
