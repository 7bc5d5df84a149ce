/*
 * Plays game audio through one persistent object that owns four AudioSource channels and a shared
 * clip table indexed by SOUNDIDX. Awake keeps the first instance as Instance and builds the
 * channels. Start then applies the saved volume option. Every play call refills the clip table
 * from Resources, then either queues the request in a booking list when a delay is given, or
 * starts it at once on the chosen channel. Update works through that list about every 0.1 seconds,
 * calling play again with no delay for each booking whose time is up. Volume, mute and stop act
 * either on all channels or on one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SOUND : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake, and later instances destroy themselves, so callers
    /// reach the channels through this field.
    /// </summary>
    public static SOUND	Instance = null;

    /// <summary>
    /// Valid channel numbers are 0 to 3. The per-channel setters and stop(int) ignore any other
    /// number, but play indexes the channel array without checking the range.
    /// </summary>
    const int chMax = 4;

    AudioSource[] chSound;

    /// <summary>
    /// Global volume and mute. InitializeChannel copies them into each new channel, and the
    /// all-channel setters write them to every channel. The per-channel setters leave these fields
    /// unchanged.
    /// </summary>
    float _fvolume = 1.0f;
    bool _bmute = false;

    /// <summary>
    /// Pending delayed plays. Every read or change of this list happens inside a lock on it. The
    /// list is created only in Awake of the surviving instance.
    /// </summary>
    List<stBOOKING> lbookingList;
    /// <summary>
    /// Seconds gathered since the booking list was last processed. Update resets it to 0 after each
    /// pass.
    /// </summary>
    float bookingTick;

    int MWInto;

   

    void Awake() 
    {
        // The test uses UnityEngine.Object's bool conversion, so an earlier instance that has
        // already been destroyed counts as absent and this one takes over.
        if (Instance) 
        {
            

            // A duplicate removes both itself and its GameObject, so only one set of channels
            // exists across scenes.
            Destroy(this);
            Destroy(gameObject);
        } 
        else 
        {
            Instance = this;
            // Keeps this object and its AudioSources alive through scene loads.
            DontDestroyOnLoad(gameObject);

            // The channels are built in Awake so they exist before any Start method, including
            // this class's own, calls volume or play.
            CreateChannle();

            lbookingList = new List<stBOOKING>();
        }
    }

    void CreateChannle() 
    {
        // All four sources sit on this one GameObject, so the 3D settings below share its
        // position.
        chSound = new AudioSource[chMax];
        for (int i = 0; i < chMax; ++i) 
        {
            chSound[i] = gameObject.AddComponent<AudioSource>();
            InitializeChannel(i);
        }
    }


    void InitializeChannel(int ch) 
    {
        chSound[ch].loop = false;
        chSound[ch].minDistance = 1.0f;
        chSound[ch].maxDistance = 500.0f;
        // A spatialBlend of 1 makes each channel fully 3D, so loudness depends on the distance to
        // the listener, between minDistance 1 and maxDistance 500.
        chSound[ch].spatialBlend = 1.0f;
        chSound[ch].pitch = 1.0f;
        // A new channel takes the current global volume and mute.
        chSound[ch].volume = _fvolume;
        chSound[ch].mute = _bmute;

        chSound[ch].playOnAwake = false;
    }

    void Start ()
    {
        // Applies the saved volume option to every channel once at startup. A later change to the
        // option needs another volume call.
        volume(Config.getFloat(CONFIGIDX.OPTION_VOLUME));
    }

    void Update()
    {
        // Returns early when there are no bookings, so bookingTick does not grow while the list is
        // idle.
        if (lbookingList == null || lbookingList.Count <= 0)
            return;

        bookingTick += Time.deltaTime;

        // Bookings are processed about every 0.1 seconds at most. For example, with frames of
        // 0.016 seconds, seven frames add up to 0.112 and trigger a pass, so a sound can start up
        // to about one pass late.
        if (bookingTick < 0.1f)
            return;

        lock (lbookingList)
        {
            for (int i = 0; i < lbookingList.Count; ++i)
            {
                stBOOKING bookinginfo = lbookingList[i];

                // The time gathered since the last pass is taken off the remaining delay, and the
                // booking fires once that value goes below zero.
                bookinginfo.m_delay -= bookingTick;
                if (bookinginfo.m_delay < 0)
                {
                    int     ch      = bookinginfo.m_ch;
                    SOUNDIDX soundidx = bookinginfo.m_idx;
                    bool    loop    = bookinginfo.m_loop;

                    // The booking is taken out of the list before play runs, so it fires only
                    // once.
                    lbookingList.Remove(bookinginfo);

                    // A delay of 0 sends play straight to the channel instead of back into the
                    // list.
                    play(ch, soundidx, 0.0f, loop);
                }
            }
        }
        // Reset after every pass, whether or not anything fired, so the next pass subtracts only
        // the time since this one.
        bookingTick = 0.0f;
    }

    public void mute(bool bmute) 
    {
        _bmute = bmute;

        // 조건 검사(채널)
        for (int i = 0; i < chMax; ++i) 
        {
            // Overrides any per-channel mute set earlier through mute(int, bool).
            chSound[i].mute = _bmute;
        }
    }

    public void mute(int ch, bool bmute) 
    {
        // Out-of-range channels are ignored silently. _bmute is not changed, so the next
        // mute(bool) call replaces this setting.
        if (ch < 0 || ch >= chMax)
            return;

        chSound[ch].mute = bmute;
    }

    public void volume(float fvolume) 
    {
        _fvolume = fvolume;

        // 조건 검사(채널)
        for (int i = 0; i < chMax; ++i) 
        {
            // Overwrites any per-channel volume set earlier through volume(int, float).
            chSound[i].volume = _fvolume;
        }
    }

    public void volume(int ch, float fvolume) 
    {
        if (ch < 0 || ch >= chMax)
            return;

        // Changes this one channel only. _fvolume stays as it was, so a later volume(float) call
        // replaces this value.
        chSound[ch].volume = fvolume;
    }

    public void stop() 
    {
        for (int i = 0; i < chMax; ++i) 
        {
            chSound[i].Stop();
        }

        // Pending bookings are dropped as well, so nothing queued before stop plays afterwards.
        lock (lbookingList)
        {
            lbookingList.Clear();
        }
    }

    public void stop(int ch) 
    {
        // 조건 검사(채널)
        if (ch < 0 || ch >= chMax) {
            return;
        }
        // Only this channel stops. Bookings for it stay in the list and can still start it later.
        chSound[ch].Stop();
    }


    public void SetMWInx(int inx)
    {
        MWInto = inx;
    }
    /// <summary>
    /// Returns the value last passed to SetMWInx, or 0 if SetMWInx has not been called.
    /// </summary>
    public int GetMWInx()
    {
        return MWInto;
    }


    public bool play(int ch, SOUNDIDX idx, float delay, bool loop) 
    {
        // Rebuilds the whole clip table from Resources on every call, before the index is used.
        SoundLoad();
        int i = (int)idx;

        // A null slot, left when a resource does not load as an AudioClip, makes play return false
        // without doing anything. idx must be below 153, the size of the table.
        if (_clip[i] == null) { return false; }

        // Delays of 0.01 seconds or less play now. Longer delays become bookings, and play returns
        // true before anything sounds because Update starts them later.
        if (delay > 0.01f)
        {
            stBOOKING bookinginfo   = new stBOOKING();
            bookinginfo.m_ch        = ch;
            bookinginfo.m_delay     = delay;
            bookinginfo.m_idx       = (SOUNDIDX)i;
            bookinginfo.m_loop      = loop;

            lock (lbookingList)
            {
                lbookingList.Add(bookinginfo);
            }
            return true;
        }
        
        // Channels 2 and 3 are stopped before a new sound starts, so each holds one sound at a
        // time. Channels 0 and 1 let one-shots overlap. Stop also ends any one-shots running on
        // the channel.
        if (ch > 1 && chSound[ch].isPlaying)
        {
            chSound[ch].Stop();
        }
        if (loop)
        {
            // A looping sound replaces the channel's clip and plays until the channel is stopped.
            chSound[ch].clip    = _clip[i];
            chSound[ch].loop    = true;
            chSound[ch].Play();
        }
        else
        {
            // PlayOneShot layers the clip over whatever the channel is already playing and leaves
            // the channel's clip and loop settings alone.
            chSound[ch].PlayOneShot(_clip[i]);
        }
        return true;
    }

    public bool play(SOUNDIDX idx, float delay, bool loop) 
    {
        // Looping sounds go to channel 2, which stops its previous sound first. One-shots go to
        // channel 0, where they overlap.
        return play((loop) ? 2 : 0, idx, delay, loop);
        
    }

    public bool play(SOUNDIDX idx, bool loop = false) 
    {
        // Uses the same channel choice as the overload above, with no delay.
        return play((loop) ? 2 : 0, idx, 0.0f, loop);
    }

    public bool play(int ch, SOUNDIDX idx, bool loop) 
    {
        return play(ch, idx, 0.0f, loop);
    }

    /// <summary>
    /// Plays a voice on channel 3 together with an effect. A voice past S_CNT has no slot in the
    /// clip table (InstantWin_Human), so then only the effect sounds.
    /// </summary>
    public bool play(SOUNDIDX voice, SOUNDIDX idx, bool loop)
    {
        // The voice plays once on channel 3, ending any voice already playing there. Its result is
        // ignored, and only the effect's result is returned.
        if (voice < SOUNDIDX.S_CNT)
            play(3, voice, 0.0f, false);
        return play(idx, loop);
    }

    public bool playGround(SOUNDIDX idx, bool loop = false)
    {
        // Channel 1 is not stopped before playing, so one-shots there overlap. A looping sound
        // still replaces the channel's clip.
        return play(1, idx, 0.0f, loop);
    }

   

    void SoundLoad()
    {
        // A new array is made on each call, and the static field is shared by every instance. Slot
        // numbers must match the int values of SOUNDIDX.
        _clip = new AudioClip[153];

        // Slot 0 is background music and slots 1 to 22 are effects. Slots 23 to 152 are voices in
        // pairs, with the _En_ file at the odd slot and the _Id_ file at the next even slot.
        _clip[0] = Resources.Load("Sound/BGM/BGM_Main") as AudioClip;
        _clip[1] = Resources.Load("Sound/FX/Alarm") as AudioClip;
        _clip[2] = Resources.Load("Sound/FX/Attach") as AudioClip;
        _clip[3] = Resources.Load("Sound/FX/AttachRanker") as AudioClip;
        _clip[4] = Resources.Load("Sound/FX/Bankrupt") as AudioClip;
        _clip[5] = Resources.Load("Sound/FX/CardMove") as AudioClip;
        _clip[6] = Resources.Load("Sound/FX/CardOpen") as AudioClip;
        _clip[7] = Resources.Load("Sound/FX/Cheer") as AudioClip;
        _clip[8] = Resources.Load("Sound/FX/ChipMove") as AudioClip;
        _clip[9] = Resources.Load("Sound/FX/Coin1") as AudioClip;
        _clip[10] = Resources.Load("Sound/FX/Coin2") as AudioClip;
        _clip[11] = Resources.Load("Sound/FX/InstantFind") as AudioClip;
        _clip[12] = Resources.Load("Sound/FX/InstantWin") as AudioClip;
        _clip[13] = Resources.Load("Sound/FX/Knock") as AudioClip;
        _clip[14] = Resources.Load("Sound/FX/LOSE") as AudioClip;
        _clip[15] = Resources.Load("Sound/FX/LvUP") as AudioClip;
        _clip[16] = Resources.Load("Sound/FX/MadeOver") as AudioClip;
        _clip[17] = Resources.Load("Sound/FX/MadeUnder") as AudioClip;
        _clip[18] = Resources.Load("Sound/FX/MyTurn") as AudioClip;
        _clip[19] = Resources.Load("Sound/FX/ROUND") as AudioClip;
        _clip[20] = Resources.Load("Sound/FX/START") as AudioClip;
        _clip[21] = Resources.Load("Sound/FX/Touch") as AudioClip;
        _clip[22] = Resources.Load("Sound/FX/Win") as AudioClip;
        _clip[23] = Resources.Load("Sound/VOICE/AllIn_En_M1") as AudioClip;
        _clip[24] = Resources.Load("Sound/VOICE/AllIn_Id_M1") as AudioClip;
        _clip[25] = Resources.Load("Sound/VOICE/Back_En_M1") as AudioClip;
        _clip[26] = Resources.Load("Sound/VOICE/Back_Id_M1") as AudioClip;
        _clip[27] = Resources.Load("Sound/VOICE/Base_En_M1") as AudioClip;
        _clip[28] = Resources.Load("Sound/VOICE/Base_Id_M1") as AudioClip;
        _clip[29] = Resources.Load("Sound/VOICE/Blind_En_M1") as AudioClip;
        _clip[30] = Resources.Load("Sound/VOICE/Blind_Id_M1") as AudioClip;
        _clip[31] = Resources.Load("Sound/VOICE/Call_En_M1") as AudioClip;
        _clip[32] = Resources.Load("Sound/VOICE/Call_Id_M1") as AudioClip;
        _clip[33] = Resources.Load("Sound/VOICE/CapsaSusun_En_M1") as AudioClip;
        _clip[34] = Resources.Load("Sound/VOICE/CapsaSusun_Id_M1") as AudioClip;
        _clip[35] = Resources.Load("Sound/VOICE/Check_En_M1") as AudioClip;
        _clip[36] = Resources.Load("Sound/VOICE/Check_Id_M1") as AudioClip;
        _clip[37] = Resources.Load("Sound/VOICE/CI_En_M1") as AudioClip;
        _clip[38] = Resources.Load("Sound/VOICE/CI_Id_M1") as AudioClip;
        _clip[39] = Resources.Load("Sound/VOICE/Cut_En_M1") as AudioClip;
        _clip[40] = Resources.Load("Sound/VOICE/Cut_Id_M1") as AudioClip;
        _clip[41] = Resources.Load("Sound/VOICE/Dragon_En_M1") as AudioClip;
        _clip[42] = Resources.Load("Sound/VOICE/Dragon_Id_M1") as AudioClip;
        _clip[43] = Resources.Load("Sound/VOICE/Eight_En_M1") as AudioClip;
        _clip[44] = Resources.Load("Sound/VOICE/Eight_Id_M1") as AudioClip;
        _clip[45] = Resources.Load("Sound/VOICE/Five_En_M1") as AudioClip;
        _clip[46] = Resources.Load("Sound/VOICE/Five_Id_M1") as AudioClip;
        _clip[47] = Resources.Load("Sound/VOICE/Flush_En_M1") as AudioClip;
        _clip[48] = Resources.Load("Sound/VOICE/Flush_Id_M1") as AudioClip;
        _clip[49] = Resources.Load("Sound/VOICE/Fold_En_M1") as AudioClip;
        _clip[50] = Resources.Load("Sound/VOICE/Fold_Id_M1") as AudioClip;
        _clip[51] = Resources.Load("Sound/VOICE/Four_En_M1") as AudioClip;
        _clip[52] = Resources.Load("Sound/VOICE/Four_Id_M1") as AudioClip;
        _clip[53] = Resources.Load("Sound/VOICE/FOURCut_En_M1") as AudioClip;
        _clip[54] = Resources.Load("Sound/VOICE/FOURCut_Id_M1") as AudioClip;
        _clip[55] = Resources.Load("Sound/VOICE/FourofaKind_En_M1") as AudioClip;
        _clip[56] = Resources.Load("Sound/VOICE/FourofaKind_Id_M1") as AudioClip;
        _clip[57] = Resources.Load("Sound/VOICE/Front_En_M1") as AudioClip;
        _clip[58] = Resources.Load("Sound/VOICE/Front_Id_M1") as AudioClip;
        _clip[59] = Resources.Load("Sound/VOICE/FullPot_En_M1") as AudioClip;
        _clip[60] = Resources.Load("Sound/VOICE/FullPot_Id_M1") as AudioClip;
        _clip[61] = Resources.Load("Sound/VOICE/FullHouse_En_M1") as AudioClip;
        _clip[62] = Resources.Load("Sound/VOICE/FullHouse_Id_M1") as AudioClip;
        _clip[63] = Resources.Load("Sound/VOICE/GameStart_En_M1") as AudioClip;
        _clip[64] = Resources.Load("Sound/VOICE/GameStart_Id_M1") as AudioClip;
        _clip[65] = Resources.Load("Sound/VOICE/GoldDragon_En_M1") as AudioClip;
        _clip[66] = Resources.Load("Sound/VOICE/GoldDragon_Id_M1") as AudioClip;
        _clip[67] = Resources.Load("Sound/VOICE/Golf_En_M1") as AudioClip;
        _clip[68] = Resources.Load("Sound/VOICE/Golf_Id_M1") as AudioClip;
        _clip[69] = Resources.Load("Sound/VOICE/GoodLuck_En_M1") as AudioClip;
        _clip[70] = Resources.Load("Sound/VOICE/GoodLuck_Id_M1") as AudioClip;
        _clip[71] = Resources.Load("Sound/VOICE/HalfPot_En_M1") as AudioClip;
        _clip[72] = Resources.Load("Sound/VOICE/HalfPot_Id_M1") as AudioClip;
        _clip[73] = Resources.Load("Sound/VOICE/Hello_En_M1") as AudioClip;
        _clip[74] = Resources.Load("Sound/VOICE/Hello_Id_M1") as AudioClip;
        _clip[75] = Resources.Load("Sound/VOICE/HGT_En_M1") as AudioClip;
        _clip[76] = Resources.Load("Sound/VOICE/HGT_Id_M1") as AudioClip;
        _clip[77] = Resources.Load("Sound/VOICE/Hi_En_M1") as AudioClip;
        _clip[78] = Resources.Load("Sound/VOICE/Hi_Id_M1") as AudioClip;
        _clip[79] = Resources.Load("Sound/VOICE/HighCard_En_M1") as AudioClip;
        _clip[80] = Resources.Load("Sound/VOICE/HighCard_Id_M1") as AudioClip;
        _clip[81] = Resources.Load("Sound/VOICE/J_En_M1") as AudioClip;
        _clip[82] = Resources.Load("Sound/VOICE/J_Id_M1") as AudioClip;
        _clip[83] = Resources.Load("Sound/VOICE/K_En_M1") as AudioClip;
        _clip[84] = Resources.Load("Sound/VOICE/K_Id_M1") as AudioClip;
        _clip[85] = Resources.Load("Sound/VOICE/LiarPoker_En_M1") as AudioClip;
        _clip[86] = Resources.Load("Sound/VOICE/LiarPoker_Id_M1") as AudioClip;
        _clip[87] = Resources.Load("Sound/VOICE/Made_En_M1") as AudioClip;
        _clip[88] = Resources.Load("Sound/VOICE/Made_Id_M1") as AudioClip;
        _clip[89] = Resources.Load("Sound/VOICE/Middle_En_M1") as AudioClip;
        _clip[90] = Resources.Load("Sound/VOICE/Middle_Id_M1") as AudioClip;
        _clip[91] = Resources.Load("Sound/VOICE/Nine_En_M1") as AudioClip;
        _clip[92] = Resources.Load("Sound/VOICE/Nine_Id_M1") as AudioClip;
        _clip[93] = Resources.Load("Sound/VOICE/One_En_M1") as AudioClip;
        _clip[94] = Resources.Load("Sound/VOICE/One_Id_M1") as AudioClip;
        _clip[95] = Resources.Load("Sound/VOICE/ONECut_En_M1") as AudioClip;
        _clip[96] = Resources.Load("Sound/VOICE/ONECut_Id_M1") as AudioClip;
        _clip[97] = Resources.Load("Sound/VOICE/Pair_En_M1") as AudioClip;
        _clip[98] = Resources.Load("Sound/VOICE/Pair_Id_M1") as AudioClip;
        _clip[99] = Resources.Load("Sound/VOICE/Pass_En_M1") as AudioClip;
        _clip[100] = Resources.Load("Sound/VOICE/Pass_Id_M1") as AudioClip;
        _clip[101] = Resources.Load("Sound/VOICE/PerfectWin_En_M1") as AudioClip;
        _clip[102] = Resources.Load("Sound/VOICE/PerfectWin_Id_M1") as AudioClip;
        _clip[103] = Resources.Load("Sound/VOICE/Q_En_M1") as AudioClip;
        _clip[104] = Resources.Load("Sound/VOICE/Q_Id_M1") as AudioClip;
        _clip[105] = Resources.Load("Sound/VOICE/Round_En_M1") as AudioClip;
        _clip[106] = Resources.Load("Sound/VOICE/Round_Id_M1") as AudioClip;
        _clip[107] = Resources.Load("Sound/VOICE/RoundONE_En_M1") as AudioClip;
        _clip[108] = Resources.Load("Sound/VOICE/RoundONE_Id_M1") as AudioClip;
        _clip[109] = Resources.Load("Sound/VOICE/RoundTHREE_En_M1") as AudioClip;
        _clip[110] = Resources.Load("Sound/VOICE/RoundTHREE_Id_M1") as AudioClip;
        _clip[111] = Resources.Load("Sound/VOICE/RoundTWO_En_M1") as AudioClip;
        _clip[112] = Resources.Load("Sound/VOICE/RoundTWO_Id_M1") as AudioClip;
        _clip[113] = Resources.Load("Sound/VOICE/Royalstraightflush_En_M1") as AudioClip;
        _clip[114] = Resources.Load("Sound/VOICE/Royalstraightflush_Id_M1") as AudioClip;
        _clip[115] = Resources.Load("Sound/VOICE/Second_En_M1") as AudioClip;
        _clip[116] = Resources.Load("Sound/VOICE/Second_Id_M1") as AudioClip;
        _clip[117] = Resources.Load("Sound/VOICE/Seven_En_M1") as AudioClip;
        _clip[118] = Resources.Load("Sound/VOICE/Seven_Id_M1") as AudioClip;
        _clip[119] = Resources.Load("Sound/VOICE/Six_En_M1") as AudioClip;
        _clip[120] = Resources.Load("Sound/VOICE/Six_Id_M1") as AudioClip;
        _clip[121] = Resources.Load("Sound/VOICE/SixPairs_En_M1") as AudioClip;
        _clip[122] = Resources.Load("Sound/VOICE/SixPairs_Id_M1") as AudioClip;
        _clip[123] = Resources.Load("Sound/VOICE/Straight_En_M1") as AudioClip;
        _clip[124] = Resources.Load("Sound/VOICE/Straight_Id_M1") as AudioClip;
        _clip[125] = Resources.Load("Sound/VOICE/StraightFlush_En_M1") as AudioClip;
        _clip[126] = Resources.Load("Sound/VOICE/StraightFlush_Id_M1") as AudioClip;
        _clip[127] = Resources.Load("Sound/VOICE/Ten_En_M1") as AudioClip;
        _clip[128] = Resources.Load("Sound/VOICE/Ten_Id_M1") as AudioClip;
        _clip[129] = Resources.Load("Sound/VOICE/Third_En_M1") as AudioClip;
        _clip[130] = Resources.Load("Sound/VOICE/Third_Id_M1") as AudioClip;
        _clip[131] = Resources.Load("Sound/VOICE/Three_En_M1") as AudioClip;
        _clip[132] = Resources.Load("Sound/VOICE/Three_Id_M1") as AudioClip;
        _clip[133] = Resources.Load("Sound/VOICE/THREECut_En_M1") as AudioClip;
        _clip[134] = Resources.Load("Sound/VOICE/THREECut_Id_M1") as AudioClip;
        _clip[135] = Resources.Load("Sound/VOICE/Threeflush_En_M1") as AudioClip;
        _clip[136] = Resources.Load("Sound/VOICE/Threeflush_Id_M1") as AudioClip;
        _clip[137] = Resources.Load("Sound/VOICE/ThreeofaKind_En_M1") as AudioClip;
        _clip[138] = Resources.Load("Sound/VOICE/ThreeofaKind_Id_M1") as AudioClip;
        _clip[139] = Resources.Load("Sound/VOICE/Threestraight_En_M1") as AudioClip;
        _clip[140] = Resources.Load("Sound/VOICE/Threestraight_Id_M1") as AudioClip;
        _clip[141] = Resources.Load("Sound/VOICE/TimeOut_En_M1") as AudioClip;
        _clip[142] = Resources.Load("Sound/VOICE/TimeOut_Id_M1") as AudioClip;
        _clip[143] = Resources.Load("Sound/VOICE/Top_En_M1") as AudioClip;
        _clip[144] = Resources.Load("Sound/VOICE/Top_Id_M1") as AudioClip;
        _clip[145] = Resources.Load("Sound/VOICE/Two_En_M1") as AudioClip;
        _clip[146] = Resources.Load("Sound/VOICE/Two_Id_M1") as AudioClip;
        _clip[147] = Resources.Load("Sound/VOICE/TwoBase_En_M1") as AudioClip;
        _clip[148] = Resources.Load("Sound/VOICE/TwoBase_Id_M1") as AudioClip;
        _clip[149] = Resources.Load("Sound/VOICE/TWOCut_En_M1") as AudioClip;
        _clip[150] = Resources.Load("Sound/VOICE/TWOCut_Id_M1") as AudioClip;
        _clip[151] = Resources.Load("Sound/VOICE/Twopair_En_M1") as AudioClip;
        _clip[152] = Resources.Load("Sound/VOICE/Twopair_Id_M1") as AudioClip;

    }

    static bool		isClipLoaded_Basic=false;
    static bool     isClipLoaded_Game =false;


    /// <summary>
    /// Null until the first play call. Because it is static, every SOUND instance shares it.
    /// </summary>
    static AudioClip[] _clip = null;
}
