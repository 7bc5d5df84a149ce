/*
 * Bundles the state of one object's animation: the target's starting transform, the current values
 * and per-step increments for position, scale, rotation and blend, and counters and timing values.
 * The constructor takes a snapshot of the object's local position, rotation and scale. clear only
 * zeroes activeMode, and the finalizer also calls it.
 */
using UnityEngine;

//--------------------------------------------------------------------------------
public class stAniTickInfo
{
    public GameObject obj;
    public Transform tm;
    public GameObject target;
    public string receiveEvent;
    public UISprite spr;            //  ui sprite 일때만 사용된다
    public string sprName;

    public long nSerial;	//	플레이 고유번호

    public float orgPosX;
    public float orgPosY;
    public float orgPosZ;

    public float Qx;
    public float Qy;
    public float Qz;
    public float Qw;

    public float orgScaleX;
    public float orgScaleY;
    public float orgScaleZ;

    public float curPosX;
    public float curPosY;

    public float stepX;
    public float stepY;
    public int loopTransTurnCount;

    public float curScale;
    public float stepScale;

    public float curRot;
    public float stepRot;

    public float curBlend;
    public float tBlend;
    public float stepBlend;

    public float x1;
    public float x2;

    public float y1;
    public float y2;

    public float cR;
    public float cG;
    public float cB;

    public int AniCount;
    public int saveAniCount;
    public int ScaleCount;
    public int RotationCount;
    public int BlendCount;

    public int nID;

    public uint activeMode;
    public int ActionTurnFlip;

    public float frameTick; 		//	한프레임 시간
    public float framePerCheck;  	//	프레임 진행 퍼센트 체크
    public float timerStartTick; 	//	에니메이션 시작틱

    public bool _bIsSprite;
    public bool _bIsCrad;

    /// <summary>
    /// For sprites, orgScaleX and orgScaleY store the pixel width and height of the first UISprite
    /// found in the object or its children, with z fixed at 1, and spr keeps that sprite. Otherwise
    /// the transform's local scale is copied.
    /// </summary>
    public stAniTickInfo(GameObject _obj,bool bIsSprite = false)
    {
        _bIsSprite = bIsSprite;
        obj = _obj;
        tm = _obj.transform;

        orgPosX = tm.localPosition.x;
        orgPosY = tm.localPosition.y;
        orgPosZ = tm.localPosition.z;
        // The rotation is stored as its four quaternion components, not as Euler angles.
        Qx = tm.localRotation.x;
        Qy = tm.localRotation.y;
        Qz = tm.localRotation.z;
        Qw = tm.localRotation.w;

        spr = null;

        activeMode		= 0;
        nSerial         = 0;
        // A new entry starts inactive, with serial 0, no flip and a progress step of 0.01.
        framePerCheck	= 0.01f;

        ActionTurnFlip = 0;

        if(_bIsSprite == true)
        {
            UISprite Spr = _obj.GetComponentInChildren<UISprite>();
            orgScaleX = Spr.width;
            orgScaleY = Spr.height;
            orgScaleZ = 1.0f;

            spr = Spr;
        }
        else
        {
            orgScaleX = tm.localScale.x;
            orgScaleY = tm.localScale.y;
            orgScaleZ = tm.localScale.z;
        }

        _bIsCrad = false;
    }

    ~stAniTickInfo()
    {
        clear();
    }

    public void set()
    {
    }

    public void get()
    {
    }

    public void clear()
    {
        activeMode = 0;
    }
}
