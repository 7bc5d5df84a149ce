/*
 * Prepares the logo scene and hands off to the next one. Start records the platform in gPTBuffer,
 * caps the frame rate, sizes the background and derives a vertical offset from it, and on PC
 * applies the configured resolution and fullscreen mode. It then plays the logo sound and Spine
 * animation. From there, Spine "time" events drive the scene: value 3 shows the background, and
 * value 2 shows loading and moves to the login or server-setup scene.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class LogoScene : MonoBehaviour
{
    public SkeletonAnimation logoSpine;
    public UITexture logo_bg;
    public AudioClip logoAudioClip;
    public AudioSource logoAudioSource;
    public GameObject CommonPopup;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            gPTBuffer.deviceType = DEVICE_TYPE.kDeviceType_Android;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gPTBuffer.deviceType = DEVICE_TYPE.kDeviceType_IOS;
        }
        else if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            gPTBuffer.deviceType = DEVICE_TYPE.kDeviceType_WindowPhone;
        }
        else
        {
            gPTBuffer.deviceType = DEVICE_TYPE.kDeviceType_PC;
        }

        Application.targetFrameRate = 60;


        // Screen height scaled to a width of 1280 with the aspect kept, using integer division; a
        // 1280x1024 screen gives 1024, a 2340x1080 screen gives 590, which falls back to 720.
        int height = Screen.height * 1280 / Screen.width;
        if (height > 720)
        {
            logo_bg.height = height;
        }
        else if (logo_bg)
        {
            logo_bg.height = 720;
        }
        // Half of the height beyond 720: 1024 gives 152, and a clamped 720 gives 0.
        gPTBuffer.ScreenOffset = (logo_bg.height - 720) / 2;
        gPTBuffer.DiviceResolutionHeight = (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset * 2;

        if (gPTBuffer.deviceType == DEVICE_TYPE.kDeviceType_PC)
        {
            Screen.SetResolution((int)gPTBuffer.ScreenResolutionWidth, (int)gPTBuffer.ScreenResolutionHeight, false);
            // Only a stored value of exactly 1 switches to fullscreen; anything else stays
            // windowed.
            int boptionData = Config.getInt(CONFIGIDX.FULLSCREEN);
            if (boptionData == 1)
            {
                Screen.fullScreen = true;
            }
        }

        gPTBuffer.bInfoLogin = false;
        CommonPopup.SetActive(true);
        LogoSpineOnShow();

        DownloadData_Mng._Inst.SetBundleType();
    }

    private void LogoSpineOnShow()
    {
        logoAudioSource.clip = logoAudioClip;
        // Only "En" and "Id" get the voice clip and main BGM; any other language plays no sound
        // here.
        if (gPTBuffer.stMyInfo.szLANG == "En")
        {
            SOUND.Instance.play(SOUNDIDX.CI_En_M1, false);
            SOUND.Instance.play(SOUNDIDX.BGM_Main, 1.0f, true);            
        }
        else if(gPTBuffer.stMyInfo.szLANG == "Id")
        {
            SOUND.Instance.play(SOUNDIDX.CI_Id_M1, false);
            SOUND.Instance.play(SOUNDIDX.BGM_Main, 1.0f, true);
        }

        logoSpine.gameObject.SetActive(true);

        // EndEvent removes this handler on value 2, so the scene move fires once.
        logoSpine.state.Event += EndEvent;
    }

    private void EndEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Matches the event by its string form.
        if (e.ToString() == "time")
        {
            if (e.Int == 2)
            {
                LoadingManager.Instance.ShowLoding(SCENE_LEVEL.LOGO, 1f);
                logoSpine.state.Event -= EndEvent;
                if (gPTBuffer.GAME_PACKAGE_TYPE == gPTBuffer.GAME_PACKAGE.AGENCY)
                {
                    GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
                }
                else
                {
                    GameSceneManager.Instance.SceneMove(SCENE_LEVEL.SERVER_SET);
                }
            }
            else if(e.Int == 3)
            {
				logo_bg.color = new Color(1, 1, 1);   //이미지를 보여줌            
            }
        }
    }
}
