/*
 * Loads a profile picture for a user id over HTTP into the UITexture on the same GameObject,
 * showing a loading spinner while it waits. GetProfileImg and GetBotProfileImg store the id and
 * can show the spinner. Each then starts a coroutine by name, which builds the URL from that id,
 * waits for the download, hides the spinner and assigns the image. Init hides the spinner, cancels
 * a pending profile load and clears the shown texture. Both coroutines share pingTickCount, which
 * the starter methods reset.
 */
using System.Collections;
using UnityEngine;

public class LoadingProfileImage : MonoBehaviour
{
    UITexture ProfileImg;
    string UserId = null;
    public GameObject spine_loading;
    private float pingTickCount = 0f;
    private bool bPingTick = false;
    /// <summary>
    /// update() lowers this by the frame time; while it stays above zero bPingTick is false, and
    /// after that it is true.
    /// </summary>
    private float m_fTimeLeft = 0.2f; //다음 동작까지의 딜레이(초)
    public LoadingProfileImage()
    {
    }
    void Awake()
    {
        ProfileImg = gameObject.GetComponent<UITexture>();
    }

    public void Init()
    {
        spine_loading.SetActive(false);
        // Stopping by name only affects a coroutine started by the same name, which is why
        // ProfileLoading starts it with a string.
        StopCoroutine("LoadingProfileImg");
        if (ProfileImg == null)
        {
            ProfileImg = gameObject.GetComponent<UITexture>();
        }
        ProfileImg.mainTexture = null;
    }

    public void update()
    {
        m_fTimeLeft -= Time.deltaTime;
        if (0.0 < m_fTimeLeft)
        {
            bPingTick = false;
            return;
        }
        bPingTick = true;
    }

    public void GetProfileImg(string id, bool b_spine = true)
    {
        UserId = id;
        // The id is stored even when the object is inactive, but nothing loads until a later call
        // made while it is active.
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (b_spine)
        {
            spine_loading.SetActive(true);
        }

        ProfileLoading();
    }

    void ProfileLoading()
    {   
        pingTickCount = 0f;
        if (!gameObject.activeSelf)
        {
            return;
        }
        StartCoroutine("LoadingProfileImg");
    }

    public IEnumerator LoadingProfileImg()
    {
        WWW profilePicture = new WWW("http://graph.facebook.com/" + string.Format("{0}", UserId) + "/picture?width=100&height=100");
        // The 1×1 texture only serves as a target; LoadImageIntoTexture resizes it to the
        // downloaded image.
        Texture2D tex = new Texture2D(1, 1, TextureFormat.R16, false);

        yield return profilePicture;

        // Polls every 0.1 s; after more than five polls (about half a second) it hides the spinner
        // and stops without changing the image.
        while (!profilePicture.isDone)
        {
            pingTickCount += 1;
            if (pingTickCount > 5)
            {
                spine_loading.SetActive(false);
                StopCoroutine("LoadingProfileImg");
                yield break;
            }
            yield return new WaitForSeconds(0.1f);
        }

        spine_loading.SetActive(false);
        profilePicture.LoadImageIntoTexture(tex);
        ProfileImg.mainTexture = tex;
        pingTickCount = 0f;
        StopCoroutine("LoadingProfileImg");
        profilePicture = null;
        tex = null;
    }

    public void GetBotProfileImg(string id, bool b_spine = true)
    {
        UserId = id;
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (b_spine)
        {
            spine_loading.SetActive(true);
        }

        BotProfileLoading();
    }

    void BotProfileLoading()
    {
        pingTickCount = 0f;
        if (!gameObject.activeSelf)
        {
            return;
        }
        StartCoroutine("LoadingBotProfileImg");
    }

    public IEnumerator LoadingBotProfileImg()
    {
        // Same flow as LoadingProfileImg, but fetches a PNG named after the id from a fixed image
        // folder.
        WWW BotProfilePicture = new WWW("http://down.gamehost.example/helper_img/" + string.Format("{0}", UserId) + ".png");
        Texture2D tex = new Texture2D(1, 1, TextureFormat.R16, false);

        yield return BotProfilePicture;

        while (!BotProfilePicture.isDone)
        {
            pingTickCount += 1;
            if (pingTickCount > 5)
            {
                spine_loading.SetActive(false);
                StopCoroutine("LoadingBotProfileImg");
                yield break;
            }
            yield return new WaitForSeconds(0.1f);
        }

        spine_loading.SetActive(false);
        BotProfilePicture.LoadImageIntoTexture(tex);
        ProfileImg.mainTexture = tex;
        pingTickCount = 0f;
        StopCoroutine("LoadingBotProfileImg");
        BotProfilePicture = null;
        tex = null;
    }
}
