/*
 * Runs the card table for a thirteen-card game in which each hand is split into a front line of
 * three cards (slots 0–2), a middle line of five (3–7) and a back line of five (8–12). Card
 * objects for four seats are created once, then dealt and faded in each round. The local seat's
 * cards are dragged between slots by touch, and every swap is sent to the server in a card-move
 * packet, while opponents' hands play a random shuffle until they report finished. A card's slot
 * lives in its object name "CARD_<slot>", and ChangeCardsObj swaps names and home positions rather
 * than array entries, so CardObjSort or SortCardLine must run before array order or the line lists
 * are trusted again. Results are then revealed line by line with hand-name animations, money
 * labels and sounds, followed by a money roll-up and bankrupt effects, all driven from
 * C_GameMain's player list.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CS;

/// <summary>
/// MonoBehaviour that owns every card visual on the table; other scripts reach it through the
/// static Instance.
/// </summary>
public class C_Cardmanager : MonoBehaviour {

    /// <summary>
    /// Duration handed to MoveToPosition and MoveToScale for card swaps, the opponent shuffle and
    /// the return flight after completion; it shares units with the 100, 60 and 250 durations used
    /// elsewhere in this class.
    /// </summary>
    private const float start_move_delay = 200.0f;

    /// <summary>
    /// Singleton reference assigned in Awake; a second instance in the scene would replace it.
    /// </summary>
    public static C_Cardmanager Instance;
    /// <summary>
    /// Local player's C_Player, taken from Obj_Player[0] in CardInitialize; SetJokboState,
    /// CompleteMsg and the colour helpers read its hand data, so CardInitialize must run before
    /// them.
    /// </summary>
    private C_Player MyObj;
    /// <summary>
    /// Scratch reference reassigned inside every player loop; after a loop it only holds the last
    /// player visited.
    /// </summary>
    private C_Player User;

    /// <summary>
    /// Thirteen card objects per seat, filled in Start by AddCard; this array is the local seat.
    /// Index i holds the card named CARD_&lt;i&gt; only after CardObjSort, because swaps exchange
    /// names, not array entries.
    /// </summary>
    public GameObject[] MY_CARD_OBJ = new GameObject[13];
    public GameObject[] PLAY1_CARD_OBJ = new GameObject[13];
    public GameObject[] PLAY2_CARD_OBJ = new GameObject[13];
    public GameObject[] PLAY3_CARD_OBJ = new GameObject[13];

    /// <summary>
    /// Seat roots that parent each seat's cards; CardInitialize hides them, dealing shows them, and
    /// OtherPlayCardSet uses their active state to avoid dealing a seat twice.
    /// </summary>
    public GameObject MY_CARD;
    public GameObject PLAY_1;
    public GameObject PLAY_2;
    public GameObject PLAY_3;

    /// <summary>
    /// Arrangement panel shown while sorting cards; several steps check CardSet.activeSelf to
    /// decide whether highlight animations should play.
    /// </summary>
    public GameObject CardSet;
    public UISprite CardSet_Blind;
    /// <summary>
    /// Local cards grouped by line by SortCardLine: front slots 0–2, middle 3–7, back 8–12, each in
    /// ascending slot order. ChangeCardLine relies on the middle and bottom lists holding five
    /// cards each.
    /// </summary>
    private List<GameObject> TopCards = new List<GameObject>();
    private List<GameObject> MiddleCards = new List<GameObject>();
    private List<GameObject> BottomCards = new List<GameObject>();

    /// <summary>
    /// Set true by ArrangeMyCard and false by CompleteMyCard; Update handles touches only while it
    /// is true.
    /// </summary>
    public bool b_arrange = false;
    private bool b_mouse_down = false;
    private bool b_mouse_up = false;
    private bool b_touch_down = false;
    private bool b_touch_up = false;

    /// <summary>
    /// Card hit when the current touch began; it stays set until the next touch begins and is read
    /// again on release.
    /// </summary>
    private GameObject target;
    /// <summary>
    /// Last known local position of target; each drag frame compares it with the target's current
    /// position to get the delta applied to the other selected cards.
    /// </summary>
    private Vector3 targetPos;
    private Vector3 cardsPosGap;
    private bool b_move = false;
    private int moveCardline = 0;
    /// <summary>
    /// Selected cards, all from one line, kept in ascending slot order by MoveCardAdd; they move
    /// together while the target is dragged.
    /// </summary>
    private List<GameObject> moveCards = new List<GameObject>();
    /// <summary>
    /// Pairs built on release: changeCards1[k] is a dragged card and changeCards2[k] the hand card
    /// it landed on. Both lists are filled together, so their indexes match.
    /// </summary>
    private List<GameObject> changeCards1 = new List<GameObject>();
    private List<GameObject> changeCards2 = new List<GameObject>();
    /// <summary>
    /// Hand cards covered by any selected card this frame, rebuilt every Update for the hover
    /// highlight; a card can appear more than once if several selected cards cover it.
    /// </summary>
    private List<GameObject> col_obj = new List<GameObject>();
    /// <summary>
    /// True until the first moving frame of a drag records moveCardline; reset on every touch
    /// release.
    /// </summary>
    private bool b_checkCard = true;

    /// <summary>
    /// Seconds between successive cards in SetCard, so the thirteen cards of a seat start over
    /// about 0.26 s.
    /// </summary>
    private float card_move_term = 0.02f;

    public GameObject MiniJokbo;
    /// <summary>
    /// Rows of the mini ranking chart: index 0 is the misarranged row and index k (k ≥ 1) shows
    /// hand type k − 1, as SetJokboEffectColor maps them.
    /// </summary>
    public GameObject[] Mini_Text = new GameObject[11];
    public GameObject[] Mini_Edge = new GameObject[11];
    public GameObject Mini_Bg;

    public GameObject Front_Check_O;
    public GameObject Front_Check_X;
    public UISprite Front_Complete;
    public Spine.Unity.SkeletonAnimation Front_Complete_Ani;
    public UILabel Front_Genealogy;

    public GameObject Middle_Check_O;
    public GameObject Middle_Check_X;
    public UISprite Middle_Complete;
    public Spine.Unity.SkeletonAnimation Middle_Complete_Ani;
    public UILabel Middle_Genealogy;

    public GameObject Back_Check_O;
    public GameObject Back_Check_X;
    public UISprite Back_Complete;
    public Spine.Unity.SkeletonAnimation Back_Complete_Ani;
    public UILabel Back_Genealogy;

    public GameObject Special_Jokbo_Obj;
    public Spine.Unity.SkeletonAnimation Special_Jokbo_Ani;

    public GameObject Siap_Btn;

    public Spine.Unity.SkeletonAnimation My_Jokbo_Text;
    public Spine.Unity.SkeletonAnimation Player1_Jokbo_Text;
    public Spine.Unity.SkeletonAnimation Player2_Jokbo_Text;
    public Spine.Unity.SkeletonAnimation Player3_Jokbo_Text;

    public Spine.Unity.SkeletonAnimation My_Complete;
    public Spine.Unity.SkeletonAnimation Player1_Complete;
    public Spine.Unity.SkeletonAnimation Player2_Complete;
    public Spine.Unity.SkeletonAnimation Player3_Complete;

    /// <summary>
    /// Per-opponent guards so the 'complete' animation plays once after each 'sorting' animation
    /// started by OtherPlayerCardMix.
    /// </summary>
    private bool b_play1 = true;
    private bool b_play2 = true;
    private bool b_play3 = true;

    /// <summary>
    /// Line being revealed, stored by Card_Result and read later by CardClose and ResultEffectAni;
    /// -1 is the final step with no line to open.
    /// </summary>
    private int openCount = 0;

    public GameObject Result_Blind;
    public GameObject[] Back_Hasil;
    public GameObject[] Middle_Hasil;
    public GameObject[] Front_Hasil;
    public GameObject[] Final_Result;
    public Spine.Unity.SkeletonAnimation[] Bankrupt;

    public Spine.Unity.SkeletonAnimation[] Winner_Ani;

    /// <summary>
    /// Cleared after the arrangement blind is first sized to the screen; CardInitialize rearms it
    /// each round.
    /// </summary>
    private bool bFirst = true;

    /// <summary>
    /// cardLineIdx of the current selection, or -1 before any card is picked; SelectCards starts a
    /// fresh selection when a card from another line is touched.
    /// </summary>
    private int selectLine = -1;
    /// <summary>
    /// Same first-use guard as bFirst, for sizing the result overlay in SetResultEffect.
    /// </summary>
    private bool b_result_blind = true;

    /// <summary>
    /// Resets per-round state: clears the input and guard flags, returns every card face down and
    /// invisible to its seat's starting column, hides bankrupt, winner, final result and complete
    /// animations, hides the Siap button and the seat roots, and caches the local player. Sorting
    /// order -10 is the value used throughout to push Spine renderers behind the UI.
    /// </summary>
    public void CardInitialize()
    {
        bFirst = true;
        b_result_blind = true;
        b_arrange = false;
        b_mouse_down = false;
        b_mouse_up = false;
        b_touch_down = false;
        b_touch_up = false;
        b_play1 = true;
        b_play2 = true;
        b_play3 = true;
        
        InitPosion(MY_CARD_OBJ, 0, C_Const.CARD_WH[0]);
        InitPosion(PLAY1_CARD_OBJ, 1, C_Const.CARD_WH[1]);
        InitPosion(PLAY2_CARD_OBJ, 2, C_Const.CARD_WH[1]);
        InitPosion(PLAY3_CARD_OBJ, 3, C_Const.CARD_WH[1]);

        for (int i = 0; i < Bankrupt.Length; i++)
            Bankrupt[i].gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;

        // Only players with lives and an active flag get their final result and winner objects
        // reset; objects of other seats keep whatever state they had.
        for(int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;
            Final_Result[User.Table_Idx].gameObject.GetComponent<C_ResultAniEvent>().Init();
            Final_Result[User.Table_Idx].gameObject.SetActive(false);
            Winner_Ani[User.Table_Idx].gameObject.SetActive(false);
        }

        CompleteInit();

        Siap_Btn.SetActive(false);

        MY_CARD.SetActive(false);
        PLAY_1.SetActive(false);
        PLAY_2.SetActive(false);
        PLAY_3.SetActive(false);

        // Obj_Player[0] is treated as the local player for all later hand checks.
        MyObj = C_GameMain.Instance.Obj_Player[0].GetComponent<C_Player>();
    }

    public void CompleteInit()
    {
        My_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
        Player1_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
        Player2_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
        Player3_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
    }

    /// <summary>
    /// Publishes the singleton before any Start runs, so other scripts can use Instance from their
    /// own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Card objects are created once per scene load; later rounds reuse them through
        // CardInitialize.
        AddCard();
    }

    /// <summary>
    /// Creates 13 cards for each of the four seats, the local seat at scale CARD_WH[0] and
    /// opponents at CARD_WH[1].
    /// </summary>
    private void AddCard()
    {
        for (int i = 0; i < 13; i++)
        {
            MY_CARD_OBJ[i] = LoadCard(MY_CARD, C_Const.CARD_WH[0], 0, i);
            PLAY1_CARD_OBJ[i] = LoadCard(PLAY_1, C_Const.CARD_WH[1], 1, i);
            PLAY2_CARD_OBJ[i] = LoadCard(PLAY_2, C_Const.CARD_WH[1], 2, i);
            PLAY3_CARD_OBJ[i] = LoadCard(PLAY_3, C_Const.CARD_WH[1], 3, i);
        }
    }

    /// <summary>
    /// Instantiates one card prefab under a seat root; here idx is the seat and type the slot 0–12.
    /// The slot decides the line: 0–2 gives cardLineIdx 0, 3–7 gives 1, 8–12 gives 2, so slot 5
    /// becomes a middle card. The card is placed and then faded to invisible.
    /// </summary>
    public GameObject LoadCard(GameObject parent, float scale, int idx, int type)
    {
        int colorType = 0;
        if (type > 2 && type<=7)
            colorType = 1;
        else if (type > 7)
            colorType = 2;
        
        GameObject obj = Instantiate(Resources.Load("Prefabs/CapsaSusun/S_Card")) as GameObject;
        obj.transform.parent = parent.transform;
        obj.transform.localScale = new Vector3(scale, scale, 1.0f);
        // Every card takes the x of slot 0 and its own slot's y, so before dealing a seat's cards
        // sit in one column.
        obj.transform.localPosition = new Vector3(C_Const.CARDS_XY[idx, 0, 0], C_Const.CARDS_XY[idx, type, 1], -2.0f);
        // The number after the underscore is parsed by CardObjSort, MoveCardAdd and SortCardLine,
        // and GetClickedObject accepts only names whose first part is CARD, so this form must be
        // kept.
        obj.name = "CARD_" + type;
        obj.GetComponent<C_Card>().cardLineIdx = colorType;
        obj.GetComponent<C_Card>().MoveToAlpha(1.0f, 0.0f, 0.0f, 0.0f);
        colorType = 0;
        return obj;
    }

    /// <summary>
    /// Returns each existing card to the starting column of seat idx, fades it out, rescales it and
    /// turns it face down with its collider off. Null entries are skipped, so it does nothing
    /// harmful if called before AddCard has filled the array.
    /// </summary>
    private void InitPosion(GameObject[] obj, int idx, float scale)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] != null)
            {
                obj[i].GetComponent<C_Card>().MoveToAlpha(1.0f, 0.0f, 0.01f, 0.0f);
                CardMoveAndScale(obj[i], 0, 0, C_Const.CARDS_XY[idx, 0, 0], C_Const.CARDS_XY[idx, i, 1], 0.01f, 0.0f, -1, scale, false);
                obj[i].GetComponent<C_Card>().BackCard();
            }
        }
    }

    /// <summary>
    /// Starts the deal for every live, active player by showing the seat root and running SetCard;
    /// for the local seat it also rebuilds the line lists so ChangeCardLine can use them. A
    /// Table_Idx outside 0–3 deals nothing.
    /// </summary>
    public void PlayCardSet()
    {
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;
            if (User.Table_Idx == 0)
            {
                MY_CARD.SetActive(true);
                StartCoroutine(SetCard(MY_CARD_OBJ, 0, User.userJokbo.vtCard));
                SortCardLine();
            }
            if (User.Table_Idx == 1)
            {
                PLAY_1.SetActive(true);
                StartCoroutine(SetCard(PLAY1_CARD_OBJ, 1, User.userJokbo.vtCard));
            }
            if (User.Table_Idx == 2)
            {
                PLAY_2.SetActive(true);
                StartCoroutine(SetCard(PLAY2_CARD_OBJ, 2, User.userJokbo.vtCard));
            }
            if (User.Table_Idx == 3)
            {
                PLAY_3.SetActive(true);
                StartCoroutine(SetCard(PLAY3_CARD_OBJ, 3, User.userJokbo.vtCard));
            }
        }
    }

    /// <summary>
    /// Deals one seat from slot 12 down to slot 0, one card every card_move_term seconds. Each card
    /// fades in and slides from the shared start column to its slot with depth i + 1;
    /// OPEN_CARDS_TIME row i supplies the fade timing, with column 3 as the move's duration and
    /// column 2 as its delay.
    /// </summary>
    IEnumerator SetCard(GameObject[] obj, int idx, List<CS.stCARDINFO> card)
    {
        for (int i = 12; i >= 0; i--)
        {
            // Only the local seat is turned face up, and only when the hand holds at least 13
            // cards and the card number is below 53; opponents stay face down here.
            if (obj == MY_CARD_OBJ && card.Count >= 13 && card[i].nCARDNUM < 53)
                obj[i].GetComponent<C_Card>().TurnCard(card[i].nCARDNUM, card[i].nCARDKIND - 1, i);
            obj[i].GetComponent<C_Card>().MoveToAlpha(0.0f, 1.0f, C_Const.OPEN_CARDS_TIME[i, 0], C_Const.OPEN_CARDS_TIME[i, 1]);
            obj[i].GetComponent<C_Card>().MoveToPosition(C_Const.CARDS_XY[idx, 0, 0], C_Const.CARDS_XY[idx, i, 1], C_Const.CARDS_XY[idx, i, 0], C_Const.CARDS_XY[idx, i, 1], C_Const.OPEN_CARDS_TIME[i, 3], C_Const.OPEN_CARDS_TIME[i, 2], i + 1);

            yield return new WaitForSeconds(card_move_term);
        }
    }

    private void CardAniAlpha(GameObject obj, float daley, float duration)
    {
        obj.GetComponent<C_Card>().MoveToAlpha(0.0f, 1.0f, daley, duration);
    }

    /// <summary>
    /// Moves the local hand from the table layout into the arrangement layout (CARDS_XY row 4)
    /// through a midpoint from OPEN_ANI_CARDS_XY with a scale bounce, and after 0.5 s shows the
    /// panel through CardSetDaley. b_arrange is set at once, so touches are handled while cards are
    /// still flying.
    /// </summary>
    public void ArrangeMyCard()
    {
        Invoke("CardSetDaley", 0.5f);
        for (int i = 0; i < MY_CARD_OBJ.Length; i++)
        {
            StartCoroutine(SetArrangeCardMove(MY_CARD_OBJ[i], C_Const.CARDS_XY[0, i, 0], C_Const.CARDS_XY[0, i, 1], C_Const.OPEN_ANI_CARDS_XY[i, 0], C_Const.OPEN_ANI_CARDS_XY[i, 1], C_Const.CARDS_XY[4, i, 0], C_Const.CARDS_XY[4, i, 1], i + 1));
            StartCoroutine(SetArrangeCardScale(MY_CARD_OBJ[i]));
        }

        b_arrange = true;
    }

    /// <summary>
    /// Runs 0.5 s after ArrangeMyCard: shows the panel, sizes its blind to the screen once per
    /// round, evaluates the current lines, and schedules FinalCardSet 0.4 s later, so the Siap
    /// button appears about 0.9 s after arranging starts.
    /// </summary>
    private void CardSetDaley()
    {
        CardSet.SetActive(true);
        if (bFirst)
        {
            CardSet_Blind.SetDimensions((int)gPTBuffer.ScreenResolutionWidth, gPTBuffer.DiviceResolutionHeight);
            bFirst = false;
        }
        SetJokboState();
        Invoke("FinalCardSet", 0.4f);
    }

    /// <summary>
    /// Turns on colliders for the local cards; without them the raycast in GetClickedObject cannot
    /// hit a card and no selection or drag can start.
    /// </summary>
    public void ArrangeStart()
    {
        for (int i = 0; i < MY_CARD_OBJ.Length; i++)
        {
            MY_CARD_OBJ[i].GetComponent<C_Card>().SetCollider(true);
        }
    }

    /// <summary>
    /// Places opponents' cards directly into their slots, skipping the local user (matched by id),
    /// dead or inactive players and any seat whose root is already shown. gameStep decides how much
    /// of each hand is face up.
    /// </summary>
    public void OtherPlayCardSet(int gameStep)
    {
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.UserId.Equals(gPTBuffer.stMyInfo.szID) || User.nLIVE == 0 || !User.isAvtive)
                continue;

            if (User.Table_Idx == 1 && !PLAY_1.activeSelf)
            {
                PLAY_1.SetActive(true);
                OtherSetCard(PLAY1_CARD_OBJ, 1, User.userJokbo.vtCard, gameStep);
            }
            if (User.Table_Idx == 2 && !PLAY_2.activeSelf)
            {
                PLAY_2.SetActive(true);
                OtherSetCard(PLAY2_CARD_OBJ, 2, User.userJokbo.vtCard, gameStep);
            }
            if (User.Table_Idx == 3 && !PLAY_3.activeSelf)
            {
                PLAY_3.SetActive(true);
                OtherSetCard(PLAY3_CARD_OBJ, 3, User.userJokbo.vtCard, gameStep);
            }
        }
    }

    /// <summary>
    /// Lays out an opponent seat with zero duration. Cards are revealed by stage: from
    /// IS_SEPARATE_MOVING_IW on all 13, from IS_SEPARATE_NOLIMIT_IW the middle and back (slots
    /// 3–12), from IS_SEPARATE_HALFLIMIT_IW only the back (8–12), and before that none. The checks
    /// run in that order, so the first threshold gameStep reaches decides. Card i reads card[i], so
    /// the list needs 13 entries once any card turns.
    /// </summary>
    private void OtherSetCard(GameObject[] obj, int idx, List<CS.stCARDINFO> card, int gameStep)
    {
        int colorType = 0;
        for (int i = 12; i >= 0; i--)
        {
            // colorType is the line of slot i (0 front, 1 middle, 2 back) and is reset at the end
            // of each pass.
            if(i>2 && i<=7)
                colorType = 1;
            else if(i>7)
                colorType = 2;

            if (gameStep >= (int)C_Const.GAMESTEP.IS_SEPARATE_MOVING_IW)
                obj[i].GetComponent<C_Card>().TurnCard(card[i].nCARDNUM, card[i].nCARDKIND - 1, i);
            else if (gameStep >= (int)C_Const.GAMESTEP.IS_SEPARATE_NOLIMIT_IW)
            {
                if (colorType == 1 || colorType == 2)
                    obj[i].GetComponent<C_Card>().TurnCard(card[i].nCARDNUM, card[i].nCARDKIND - 1, i);
            }
            else if (gameStep >= (int)C_Const.GAMESTEP.IS_SEPARATE_HALFLIMIT_IW)
            {
                if (colorType == 2)
                    obj[i].GetComponent<C_Card>().TurnCard(card[i].nCARDNUM, card[i].nCARDKIND - 1, i);
            }

            obj[i].GetComponent<C_Card>().MoveToAlpha(0.0f, 1.0f, 0.0f, 0.0f);
            // The start point is the position of slot colorType, but with zero duration and delay
            // the card lands directly on its own slot, with depth i + 10.
            obj[i].GetComponent<C_Card>().MoveToPosition(C_Const.CARDS_XY[idx, colorType, 0], C_Const.CARDS_XY[idx, colorType, 1], C_Const.CARDS_XY[idx, i, 0], C_Const.CARDS_XY[idx, i, 1], 0.0f, 0.0f, i + 10);
            
            colorType = 0;
        }
    }

	/// <summary>
	/// For each opponent still arranging (nFinishCardMove not 1), starts the endless shuffle
	/// coroutine for its seat and plays the 'sorting' Spine animation at sorting order 29. The
	/// coroutines are started by string name so StopMix and StopCardMix can stop them with the same
	/// string. b_playN is rearmed so 'complete' can play once when that opponent finishes.
	/// </summary>
	public void OtherPlayerCardMix()
    {
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.UserId.Equals(gPTBuffer.stMyInfo.szID) || User.nLIVE == 0 || User.nFinishCardMove==1 || !User.isAvtive)
                continue;

            if (User.Table_Idx == 1)
            {
                StartCoroutine("MixCardPlay1");

                GameSceneManager.Instance.ChangeSpineSkin(Player1_Complete);
                Player1_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                Player1_Complete.state.SetAnimation(0, "sorting", false);
                b_play1 = true;
            }
            else if (User.Table_Idx == 2)
            {
                StartCoroutine("MixCardPlay2");

                GameSceneManager.Instance.ChangeSpineSkin(Player2_Complete);
                Player2_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                Player2_Complete.state.SetAnimation(0, "sorting", false);
                b_play2 = true;
            }
            else if (User.Table_Idx == 3)
            {
                StartCoroutine("MixCardPlay3");

                GameSceneManager.Instance.ChangeSpineSkin(Player3_Complete);
                Player3_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                Player3_Complete.state.SetAnimation(0, "sorting", false);
                b_play3 = true;
            }
        }
    }

    /// <summary>
    /// Stops the shuffles of all three opponent seats without reordering their arrays; StopCardMix
    /// is the variant that also restores slot order.
    /// </summary>
    public void StopMix()
    {
        StopCoroutine("MixCardPlay1");
        StopCoroutine("MixCardPlay2");
        StopCoroutine("MixCardPlay3");
    }

    /// <summary>
    /// Loops until stopped: after 1 s it picks two slots with Range(0, 13), which yields 0–12,
    /// swaps them with option 1 so both slide to each other's home without a deselect, then waits a
    /// random 0.5–2 s, giving one swap every 1.5–3 s. Equal picks skip that round. Only names and
    /// homes change, so the array leaves slot order until CardObjSort.
    /// </summary>
    public IEnumerator MixCardPlay1()
    {
        int card1 = 0, card2 = 0;
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            card1 = UnityEngine.Random.Range(0, 13);
            card2 = UnityEngine.Random.Range(0, 13);
            if (card1 != card2)
                ChangeCardsObj(PLAY1_CARD_OBJ[card1], PLAY1_CARD_OBJ[card2], start_move_delay, 1);                
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2.0f));
        }
    }

    /// <summary>
    /// Same shuffle loop as MixCardPlay1, for the seat 2 cards.
    /// </summary>
    public IEnumerator MixCardPlay2()
    {
        int card1 = 0, card2 = 0;
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            card1 = UnityEngine.Random.Range(0, 13);
            card2 = UnityEngine.Random.Range(0, 13);
            if (card1 != card2)
                ChangeCardsObj(PLAY2_CARD_OBJ[card1], PLAY2_CARD_OBJ[card2], start_move_delay, 1);                
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2.0f));
        }
    }

    /// <summary>
    /// Same shuffle loop as MixCardPlay1, for the seat 3 cards.
    /// </summary>
    public IEnumerator MixCardPlay3()
    {
        int card1 = 0, card2 = 0;
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            card1 = UnityEngine.Random.Range(0, 13);
            card2 = UnityEngine.Random.Range(0, 13);
            if (card1 != card2)
                ChangeCardsObj(PLAY3_CARD_OBJ[card1], PLAY3_CARD_OBJ[card2], start_move_delay, 1);                
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2.0f));
        }
    }

    /// <summary>
    /// Two-stage flight: from the table slot to the midpoint with the given depth, then after 0.3 s
    /// from that midpoint to the arrangement slot at depth 55 for every card.
    /// </summary>
    IEnumerator SetArrangeCardMove(GameObject obj, float startx, float starty, float middleEndx, float middleEndy, float finalEndx, float finalEndy, int depth)
    {        
        obj.GetComponent<C_Card>().MoveToPosition(startx, starty, middleEndx, middleEndy, 250.0f, 1.0f, depth);
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<C_Card>().MoveToPosition(middleEndx, middleEndy, finalEndx, finalEndy, 150.0f, 1.0f, 55);
    
        yield return null;
    }

    /// <summary>
    /// Scale bounce that runs alongside SetArrangeCardMove: from 1.04 down to 0.95, back to 1.0
    /// after 0.3 s, a 1.1 pop 0.2 s later, and a return to 1.0 after 0.06 s.
    /// </summary>
    IEnumerator SetArrangeCardScale(GameObject obj)
    {
        obj.GetComponent<C_Card>().MoveToScale(1.04f, 1.04f, 0.95f, 0.95f, 300.0f, 0.0f, false);
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, 1.0f, 1.0f, start_move_delay, 0.0f, false);
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, 1.1f, 1.1f, 60.0f, 0.0f, false);
        yield return new WaitForSeconds(0.06f);
        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, 1.0f, 1.0f, 60.0f, 0.0f, false);
        yield return null;
    }

    /// <summary>
    /// Gives each local card its arrangement-layout home (row 4) through C_Card.FinalCardSet, then
    /// shows the Siap button; reached through the Invoke in CardSetDaley.
    /// </summary>
    public void FinalCardSet()
    {
        for (int i = 0; i < MY_CARD_OBJ.Length; i++)
        {
            MY_CARD_OBJ[i].GetComponent<C_Card>().FinalCardSet(C_Const.CARDS_XY[4, i, 0], C_Const.CARDS_XY[4, i, 1], -2.0f);
        }
        Siap_Btn.SetActive(true);
    }

    /// <summary>
    /// For each opponent whose nFinishCardMove is 1, stops its shuffle, puts its array back in slot
    /// order and plays 'complete' once; b_playN keeps repeated calls from restarting the animation.
    /// </summary>
    public void StopCardMix()
    {
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.UserId.Equals(gPTBuffer.stMyInfo.szID) || User.nLIVE == 0 || !User.isAvtive)
                continue;

            if (User.nFinishCardMove == 1)
            {
                if (User.Table_Idx == 1)
                {
                    StopCoroutine("MixCardPlay1");
                    // Reordering is needed because shuffle swaps moved names, not array entries,
                    // and the reveal code indexes the array by slot.
                    CardObjSort(PLAY1_CARD_OBJ);

                    if (b_play1)
                    {
                        Player1_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                        Player1_Complete.state.SetAnimation(0, "complete", false);
                        b_play1 = false;
                    }
                }
                if (User.Table_Idx == 2)
                {
                    StopCoroutine("MixCardPlay2");
                    CardObjSort(PLAY2_CARD_OBJ);

                    if (b_play2)
                    {
                        Player2_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                        Player2_Complete.state.SetAnimation(0, "complete", false);
                        b_play2 = false;
                    }
                }
                if (User.Table_Idx == 3)
                {
                    StopCoroutine("MixCardPlay3");
                    CardObjSort(PLAY3_CARD_OBJ);

                    if (b_play3)
                    {
                        Player3_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
                        Player3_Complete.state.SetAnimation(0, "complete", false);
                        b_play3 = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends local arrangement: hides any special-hand animation and detaches its handler, stops
    /// dragging, refills the timer gauge, clears every selection list, turns off touch handling and
    /// the panel, restores slot order, then flies each card from the arrangement layout back to the
    /// table layout at scale CARD_WH[2] with colliders off. The server is told through an
    /// S_GAMESYNC packet, and 0.5 s later the complete or misarranged label appears.
    /// </summary>
    public void CompleteMyCard()
    {
        SOUND.Instance.play(SOUNDIDX.Attach, false);
        if (Special_Jokbo_Obj.activeSelf)
        {
            Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;

            Special_Jokbo_Ani.state.Event -= SpecialAniEnd;
            Special_Jokbo_Obj.SetActive(false);
        }

        b_move = false;

        C_GameMain.Instance.Change_Timr_Gauge.fillAmount = 1.0f;
        C_GameMain.Instance.Change_Timr_Gauge.color = SetColor(39.0f, 281.0f, 220.0f);
        C_GameMain.Instance.Change_Timer_Count.effectColor = SetColor(7.0f, 255.0f, 246.0f);

        C_GameMain.Instance.Change_Timer_Count.text = C_GameMain.Instance.Gauge_Time.ToString();
        C_GameMain.Instance.Change_Timer_Shadow.text = C_GameMain.Instance.Gauge_Time.ToString();

        moveCards.Clear();
        changeCards1.Clear();
        changeCards2.Clear();
        col_obj.Clear();

        b_arrange = false;
        C_GameMain.Instance.Change_Timer_Count.text = "50";

        CardSet.SetActive(false);
        // After this, MY_CARD_OBJ[i] is the card named CARD_<i>, so the loop below sends each card
        // from its own arrangement slot to its own table slot.
        CardObjSort(MY_CARD_OBJ);

        for (int i = 0; i < MY_CARD_OBJ.Length; i++)
        {
            MY_CARD_OBJ[i].GetComponent<C_Card>().DeSelectCard();
            CardMoveAndScale(MY_CARD_OBJ[i], C_Const.CARDS_XY[4, i, 0], C_Const.CARDS_XY[4, i, 1], C_Const.CARDS_XY[0, i, 0], C_Const.CARDS_XY[0, i, 1], start_move_delay, 0.00f, i + 1, C_Const.CARD_WH[2], false);
        }

        CS.S_GAMESYNC packet_S_GAMESYNC = new CS.S_GAMESYNC();
        packet_S_GAMESYNC.nSTEP = 7;
        packet_S_GAMESYNC.send();

        Invoke("CompleteMsg", 0.5f);
    }

    /// <summary>
    /// Plays 'salahsusun' near the upper left when the local hand was left misarranged and has no
    /// special hand; otherwise it plays 'complete' lower down. A special hand therefore overrides
    /// the misarranged flag here.
    /// </summary>
    private void CompleteMsg()
    {
        GameSceneManager.Instance.ChangeSpineSkin(My_Complete);
        My_Complete.gameObject.GetComponent<MeshRenderer>().sortingOrder = 29;
        if (MyObj.salahSusun && MyObj.userJokbo.nSpecialJokbo == 0)
        {
            My_Complete.state.SetAnimation(0, "salahsusun", false);
            My_Complete.gameObject.transform.localPosition = new Vector3(-329.0f, 210.0f, 0.0f);
        }
        else
        {
            My_Complete.state.SetAnimation(0, "complete", false);
            My_Complete.gameObject.transform.localPosition = new Vector3(-281.0f, -28.0f, 0.0f);
        }
    }

    /// <summary>
    /// Reorders an array in place so index i holds the card named CARD_&lt;i&gt;. For each i it
    /// scans for the matching name and swaps it in; slots below i are already fixed, so the match
    /// is at i or later. Example: [CARD_2, CARD_0, CARD_1] becomes [0, 2, 1] at i = 0 and [0, 1, 2]
    /// at i = 1. A name without a number after the underscore throws, and a missing number leaves
    /// the order partial.
    /// </summary>
    private void CardObjSort(GameObject[] obj)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            for (int j = 0; j < obj.Length; j++)
            {
                string[] tmp = obj[j].name.Split('_');
                int temp = Convert.ToInt32(tmp[1]);

                if (i == temp)
                {
                    GameObject tmp1 = obj[j];
                    GameObject tmp2 = obj[i];
                    obj[i] = tmp1;
                    obj[j] = tmp2;
                }
            }
        }
    }

    /// <summary>
    /// Updates the selection for a touched local card. A selected card whose select_cnt has reached
    /// 2 is deselected and dropped. A card from the current line joins the selection, while a card
    /// from another line clears the old selection first, so the selection always stays within one
    /// line. With nothing selected the card starts a new selection.
    /// </summary>
    public void SelectCards(GameObject obj)
    {
        if (moveCards.Count > 0)
        {
            for (int i = 0; i < moveCards.Count; i++)
            {
                if (moveCards[i] == obj && moveCards[i].GetComponent<C_Card>().select_cnt >= 2)
                {
                    moveCards[i].GetComponent<C_Card>().DeSelectCard();
                    moveCards.Remove(moveCards[i]);
                    // The method returns right after the removal, so the loop does not continue
                    // over the shortened list.
                    return;
                }
            }

            if (selectLine == obj.GetComponent<C_Card>().cardLineIdx)
            {
                MoveCardAdd(obj);
                obj.GetComponent<C_Card>().SelectCard();
            }
            else
            {
                for (int i = 0; i < moveCards.Count; i++)
                    moveCards[i].GetComponent<C_Card>().DeSelectCard();

                moveCards.Clear();
                MoveCardAdd(obj);
                obj.GetComponent<C_Card>().SelectCard();
                selectLine = obj.GetComponent<C_Card>().cardLineIdx;
            }
        }
        else
        {
            MoveCardAdd(obj);
            obj.GetComponent<C_Card>().SelectCard();
            selectLine = obj.GetComponent<C_Card>().cardLineIdx;
        }
    }

    /// <summary>
    /// Inserts obj before the first selected card with a higher slot number, keeping moveCards
    /// sorted by slot. Example: selected [3, 6] plus CARD_5 finds 6 at position 1 and gives [3, 5,
    /// 6]; CARD_7 finds nothing higher and is appended as [3, 6, 7]. moveCards[0] is therefore the
    /// lowest slot, which Update reads for moveCardline.
    /// </summary>
    private void MoveCardAdd(GameObject obj)
    {
        // A copy is taken because the list is cleared and rebuilt from it below.
        GameObject[] objs = new GameObject[moveCards.Count];
        int idx = 0;
        bool cardInsert = false;

        if (moveCards.Count > 0)
        {
            for (int i = 0; i < moveCards.Count; i++)
                objs[i] = moveCards[i];
            for (int i = 0; i < objs.Length; i++)
            {
                string[] name1 = objs[i].name.Split('_');
                string[] name2 = obj.name.Split('_');
                int temp1 = Convert.ToInt32(name1[1]);
                int temp2 = Convert.ToInt32(name2[1]);

                if (temp1 > temp2)
                {
                    idx = i;
                    cardInsert = true;
                    break;
                }
            }

            if (cardInsert)
            {
                moveCards.Clear();
                for (int i = 0; i < objs.Length; i++)
                {

                    if (idx == i)
                    {
                        moveCards.Add(obj);
                        moveCards.Add(objs[i]);
                    }
                    else
                        moveCards.Add(objs[i]);
                }
            }
            else
                moveCards.Add(obj);
        }
        else
            moveCards.Add(obj);
    }

    /// <summary>
    /// Per-frame touch handling while arranging. Only the first touch is read: it starts a drag on
    /// a hit card, and on release ends in a swap, a deselect or nothing, while in between all
    /// selected cards follow the touched one. The hover highlight is then recomputed from overlaps
    /// between selected cards and the rest of the hand.
    /// </summary>
    void Update()
    {
        if (!b_arrange) return;
        // Edge flags are cleared every frame, so each Began or Ended phase is handled in exactly
        // one frame.
        b_touch_down = false;
        b_touch_up = false;
        int count = Input.touchCount;
        // With no touch the frame ends here, so the drag and highlight steps below run only on
        // frames that have a touch.
        if (count == 0) return;
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began) b_touch_down = true;
        if (touch.phase == TouchPhase.Ended) b_touch_up = true;

        int temp = 0;
        if (b_mouse_down || b_touch_down)
        {
            // A miss returns null, which leaves target null so the release branch clears the whole
            // selection.
            target = GetClickedObject(new Vector3(touch.position.x, touch.position.y, 0.0f)) as GameObject;
                       
            if (target != null)
            {
                for (int i = 0; i < MY_CARD_OBJ.Length; i++)
                {
                    // TouchObject is called only for a card of the local hand.
                    if (MY_CARD_OBJ[i] == target)
                        MY_CARD_OBJ[i].GetComponent<C_Card>().TouchObject();
                }
                targetPos = target.transform.localPosition;
                b_move = true;
            }
        }
        else if (b_mouse_up || b_touch_up)
        {
            b_move = false;
            b_checkCard = true;

            if (target == null)
            {
                for (int i = 0; i < moveCards.Count; i++)
                    CardDeselectSet(moveCards[i], 100.0f);

                moveCards.Clear();

            }
            else
            {
                // moveBool is set by the drag step below once the target has actually moved; a
                // release without movement is treated as a tap in the else branch.
                if (target.GetComponent<C_Card>().moveBool)
                {                    
                    changeCards1.Clear();
                    changeCards2.Clear();
                    temp = 0;
                    // For each hand card, the first selected card other than itself that overlaps
                    // it forms a pair, so temp counts covered hand cards. A swap happens only when
                    // that count equals the number of selected cards. Example: dragging two cards
                    // so they cover two others gives temp 2 and both pairs swap; covering only one
                    // gives temp 1 and nothing swaps.
                    for (int j = 0; j < MY_CARD_OBJ.Length; j++)
                    {
                        for (int i = 0; i < moveCards.Count; i++)
                        {
                            if (moveCards[i] != MY_CARD_OBJ[j])
                            {
                                if (CheckCollider(moveCards[i], MY_CARD_OBJ[j]))
                                {
                                    changeCards2.Add(MY_CARD_OBJ[j]);
                                    changeCards1.Add(moveCards[i]);
                                    temp++;
                                    break;
                                }
                            }
                        }
                    }

                    if (temp == moveCards.Count && changeCards1.Count > 0)
                    {
                        S_CARDMOVE packet_S_CARDMOVE = new S_CARDMOVE();
                        // Serials are read after ChangeCardsObj has exchanged them, so
                        // byOrgCardIndex receives the serial the landed-on card had before the
                        // swap and byDstCardIndex the dragged card's former serial.
                        for (int i = changeCards1.Count - 1; i >= 0; i--)
                        {
                            ChangeCardsObj(changeCards1[i], changeCards2[i], 100.0f, 0);

                            stCardMove stCARDMOVE = new stCardMove();
                            stCARDMOVE.byOrgCardIndex = changeCards1[i].GetComponent<C_Card>().cardSerial;
                            stCARDMOVE.byDstCardIndex = changeCards2[i].GetComponent<C_Card>().cardSerial;
                            packet_S_CARDMOVE.lCardMove.Add(stCARDMOVE);
                        }
                        moveCards.Clear();
                        // The line lists are rebuilt from the new names before the packet is sent.
                        SortCardLine();
                        packet_S_CARDMOVE.send();
                    }

                    // Anything still selected here means the drop did not qualify, so those cards
                    // fly back to their homes.
                    if (moveCards.Count > 0)
                    {
                        for (int i = 0; i < moveCards.Count; i++)
                            CardDeselectSet(moveCards[i], 100.0f);

                        moveCards.Clear();
                    }
                }
                else
                {
                    // A tap on a card whose select_cnt is 2 or more takes it out of the selection.
                    if (target.GetComponent<C_Card>().select_cnt >= 2)
                    {
                        moveCards.Remove(target);
                        CardDeselectSet(target, 50.0f);
                    }
                }
            }
        }

        if (b_move)
        {
            // The gap is old position minus current, so the target moved by −gap and subtracting
            // the gap moves each other selected card by the same amount. Example: targetPos (100,
            // 50) with the target now at (110, 45) gives gap (−10, 5), each other card shifts by
            // (+10, −5), and targetPos becomes (110, 45).
            cardsPosGap = new Vector3(targetPos.x - target.transform.localPosition.x, targetPos.y - target.transform.localPosition.y, 0.0f);

            if (cardsPosGap.x != 0.0f || cardsPosGap.y != 0.0f)
            {
                target.GetComponent<C_Card>().moveBool = true;
                target.GetComponent<C_Card>().SetCollider(true);

                if (b_checkCard)
                {
                    // moveCards must hold at least one card here; the first moving frame records
                    // the selection's line.
                    moveCardline = moveCards[0].GetComponent<C_Card>().cardLineIdx;
                    b_checkCard = false;
                }

                for (int i = 0; i < moveCards.Count; i++)
                {
                    // Only cards at full alpha are dimmed, so each selected card is set to half
                    // transparency once per drag.
                    if (moveCards[i].GetComponent<UIPanel>().alpha == 1.0f)
                        moveCards[i].GetComponent<UIPanel>().alpha = 0.5f;

                    if (moveCards[i] != target)
                        moveCards[i].transform.localPosition = new Vector3(moveCards[i].transform.localPosition.x-cardsPosGap.x, moveCards[i].transform.localPosition.y-cardsPosGap.y, 0.0f);
                }
                targetPos = new Vector3(targetPos.x - cardsPosGap.x, targetPos.y - cardsPosGap.y, 0.0f);                      
            } 
        }

        // Hover highlight: temp counts overlaps between selected cards and other hand cards, and
        // col_obj lists the covered cards.
        temp = 0;
        col_obj.Clear();
        for (int i = 0; i < MY_CARD_OBJ.Length; i++)
        {
            for (int j = 0; j < moveCards.Count; j++)
            {
                if (moveCards[j] != MY_CARD_OBJ[i])
                {
                    if (CheckCollider(moveCards[j], MY_CARD_OBJ[i]))
                    {
                        temp++;
                        col_obj.Add(MY_CARD_OBJ[i]);
                    }
                }
            }
        }
        // Each covered card turns off the highlight on every other card, so together with the
        // branch below only covered cards can stay lit.
        for (int i = 0; i < col_obj.Count; i++)
        {
            for (int j = 0; j < MY_CARD_OBJ.Length; j++)
            {
                if (col_obj[i] != MY_CARD_OBJ[j])
                    MY_CARD_OBJ[j].GetComponent<C_Card>().bg_over.SetActive(false);
            }
        }
        // Highlights are shown only when overlaps match the selection size, the same test the
        // release step uses before swapping; SetCardType(2) marks each covered card.
        if (temp == moveCards.Count)
        {
            for (int i = 0; i < col_obj.Count; i++)
            {
                for (int j = 0; j < MY_CARD_OBJ.Length; j++)
                {
                    if (col_obj[i] == MY_CARD_OBJ[j])
                    {
                        MY_CARD_OBJ[j].GetComponent<C_Card>().bg_over.SetActive(true);                        
                        MY_CARD_OBJ[j].GetComponent<C_Card>().SetCardType(2); 
                    }
                }
            }                   
        }
        else
        {
            // Otherwise every highlight is cleared, except on cards whose cardsBgType is 1.
            for (int i = 0; i < MY_CARD_OBJ.Length; i++)
            {
                if (MY_CARD_OBJ[i].GetComponent<C_Card>().cardsBgType != 1)
                {
                    if (MY_CARD_OBJ[i].GetComponent<C_Card>().bg_over.activeSelf)
                        MY_CARD_OBJ[i].GetComponent<C_Card>().bg_over.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Swaps the whole middle line with the back line card by card (MiddleCards[i] with
    /// BottomCards[i] for i 0–4), reports all five moves in one S_CARDMOVE packet and rebuilds the
    /// line lists. SortCardLine must have filled both lists with five cards first, or the indexing
    /// throws.
    /// </summary>
    public void ChangeCardLine()
    {
        S_CARDMOVE packet_S_CARDMOVE = new S_CARDMOVE();
        for (int i = 0; i < 5; i++)
        {
            ChangeCardsObj(MiddleCards[i], BottomCards[i], start_move_delay, 0);

            stCardMove stCARDMOVE = new stCardMove();
            // As in Update, serials are read after the exchange, so each entry carries the pair's
            // swapped serials.
            stCARDMOVE.byOrgCardIndex = MiddleCards[i].GetComponent<C_Card>().cardSerial;
            stCARDMOVE.byDstCardIndex = BottomCards[i].GetComponent<C_Card>().cardSerial;
            packet_S_CARDMOVE.lCardMove.Add(stCARDMOVE);
        }
        moveCards.Clear();
        SortCardLine();
        packet_S_CARDMOVE.send();
    }

    /// <summary>
    /// Rebuilds the three line lists from the slot numbers in the card names. The outer loop over
    /// 0–12 makes each list ascend by slot whatever the array order: with CARD_9 before CARD_8 in
    /// the array, BottomCards still starts with CARD_8.
    /// </summary>
    private void SortCardLine()
    {
        TopCards.Clear();
        MiddleCards.Clear();
        BottomCards.Clear();

        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < MY_CARD_OBJ.Length; j++)
            {
                string[] name = MY_CARD_OBJ[j].name.Split('_');
                int temp = Convert.ToInt32(name[1]);
                if (temp == i)
                {
                    if (temp < 3)
                        TopCards.Add(MY_CARD_OBJ[j]);
                    else if (temp >= 3 && temp < 8)
                        MiddleCards.Add(MY_CARD_OBJ[j]);
                    else
                        BottomCards.Add(MY_CARD_OBJ[j]);
                }
            }
        }
    }

    /// <summary>
    /// Copies each active player's card number, zero-based kind and list index (as cardSerial) into
    /// that seat's card objects, matching list entry i to card object i, so CardLine_Open_XY can
    /// turn opponent cards face up later. Seat 0 is not written here.
    /// </summary>
    public void SetOtherPlayerCards()
    {
        for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; j++)
        {
            User = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;
            for (int i = 0; i < User.userJokbo.vtCard.Count; i++)
            {
                if (User.Table_Idx == 1)
                {
                    PLAY1_CARD_OBJ[i].GetComponent<C_Card>().cardNum = User.userJokbo.vtCard[i].nCARDNUM;
					PLAY1_CARD_OBJ[i].GetComponent<C_Card>().cardType = User.userJokbo.vtCard[i].nCARDKIND - 1;
                    PLAY1_CARD_OBJ[i].GetComponent<C_Card>().cardSerial = i;
                }
                else if (User.Table_Idx == 2)
                {
                    PLAY2_CARD_OBJ[i].GetComponent<C_Card>().cardNum = User.userJokbo.vtCard[i].nCARDNUM;
					PLAY2_CARD_OBJ[i].GetComponent<C_Card>().cardType = User.userJokbo.vtCard[i].nCARDKIND - 1;
                    PLAY2_CARD_OBJ[i].GetComponent<C_Card>().cardSerial = i;
                }
                else if (User.Table_Idx == 3)
                {
                    PLAY3_CARD_OBJ[i].GetComponent<C_Card>().cardNum = User.userJokbo.vtCard[i].nCARDNUM;
					PLAY3_CARD_OBJ[i].GetComponent<C_Card>().cardType = User.userJokbo.vtCard[i].nCARDKIND - 1;
                    PLAY3_CARD_OBJ[i].GetComponent<C_Card>().cardSerial = i;
                }
            }
        }
    }

    /// <summary>
    /// Reveals one line for every live seat. openTemp is the line, or -1 for the final step with
    /// nothing to open. type 0 is the full reveal with hand animations and money, closing after 2.5
    /// s; any other type only flips the cards and closes after 0.7 s. With -1 and type 0 it hides
    /// the per-line labels and starts the winner animations and final money labels instead.
    /// </summary>
    public void Card_Result(int openTemp, int type)
    {
        openCount = openTemp;

        if (type == 0)
            Invoke("CardClose", 2.5f);
        else
            Invoke("CardClose", 0.7f);
        
        for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; j++)
        {
            User = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;
            // Seats are chosen by Table_Idx, and any value other than 0, 1 or 2 is handled as seat
            // 3.
            if (User.Table_Idx == 0)
                CardOpen(MY_CARD_OBJ, 0, openCount);
            else if (User.Table_Idx == 1)
                CardOpen(PLAY1_CARD_OBJ, 1, openCount);
            else if (User.Table_Idx == 2)
                CardOpen(PLAY2_CARD_OBJ, 2, openCount);
            else
                CardOpen(PLAY3_CARD_OBJ, 3, openCount);
        }

        if (type == 0)
        {
            if (openCount == -1)
            {
                Result_Blind.SetActive(false);
                for (int i = 0; i < 4; i++)
                {
                    Back_Hasil[i].gameObject.SetActive(false);
                    Middle_Hasil[i].gameObject.SetActive(false);
                    Front_Hasil[i].gameObject.SetActive(false);
                }

                for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; j++)
                {
                    User = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>();
                    if (User.nLIVE == 0 || !User.isAvtive)
                        continue;

                    StartCoroutine(ResultWinnerAni(j, User.nRESULT)); 
                    Final_Result[User.Table_Idx].gameObject.GetComponent<C_ResultAniEvent>().SetLabelText(User.nRESULT);
                }                    
            }
            ResultEffectAni();
        }
    }

    /// <summary>
    /// Plays the 'play' winner animation at Winner_Ani[iIndex] when the result money is above zero;
    /// zero or a loss shows nothing.
    /// </summary>
    IEnumerator ResultWinnerAni(int iIndex, long money)
    {
        if (money > 0)
        {
            Winner_Ani[iIndex].gameObject.SetActive(true);
            Winner_Ani[iIndex].state.SetAnimation(0, "play", false);
        }

        yield return new WaitForSeconds(5.0f);
    }

    /// <summary>
    /// Starts the hand-name and money effect of each live seat for the line in openCount. The local
    /// seat's amount is the sum of nMoney in its result list for that line; an opponent's amount is
    /// the negated nMoney of the entry in that same list whose user id matches. Example: local
    /// middle entries +300 against A and −100 against B show 200 locally, −300 for A and +100 for
    /// B. tempLine, point and the offsets carry across iterations, so Obj_Player[0] must be
    /// processed first.
    /// </summary>
    private void ResultEffectAni()
    {
        Spine.Unity.SkeletonAnimation tempObj = null;
        float pos_x = 0.0f;
        float pos_y = 0.0f;
        long point = 0;
        List<stLineResult> tempLine = new List<stLineResult>();
        for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; j++)
        {
            User = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;

            if (User.Table_Idx == 0)
            {
                // Voice line for the local hand: openCount 2 announces the back hand, 1 the middle
                // and 0 the front.
                if (openCount == 2)
                    ResultSound(User.userJokbo.nBackJokbo);
                else if (openCount == 1)
                    ResultSound(User.userJokbo.nMiddleJokbo);
                else if (openCount == 0)
                    ResultSound(User.userJokbo.nFrontJokbo);

                tempObj = My_Jokbo_Text;
                if (openCount == (int)C_Const.CARD_LINE.BACK_LINE)
                    tempLine = User.vtBackLineResult;
                else if (openCount == (int)C_Const.CARD_LINE.MIDDLE_LINE)
                {
                    // The offsets lift the hand label for the middle and front lines; opponent
                    // seats use smaller offsets below.
                    pos_y = 78.0f;
                    tempLine = User.vtMiddleLineResult;
                    
                }
                else if (openCount == (int)C_Const.CARD_LINE.FRONT_LINE)
                {
                    pos_x = -65.0f;
                    pos_y = 156.0f;
                    tempLine = User.vtFrontLineResult;
                }

                for (int i = 0; i < tempLine.Count; i++)
                    point += tempLine[i].nMoney;
            }
            else
            {
                if (openCount == (int)C_Const.CARD_LINE.MIDDLE_LINE)
                    pos_y = 54.0f;
                else if (openCount == (int)C_Const.CARD_LINE.FRONT_LINE)
                {
                    pos_x = -20.0f;
                    pos_y = 108.0f;
                }

                if (User.Table_Idx == 1)
                    tempObj = Player1_Jokbo_Text;
                else if (User.Table_Idx == 2)
                    tempObj = Player2_Jokbo_Text;
                else
                    tempObj = Player3_Jokbo_Text;

                // An opponent with no matching entry keeps the point value left by the previous
                // iteration.
                for (int i = 0; i < tempLine.Count; i++)
                {
                    if (User.UserId == tempLine[i].stUserID.szID)
                        point = tempLine[i].nMoney * -1;
                }
            }

            if (openCount == (int)C_Const.CARD_LINE.BACK_LINE)
                StartCoroutine(SetResultEffect(User.userJokbo.nBackJokbo, point, tempObj, pos_x, pos_y, Back_Hasil[User.Table_Idx], User.salahSusun, User.Table_Idx));
            else if (openCount == (int)C_Const.CARD_LINE.MIDDLE_LINE)
                StartCoroutine(SetResultEffect(User.userJokbo.nMiddleJokbo, point, tempObj, pos_x, pos_y, Middle_Hasil[User.Table_Idx], User.salahSusun, User.Table_Idx));
            else if (openCount == (int)C_Const.CARD_LINE.FRONT_LINE)
                StartCoroutine(SetResultEffect(User.userJokbo.nFrontJokbo, point, tempObj, pos_x, pos_y, Front_Hasil[User.Table_Idx], User.salahSusun, User.Table_Idx));            
        }
    }

    /// <summary>
    /// Shows the dark overlay (sized to the screen on first use each round), waits 0.4 s, plays the
    /// hand-name animation, waits 0.5 s more, then, while the local player still has lives, shows
    /// the seat's money label coloured by outcome. The win or lose sound plays only for the local
    /// seat.
    /// </summary>
    IEnumerator SetResultEffect(int jokboTemp, long point, Spine.Unity.SkeletonAnimation jokbo, float s_pos_x, float s_pos_y, GameObject hasil, bool salahSusun, int tableIdx)
    {
        Result_Blind.SetActive(true);

        if(b_result_blind)
        {
            Result_Blind.GetComponentInChildren<UISprite>().SetDimensions((int)gPTBuffer.ScreenResolutionWidth, gPTBuffer.DiviceResolutionHeight);
            b_result_blind = false;
        }

        yield return new WaitForSeconds(0.4f);

        GameSceneManager.Instance.ChangeSpineSkin(jokbo);

        Check_Jokbo_Sprite(jokbo, jokboTemp, point, s_pos_x, s_pos_y, salahSusun);

        yield return new WaitForSeconds(0.5f);

        if (C_GameMain.Instance.Obj_Player[0].GetComponent<C_Player>().nLIVE != 0)
        {
            hasil.gameObject.SetActive(true);
            SetWinLoseLabelColor(point, hasil.GetComponentInChildren<UILabel>(), salahSusun);
            hasil.GetComponentInChildren<UILabel>().text = Function.GetMoney(point, true);
        }
        
        SetMyWinLoseSound(point, tableIdx);

        yield return null;
    }

    /// <summary>
    /// Picks the Spine animation for a hand label: the misarranged name when salahSusun is set,
    /// otherwise the hand's skeleton name prefixed with win_ for a positive point and lose_
    /// otherwise, so a zero result shows the lose variant. Sorting order 50 raises it from the -10
    /// that CardClose sets.
    /// </summary>
    private void Check_Jokbo_Sprite(Spine.Unity.SkeletonAnimation obj, int jokbo, long point, float posX, float posY, bool salahSusun)
    {
        string jokboName = string.Empty;
        obj.gameObject.GetComponent<MeshRenderer>().sortingOrder = 50;
        obj.transform.localPosition = new Vector3(posX, posY, 0.0f);
        if (salahSusun)
            jokboName = C_Const.SKELETON_JOKBO_NAME[(int)C_Const.JOKBO_TYPE.JOKBO_SALAHSUSUN];
        else
        {
            jokboName = C_Const.SKELETON_JOKBO_NAME[jokbo];
            if (point > 0)
                jokboName = "win_" + jokboName;
            else
                jokboName = "lose_" + jokboName;
        }

        obj.state.SetAnimation(0, jokboName, false);
    }

    /// <summary>
    /// Sounds only for seat 0; a point of zero plays the lose sound.
    /// </summary>
    public void SetMyWinLoseSound(long point, int tableIdx)
    {
        if (tableIdx == 0)
        {
            if (point > 0)
                SOUND.Instance.play(SOUNDIDX.Win, false);
            else
                SOUND.Instance.play(SOUNDIDX.LOSE, false);
        }
    }

    /// <summary>
    /// Plays the narrated hand name in the user's language. Only 'En' and 'Id' have clips, so any
    /// other language value plays nothing, and names not listed here are silent. A misarranged hand
    /// reuses the high-card clip.
    /// </summary>
    public void ResultSound(int iJokbo)
    {
        string jokboName = String.Empty;
        jokboName = C_Const.SKELETON_JOKBO_NAME[iJokbo];

        if (jokboName == "high_card")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.HighCard_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.HighCard_Id_M1, false);
        }
        else if (jokboName == "pair")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.Pair_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.Pair_Id_M1, false);
        }
        else if (jokboName == "two_pair" )
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.Twopair_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.Twopair_Id_M1, false);
        }
        else if (jokboName == "three_of_a_kind")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.ThreeofaKind_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.ThreeofaKind_Id_M1, false);
        }
        else if (jokboName == "straight")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.Straight_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.Straight_Id_M1, false);
        }
        else if (jokboName == "flush")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.Flush_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.Flush_Id_M1, false);
        }
        else if (jokboName == "full_house")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.FullHouse_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.FullHouse_Id_M1, false);
        }
        else if (jokboName == "four_of_a_kind")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.FourofaKind_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.FourofaKind_Id_M1, false);
        }
        else if (jokboName == "straight_flush")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.StraightFlush_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.StraightFlush_Id_M1, false);
        }
        else if (jokboName == "royal_straight_flush")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.Royalstraightflush_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.Royalstraightflush_Id_M1, false);
        }
        else if (jokboName == "salah_susun")
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
                SOUND.Instance.play(SOUNDIDX.HighCard_En_M1, false);
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
                SOUND.Instance.play(SOUNDIDX.HighCard_Id_M1, false);
        }
    }

    /// <summary>
    /// Invoked after Card_Result's delay: hides each live seat's hand label and flies the revealed
    /// line back to the table layout, hides the overlay and the money labels of all four seats, and
    /// after a real line (openCount 0 or more) shows each live seat's final result panel unless
    /// gameStep is IS_OPENLINE_IW.
    /// </summary>
    public void CardClose()
    {
        for (int j = 0; j < C_GameMain.Instance.Obj_Player.Length; j++)
        {
            User = C_GameMain.Instance.Obj_Player[j].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;
            if (User.Table_Idx == 0)
            {
                My_Jokbo_Text.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                CardCloseAni(MY_CARD_OBJ, 0, openCount);
            }
            else if (User.Table_Idx == 1)
            {
                Player1_Jokbo_Text.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                CardCloseAni(PLAY1_CARD_OBJ, 1, openCount);
            }
            else if (User.Table_Idx == 2)
            {
                Player2_Jokbo_Text.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                CardCloseAni(PLAY2_CARD_OBJ, 2, openCount);
            }
            else
            {
                Player3_Jokbo_Text.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                CardCloseAni(PLAY3_CARD_OBJ, 3, openCount);
            }
        }
        Result_Blind.SetActive(false);
        // The loop is fixed at four seats, so Back_Hasil, Middle_Hasil and Front_Hasil need at
        // least four entries.
        for (int i = 0; i < 4; i++)
        {
            Back_Hasil[i].gameObject.SetActive(false);
            Middle_Hasil[i].gameObject.SetActive(false);
            Front_Hasil[i].gameObject.SetActive(false);
        }

        if (openCount >= 0)
        {
            for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
            {
                User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
                if (User.nLIVE == 0 || !User.isAvtive)
                    continue;

                // The activeSelf check leaves panels that are already showing untouched.
                if (!Final_Result[User.Table_Idx].gameObject.activeSelf && C_GameMain.Instance.gameStep != C_Const.GAMESTEP.IS_OPENLINE_IW)
                    Final_Result[User.Table_Idx].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Settles money after the reveal: updates the stored local balance, queues a 0.7 s count from
    /// each live player's current money to the final amount, and plays the bankrupt animation for
    /// anyone ending at zero or below, with a separate animation and sound for the local user.
    /// AniStart runs after the loop so all counts start together.
    /// </summary>
    public void Result_Money_Change()
    {
        SOUND.Instance.play(SOUNDIDX.Coin1, false);
        for (int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
        {
            User = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>();
            if (User.nLIVE == 0 || !User.isAvtive)
                continue;

            if(User.UserId == gPTBuffer.stMyInfo.szID)
                gPTBuffer.stMyInfo.nMONEY = User.nAfterMoney;

            RollingNumber.Instance.SetRolling(User.Player_Money, User.nAfterMoney, 0.7f, 1);

            if (User.nAfterMoney <= 0)
            {
                GameSceneManager.Instance.ChangeSpineSkin(Bankrupt[User.Table_Idx]);
                Bankrupt[User.Table_Idx].gameObject.GetComponent<MeshRenderer>().sortingOrder = 31;
                if (User.UserId == gPTBuffer.stMyInfo.szID)
                {
                    SOUND.Instance.play(SOUNDIDX.Bankrupt, false);
                    Bankrupt[User.Table_Idx].state.SetAnimation(0, "bankrupt_my", false);
                }
                else
                    Bankrupt[User.Table_Idx].state.SetAnimation(0, "bankrupt_player", false);
            }
        }

        RollingNumber.Instance.AniStart();
    }

    /// <summary>
    /// Returns the cards of one line to the seat's table layout over duration 60 with depth 10 +
    /// slot. type receives the seat index 0–3; the scale is picked by comparing the array with
    /// MY_CARD_OBJ.
    /// </summary>
    private void CardCloseAni(GameObject[] obj, int type, int line) //0 my 1 other
    {
        float cardScale = 0.0f;
        if (obj != MY_CARD_OBJ)
            cardScale = C_Const.CARD_WH[1];
        else
            cardScale = C_Const.CARD_WH[0];

        if (line == (int)C_Const.CARD_LINE.BACK_LINE)
        {
            for (int i = 8; i <= 12; i++)
                CardMoveAndScale(obj[i], 0, 0, C_Const.CARDS_XY[type, i, 0], C_Const.CARDS_XY[type, i, 1], 60, 0.00f, 10 + i, cardScale, false);
        }
        else if (line == (int)C_Const.CARD_LINE.MIDDLE_LINE)
        {
            for (int i = 3; i <= 7; i++)
                CardMoveAndScale(obj[i], 0, 0, C_Const.CARDS_XY[type, i, 0], C_Const.CARDS_XY[type, i, 1], 60, 0.00f, 10 + i, cardScale, false);
        }
        else if (line == (int)C_Const.CARD_LINE.FRONT_LINE)
        {
            for (int i = 0; i <= 2; i++)
                CardMoveAndScale(obj[i], 0, 0, C_Const.CARDS_XY[type, i, 0], C_Const.CARDS_XY[type, i, 1], 60, 0.00f, 10 + i, cardScale, false);
        }
    }

    /// <summary>
    /// Starts a reveal coroutine for each slot of one line: back 8–12, middle 3–7, and front 0–2
    /// for any other non-negative line. A negative line opens nothing. cnt numbers the cards within
    /// the line and is passed along.
    /// </summary>
    private void CardOpen(GameObject[] obj, int type, int line)  //0 my 1 other
    {
        int startIdx = 8;
        int endIdx = 12;

        int temp = UnityEngine.Random.Range(0, 52);

        if (line >= 0)
        {
            if (line == (int)C_Const.CARD_LINE.BACK_LINE)
            {
                startIdx = 8;
                endIdx = 12;
            }
            else if (line == (int)C_Const.CARD_LINE.MIDDLE_LINE)
            {
                startIdx = 3;
                endIdx = 7;
            }
            else
            {
                startIdx = 0;
                endIdx = 2;
            }

            int cnt = 0;
            for (int i = startIdx; i <= endIdx; i++)
            {
                StartCoroutine(CardLine_Open_XY(obj[i], type, i, 30 + i, cnt));
                cnt++;
            }
        }
    }

    /// <summary>
    /// Reveal animation for one card: it moves to RESULT_ANI_CARDS_XY over duration 90, and after
    /// 0.15 s moves to RESULT_CARDS_XY while scaling up and turning face up, then 0.12 s later
    /// settles to a slightly smaller scale. type 0 or below is the local seat (1.3 then 1.25);
    /// opponents use 0.91 then 0.89.
    /// </summary>
    IEnumerator CardLine_Open_XY(GameObject obj, int type, int idx, int depth, int cnt)
    {
        float scale_big = 0.0f;
        float scale_small = 0.0f;

        if (type <= 0) //my
        {
            scale_big = 1.3f;
            scale_small = 1.25f;
        }
        else
        {
            scale_big = 0.91f;
            scale_small = 0.89f;
        }

        obj.GetComponent<C_Card>().MoveToPosition(0, 0, C_Const.RESULT_ANI_CARDS_XY[type, idx, 0], C_Const.RESULT_ANI_CARDS_XY[type, idx, 1], 90.0f, 0.0f, depth);

        yield return new WaitForSeconds(0.15f);

        obj.GetComponent<C_Card>().MoveToPosition(0, 0, C_Const.RESULT_CARDS_XY[type, idx, 0], C_Const.RESULT_CARDS_XY[type, idx, 1], 120.0f, 0.0f, depth);
        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, scale_big, scale_big, 120.0f, 0.0f, false);
        // The face comes from the values stored on the card, which for opponents are written by
        // SetOtherPlayerCards.
        obj.GetComponent<C_Card>().TurnCard(obj.GetComponent<C_Card>().cardNum, obj.GetComponent<C_Card>().cardType, obj.GetComponent<C_Card>().cardSerial);

        yield return new WaitForSeconds(0.12f);

        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, scale_small, scale_small, 80.0f, 0.0f, false);

        yield return null;
    }

    /// <summary>
    /// Gold gradient for a positive point; a misarranged hand, zero or a loss all get the same red
    /// gradient. The outline colour is the same in every case.
    /// </summary>
    private void SetWinLoseLabelColor(long point, UILabel label, bool salahSusun)
    {
        if (salahSusun)
        {
            label.gradientTop = SetColor(255.0f, 176.0f, 122.0f);
            label.gradientBottom = SetColor(255.0f, 49.0f, 4.0f);
            label.effectColor = SetColor(23.0f, 26.0f, 50.0f);
        }
        else
        {
            if (point > 0)
            {
                label.gradientTop = SetColor(255.0f, 236.0f, 186.0f);
                label.gradientBottom = SetColor(255.0f, 173.0f, 48.0f);
                label.effectColor = SetColor(23.0f, 26.0f, 50.0f);
            }
            else
            {
                label.gradientTop = SetColor(255.0f, 176.0f, 122.0f);
                label.gradientBottom = SetColor(255.0f, 49.0f, 4.0f);
                label.effectColor = SetColor(23.0f, 26.0f, 50.0f);
            }
        }
    }

    /// <summary>
    /// Swaps two cards' identities instead of their objects: serial, home x/y, depth, line index
    /// and name are exchanged, so each GameObject keeps its array position but now belongs to the
    /// other slot. Option 0 sends both home and deselects them (player swaps); any other value only
    /// slides them home (the opponent shuffle). Example: swapping CARD_3 and CARD_9 leaves both
    /// entries in place, renamed CARD_9 and CARD_3.
    /// </summary>
    private void ChangeCardsObj(GameObject obj1, GameObject obj2, float time, int option = 0)
    {
        int cardSer1 = obj1.GetComponent<C_Card>().cardSerial;
        float card_x1 = obj1.GetComponent<C_Card>().card_x;
        float card_y1 = obj1.GetComponent<C_Card>().card_y;
        int card_depth1 = obj1.GetComponent<C_Card>().card_depth;
        int cardLineId1 = obj1.GetComponent<C_Card>().cardLineIdx;
        string name1 = obj1.name;

        int cardSer2 = obj2.GetComponent<C_Card>().cardSerial;
        float card_x2 = obj2.GetComponent<C_Card>().card_x;
        float card_y2 = obj2.GetComponent<C_Card>().card_y;
        int card_depth2 = obj2.GetComponent<C_Card>().card_depth;
        int cardLineId2 = obj2.GetComponent<C_Card>().cardLineIdx;
        string name2 = obj2.name;

        obj1.GetComponent<C_Card>().cardSerial = cardSer2;
        obj1.GetComponent<C_Card>().card_x = card_x2;
        obj1.GetComponent<C_Card>().card_y = card_y2;
        obj1.GetComponent<C_Card>().card_depth = card_depth2;
        obj1.GetComponent<C_Card>().cardLineIdx = cardLineId2;
        obj1.name = name2;

        obj2.GetComponent<C_Card>().cardSerial = cardSer1;
        obj2.GetComponent<C_Card>().card_x = card_x1;
        obj2.GetComponent<C_Card>().card_y = card_y1;
        obj2.GetComponent<C_Card>().card_depth = card_depth1;
        obj2.GetComponent<C_Card>().cardLineIdx = cardLineId1;
        obj2.name = name1;

        if (option == 0)
        {
            CardDeselectSet(obj1, time);
            CardDeselectSet(obj2, time);
        }
        else
        {
            obj1.GetComponent<C_Card>().MoveToPosition(0, 0, obj1.GetComponent<C_Card>().card_x, obj1.GetComponent<C_Card>().card_y, time, 0.0f, obj1.GetComponent<C_Card>().card_depth);
            obj2.GetComponent<C_Card>().MoveToPosition(0, 0, obj2.GetComponent<C_Card>().card_x, obj2.GetComponent<C_Card>().card_y, time, 0.0f, obj2.GetComponent<C_Card>().card_depth);
        }

    }

    /// <summary>
    /// Casts a ray from the current NGUI camera through the screen point and returns the hit object
    /// if the part of its name before the first underscore is CARD; other hits and misses return
    /// null. Multiplying the direction by 10 does not limit the distance, because Physics.Raycast
    /// without a distance argument is unbounded.
    /// </summary>
    private GameObject GetClickedObject(Vector3 posion)
    {
        RaycastHit hit;
        GameObject target = null;
        Ray ray = UICamera.currentCamera.ScreenPointToRay(posion);
        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
        {
            target = hit.collider.gameObject;
            string[] name = target.name.Split('_');
            if (!name[0].Equals("CARD"))
                target = null;
        }
        return target;
    }

    /// <summary>
    /// Move, scale and collider setting in one call; the scale tween uses the move's duration and
    /// no delay.
    /// </summary>
    public void CardMoveAndScale(GameObject obj, float startx, float starty, float endx, float endy, float duration, float delay, int depth, float scale, bool collider)
    {
        obj.GetComponent<C_Card>().MoveToPosition(startx, starty, endx, endy, duration, delay, depth);
        obj.GetComponent<C_Card>().MoveToScale(0.0f, 0.0f, scale, scale, duration, 0.0f, false);
        obj.GetComponent<C_Card>().SetCollider(collider); 
    }

    /// <summary>
    /// Sends a card back to its stored home (card_x, card_y, card_depth) and clears its selection;
    /// after ChangeCardsObj that home is the new slot's.
    /// </summary>
    private void CardDeselectSet(GameObject obj, float duration)
    {
        obj.GetComponent<C_Card>().MoveToPosition(0.0f, 0.0f, obj.GetComponent<C_Card>().card_x, obj.GetComponent<C_Card>().card_y, duration, 0.0f, obj.GetComponent<C_Card>().card_depth);
        obj.GetComponent<C_Card>().DeSelectCard();
    }

    /// <summary>
    /// Overlap test on local positions: the four nested checks reduce to |dx| ≤ CARD_CHECK_W and
    /// |dy| ≤ CARD_CHECK_H, edges included. Example: if CARD_CHECK_W were 40, a moving card at x
    /// 130 over a card at x 100 would count (dx 30) and one at x 150 would not.
    /// </summary>
    private bool CheckCollider(GameObject moveCard, GameObject stopCard)
    {
        if (moveCard.transform.localPosition.x >= stopCard.transform.localPosition.x - C_Const.CARD_CHECK_W
            && moveCard.transform.localPosition.y <= stopCard.transform.localPosition.y + C_Const.CARD_CHECK_H)
        {
            if (moveCard.transform.localPosition.x >= stopCard.transform.localPosition.x - C_Const.CARD_CHECK_W
            && moveCard.transform.localPosition.y >= stopCard.transform.localPosition.y - C_Const.CARD_CHECK_H)
            {
                if (moveCard.transform.localPosition.x <= stopCard.transform.localPosition.x + C_Const.CARD_CHECK_W
                    && moveCard.transform.localPosition.y <= stopCard.transform.localPosition.y + C_Const.CARD_CHECK_H)
                {
                    if (moveCard.transform.localPosition.x <= stopCard.transform.localPosition.x + C_Const.CARD_CHECK_W
                    && moveCard.transform.localPosition.y >= stopCard.transform.localPosition.y - C_Const.CARD_CHECK_H)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Refreshes the arrangement panel from the local hand data. A special hand (nSpecialJokbo not
    /// 0) with the panel open plays its intro animation and sound and skips the line checks.
    /// Otherwise each card in a completed hand gets the complete edge and each line shows O or X
    /// from its arrange flag; salahSusun is cleared first and set when any of the three lines is
    /// not arranged, so it reflects only this call.
    /// </summary>
    public void SetJokboState()
    {
        // With the panel hidden, a special hand falls through to the normal line checks.
        if (MyObj.userJokbo.nSpecialJokbo != 0 && CardSet.activeSelf)
        {
            Special_Jokbo_Obj.SetActive(true);
            GameSceneManager.Instance.ChangeSpineSkin(Special_Jokbo_Ani);
            switch (MyObj.userJokbo.nSpecialJokbo)
            {
                case (int)C_Const.SPECIAL_JOKBO.JOKBO_THREE_FLUSH:
                    Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 59;
                    Special_Jokbo_Ani.state.SetAnimation(0, "three_flush", false);
                    // The handler switches to the looping variant when the intro raises its time
                    // event.
                    Special_Jokbo_Ani.state.Event += SpecialAniEnd;
                    SOUND.Instance.play(SOUNDIDX.InstantFind, false);
                    break;
                case (int)C_Const.SPECIAL_JOKBO.JOKBO_THREE_STRAIGHT:
                    Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 59;
                    Special_Jokbo_Ani.state.SetAnimation(0, "three_straight", false);
                    Special_Jokbo_Ani.state.Event += SpecialAniEnd;
                    SOUND.Instance.play(SOUNDIDX.InstantFind, false);
                    break;
                case (int)C_Const.SPECIAL_JOKBO.JOKBO_SIX_PAIRS:
                    Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 59;
                    Special_Jokbo_Ani.state.SetAnimation(0, "six_pairs", false);
                    Special_Jokbo_Ani.state.Event += SpecialAniEnd;
                    SOUND.Instance.play(SOUNDIDX.InstantFind, false);
                    break;
                case (int)C_Const.SPECIAL_JOKBO.JOKBO_DRAGON:
                    Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 59;
                    Special_Jokbo_Ani.state.SetAnimation(0, "dragon", false);
                    Special_Jokbo_Ani.state.Event += SpecialAniEnd;
                    SOUND.Instance.play(SOUNDIDX.InstantFind, false);
                    break;
                case (int)C_Const.SPECIAL_JOKBO.JOKBO_GOLD_DRAGON:
                    Special_Jokbo_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 59;
                    Special_Jokbo_Ani.state.SetAnimation(0, "gold_dragon", false);
                    Special_Jokbo_Ani.state.Event += SpecialAniEnd;
                    SOUND.Instance.play(SOUNDIDX.InstantFind, false);
                    break;
            }
        }
        else
        {
            // All edges are reset first, so cards no longer part of a completed hand lose the
            // highlight.
            for (int i = 0; i < MY_CARD_OBJ.Length; i++)
            {
                MY_CARD_OBJ[i].GetComponent<C_Card>().bg.spriteName = "ig_card_edge_normal";
                MY_CARD_OBJ[i].GetComponent<C_Card>().CardSet();
            }
            for (int i = 0; i < MyObj.userJokbo.vtFrontJokbo.Count; i++)
            {
                for (int j = 0; j < MY_CARD_OBJ.Length; j++)
                {
                    // nCARDINDEX is matched against cardSerial rather than array position, since
                    // swaps exchange serials.
                    if (MY_CARD_OBJ[j].GetComponent<C_Card>().cardSerial == MyObj.userJokbo.vtFrontJokbo[i].nCARDINDEX)
                    {
                        MY_CARD_OBJ[j].GetComponent<C_Card>().bg.spriteName = "ig_card_edge_complete";
                        break;
                    }
                }
            }
            for (int i = 0; i < MyObj.userJokbo.vtMiddleJokbo.Count; i++)
            {
                for (int j = 0; j < MY_CARD_OBJ.Length; j++)
                {
                    if (MY_CARD_OBJ[j].GetComponent<C_Card>().cardSerial == MyObj.userJokbo.vtMiddleJokbo[i].nCARDINDEX)
                    {
                        MY_CARD_OBJ[j].GetComponent<C_Card>().bg.spriteName = "ig_card_edge_complete";
                        break;
                    }
                }
            }
            for (int i = 0; i < MyObj.userJokbo.vtBackJokbo.Count; i++)
            {
                for (int j = 0; j < MY_CARD_OBJ.Length; j++)
                {
                    if (MY_CARD_OBJ[j].GetComponent<C_Card>().cardSerial == MyObj.userJokbo.vtBackJokbo[i].nCARDINDEX)
                    {
                        MY_CARD_OBJ[j].GetComponent<C_Card>().bg.spriteName = "ig_card_edge_complete";
                        break;
                    }
                }
            }

            MyObj.salahSusun = false;
            CheckJokbo(Back_Genealogy, MyObj.userJokbo.nBackJokbo, false);
            if (MyObj.userJokbo.byIsBackArrange == 1)
            {
                // The light animation and the complete flag fire only on the change from X to O; a
                // line already showing O is left alone.
                if (!Back_Check_O.activeSelf)
                {
                    Back_Check_O.gameObject.SetActive(true);
                    Back_Check_X.gameObject.SetActive(false);
                    Back_Complete.gameObject.SetActive(true);

                    if(CardSet.activeSelf)
                    {
                        Back_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 57;
                        Back_Complete_Ani.state.SetAnimation(0, "light_backmiddle", false);
                        Back_Complete_Ani.state.Event += SpineAniEnd;
                    }
                    Back_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", true);
                }
            }
            else
            {
                Back_Check_O.gameObject.SetActive(false);
                Back_Check_X.gameObject.SetActive(true);
                Back_Complete.gameObject.SetActive(false);
                Back_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", false);
                MyObj.salahSusun = true;
            }

            CheckJokbo(Middle_Genealogy, MyObj.userJokbo.nMiddleJokbo, false);
            if (MyObj.userJokbo.byIsMiddleArrange == 1)
            {
                if (!Middle_Check_O.activeSelf)
                {
                    Middle_Check_O.gameObject.SetActive(true);
                    Middle_Check_X.gameObject.SetActive(false);
                    Middle_Complete.gameObject.SetActive(true);

                    if(CardSet.activeSelf)
                    {
                        Middle_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 57;
                        Middle_Complete_Ani.state.SetAnimation(0, "light_backmiddle", false);
                        Middle_Complete_Ani.state.Event += SpineAniEnd;
                    }
                    
                    Middle_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", true);
                }
            }
            else
            {
                Middle_Check_O.gameObject.SetActive(false);
                Middle_Check_X.gameObject.SetActive(true);
                Middle_Complete.gameObject.SetActive(false);
                Middle_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", false);
                MyObj.salahSusun = true;
            }

            CheckJokbo(Front_Genealogy, MyObj.userJokbo.nFrontJokbo, false);
            if (MyObj.userJokbo.byIsFrontArrange == 1)
            {
                if (!Front_Check_O.activeSelf)
                {
                    Front_Check_O.gameObject.SetActive(true);
                    Front_Check_X.gameObject.SetActive(false);
                    Front_Complete.gameObject.SetActive(true);

                    if(CardSet.activeSelf)
                    {
                        Front_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 57;
                        Front_Complete_Ani.state.SetAnimation(0, "light_backmiddle", false);
                        Front_Complete_Ani.state.Event += SpineAniEnd;
                    }
                    Front_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", true);
                }
            }
            else
            {
                Front_Check_O.gameObject.SetActive(false);
                Front_Check_X.gameObject.SetActive(true);
                Front_Complete.gameObject.SetActive(false);
                Front_Genealogy.gameObject.GetComponent<Animator>().SetBool("complete", false);
                MyObj.salahSusun = true;
            }

            SetJokboEffectColor();
        }
    }

    /// <summary>
    /// Spine event handler: on the event named 'time' carrying Int 2 it replaces the current intro
    /// with its _loop variant, chosen by comparing the state's string form with the intro name.
    /// Events with other names or values are ignored.
    /// </summary>
    public void SpecialAniEnd(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString() == "time" && e.Int == 2)
        {
            if (Special_Jokbo_Ani.state.ToString() == "dragon")
                Special_Jokbo_Ani.state.SetAnimation(0, "dragon_loop", true);
            else if (Special_Jokbo_Ani.state.ToString() == "gold_dragon")
                Special_Jokbo_Ani.state.SetAnimation(0, "gold_dragon_loop", true);

            if (Special_Jokbo_Ani.state.ToString() == "six_pairs")
                Special_Jokbo_Ani.state.SetAnimation(0, "six_pairs_loop", true);
            if (Special_Jokbo_Ani.state.ToString() == "three_flush")
                Special_Jokbo_Ani.state.SetAnimation(0, "three_flush_loop", true);
            if (Special_Jokbo_Ani.state.ToString() == "three_straight")
                Special_Jokbo_Ani.state.SetAnimation(0, "three_straight_loop", true);
        }
    }

    /// <summary>
    /// Shared handler for the three line highlights. On the 'time' event with Int 2 it checks back,
    /// then middle, then front, and handles only the first whose state string is
    /// 'light_backmiddle': it hides that renderer and detaches this handler from that one state.
    /// </summary>
    public void SpineAniEnd(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.ToString() == "time" && e.Int == 2)
        {
            if (Back_Complete_Ani.state.ToString() == "light_backmiddle")
            {
                Back_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                Back_Complete_Ani.state.Event -= SpineAniEnd;
            }
            else if (Middle_Complete_Ani.state.ToString() == "light_backmiddle")
            {
                Middle_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                Middle_Complete_Ani.state.Event -= SpineAniEnd;
            }
            else if (Front_Complete_Ani.state.ToString() == "light_backmiddle")
            {
                Front_Complete_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -10;
                Front_Complete_Ani.state.Event -= SpineAniEnd;
            }
        }
    }

    /// <summary>
    /// Colours the mini ranking chart while it is visible: row k (k ≥ 1) by the lines using hand
    /// type k − 1, and row 0 red with its edge shown when the hand is misarranged, white with the
    /// edge hidden otherwise. Example: a back line of type 2 lights row 3.
    /// </summary>
    private void SetJokboEffectColor()
    {
        if (MiniJokbo.activeSelf)
        {
            for (int i = 1; i < Mini_Text.Length; i++)
            {
                SetJokboTextColor(Mini_Text[i].GetComponent<UILabel>(), i - 1);
                SetJokboEdgeColor(Mini_Edge[i].GetComponent<UISprite>(), i - 1);
            }

            if (MyObj.salahSusun)
            {
                if (!Mini_Edge[0].GetComponent<UISprite>().gameObject.activeSelf)
                    Mini_Edge[0].GetComponent<UISprite>().gameObject.SetActive(true);
                Mini_Text[0].GetComponent<UILabel>().color = SetColor(255.0f, 0.0f, 0.0f);
                Mini_Edge[0].GetComponent<UISprite>().color = SetColor(255.0f, 0.0f, 0.0f);   
            }
            else
            {
                Mini_Text[0].GetComponent<UILabel>().color = SetColor(255.0f, 255.0f, 255.0f);
                Mini_Edge[0].GetComponent<UISprite>().color = SetColor(255.0f, 255.0f, 255.0f);
                if (Mini_Edge[0].GetComponent<UISprite>().gameObject.activeSelf)
                    Mini_Edge[0].GetComponent<UISprite>().gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets every label in the array to white.
    /// </summary>
    private void InitJokboTextColor(UILabel[] arrayLabel)
    {
        Color tempColor = SetColor(255.0f, 255.0f, 255.0f);

        for (int i = 0; i < arrayLabel.Length; i++)
        {
            arrayLabel[i].color = tempColor;
        }
    }

    /// <summary>
    /// White unless a line uses hand type idx: back gives blue, middle green, front pink. Later
    /// checks overwrite earlier ones, so when front and back share a type the front colour shows.
    /// </summary>
    private void SetJokboTextColor(UILabel arrayLabel, int idx)
    {
        Color tempColor = SetColor(255.0f, 255.0f, 255.0f);

        if (MyObj.userJokbo.nBackJokbo == idx)
            tempColor = SetColor(68.0f, 216.0f, 255.0f);
        if (MyObj.userJokbo.nMiddleJokbo == idx)
            tempColor = SetColor(128.0f, 255.0f, 66.0f);
        if (MyObj.userJokbo.nFrontJokbo == idx)
            tempColor = SetColor(255.0f, 139.0f, 253.0f);

        arrayLabel.color = tempColor;
    }

    /// <summary>
    /// Hides the edge, then shows it if any line uses hand type idx, with the same colour
    /// precedence as the text; the colour is applied only when the edge is shown.
    /// </summary>
    private void SetJokboEdgeColor(UISprite arraySprite, int idx)
    {
        Color tempColor = SetColor(255.0f, 255.0f, 255.0f);

        if (arraySprite.gameObject.activeSelf)
            arraySprite.gameObject.SetActive(false);

        if (MyObj.userJokbo.nBackJokbo == idx)
        {
            tempColor = SetColor(68.0f, 216.0f, 255.0f);
            arraySprite.gameObject.SetActive(true);
        }

        if (MyObj.userJokbo.nMiddleJokbo == idx)
        {
            tempColor = SetColor(128.0f, 255.0f, 66.0f);
            arraySprite.gameObject.SetActive(true);
        }

        if (MyObj.userJokbo.nFrontJokbo == idx)
        {
            tempColor = SetColor(255.0f, 139.0f, 253.0f);
            arraySprite.gameObject.SetActive(true);
        }

        if (arraySprite.gameObject.activeSelf)
            arraySprite.color = tempColor;
    }

    /// <summary>
    /// Writes the English hand name into a line label and plays the attach sound; salahSusun true
    /// writes 'SalahSusun' without a sound. A hand value outside the listed cases leaves the label
    /// unchanged and plays nothing.
    /// </summary>
    private void CheckJokbo(UILabel obj, int jokbo, bool salahSusun)
    {
        if (salahSusun)
            obj.text = "SalahSusun";
        else
        {
            switch (jokbo)
            {
                case (int)C_Const.JOKBO_TYPE.JOKBO_ROYAL_STRAIGHT_FLUSH:
                    obj.text = "Royal Straight Flush";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_STRAIGHT_FLUSH:
                    obj.text = "Straight Flush";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_FOUR_OF_A_KIND:
                    obj.text = "Four of a Kind";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_FULL_HOUSE:
                    obj.text = "Full House";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_FLUSH:
                    obj.text = "Flush";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_STRAIGHT:
                    obj.text = "Straight";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_TRIPLE:
                    obj.text = "Three of a Kind";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_TWO_PAIR:
                    obj.text = "TwoPairs";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_ONE_PAIR:
                    obj.text = "Pair";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
                case (int)C_Const.JOKBO_TYPE.JOKBO_NO_PAIR:
                    obj.text = "High Card";
                    SOUND.Instance.play(3, SOUNDIDX.AttachRanker, false);
                    break;
            }
        }
    }


    /// <summary>
    /// Builds an opaque Color from 0–255 channel values by dividing each by 255; inputs above 255
    /// give channels above 1.
    /// </summary>
    private Color SetColor(float r, float g, float b)
    {
        Color tempColor = new Color(r / 255f, g / 255f, b / 255f);
        return tempColor;
    }
}
