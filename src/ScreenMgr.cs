/*
 * Keeps a single screen manager alive across scenes. On iPhone it fits every camera into a frame
 * one unit wide for every two tall and fills the bars on the sides or the top and bottom with two
 * copies of a scissor camera prefab. Awake caps the frame rate at 60 and applies the layout, and
 * each scene load applies it again. On Android it only re-sets the current resolution in
 * full-screen mode.
 */
using UnityEngine;

public class ScreenMgr : MonoBehaviour
{
    /// <summary>
    /// The kept instance; later copies destroy themselves in Awake.
    /// </summary>
    public static ScreenMgr self = null;
    public GameObject m_objBackScissor;

    void Awake()
    {
        //stacked 되었다면 한개만 남겨놓고 나머지는 죽인다
        if (self != null)
        {
            // Removes both the component and its object, so a duplicate brought in by a scene load
            // leaves nothing behind.
            Object.Destroy(this);
            Object.Destroy(gameObject);
            return;
        }

        self = this;

        Object.DontDestroyOnLoad(gameObject);

        Application.targetFrameRate = 60;

        UpdateResolution();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnLevelWasLoaded(int level)
    {
        // The check limits the re-layout to the kept instance.
        if(self == this )
           UpdateResolution();
    }

    private void UpdateResolution()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Camera[] cameras = Camera.allCameras;


            // Compares the width with half the height: for 1200x2000 that is 1200 > 1000, so bars
            // go on the sides.
            float window_aspect = Screen.width / 1f;
            float target_aspect = Screen.height / 2f;

            if (window_aspect > target_aspect)
            {

                // Bar width as a fraction of screen width: for 1200x2000, (1200-1000)*0.5/1200 ≈
                // 0.083, so each camera shrinks to about 0.833 of its width and shifts right by
                // 0.083.
                float viewportWidth = (window_aspect - target_aspect) * 0.5f;
                viewportWidth /= window_aspect;

                for (int i = 0, max = cameras.Length; i < max; i++)
                {
                    Camera cam = cameras[i];
                    cam.rect = new Rect((float)Screen.width * viewportWidth / (float)Screen.width + cam.rect.x * (1f - 2f * viewportWidth), cam.rect.y, cam.rect.width * (1f - 2f * viewportWidth), cam.rect.height);
                }
                // One scissor camera covers the left bar and one covers the right bar.
                GameObject objScissor = Object.Instantiate(m_objBackScissor) as GameObject;
                objScissor.GetComponent<Camera>().rect = new Rect(0f, 0f, (float)Screen.width * viewportWidth / (float)Screen.width, 1f);

                GameObject objScissor2 = Object.Instantiate(m_objBackScissor) as GameObject;
                objScissor2.GetComponent<Camera>().rect = new Rect((Screen.width - ((float)Screen.width * viewportWidth )) / Screen.width, 0f, (float)Screen.width * viewportWidth / (float)Screen.width, 1f);
            }
            else if(window_aspect < target_aspect)
            {
                // For a taller screen, e.g. 1000x2400, the target is 1200, and
                // (1200-1000)*0.5/1200 ≈ 0.083 of the height becomes a bar at the top and at the
                // bottom.
                float viewportHeight = (target_aspect - window_aspect ) * 0.5f;
                viewportHeight /= target_aspect;

                for (int i = 0, max = cameras.Length; i < max; i++)
                {
                    Camera cam = cameras[i];
                    cam.rect = new Rect(cam.rect.x, (float)Screen.height * viewportHeight / (float)Screen.height + cam.rect.y * (1f - 2f * viewportHeight), cam.rect.width, cam.rect.height * (1f - 2f * viewportHeight));
                }

                GameObject objScissor = Object.Instantiate(m_objBackScissor) as GameObject;
                objScissor.GetComponent<Camera>().rect = new Rect(0f, 0f, 1f, (float)Screen.height * viewportHeight / (float)Screen.height);

                GameObject objScissor2 = Object.Instantiate(m_objBackScissor) as GameObject;
                objScissor2.GetComponent<Camera>().rect = new Rect(0f, (Screen.height - ((float)Screen.height * viewportHeight)) / Screen.height, 1f, (float)Screen.height * viewportHeight / (float)Screen.height);
            }
            else
            {
            }
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            // Android re-applies its current size in full-screen mode.
            Screen.SetResolution(Screen.width, Screen.height, true);
        }
    }
}
