/*
 * Plays an emote that flies from the sender's seat to the receiver's seat on a Spine skeleton.
 * C_Activecon and B_Activecon differ only in their player list and seat-position table. Both set
 * the end point from the receiver, and for the sender they load the ActiveconDATA entry, place the
 * skeleton, play the animation once and subscribe ActiveconEvent. Spine events named activecon_1
 * then drive it: value 3 starts a TweenPosition from start to end over Move_Time, and value 2
 * unsubscribes and resets the sorting order to -1. The start and end fields are shared between
 * calls.
 */
using UnityEngine;

public class MoveActivecon : MonoBehaviour
{
    private Spine.Unity.SkeletonAnimation skAni;

    private float activeconStartX;
    private float activeconStartY;
    private float activeconEndX;
    private float activeconEndY;

    private float Move_Time;

    void Awake()
    {
        skAni = gameObject.GetComponent<Spine.Unity.SkeletonAnimation>();
    }

    // Use this for initialization
    void Start () 
	{
		
	}

    public void Init()
    {
        // Removes any leftover event handler and puts the skeleton back at sorting order -1.
        skAni.state.Event -= ActiveconEvent;


        skAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
    }

    public void C_Activecon(R_ACTIVECONSEND rAC)
    {
        // The receiver and sender checks are independent, so one player can match both. The end
        // point comes from the last active matching receiver.
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            //받는사람의 액티브콘 이동 X,Y값 받아옴
            if (C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().isAvtive &&
                C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().UserId.Equals(rAC.szToID))
            {
                int Table_Idx = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().Table_Idx;

                activeconEndX = C_Const.C_ACTIVECON_MOVE_XY[Table_Idx, 0];
                activeconEndY = C_Const.C_ACTIVECON_MOVE_XY[Table_Idx, 1];
            }

            //보내는사람의 액티브콘 이벤트 발생
            if (C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().isAvtive &&
                C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().UserId.Equals(rAC.szID))
            {
                int Table_Idx = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().Table_Idx;

                // Looked up by the event index turned into a string key.
                ActiveconDATA data = AssetBundleManager.Instance.json_activecon[rAC.nEINDEX.ToString()];

                skAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = 53;
                activeconStartX = C_Const.C_ACTIVECON_MOVE_XY[Table_Idx, 0];
                activeconStartY = C_Const.C_ACTIVECON_MOVE_XY[Table_Idx, 1];

                Move_Time = data.Move_Time;

                skAni.state.SetAnimation(0, data.Ani, false);
                skAni.transform.localPosition = new Vector3(activeconStartX, activeconStartY, 0);

                // The handler stays attached until a value-2 event or Init removes it.
                skAni.state.Event += ActiveconEvent;
            }
        }
    }

    public void B_Activecon(R_ACTIVECONSEND rAC)
    {
        for (int i = 0; i < PlayersInfo.Instance.userInfo.Length; i++)
        {
            string userId = PlayersInfo.Instance.userInfo[i].GetComponent<PInfo>().UserId;

            //받는사람의 액티브콘 이동 X,Y값 받아옴
            if (userId.Equals(rAC.szToID))
            {
                // The seat index comes from GameMain's ID lookup, not from the PInfo component.
                int Table_Idx = GameMain.Instance.GetPlayerNFromID(userId);

                activeconEndX = C_Const.B_ACTIVECON_MOVE_XY[Table_Idx, 0];
                activeconEndY = C_Const.B_ACTIVECON_MOVE_XY[Table_Idx, 1];
            }

            //보내는사람의 액티브콘 이벤트 발생
            if (userId.Equals(rAC.szID))
            {
                int Table_Idx = GameMain.Instance.GetPlayerNFromID(userId);

                ActiveconDATA data = AssetBundleManager.Instance.json_activecon[rAC.nEINDEX.ToString()];

                // This variant uses sorting order 47, where the other uses 53.
                skAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = 47;
                activeconStartX = C_Const.B_ACTIVECON_MOVE_XY[Table_Idx, 0];
                activeconStartY = C_Const.B_ACTIVECON_MOVE_XY[Table_Idx, 1];

                Move_Time = data.Move_Time;

                skAni.state.SetAnimation(0, data.Ani, false);
                skAni.transform.localPosition = new Vector3(activeconStartX, activeconStartY, 0);

                skAni.state.Event += ActiveconEvent;
            }
        }
    }
    
    public void ActiveconEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString() == "activecon_1")
        {
            // Value 2 ends the emote, and value 3 starts its flight.
            if (e.Int == 2)
            {
				skAni.state.Event -= ActiveconEvent;

				skAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
            }
            else if (e.Int == 3)
            {
                
                // A new TweenPosition is added for each flight. It reports to TweenEnd on this
                // object, which destroys it.
                TweenPosition tw = skAni.gameObject.AddComponent<TweenPosition>();

                tw.from = new Vector3(activeconStartX, activeconStartY, 0);
                tw.to = new Vector3(activeconEndX, activeconEndY, 0);
                tw.delay = 0f;
                tw.duration = Move_Time;
                tw.callWhenFinished = "TweenEnd";
                tw.eventReceiver = gameObject;

                tw.enabled = true;
            }
        }
    }

    /// <summary>
    /// Destroys only the finished tweener component, not the skeleton.
    /// </summary>
    public void TweenEnd(UITweener tweenpos)
    {
        Destroy(tweenpos);
    }
}
