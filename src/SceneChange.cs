/*
 * Runs screen fades and scene loads through static flags that any script can set. Setting toblack
 * makes OnGUI raise a full-screen texture's alpha until it reaches 1, load SceneNumber and then
 * fade back to 0. isfader stays true for that whole run and blocks the pause menu and Scene1. A
 * raised isdied uses up one remake, shows the death UI after 0.5 s and after 3 s fades into scene
 * 1 or 2 according to PlayerMove.ISscene1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChange : MonoBehaviour
{
    public Texture img;
    public float toblackspeed;
    public static int SceneNumber = 1;

    public static bool toblack = false;
    /// <summary>
    /// Static so that the fade state and alpha outlive the scene load, and the new scene's instance
    /// finishes the fade-in.
    /// </summary>
    private static bool comebackAlpha = false;
    private static float alpha = 0;
    public static bool isdied = false;
    public static bool isfader = false;

    public GameObject Volume;
    public GameObject VolumeText;
    private bool IsVolumeShou;

    public GameObject DieUI;
    public Text DiescoreText;


    void Update()
    {
       
       if(isdied){
            // Cleared at once, so each raised death is handled in a single frame only.
            isdied = false;
            UI.RemakeNumber--;
            
            Invoke("SetAct", 0.5f);
            StartCoroutine(SwitchSceneAfterDelay());
       }
       
    }

    
    IEnumerator SwitchSceneAfterDelay()
    {

        // WaitForSeconds counts scaled time, so a paused game delays the reload.
        yield return new WaitForSeconds(3f);
        if(PlayerMove.ISscene1){
            SceneNumber = 1;
            toblack = true;
        }
        if(!PlayerMove.ISscene1){
            SceneNumber = 2;
            toblack = true;
        }     
    }

    private void SetAct()
    {
        DieUI.SetActive(true);
    }

    private void OnGUI()
    {

        if (toblack)
        {
            isfader = true;
            // A new fade-out takes over from a fade-in still running, so the two don't cancel.
            comebackAlpha = false;
            // Each OnGUI call adds toblackspeed times deltaTime, and the load happens on the call
            // where alpha first reaches 1.
            alpha += toblackspeed * Time.deltaTime;
            if (alpha >= 1)
            {
                comebackAlpha = true;
                toblack = false;
                SceneManager.LoadScene(SceneNumber);
            }

        }
        if (comebackAlpha)
        {
            alpha -= toblackspeed * Time.deltaTime;
            if (alpha <= 0)
            {
               comebackAlpha = false;
               isfader = false;
            }
        }
        // Drawn on every call, and invisible at alpha 0.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), img);
    }

    public void Scene1()
    {
        if(!isfader){
            // Restores normal time first, because at timeScale 0 Time.deltaTime is 0 and the fade
            // in OnGUI would never advance.
            Time.timeScale = 1;

            toblack = true;
            SceneNumber = 1;
            // After one second, Wait gives back both jump flags that pausing cleared.
            Invoke("Wait",1f); 

        }
        
    }
    public void Scene2()
    {
        Invoke("Wait",1f);
        Time.timeScale = 1;

        toblack = true;
        SceneNumber = 2;
       
       
    }
    public void Scene3()
    {
        Invoke("Wait",1f);
        Time.timeScale = 1;

        toblack = true;
        SceneNumber = 3;
        
    }
    public void SceneMine()
    {
        Invoke("Wait",1f);
        Time.timeScale = 1;

        toblack = true;
        SceneNumber = 0;
        // The menu path also restores the three remakes.
        UI.RemakeNumber = 3;
        
        
    }
    private void Wait()
    {
        PlayerMove.instance.CanDoubleJump=true;
        PlayerMove.CanJump=true;
    }
    public void SceneVolume()
    {
        // Shows or hides the volume slider and its label together.
        if(!IsVolumeShou)
        {
            Volume.SetActive(true);
            VolumeText.SetActive(true);
            IsVolumeShou = true;
        }else
        {
            Volume.SetActive(false);
            VolumeText.SetActive(false);
            IsVolumeShou = false;
        }
       
    }

    public void Exit()
    {
        Application.Quit();
    }


}
