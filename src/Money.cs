/*
 * Draws a money amount as a row of digit sprites, each made from a prefab and placed under the
 * object named _strParentName followed by _nMyPos. SetMoney destroys the previous row and turns
 * the amount into a sprite string with GameFunction.GetMoneyForSprite. It creates one sprite per
 * character and then passes every sprite to AniTickMgr through Show.
 */
using System.Collections.Generic;
using UnityEngine;

public class Money : MonoBehaviour
{
    public float _fSizeX;
    public float _fSizeY;

    public int _nMyPos;
    public int _nStartPos;
    public string _strParentName = string.Empty;

    private float _defultPosZ;
    private string _strMoneyName = string.Empty;

    private List<GameObject> _listMoney = new List<GameObject>();

    public void Clear()
    {
        for (int i = 0; i < _listMoney.Count; i++)
        {
            DestroyObject(_listMoney[i]);
        }
        _listMoney.Clear();
    }

    public void SetMoney(long lMoney, bool bIsPlus)
    {
        Clear();

        if (lMoney == 0)
            return;

        // Positive amounts use the "NG" glyph set and negative ones use "NB".
        if (lMoney > 0)
            _strMoneyName = "NG";
        else
            _strMoneyName = "NB";

        string strMoney = GameFunction.GetMoneyForSprite((long)lMoney, bIsPlus);

        float fX = 0.0f;
        float fY = 0.0f;

        // _nStartPos 1 right-aligns the row and 2 centres it; for 4 characters at size 30 in mode
        // 1, x starts at -120 and steps to -100, -80 and -60, because each glyph advances 10 less
        // than its width.
        if (_nStartPos == 1)
            fX = -(strMoney.Length * _fSizeX);
        else if (_nStartPos == 2)
            fX = -(strMoney.Length * (_fSizeX / 2));

        for (int i = 0; i < strMoney.Length; i++)
        {
            char cTemp = strMoney[i];

            int nValue = 0;

            // The letters map to atlas indices 10 to 13; any other character is taken as a digit
            // by its offset from '0'.
            if (cTemp == 'G' || cTemp == 'S')
                nValue = 10;
            else if (cTemp == 'R')
                nValue = 11;
            else if (cTemp == 'U')
                nValue = 13;
            else if (cTemp == 'M')
                nValue = 12;
            else
                nValue = cTemp - '0';

            GameObject obj = Instantiate(Resources.Load("Prefabs/Baduki_Game/pfMoney")) as GameObject;
            obj.transform.parent = GameObject.Find(_strParentName + _nMyPos.ToString()).transform;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            UISprite sprMoney = obj.GetComponent<UISprite>();
            sprMoney.width = (int)_fSizeX;
            sprMoney.height = (int)_fSizeY;

            sprMoney.spriteName = _strMoneyName + nValue.ToString();
            sprMoney.MakePixelPerfect();

            _listMoney.Add(obj);

            // _defultPosZ is never assigned in this class, so z stays 0.
            obj.transform.localPosition = new Vector3(fX, fY, _defultPosZ);

            fX += _fSizeX - 10;
        }
        Show(false);
    }

	public void Show( bool bIsEnable)
	{
		for (int i = 0; i < _listMoney.Count; i++) 
		{
            _listMoney[i].SetActive(bIsEnable);

            AniTickMgr.Instance.AddAniObject(_listMoney[i].gameObject, false);
            AniTickMgr.Instance.SetAniMoveSeek(_listMoney[i].gameObject, 10, 0.0f, 20.0f, AniTickMgr.Instance.aniEx_OneTurn);
            // Each sprite gets its own timer of 1.2 s plus 0.1 s per position, staggering the row
            // from left to right.
            AniTickMgr.Instance.EnableActiveTimerMode(_listMoney[i].gameObject, true, AniTickMgr.Instance.aniAutoDel, 1.2f + i * (0.1f));
		}
    }

    public void DisEnable()
    {
        for (int i = 0; i < _listMoney.Count; i++ )
		{
            // Entries may already be destroyed, so null ones are skipped.
            if(_listMoney[i] != null)
           	    _listMoney[i].SetActive(false);
        }
    }

    public long __INT64(int nHiMoney, int nLoMoney)
    {
        // Joins two parts as high times 100,000,000 plus low; for example, (3, 25) gives
        // 300,000,025. The cast to long comes before the multiply, so the multiply cannot overflow
        // int.
        return ((long)nHiMoney * 100000000 + nLoMoney);
    }
}
