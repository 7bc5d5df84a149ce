using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frame-driven helper for the small animations of the dialogs and tables, and for delayed calls.
/// An object is registered with AddAniObject, given its animations (SetAniBlend, SetAniMoveSeek)
/// and started with EnableActiveMode, or with EnableActiveTimerMode, which also hides it when its
/// time is up. Animations step at 60 frames a second. UTIL_TimeCallBack calls a method by name
/// once, after the given time.
/// The object is created on first use and kept across scene loads.
/// </summary>
public class AniTickMgr : MonoBehaviour
{
    private static AniTickMgr instance = null;
    public static AniTickMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject _obj = new GameObject("_AniTickMgr");
                instance = _obj.AddComponent<AniTickMgr>();
                DontDestroyOnLoad(_obj);
            }
            return instance;
        }
    }

    /// <summary>activeMode flag: the entry is dropped when its animations (or its timer) end.</summary>
    public readonly uint aniAutoDel = 0x01;
    /// <summary>activeMode flag: the move runs once instead of going back and forth.</summary>
    public readonly uint aniEx_OneTurn = 0x02;

    private const uint aniActive = 0x80;
    private const float frameTime = 1.0f / 60.0f;

    private class AniObject
    {
        public stAniTickInfo info;
        public float timeEnd = -1.0f;       // EnableActiveTimerMode: Time.time at which it ends
    }

    private List<AniObject> listAni = new List<AniObject>();
    private List<stAniTickInfo> listCallBack = new List<stAniTickInfo>();

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    private AniObject Find(GameObject obj)
    {
        for (int i = 0; i < listAni.Count; i++)
        {
            if (ReferenceEquals(listAni[i].info.obj, obj))
                return listAni[i];
        }
        return null;
    }

    /// <summary>
    /// Registers the object at its current position; a former entry of the object is replaced.
    /// </summary>
    public void AddAniObject(GameObject obj, bool bIsSprite)
    {
        AniObject ani = Find(obj);
        if (ani != null)
            listAni.Remove(ani);

        ani = new AniObject();
        ani.info = new stAniTickInfo(obj, bIsSprite);
        listAni.Add(ani);
    }

    /// <summary>
    /// Fades the sprite's alpha from fFrom to fTo over nFrame frames.
    /// </summary>
    public void SetAniBlend(GameObject obj, UISprite spr, int nFrame, float fFrom, float fTo)
    {
        AniObject ani = Find(obj);
        if (ani == null)
            return;

        stAniTickInfo info = ani.info;
        info.spr = spr;
        info.BlendCount = System.Math.Max(nFrame, 1);
        info.curBlend = fFrom;
        info.tBlend = fTo;
        info.stepBlend = (fTo - fFrom) / info.BlendCount;
        spr.alpha = fFrom;
    }

    /// <summary>
    /// Moves the object by (fX, fY) from its place over nFrame frames; with aniEx_OneTurn it stays
    /// there, otherwise it goes back and forth.
    /// </summary>
    public void SetAniMoveSeek(GameObject obj, int nFrame, float fX, float fY, uint exMode)
    {
        AniObject ani = Find(obj);
        if (ani == null)
            return;

        stAniTickInfo info = ani.info;
        info.AniCount = System.Math.Max(nFrame, 1);
        info.saveAniCount = info.AniCount;
        info.stepX = fX / info.AniCount;
        info.stepY = fY / info.AniCount;
        info.curPosX = 0.0f;
        info.curPosY = 0.0f;
        info.ActionTurnFlip = 0;
        info.loopTransTurnCount = 0;
        info.activeMode |= exMode;
    }

    /// <summary>
    /// Starts (or with false stops) the object's animations.
    /// </summary>
    public void EnableActiveMode(GameObject obj, bool bOn, uint mode)
    {
        AniObject ani = Find(obj);
        if (ani == null)
            return;

        if (bOn)
        {
            ani.info.activeMode |= aniActive | mode;
            ani.info.frameTick = 0.0f;
        }
        else
        {
            listAni.Remove(ani);
        }
    }

    /// <summary>
    /// Like EnableActiveMode, and after fTime seconds the object is hidden.
    /// </summary>
    public void EnableActiveTimerMode(GameObject obj, bool bOn, uint mode, float fTime)
    {
        EnableActiveMode(obj, bOn, mode);

        AniObject ani = Find(obj);
        if (ani != null)
        {
            ani.info.timerStartTick = Time.time;
            ani.timeEnd = Time.time + fTime;
        }
    }

    /// <summary>
    /// Calls target's method strMethod with nID once, fTime seconds from now (by SendMessage).
    /// </summary>
    public void UTIL_TimeCallBack(GameObject target, string strMethod, int nID, float fTime)
    {
        stAniTickInfo info = new stAniTickInfo(target);
        info.target = target;
        info.receiveEvent = strMethod;
        info.nID = nID;
        info.timerStartTick = Time.time + fTime;
        listCallBack.Add(info);
    }

    void Update()
    {
        float dt = Time.deltaTime;

        for (int i = listAni.Count - 1; i >= 0; i--)
        {
            if (i >= listAni.Count)
                continue;

            AniObject ani = listAni[i];
            stAniTickInfo info = ani.info;

            if (info.obj == null)
            {
                listAni.RemoveAt(i);
                continue;
            }
            if ((info.activeMode & aniActive) == 0)
                continue;

            info.frameTick += dt;
            while (info.frameTick >= frameTime)
            {
                info.frameTick -= frameTime;
                StepFrame(info);
            }

            bool bEnd;
            if (ani.timeEnd >= 0.0f)
            {
                bEnd = Time.time >= ani.timeEnd;
                if (bEnd)
                    info.obj.SetActive(false);
            }
            else
            {
                bEnd = info.BlendCount <= 0 && info.AniCount <= 0;
            }

            if (bEnd)
            {
                if ((info.activeMode & aniAutoDel) != 0)
                    listAni.Remove(ani);
                else
                    info.activeMode &= ~aniActive;
            }
        }

        for (int i = 0; i < listCallBack.Count; )
        {
            stAniTickInfo info = listCallBack[i];
            if (Time.time < info.timerStartTick)
            {
                i++;
                continue;
            }

            listCallBack.RemoveAt(i);
            if (info.target != null)
                info.target.SendMessage(info.receiveEvent, info.nID, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void StepFrame(stAniTickInfo info)
    {
        if (info.BlendCount > 0)
        {
            info.BlendCount--;
            info.curBlend = (info.BlendCount == 0) ? info.tBlend : info.curBlend + info.stepBlend;
            if (info.spr != null)
                info.spr.alpha = info.curBlend;
        }

        if (info.AniCount > 0)
        {
            info.AniCount--;
            info.curPosX += info.stepX;
            info.curPosY += info.stepY;
            info.tm.localPosition = new Vector3(info.orgPosX + info.curPosX, info.orgPosY + info.curPosY, info.orgPosZ);

            if (info.AniCount == 0 && (info.activeMode & aniEx_OneTurn) == 0)
            {
                // Turns around and runs the same number of frames back.
                info.stepX = -info.stepX;
                info.stepY = -info.stepY;
                info.AniCount = info.saveAniCount;
                info.ActionTurnFlip ^= 1;
                info.loopTransTurnCount++;
            }
        }
    }
}
