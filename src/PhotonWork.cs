/*
 * Sends and receives Photon RPCs that keep race state in step between players: car physics, weapon
 * shots, traps and string-coded room messages. The static Send methods all go through one
 * PhotonView cached in Start, so some instance must have started before they are called. Receivers
 * write into NetCoreWork's shared room-member list, chat list and flags, and most set
 * g_b_ReqUpdate to ask for a refresh. Car and shot messages find the sender by the seat index they
 * carry (g_n_ChatRoomSeqID), while most NetMsg2 codes find it by UID. A game-end message sets a
 * flag that Update turns into a scene load about a second later.
 */
using UnityEngine;

public class PhotonWork : MonoBehaviour 
{
    /// <summary>
    /// Static and shared by every instance; each instance's Start overwrites it with its own
    /// PhotonView.
    /// </summary>
    static PhotonView pphotonView;

    /// <summary>
    /// Set by the game-end message in NetMsg2; Update counts frame time into g_f_Time2LoadLevel
    /// while it stays set.
    /// </summary>
    bool g_b_ReqLoadLevel;
    float g_f_Time2LoadLevel;

    public static string g_str_Msg0 = string.Empty;
    public static string g_str_Msg1 = string.Empty;
    // Use this for initialization
	void Start () 
    {
        pphotonView = transform.GetComponent<PhotonView>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The timer only advances while the banner flag is not 1, so a showing banner holds the
        // load back. After more than 1 second the flag and timer reset and the selected track's
        // scene loads.
        if (g_b_ReqLoadLevel && welvitra_adv_work.g_n_BannerShow != 1) 
        {
            g_f_Time2LoadLevel += Time.deltaTime;
            if (g_f_Time2LoadLevel > 1) 
            {
                g_f_Time2LoadLevel = 0;
                g_b_ReqLoadLevel = false;

                // g_n_Sel_Track indexes the scene list and is set by message "030".
                string sLoad = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
                
                Application.LoadLevel(sLoad);                
            }
        }
	}

    /// <summary>
    /// NetMsg_Car expects these values with the sender's UID and seat index inserted after
    /// v3Velocity. The argument order here must match that signature exactly, or the call will not
    /// reach the receiver as intended.
    /// </summary>
    public static void Send2O_CarInfo(int nSID, 
            float fMT_Left, float fMT_Right, float fMT_RLeft, float fMT_RRight,
            int nCurGear, Vector3 v3Velocity,
            Vector3 v3P, Vector3 v3F, Quaternion qRot, float fMotor, float fBoost, float fMaxSpeed, float fSteerAngle,int nMisOrient)
    {                                
        
        pphotonView.RPC("NetMsg_Car", PhotonTargets.Others, 
            nSID,
            fMT_Left, fMT_Right, fMT_RLeft, fMT_RRight,
            nCurGear, v3Velocity,
            NetCoreWork.g_str_PlayerID, NetCoreWork.g_n_ChatRoomSeqID, v3P, v3F, qRot, fMotor, fBoost, fMaxSpeed, fSteerAngle, nMisOrient
            );
    }

    /// <summary>
    /// Sent to the other clients only, with the sender's UID and seat index so NetMsg_Shoot can
    /// find the matching remote car.
    /// </summary>
    public static void Send2O_CarShoot(int nType, int _P0, int _P1, int _P2)
    {

        pphotonView.RPC("NetMsg_Shoot", PhotonTargets.Others, NetCoreWork.g_str_PlayerID, NetCoreWork.g_n_ChatRoomSeqID, nType, _P0, _P1, _P2);

    }

    /// <summary>
    /// PhotonTargets.All includes the sender, so the local client also receives NetMsg_Traps the
    /// same way every other client does.
    /// </summary>
    public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot)
    {
        pphotonView.RPC("NetMsg_Traps", PhotonTargets.All, nType, v3Pos, quaRot);
    }
    

    /// <summary>
    /// Mode 0 reaches every client including this one; any other mode skips the sender. sA is the
    /// code that NetMsg2 switches on, and sB to sD are its payload.
    /// </summary>
    public static void Send(int nMode, string sA, string sB, string sC, string sD)
    {
        if (nMode == 0)
        {
            pphotonView.RPC("NetMsg2", PhotonTargets.All, NetCoreWork.g_str_PlayerID, sA, sB, sC, sD);
        }
        else
        {
            pphotonView.RPC("NetMsg2", PhotonTargets.Others, NetCoreWork.g_str_PlayerID, sA, sB, sC, sD);
        }
    }
    /// <summary>
    /// Only stores type, position and rotation in CreateTraps' static fields and spawns nothing
    /// itself. A second message arriving before those fields are read overwrites the first.
    /// </summary>
    [PunRPC]
    public void NetMsg_Traps(int _Type, Vector3 v3pos, Quaternion qRot)
    {        
        CreateTraps.g_Net_nCreateType = _Type;
        CreateTraps.g_Net_v3_Pos = v3pos;
        CreateTraps.g_Net_qua_Rot = qRot;        
    }

    [PunRPC]
    public void NetMsg_Shoot(string strPlayer, int nRoomPos, int nType, int nP0, int nP1, int nP2)
    {
        // Does nothing when the seat index is out of range, or when the seat has no object or no
        // car script.
        if (nRoomPos >= 0 && nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count)
        {
            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj)
            {
                if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2)
                {

                    // Unlisted types do nothing. Type 2 fires Gun0 when nP0 is 0 and Gun1 when nP0
                    // is 1. Type 3 fires the missile with nP0 and nP1, type 4 fires the mine with
                    // no arguments, and type 12 raises the shield.
                    switch (nType)
                    {
                        
                        case 2: // TANK_LEFT                                                        
                            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0)
                            {
                                if (nP0 == 0) NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0.Fire_Start(nP0, nP1, nP2);
                                
                            }
                         
                            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1)
                            {
                                if (nP0 == 1) NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1.Fire_Start(nP0, nP1, nP2);
                            }

                            
                            break;

                        case 3: // TANK_MISSILE                                                        
                            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile)
                            {
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.Fire_Start(nP0, nP1);
                            }
                            break;

                        case 4: // TANK_MINE                            
                            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Mine)
                            {
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Mine.Fire_Start();
                            }
                            break;

                        case 12:
                            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.ShieldUp_Enable();
                            
                            break;


                    }
                }
            }
        }
    }
    

    /// <summary>
    /// Applies a remote car's reported state to the car shown at seat nRoomPos, with the same seat,
    /// object and script checks as NetMsg_Shoot.
    /// </summary>
    [PunRPC]
    public void NetMsg_Car(int nSID, 
        float fMT_Left, float fMT_Right, float fMT_RLeft, float fMT_RRight, 
        int nCurGear, Vector3 v3Velocity, 
        string strPlayer, int nRoomPos, Vector3 v3Pos, Vector3 v3Forward, Quaternion quaRot, float fMotor, float fBoost, float fMaxSpeed, float fSteerAngle,int nMisOrient)
    {                

        if (nRoomPos >= 0 && nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count)
        {
            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj)
            {
                if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2)
                {
                    // Sequence guard: a packet is used only if its nSID is higher than the last
                    // one applied, so late or repeated packets are dropped. After nSID 40, packets
                    // 39 and 40 are ignored and 41 applies.
                    if (nSID > NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID)
                    {
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID = nSID;
                                              

                        // Inputs, wheel torques, steer angle and gear are copied straight into the
                        // car controller; both front wheels get the same steer angle.
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.motorInput = fMotor;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.boostInput = fBoost;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.maxspeed = fMaxSpeed;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontLeftWheelCollider.steerAngle = fSteerAngle;

                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontLeftWheelCollider.motorTorque = fMT_Left;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontRightWheelCollider.steerAngle = fSteerAngle;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.FrontRightWheelCollider.motorTorque = fMT_Right;
                        // The missile orientation is only set when the car currently has a missile
                        // script.
                        if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile)
                            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.g_n_WeaponOritent = nMisOrient;                        
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.RearLeftWheelCollider.motorTorque = fMT_RLeft;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.RearRightWheelCollider.motorTorque = fMT_RRight;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.currentGear = nCurGear;
                                                
                        // fLen is the distance between where the remote car is shown and where its
                        // owner reported it.
                        float fLen =Vector3.Magnitude(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position - v3Pos);                        
                        // A reported speed times 3 under 10 (below about 3.33 units per second)
                        // resets the blend rate to 0.05, which restarts a gradual correction.
                        if (v3Velocity.magnitude * 3 < 10)
                        {
                            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.05f;
                        }
                        // Once the rate has reached 1, each packet only sets the velocity. If the
                        // car is also more than 1.5 units off, the rate drops back to 0.05 so the
                        // following packets blend it back into place.
                        if (fLen > 1.5f && NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1)
                        {                                                        
                            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity = v3Velocity;
                            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.05f;
                        }
                        else
                        {
                            if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1) {
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity = v3Velocity;
                            }
                            else
                            {
                                // Below rate 1, position, rotation and velocity move toward the
                                // reported values by that fraction, and the rate grows by 0.1 per
                                // packet. From 0.05 the rates run 0.05, 0.15 and so on up to 0.95.
                                // The tenth packet (0.95, at least 0.9) snaps to the exact values,
                                // and the rate then reaches 1.05 and leaves blend mode.
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position = 
                                    Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position, v3Pos, NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation = 
                                    Quaternion.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation, quaRot, NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity = Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity, v3Velocity, NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
                                if (NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 0.9f)
                                {
                                    NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position = v3Pos;
                                    NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation = quaRot;

                                    NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_CarCtrl.rigidbody.velocity = v3Velocity;
                                }

                                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate += 0.1f;
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Dispatches string-coded room messages. strA is the code, strPlayer the sender's UID, and
    /// strB to strD a payload whose meaning depends on the code. Unknown codes are ignored, and
    /// int.Parse throws on non-numeric payload text.
    /// </summary>
    [PunRPC]
    public void NetMsg2(string strPlayer, string strA, string strB, string strC, string strD)
    {        
        
        switch (strA) 
        {
            // Both branches add the message the same way: entries shift down one slot (19 is lost,
            // 18 moves to 19, down to 0 moving to 1), then slot 0 gets name strC and text strD.
            // g_lis_ChatMsg must hold at least 20 entries.
            case "000": //Send2All_MyChat                
                if (strB == NetCoreWork.g_str_PlayerID && NetCoreWork.g_n_ChatRoomSeqID > 10000) 
                {
                    for (int nX = 19; 1 <= nX; nX--)
                    {
                        NetCoreWork.g_lis_ChatMsg[nX].strName = NetCoreWork.g_lis_ChatMsg[nX - 1].strName;
                        NetCoreWork.g_lis_ChatMsg[nX].strMsg = NetCoreWork.g_lis_ChatMsg[nX - 1].strMsg;
                    }
                    NetCoreWork.g_lis_ChatMsg[0].strName = strC;
                    NetCoreWork.g_lis_ChatMsg[0].strMsg = strD;                    
                }
                else 
                {
                    for (int nX = 19; 1 <= nX; nX--)
                    {
                        NetCoreWork.g_lis_ChatMsg[nX].strName = NetCoreWork.g_lis_ChatMsg[nX - 1].strName;
                        NetCoreWork.g_lis_ChatMsg[nX].strMsg = NetCoreWork.g_lis_ChatMsg[nX - 1].strMsg;
                    } 
                    NetCoreWork.g_lis_ChatMsg[0].strName = strC;
                    NetCoreWork.g_lis_ChatMsg[0].strMsg = strD;                    
                }
                NetCoreWork.g_b_ReqUpdate = true;
                break;
            // Adds the member whose UID is in strB.
            case "010"://Send2All_MyChat_Need_MemberAdd
                NetCoreWork.Member_Add(strB);
                NetCoreWork.g_b_ReqUpdate = true;
                break;
            // Removes the member whose UID is in strB.
            case "012"://Send2All_MyChat_Need_MemberRemove                
                NetCoreWork.Member_Remove(strB);
                NetCoreWork.g_b_ReqUpdate = true;                
                break;

            // Seat assignment reply. It is only taken when strB is this player's UID and no seat
            // is held yet (-1); strD is the seat index. Whatever the check's outcome, this client
            // then announces itself to all with code 021, sends its statistics and status, and the
            // host (g_n_Server 1) also sends track and car.
            case "011": //Send2All_MyChat_ReplyMyUID

                if (strB == NetCoreWork.g_str_PlayerID && NetCoreWork.g_n_ChatRoomSeqID == -1) 
                {
                    NetCoreWork.g_n_ChatRoomSeqID = int.Parse(strD);
                    // An out-of-range index stays stored in g_n_ChatRoomSeqID but fills no member
                    // slot.
                    if (NetCoreWork.g_n_ChatRoomSeqID >= 0 && NetCoreWork.g_n_ChatRoomSeqID < NetCoreWork.g_lis_RoomMemeber.Count) 
                    {
                        g_str_Msg1 += "g_n_ChatRoomSeqID " + NetCoreWork.g_n_ChatRoomSeqID + NetCoreWork.g_str_Name;
                        NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].strUID = NetCoreWork.g_str_PlayerID;
                        NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].strName = NetCoreWork.g_str_Name;                        
                        NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].bUse = true;
                    }
                }
                // strD is built as "seat_server", so seat 2 on a non-host gives "2_0"; case 021
                // splits it on the underscore.
                Send(0, "021", NetCoreWork.g_str_PlayerID, NetCoreWork.g_str_Name, NetCoreWork.g_n_ChatRoomSeqID + "_" + NetCoreWork.g_n_Server);
                NetCoreWork.Send2All_MyStatistics();
                NetCoreWork.Send2All_MyStatus();

                
                if (NetCoreWork.g_n_Server == 1)
                {
                    NetCoreWork.S2C_Track_Set();
                    NetCoreWork.Send2All_MyCar();
                }
                NetCoreWork.g_b_ReqUpdate = true;
                break;

            case "020": // Send2All_MyChat_ReplyRoomMem Send2All_MyChat_NewLogon
                {
                    // Fills seat strD with UID strB and name strC and marks it used.
                    int nTemp0 = int.Parse(strD);
                    if (nTemp0 >= 0 && nTemp0 < NetCoreWork.g_lis_RoomMemeber.Count) 
                    {
                        g_str_Msg1 += strB + strC;
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].strUID = strB;
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].strName = strC;                        
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].bUse = true;


                        // Seat 0 is marked host unless the checked setting is 25.
                        if (nTemp0 == 0 && XML_DB.g_lis_GV_I[50].nValue != 25) 
                        {
                            NetCoreWork.g_lis_RoomMemeber[nTemp0].nHost = 1;
                        }
                    }
                    // Stage 2 answers by resending car setup to all; other stages resend only this
                    // player's car.
                    if (NetCoreWork.g_n_Stage == 2) 
                    {
                        NetCoreWork.Send2All_Car_Set();
                    }
                    else 
                    {
                        NetCoreWork.Send2All_MyCar();
                    }
                    NetCoreWork.g_b_ReqUpdate = true;
                }
                break;
            // Like 020, but strD carries "seat_host" and the host flag comes from its second part.
            // "3_1" gives seat 3 and nHost 1, and seat 0 is still forced to host under the same
            // setting check. An in-range seat with no underscore makes x[1] throw.
            case "021":
                {                    
                    string[] x = strD.Split('_');
                    int nTemp0 = int.Parse(x[0]);
                    if (nTemp0 >= 0 && nTemp0 < NetCoreWork.g_lis_RoomMemeber.Count) 
                    {
                        g_str_Msg1 += strB + strC;
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].strUID = strB;
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].strName = strC;
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].bUse = true;
                        
                        NetCoreWork.g_lis_RoomMemeber[nTemp0].nHost = int.Parse(x[1]);
                        
                        if (nTemp0 == 0 && XML_DB.g_lis_GV_I[50].nValue != 25)
                        {
                            NetCoreWork.g_lis_RoomMemeber[nTemp0].nHost = 1;
                        }
                    }
                    if (NetCoreWork.g_n_Stage == 2)
                    {
                        NetCoreWork.Send2All_Car_Set();
                    }
                    else
                    {
                        NetCoreWork.Send2All_MyCar();
                    }
                    NetCoreWork.g_b_ReqUpdate = true;
                }
                break;

            // Stores strB as the statistics of every used member whose UID is the sender's.
            case "025": // Send2All_MyStatistics
                {
                    for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                    {
                        if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer)
                        {                            
                            NetCoreWork.g_lis_RoomMemeber[nX].strStatistics = strB;
                        }
                    }

                    NetCoreWork.g_b_ReqUpdate = true;
                }
                break;


            // Track index comes from strB and lap count from strC; the track index later picks the
            // scene to load.
            case "030": // Send2All_Track_Set
                {
                    NetCoreWork.g_n_Sel_Track = int.Parse(strB);
                    NetCoreWork.g_n_Laps = int.Parse(strC);
                    NetCoreWork.g_b_ReqUpdate = true;
                }
                break;

            // Only the first used member with UID strB still at status 0 is updated: car from
            // strC, equipment from strD, and status set to 1. A member already at status 1 is left
            // as it is.
            case "035": // A0040
                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strB &&
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus == 0) 
                    {
                        NetCoreWork.g_lis_RoomMemeber[nX].nSelCar = int.Parse(strC);
                        NetCoreWork.g_lis_RoomMemeber[nX].strEquip = strD;
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus = 1;
                        break;
                    }
                }                
                NetCoreWork.g_b_ReqUpdate = true;
                break;
                    
            // Returns the sending member from status 1 to 0; members at other statuses are
            // untouched.
            case "036":
                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++)
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer &&
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus == 1)
                    {
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus = 0;
                        g_str_Msg1 += "*** find ***";
                        break;
                    }
                }
                NetCoreWork.g_b_ReqUpdate = true;
                break;

            // Clears every member's rank to -1 and score to 0, and moves used members at status 1
            // to status 2.
            case "038": // A40043 게임종료
                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                {
                    NetCoreWork.g_lis_RoomMemeber[nX].nRank = -1;
                    NetCoreWork.g_lis_RoomMemeber[nX].nScore = 0;
                }
                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++)
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].nStatus == 1) 
                    {
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus = 2;                        
                    } 
                }
                
                // Only in stage 2 does this advance to stage 3, add one to the saved counter at
                // index 65, save it, hide the banner and request the delayed scene load in Update.
                if (NetCoreWork.g_n_Stage == 2) 
                {
                    NetCoreWork.g_n_OtherGameQuit = 0;
                    NetCoreWork.g_n_Stage = 3;
                    string sLoad = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
                    XML_DB.g_lis_GV_I[65].nValue += 1; // 팀 레이스 게임 완료 횟수 저장 
                    XML_DB.GV_Save();

                    welvitra_adv_work.Act_Hide_Banner();
                    g_b_ReqLoadLevel = true;
                }
                break;

            // Sets the sending member's car from strB.
            case "40": // A40040

                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer) 
                    {
                        NetCoreWork.g_lis_RoomMemeber[nX].nSelCar = int.Parse(strB);                        
                        break;
                    }
                }

                NetCoreWork.g_b_ReqUpdate = true;

                break;

            // Every used member matching the sender gets status strB minus 1 and car strC; strB
            // "2" gives status 1.
            case "50": // A40040

                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer) 
                    {                        
                        int nTemp0 = int.Parse(strB);
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus = nTemp0 - 1;
                        NetCoreWork.g_lis_RoomMemeber[nX].nSelCar = int.Parse(strC);                        
                    }
                }

                NetCoreWork.g_b_ReqUpdate = true;

                break;
                    
            // Only stores the countdown value; no refresh is requested.
            case "60":
                NetCoreWork.g_n_CountDown = int.Parse(strB);
                break;


            // Below stage 10, g_n_OtherGameQuit becomes 2. Every used member matching the sender
            // is reset to status 0.
            case "100":

                if (NetCoreWork.g_n_Stage < 10) 
                {
                    NetCoreWork.g_n_OtherGameQuit = 2;
                }
                
                for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                {
                    if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer) 
                    {
                        NetCoreWork.g_lis_RoomMemeber[nX].nStatus = 0;
                    }
                }
                NetCoreWork.g_b_ReqUpdate = true;
                break;

            // Records the sender's rank from strB and score from strC; no refresh is requested.
            case "110":
                {
                    for (int nX = 0; nX < NetCoreWork.g_lis_RoomMemeber.Count; nX++) 
                    {
                        if (NetCoreWork.g_lis_RoomMemeber[nX].bUse == true && NetCoreWork.g_lis_RoomMemeber[nX].strUID == strPlayer) 
                        {
                            NetCoreWork.g_lis_RoomMemeber[nX].nRank = int.Parse(strB);
                            NetCoreWork.g_lis_RoomMemeber[nX].nScore = int.Parse(strC);
                        }
                    }

                }
                break;                
        }
    }


}
