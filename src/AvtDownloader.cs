/*
 * Downloads an avatar image over HTTP and shows it on an NGUI UITexture under a given GameObject.
 * If the request fails, it falls back to a bundled male or female placeholder picture. One
 * instance survives scene loads and hosts the coroutine. PhotoDownload fills in a URL template and
 * starts Download, which waits for the request, finds or adds the texture widget, picks the image
 * and then sizes it.
 */
using System.Collections;
using UnityEngine;

public class AvtDownloader : MonoBehaviour
{
    public static AvtDownloader _Instance;
    public AvtDownloader()
    {
    }

    /// <summary>
    /// Keeps a single instance: any later copy destroys itself and its GameObject, so only the
    /// first one stays in _Instance.
    /// </summary>
    void Awake()
    {
        if (_Instance)
        {
            Destroy(this);
            Destroy(gameObject);
        }
        else
        {
            _Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void PhotoDownload(string strURL, string strFaceBookNo, GameObject obj, int sex, int width, int height)
    {
        string strURL_Replace = strURL;

        // Every '?' in the template is replaced by the id, e.g. "u/?/p" with "42" becomes
        // "u/42/p".
        strURL_Replace = strURL_Replace.Replace("?", strFaceBookNo);

        StartCoroutine(Download(strURL_Replace, obj, sex, width, height));
    }

    public IEnumerator Download(string strURL, GameObject obj, int sex, int width, int height)
    {
        WWW wMyAvt = new WWW(strURL);
        yield return wMyAvt;

        UITexture texture = obj.GetComponentInChildren<UITexture>();
        UITexture tex;

        if (texture == null)
        {
            tex = NGUITools.AddWidget<UITexture>(obj, int.MaxValue);
        }
        else
        {
            tex = texture;
        }

        tex.material = new Material(Shader.Find("Unlit/Transparent Colored"));

        if (wMyAvt.error == null)
        {
            //texture에 고스트 또는 블럭 처리가 되어서 내려오는 경우 이미지를 강제로 라오딩하기 위한 부분
            Texture2D downloaded = wMyAvt.texture;
            // A reply that decodes to exactly 8×8 pixels is treated like a failed request: the
            // downloaded texture is freed and the placeholder for sex is used (1 selects the M
            // image, any other value the W image).
            if (downloaded.width != 8 || downloaded.height != 8)
            {
                tex.material.mainTexture = downloaded;
            }
            else
            {
                Destroy(downloaded);
                if (sex == 1)
                {
                    tex.material.mainTexture = (Texture)Resources.Load("BASE_PHOTO_M");
                }
                else
                {
                    tex.material.mainTexture = (Texture)Resources.Load("BASE_PHOTO_W");
                }
            }
        }
        else
        {
            if (sex == 1)
            {
                tex.material.mainTexture = (Texture)Resources.Load("BASE_PHOTO_M");
            }
            else
            {
                tex.material.mainTexture = (Texture)Resources.Load("BASE_PHOTO_W");
            }
        }

        tex.width = width;
        tex.height = height;
        tex.depth = 3;
        // Turning the widget off and on again runs its disable and enable paths after the size,
        // depth and material have changed.
        tex.enabled = false;
        tex.enabled = true;
    }
}
