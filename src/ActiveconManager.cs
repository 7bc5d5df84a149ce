/*
 * Queues incoming activecon messages and plays each one on the Spine slot of the player who sent
 * it, at most once every 0.1 seconds. C_MoveActivecon and B_MoveActivecon fill separate queues.
 * Update drains the C queue in CRAZY games and the B queue otherwise, matching szID against the
 * seated players. GameInitialize empties both queues and resets every slot, so call it at each
 * game start.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using Newtonsoft.Json;
using CS;
using Candy;

public class ActiveconManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static ActiveconManager Instant;

    // 액티비콘 스킨을 위한 준비.
    public Spine.Unity.SkeletonAnimation[] Activecon_Spine;
    float loopTime;

    List<R_ACTIVECONSEND> l_acData_C = new List<R_ACTIVECONSEND>();
    List<R_ACTIVECONSEND> l_acData_B = new List<R_ACTIVECONSEND>();

    void Awake()
    {
        Instant = this;
    }
	// Use this for initialization
	void Start ()
    {
	
	}

    public void GameInitialize()
    {
        l_acData_C.Clear();
        l_acData_B.Clear();
        // Each Activecon_Spine element needs a MoveActivecon component, or Init is called on a
        // missing component and fails.
        for (int i = 0; i < Activecon_Spine.Length; ++i)
        {
            Activecon_Spine[i].GetComponent<MoveActivecon>().Init();
        }
    }

   
    public void C_MoveActivecon(R_ACTIVECONSEND rAC)
    {
        l_acData_C.Add(rAC);
    }
    public void B_MoveActivecon(R_ACTIVECONSEND rAC)
    {
        l_acData_B.Add(rAC);
    }

    // Update is called once per frame
    void Update ()
    {
        loopTime += Time.deltaTime;
        // Time accumulates across frames; at 60 fps the queue is checked about every sixth frame.
        if (loopTime < 0.1f)
        {
            return;
        }

        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.CRAZY)
        {
            // Walking backwards means removing entry i only shifts entries already visited. A
            // message whose sender is not seated stays queued and is retried on the next check.
            for (int i = l_acData_C.Count - 1; i >= 0 ; --i)
            {
                for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; ++j)
                {
                    if (C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>().UserId.Equals(l_acData_C[i].szID))
                    {
                        int tableIdx = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>().Table_Idx;
                        // Table_Idx chooses the slot, so it must be below Activecon_Spine.Length.
                        Activecon_Spine[tableIdx].GetComponent<MoveActivecon>().C_Activecon(l_acData_C[i]);
                        l_acData_C.Remove(l_acData_C[i]);
                        break;
                    }
                }
            }
        }
        else
        {
            // Outside CRAZY games only this queue is drained; C entries wait until GameInitialize
            // clears them.
            for (int i = l_acData_B.Count - 1; i >= 0; --i)
            {
                for (int j = 0; j < PlayersInfo.Instance.userInfo.Length; ++j)
                {
                    if (PlayersInfo.Instance.userInfo[j].GetComponent<PInfo>().UserId.Equals(l_acData_B[i].szID))
                    {
                        int userN = GameMain.Instance.GetPlayerNFromID(PlayersInfo.Instance.userInfo[j].GetComponent<PInfo>().UserId);
                        Activecon_Spine[userN].GetComponent<MoveActivecon>().B_Activecon(l_acData_B[i]);
                        l_acData_B.Remove(l_acData_B[i]);
                        break;
                    }
                }
            }
        }

        // Reset only after a processing pass, so time beyond 0.1 seconds is dropped rather than
        // carried over.
        loopTime = 0.0f;
    }
}
