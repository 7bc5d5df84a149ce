/*
 * Server selection screen. On start it stretches the background to the device height and closes
 * the loading overlay. Each button writes a login address, port and channel into the shared
 * gPTBuffer, then moves to the login scene, which reads those values. The loading overlay is shown
 * before the scene move so that it covers the transition.
 */
using UnityEngine;
using System.Collections;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class ServerSet_Test : MonoBehaviour 
{
    public UITexture BG;

    void Start()
    {
        BG.height = gPTBuffer.DiviceResolutionHeight;

        LoadingManager.Instance.CloseLoding();
    }
    
    /// <summary>
    /// Both buttons set the same port and channel; only the address differs between the two
    /// presets.
    /// </summary>
    public void Click_TestServer() 
    {
        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.SERVER_SET, 1.0f);
       
        gPTBuffer.Login_serverIP = "203.0.113.10";
        gPTBuffer.Login_serverPort = 1000;
        gPTBuffer.Login_loginChannel = 100;

        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
    }
    public void Click_LocalServer() 
    {
        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.SERVER_SET, 1.0f);

        gPTBuffer.Login_serverIP = "192.168.0.18";
        gPTBuffer.Login_serverPort = 1000;
        gPTBuffer.Login_loginChannel = 100;

        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
    }

    IEnumerator Wait()
    {
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);

    }
    
}
