/*
 * Drives one playing card's look and motion. TurnCard stores the card's number, suit type and
 * serial and picks sprites for its face, while BackCard shows the back. The MoveTo methods add
 * timed position, scale and alpha tweens whose durations and delays are given in milliseconds.
 * Selection goes through TouchObject, which passes the card to C_Cardmanager once; SelectCard and
 * DeSelectCard then toggle the enlarged scale, highlight, draw order and dragging. FinalCardSet
 * ends any remaining tweens and snaps the card to its resting position, scale and depth.
 */
using UnityEngine;

public class C_Card : MonoBehaviour 
{
    // C_Card를 임시 지역변수에 저장하기위한 인스턴스
    public static C_Card instance;  
    private TweenPosition tweenmove;
    private TweenScale tweenscale;
    private TweenAlpha tweenalpha;

    /////////////////////////////
    public UISprite bg;
    public GameObject bg_select;
    public GameObject bg_over;
    public GameObject card_pattern;
    public UISprite s_pattern;
    public UISprite b_pattern;
    public UISprite number;

    /////////////////////////////
    public BoxCollider card_collider;

    /////////////////////////////
    [HideInInspector]
    public float card_x;
    [HideInInspector]
    public float card_y;
    [HideInInspector]
    public int card_depth;
    [HideInInspector]
    public int cardLineIdx;
    public int cardType;
    public int cardNum;
    public int cardSerial;
    [HideInInspector]
    public int select_cnt;
    [HideInInspector]
    public bool moveBool;
    [HideInInspector]
    public int cardsBgType; // 화이트 인지 레드 인지 ?! 
    public int cardsBgOldType;
    /////////////////////////////
    void Awake()
    {

    }
    void Start()
    {
        // The static instance points at whichever card ran Start last, so with many cards it
        // refers to only one of them.
        instance = this;
    }

    // 카드 앞면 뒤집기
    public void TurnCard(int num, int type, int serial)
    {
        // Shows the face edge sprite; CardSet then builds the number and suit sprite names from
        // the values stored here.
        bg.spriteName = "ig_card_edge_normal";

        cardNum = num;
        cardType = type;
        cardSerial = serial;

        card_pattern.SetActive(true);
        CardSet();
    }

    // 카드 번호, 무늬 세팅
    public void CardSet()
    {
        // 레드 카드
        if (cardType == 1 || cardType == 3)
        {
            // Types 1 and 3 use the "_b_" number sprites and every other type the "_r_" ones; e.g.
            // type 1, number 7 gives "ig_card_t_b_7".
            number.spriteName = "ig_card_t_b_" + cardNum;
        }
        else
        {
            number.spriteName = "ig_card_t_r_" + cardNum;
        }
        // 카드 작은 무늬
        s_pattern.spriteName = "ig_card_s_" + C_Const.CARD_SEQUENCE[cardType];
        // 카드 크기 1~10
        if (cardNum <= 10)
        {
            // Numbers up to 10 use the big pattern named by C_Const.CARD_SEQUENCE at index
            // cardType.
            b_pattern.spriteName = "ig_card_b_" + C_Const.CARD_SEQUENCE[cardType];
        }
            // 카드 크기 11~13
        else
        {
            string color = string.Empty;
            if (cardType == 1 || cardType == 3)
                color = "ig_card_b_b_";
            else
                color = "ig_card_b_r_";
            // Numbers 11, 12 and 13 map to the j, q and k suffixes; any number above 13 leaves
            // b_pattern unchanged.
            if (cardNum == 11)
            {
                b_pattern.spriteName = color + "j";
            }
            else if (cardNum == 12)
            {
                b_pattern.spriteName = color + "q";
            }
            else if (cardNum == 13)
            {
                b_pattern.spriteName = color + "k";
            }
        }
    }

    // 카드 뒷면 뒤집기
    public void BackCard()
    {
        bg.spriteName = "ig_card_edge_back";

        bg_select.SetActive(false);
        bg_over.SetActive(false);
        card_pattern.SetActive(false);
    }

    // 콜라이더 on/off
    public void SetCollider(bool collider)
    {
        card_collider.enabled = collider;
    }

    // 카드 깊이 지정
    public void SetDepth(int depth)
    {
        this.GetComponent<UIPanel>().sortingOrder = depth;
        this.card_depth = depth;
    }

    // 카드를 특정 위치로 이동 시킴
    public void MoveToPosition(float startx, float starty, float endx, float endy, float duration, float delay, int depth)
    {
        // Each call adds a new tween component. FinalCardSet destroys every move, scale and alpha
        // tween still on the card.
        tweenmove = this.gameObject.AddComponent<TweenPosition>();
        // A start of (0,0) means tween from the current local position, so an explicit start at
        // the origin cannot be requested.
        if (startx == 0 && starty == 0)
        {
            startx = this.gameObject.transform.localPosition.x;
            starty = this.gameObject.transform.localPosition.y;
        }

        // A zero duration becomes 0.01, which after the division by 1000 below is 0.00001 seconds.
        if (duration == 0)
            duration = 0.01f;

        tweenmove.from = new Vector3(startx, starty, -2f);
        tweenmove.to = new Vector3(endx, endy, -2f);
        // Inputs are milliseconds and the tween works in seconds, so e.g. a delay of 500 becomes
        // 0.5.
        tweenmove.delay = delay/1000;
        tweenmove.duration = duration/1000;
        tweenmove.callWhenFinished = "TweenEnd";
        // TweenEnd is invoked by name on this object when the tween finishes, destroying that
        // tween component.
        tweenmove.eventReceiver = this.gameObject;
        tweenmove.enabled = true;

        // A depth of 0 keeps the current sorting order.
        if (depth != 0)
            SetDepth(depth);

        // The target is recorded at once, not when the tween finishes.
        this.card_x = endx;
        this.card_y = endy;
    }

    public void MoveToScale(float startx, float starty, float endx, float endy, float duration, float delay, bool bShadow = false)
    {
        tweenscale = this.gameObject.AddComponent<TweenScale>();
        // Same (0,0) rule as MoveToPosition, reading the current local scale instead.
        if (startx == 0 && starty == 0)
        {
            startx = this.gameObject.transform.localScale.x;
            starty = this.gameObject.transform.localScale.y;
        }

        if (duration == 0)
            duration = 0.01f;

        tweenscale.from = new Vector3(startx, starty, 1f);
        tweenscale.to = new Vector3(endx, endy, 1f);
        tweenscale.delay = delay/1000;
        tweenscale.duration = duration/1000;
        tweenscale.callWhenFinished = "TweenEnd";
        tweenscale.eventReceiver = this.gameObject;
        tweenscale.enabled = true;
    }

    public void MoveToAlpha(float start, float end, float delay, float duration)
    {
        tweenalpha = this.gameObject.AddComponent<TweenAlpha>();
        if (duration == 0)
            duration = 0.01f;

        tweenalpha.from = start;
        tweenalpha.to = end;
        tweenalpha.delay = delay/1000;
        tweenalpha.duration = duration/1000;
        tweenalpha.callWhenFinished = "TweenEnd";
        tweenalpha.eventReceiver = this.gameObject;
        tweenalpha.enabled = true;
    }

    // 카드 매니저에 선택된 카드 오브젝트를 넘김
    public void TouchObject()
    {
        // Counts touches; only the first reaches C_Cardmanager until DeSelectCard resets the count
        // to 0.
        select_cnt++;
        if (select_cnt > 1)
            return;

        C_Cardmanager.Instance.SelectCards(this.gameObject);
    }

    public void SetCardType(int type)
    {
        // Keeps the previous type before overwriting it, so one step of history is available.
        cardsBgOldType = cardsBgType;
        cardsBgType = type;
    }

    // 한 카드 선택
    public void SelectCard()
    {
        // The .05 is read as milliseconds, so the enlarge runs in 0.00005 seconds, nearly at once.
        MoveToScale(0, 0, C_Const.CARD_WH[3], C_Const.CARD_WH[3], .05f, 0, false);
        this.bg_select.SetActive(true);
        SetCardType(1);
        // Selected cards draw at 61, above the resting order 55 that DeSelectCard and FinalCardSet
        // use.
        this.GetComponent<UIPanel>().sortingOrder = 61;
        this.GetComponent<UIDragDropItem>().enabled = true;
    }

    // 한 카드 선택 해제
    public void DeSelectCard()
    {
        this.GetComponent<UIPanel>().alpha = 1f;
        MoveToScale(0, 0, C_Const.CARD_WH[2], C_Const.CARD_WH[2], .05f, 0);
        this.bg_select.SetActive(false);
        this.bg_over.SetActive(false);
        SetCardType(0);
        this.GetComponent<UIPanel>().sortingOrder = 55;
        this.select_cnt = 0;
        this.moveBool = false;
        // Dragging is enabled only while the card is selected.
        this.GetComponent<UIDragDropItem>().enabled = false;
    }

    // 카드 세팅 완료
    public void FinalCardSet(float x, float y, float z)
    {
        // Ending the tweens first stops them from overwriting the position and scale set below on
        // later frames.
        foreach (UITweener t in this.GetComponents<UITweener>())
            if (t is TweenPosition || t is TweenScale || t is TweenAlpha)
                TweenEnd(t);
        this.transform.localPosition = new Vector3(x, y, z);
        this.SetDepth(55);
        this.transform.localScale = new Vector3(1, 1, 1);
        this.card_x = x;
        this.card_y = y;
    }

    public void TweenEnd(UITweener tweenpos)
    {
        // Destroys only the tween component, not the card object.
        GameObject.Destroy(tweenpos);
    }
}
