/*
 * Holds plain data types for the user interface and game rooms. Most are serializable classes that
 * Unity can save and show in the Inspector, describing buttons, images, list layouts and room list
 * rows. Small structs carry row rectangles and form points, and stGAMEINFO keeps one room's
 * settings. The only logic is setting defaults, resetting a room record, formatting a point and
 * converting a Rect to a point.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;

//리소스 로드, 사이즈 대한 가이드 
[System.Serializable]
public class ButtonInfo
{
    public float nHandle;
    public Texture tTexture;
    public int nLayer;
    public int nPosX;
    public int nPosY;
    public bool bShow;
    public bool bDown;
}

//이미지에 대한 정보
[System.Serializable]
public class ImageInfo
{
    public int nIndex;
    public Texture tTexture;
    public int nLayer;
    public int nPosX;
    public int nPosY;
    public int nFrameSX;
    public int nFrameSY;
    public int nFrameCnt;
    public bool bShow;
}


//리스트 컨트롤
[System.Serializable]
public class ListInfo
{
    public Vector2 ptListPos;
    public Vector2 ptListSize;
    public Vector2[] ptColSize;
    public bool bComboMode;
    public string szColImg;
    public string szCurColImg;
}

//커스텀 리스트 
[System.Serializable]
public class CustomListInfo
{
    public Vector2 ptListPos;
    public Vector2 ptListSize;
    public Rect[] rtColPos;
}

//리스트 데이터
[System.Serializable]
public class RoomListData
{
    public int nIndex;
    public string szId1;        //유저아이디 1
    public string szMoney1;     //유저금액 1
    public string szPicture1;   //유저사진 1
    public string szId2;        //유저아이디 2
    public string szMoney2;     //유저금액 2
    public string szPicture2;   //유저사진 2
    public string szId3;        //유저아이디 3
    public string szMoney3;     //유저금액 3
    public string szPicture3;   //유저사진 3
    public string szId4;        //유저아이디 4
    public string szMoney4;     //유저금액 4
    public string szPicture4;   //유저사진 4
    public string szAnte;       //판돈
    public int nRule1;          //게임룰 1
    public int nRule2;          //게임룰 2
    public int nRule3;          //게임룰 3
    public int nRule4;          //게임룰 4
    public int nRule5;          //게임룰 5

    /// <summary>
    /// This constructor has no access modifier, so it is private and can only be called inside the
    /// class. It sets the given index, makes every string empty and sets every rule to 0.
    /// </summary>
    RoomListData(int Index)
    {
        nIndex      = Index;    // 리스트 번호
        szId1       = string.Empty;
        szMoney1    = string.Empty;
        szPicture1  = string.Empty;
        szId2       = string.Empty;
        szMoney2    = string.Empty;
        szPicture2  = string.Empty;
        szId3       = string.Empty;
        szMoney3    = string.Empty;
        szPicture3  = string.Empty;
        szId4       = string.Empty;
        szMoney4    = string.Empty;
        szPicture4  = string.Empty;
        szAnte      = string.Empty;
        nRule1      = 0;
        nRule2      = 0;
        nRule3      = 0;
        nRule4      = 0;
        nRule5      = 0;
    }
}

[System.Serializable]
public class stPATTERN
{
    public int nPattern;
    public stPATTERN()
    {
        nPattern = 0;
    }
}

//struct 
public struct stRoomListPt
{
    public Rect rtBack;
    public Rect rtId;
    public Rect rtPicture;
    public Rect rtMoney;
    public stRoomListPt(Rect Back, Rect Id, Rect Pic, Rect Money)
    {
        // Groups the background, ID, picture and money rectangles of one room list row.
        rtBack      = Back;
        rtId        = Id;
        rtPicture   = Pic;
        rtMoney     = Money;
    }
}

/// <summary>
/// 리스트 컨트롤~
/// </summary>
public class ListLine
{
    public int nIndex;
    public stCol[] stCol;

    public ListLine (int Index, int ColSize)
    {
        nIndex = Index;

        // A ColSize of 0 gives a line with no columns. A negative ColSize makes the array
        // allocation throw OverflowException.
        stCol = new stCol[ColSize];

        for (int i = 0; i < ColSize; i++)
        {
            // Each column starts with empty text and image strings instead of null.
            stCol[i].szContent  = string.Empty;
            stCol[i].szImg      = string.Empty;
        }
    }
}

/// <summary>
/// 폼에 내에 포인트 좌표.
/// </summary>
public struct Point
{
    /// <summary>
    /// The constructor sets this field to true, while default(Point) and Empty leave it false.
    /// IsNothing returns the opposite, so only points not built through the constructor count as
    /// nothing.
    /// </summary>
    bool _isNothing;

    public float x;
    public float y;

    public Point(float x1, float y1)
    {
        _isNothing = true;

        x = x1;
        y = y1;
    }

    public override string ToString()
    {
        // Formats both numbers with the current culture. For example, new Point(3, 4.5f) gives
        // "3,4.5" where the decimal mark is a point.
        return string.Format("{0},{1}", x,y );
    }

    public static Point Empty
    {
        get
        {
            return new Point();
        }
    }

    public static Point Zero
    {
        get
        {
            // Unlike Empty, Zero goes through the constructor, so IsNothing is false even though
            // both coordinates are 0.
            return new Point(0.0f, 0.0f);
        }
    }

    public bool IsNothing
    {
        get { return !_isNothing; }
    }

    public static explicit operator Point(Rect val)
    {
        // Keeps only the rectangle's x and y position and drops its width and height.
        return new Point(val.x, val.y);
    }
}

//방의 정보를 저장...
public class stGAMEINFO
{
    public int nNo;
    public string szTitle;      //방이름
    public string szPwd;        //방 비밀번호
    public int nCurUserCnt;     //현재 방 인원
    public int nMaxUser;        //방 최대인원 
    public int nRule1;          //방현재 설정
    public int nRule2;          //방현재 설정
    public int nRule3;          //방현재 설정
    public int nRule4;          //방현재 설정
    public int nRule5;          //방현재 설정
    public int nCurObsCnt;      //방 현재 옵저버 수
    public int nMaxObsCnt;      //방 개설시 설정한 옵저버 수
    public bool bPrivate;       //비밀방?
    public long nLimit_MIN;    //입장 조건 최소
    public string nPanMoney;    //판돈

    //생성자
    public stGAMEINFO()
    {
        nNo = 0;
        szTitle = string.Empty;
        szPwd = string.Empty;
        nCurUserCnt = 0;
        nMaxUser = 0;
        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;
        nCurObsCnt = 0;
        nMaxObsCnt = 0;
        bPrivate = false;
        nLimit_MIN = 0;
        nPanMoney = string.Empty;
    }

    //방정보 청소
    public void clear()
    {
        // Sets every field back to the constructor's values so the object can be reused for
        // another room. A new field needs the same reset here and in the constructor.
        nNo = 0;
        szTitle = string.Empty;
        szPwd = string.Empty;
        nCurUserCnt = 0;
        nMaxUser = 0;
        nRule1 = 0;
        nRule2 = 0;
        nRule3 = 0;
        nRule4 = 0;
        nRule5 = 0;
        nCurObsCnt = 0;
        nMaxObsCnt = 0;
        bPrivate = false;
        nLimit_MIN = 0;
        nPanMoney = string.Empty;
    }
}
