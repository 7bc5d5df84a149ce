/*
 * Half a second after Start, it hands off to gPTBuffer.SceneLogo.
 */
using UnityEngine;

public class ScreenSet : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
        Invoke("ScreenSetting", 0.3f);
        Invoke("SceneLoad", 0.5f);
    }

    public void ScreenSetting()
    {

    }

    public void SceneLoad()
    {
        gPTBuffer.SceneLogo();
    }

}
