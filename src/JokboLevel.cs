/*
 * Shows the hand-rank name for each of five seats in a label over a background sprite, with the
 * single instance exposed as Instance. TurnReset, run from Start, blanks and hides every seat and
 * resets the card backgrounds in PlayersInfo. SetJokboLevel then fills in and shows a seat,
 * SetJokboBGChange picks the background style from the hand rank, and SetWinLoseTie decides what
 * stays visible at the result. Seat 0 is the local player and gets its own open and close tweens.
 */
using UnityEngine;


public class JokboLevel : MonoBehaviour {

    public static JokboLevel Instance = null;

    public UISprite[]   m_usJokboBG;    
    public UILabel[]    _lbCardLevel;

    string              _strLastJokbo;
    

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        TurnReset();
    }

    public void TurnReset()
    {
        for( int i = 0 ; i < 5 ; i++ )
        {
            _lbCardLevel[ i ].text = string.Empty;

            m_usJokboBG[i].spriteName = "ig_bg_genealogy2";
            _lbCardLevel[ i ].enabled = false;
            m_usJokboBG[ i ].enabled  = false;
        }
    
        PlayersInfo.Instance.CardBGReset();
  
        _strLastJokbo = string.Empty;
    }

    public void PlayerReset(int player)
    {
        if (player < (int)PLAYER.PLAYER_0 || player > (int)PLAYER.PLAYER_4)
            return;

        _lbCardLevel[player].text = string.Empty;
        _lbCardLevel[player].enabled = false;
        m_usJokboBG[player].enabled = false;
    }

    /// <summary>
    /// 족보알림
    /// </summary>
    /// <param name="player"></param>
    /// <param name="strJokbo"></param>
    public void MySetJokboLevel(int player, string strJokbo)
    {
        // Unlike SetJokboLevel, this only writes text: it neither checks the seat range nor shows
        // the label.
        _lbCardLevel[player].text = strJokbo;
    }

    public void SetJokboLevel( int player , string strJokbo )
    {
        if( player < (int)PLAYER.PLAYER_0 || player > (int)PLAYER.PLAYER_4 )
            return;

        _lbCardLevel[player].enabled = true;
        m_usJokboBG[player].enabled = true;
       
        _lbCardLevel[player].text = strJokbo;
    }

    public void SetJokboBGChange(int aPlayer, JOKBO aJokbo)
    {
        // JOKBO values of 3 and above get the "ig_bg_genealogy" background and label effect colour
        // (255, 223, 105); lower values get "ig_bg_genealogy2" and (207, 189, 253).
        if ((int)aJokbo >= 3)
        {
            _lbCardLevel[aPlayer].effectColor = new Color(1f, 223.0f / 255.0f, 105.0f / 255.0f);
            m_usJokboBG[aPlayer].spriteName = "ig_bg_genealogy";
        }
        else
        {
            _lbCardLevel[aPlayer].effectColor = new Color(207.0f / 255.0f, 189.0f / 255.0f, 253.0f / 255.0f);
            m_usJokboBG[aPlayer].spriteName = "ig_bg_genealogy2";
        }
    }

    /// <summary>
    ///  라스트 지역변수에 저장된 족보이름을 출력한다 // 재연속기에서 사용
    /// </summary>
    public void ShowMyJokboLevel()
    {
        // TurnReset clears _strLastJokbo, so after a reset this call blanks the local label.
        _lbCardLevel[(int)PLAYER.PLAYER_0].text = _strLastJokbo;
    }

    public void SetWinLoseTie(int player, int nWLT)
    {

        //nWLT 1,2,3      승, 패, 무

        if (player < (int)PLAYER.PLAYER_0 || player > (int)PLAYER.PLAYER_4 )
            return;

        // Result codes outside 1 (win), 2 (lose) and 3 (tie) are ignored, and a tie changes
        // nothing.
        if (nWLT < 1 || nWLT > 3)
            return;


        int nPlayer = PlayersInfo.Instance.GetEntryLivePlayer();

        switch (nWLT)
        {
            case 1: //내가 승자
                if (player == (int)PLAYER.PLAYER_0)
                {
                    // Sounds play only for the local seat, but the display changes below apply to
                    // any seat.
                    SOUND.Instance.play(SOUNDIDX.Win, false);
                    SOUND.Instance.play(SOUNDIDX.Coin1, 3f, false);
                }
                
                // A winner's hand name and background are hidden.
                m_usJokboBG[player].enabled = false;
                _lbCardLevel[player].enabled = false;

                break;

            case 2: //내가 패자
                if (player == (int)PLAYER.PLAYER_0)
                {
                    SOUND.Instance.play(SOUNDIDX.LOSE, false);
                    SOUND.Instance.play(SOUNDIDX.Coin1, 3f, false);
                }

                // 패자의 족보를 출력한다. 연속기에서는 안한다.. 연속기에서 다른 때 사용할 수도 있으니 여기서 막지 않는다
                if ( PlayersInfo.Instance.EntryLivePlayer(player ) == false || PlayersInfo.Instance.pyINFO[ player ].isPlaying == false )  // 연속기
                {
                    m_usJokboBG[player].enabled = false;
                    _lbCardLevel[player].enabled = false;
                }                    
                else
                {
                    // Reached only for a seat that is still a live entry and playing; its hand
                    // name stays visible on the plain "ig_bg_genealogy2" background.
                    m_usJokboBG[player].enabled = true;
                    _lbCardLevel[player].enabled = true;

                    m_usJokboBG[player].spriteName = "ig_bg_genealogy2";
                    
                }

                break;

            case 3: //무승부 

                break;
        }
    }

    /// <summary>
    /// 내 족보 오픈
    /// </summary>
    public void MyJokboBGOpen()
    {
        // Collapses the background to zero height, then tweens it open to full size over 0.2 s.
        m_usJokboBG[(int)PLAYER.PLAYER_0].gameObject.transform.localScale = new Vector2(1f, 0f);

        m_usJokboBG[(int)PLAYER.PLAYER_0].enabled = true;
        _lbCardLevel[(int)PLAYER.PLAYER_0].enabled = true;

        TweenScale.Begin(m_usJokboBG[(int)PLAYER.PLAYER_0].gameObject, 0.2f, new Vector2(1f, 1f));
    }

    /// <summary>
    /// 내 족보 클로즈
    /// </summary>
    public void MyJokboBGClose()
    {
        m_usJokboBG[(int)PLAYER.PLAYER_0].gameObject.transform.localScale = new Vector2(1f, 1f);

        // Tweens the background width to zero over 0.2 s; the label and background both stay
        // enabled.
        TweenScale.Begin(m_usJokboBG[(int)PLAYER.PLAYER_0].gameObject, 0.2f, new Vector2(0f,1f));
    }
}
