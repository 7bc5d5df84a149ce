/*
 * Static helpers shared across the game: an element-wise array cast, two formatters that split a
 * money amount into groups of four digits, and request senders. Each sender builds a fresh packet
 * object, fills one or two fields from its arguments or from gPTBuffer, and calls send on it, so
 * none of them keeps state between calls.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System;

public class GameFunction : MonoBehaviour
{
    /// <summary>
    /// Casts each element with an unchecked cast, so a value above int.MaxValue wraps to a negative
    /// int; length must not exceed buf.Length.
    /// </summary>
    public static int[] uint_2_int_Array(uint[] buf, int length)
    {
        int[] nTemp = new int[length];

        for (int i = 0; i < length; i++)
        {
            nTemp[i] = (int)buf[i];
        }
        return nTemp;
    }

    /// <summary>
    /// Works on the absolute value, so the sign appears only through the optional prefix. Example:
    /// 123456789 gives 6789, then "2345M6789", then "1U2345M6789", then "1U2345M6789R". Lower
    /// groups are not zero-padded, so 100000001 gives "1U1R".
    /// </summary>
    public static string GetMoneyForSprite(long lMoney, bool bShowSign = false)
    {
        bool szIsMinus = lMoney > 0 ? false : true; // 음수다.
        System.Int64 convertMoney = System.Math.Abs(lMoney);

        string szConv = convertMoney.ToString();
        String retValue = string.Empty;

        int nCipher = 0;

        //만
        string szMan = ((int)(convertMoney % 10000)).ToString();
        // A zero lowest group is dropped unless the whole amount is zero, so that zero still
        // produces "0" before the suffix.
        if (szMan != "0" || convertMoney == 0)
        {
            retValue = szMan;
        }

        //천
        string szCheon = ((int)(convertMoney % 100000000 / 10000)).ToString();
        if (szCheon != "0")
        {
            szCheon += "M";
            retValue = szCheon + retValue;
        }

        //억
        string szEok = ((int)(convertMoney / 100000000)).ToString();
        if (szEok != "0")
        {
            szEok += "U";
            retValue = szEok + retValue;
        }

        // A positive amount gets the "G" prefix; any other amount gets "S".
        if (bShowSign)
        {
            if (szIsMinus == false)
                retValue = "G" + retValue;
            else
                retValue = "S" + retValue;
        }

        retValue += "R";
        
        return retValue;
    }

    /// <summary>
    /// Zero returns "0" early. Example: 50000 skips the zero lowest group and leaves retValue null,
    /// and "5만" + null gives "5만".
    /// </summary>
    public static string GetMoney(System.Int64 lMoney)
    {

        string szConv = lMoney.ToString();
        String retValue = null;

        if (lMoney == 0) return szConv;

        //만
        string szMan = ((int)(lMoney % 10000)).ToString();
        if (szMan != "0")
        {
            retValue += szMan;
        }


        //천
        string szCheon = ((int)(lMoney % 100000000 / 10000)).ToString();
        if (szCheon != "0")
        {
            szCheon += "만";
            retValue = szCheon + retValue;
        }


        //억
        string szEok = ((int)(lMoney / 100000000)).ToString();
        if (szEok != "0")
        {
           szEok += "억";
            retValue = szEok + retValue;
        }

        return retValue;
    }

    public static void req_RoomOut(int Flag)
    {
        S_OUTTOSESSION stOut = new S_OUTTOSESSION();
        stOut.byGotoFlag = Flag;

        stOut.send();
    }

    public static void req_InviteOpen()
    {
        S_SESSIONINVITEREQUEST a = new S_SESSIONINVITEREQUEST();
        a.send();
    }

    public static void req_UserInfo(string pID)
    {
        S_USERINFOREQUEST stFriend = new S_USERINFOREQUEST();
        stFriend.szID = pID;
        stFriend.send();
    }

    public static void SendSync(GSTEP step)
    {
        S_GAMESYNC stSync = new S_GAMESYNC();
        stSync.nSTEP = (int)step;
        stSync.send();
    }

    //채팅 보냄
    public static void req_ChatMsg(string str)
    {
        S_SESSIONCHATMSG stChat = new S_SESSIONCHATMSG();
        stChat.szCHATMSG = str;
        stChat.send();
    }

    public static void req_Emoticon(int nIdx)
    {
        // The CAPSASUSUN game type uses the packet type from the CS namespace. Other game types
        // use the default type. Both are filled the same way.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.CAPSASUSUN)
        {
            CS.S_EMOTICONSEND stData = new CS.S_EMOTICONSEND();
            stData.szID = gPTBuffer.stMyInfo.szID;
            stData.nEINDEX = nIdx;
            stData.send();
        }
        else
        {
            S_EMOTICONSEND stData = new S_EMOTICONSEND();
            stData.szID = gPTBuffer.stMyInfo.szID;
            stData.nEINDEX = nIdx;
            stData.send();
        }
    }    
}
