/*
 * Drives the main menu: the sound toggle, the quit prompt, and a two-step choice of level, then
 * difficulty, that loads a race scene. Pressing level_1 to level_5 sets levelNo and a pressed flag
 * and opens that level's mode panel. easy, medium or hard then sets LapSystem to 1, 2 or 3 and
 * loads the scene for the flagged level. levelNo and LapSystem are static, so they reach the race
 * scene, where PlayerScript, PlayerSpeed, gameover and gameplay read them. The difficulty calls
 * load nothing unless a level call came first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class main_manu : MonoBehaviour

{
    public GameObject LiveMenu;
    public GameObject menu;
    public GameObject loading;
    public Sprite[] sound_img;
    public GameObject sound_btn;
    /// <summary>
    /// This field is not static, so Start rebuilds it from AudioListener.volume each time the menu
    /// scene opens.
    /// </summary>
    bool muted;
    public GameObject selection;
    public bool quitbool;
    public GameObject quitshow;
    public static int levelNo;
    public GameObject makm_mode;
    public GameObject mcac_mode;
    public GameObject jone_mode;
    public GameObject jimmy_mode;
    public GameObject mical_mode;
    /// <summary>
    /// Record which level button was pressed; backmodes clears them.
    /// </summary>
    bool level1Pressed, level2Pressed, level3Pressed, level4Pressed, level5Pressed;
    /// <summary>
    /// Laps needed to finish a race, from 1 to 3. It also picks the car's top speed in PlayerSpeed,
    /// and gameplay.Next raises it between reruns.
    /// </summary>
    public static int LapSystem;


    // Use this for initialization
    void Start()
    {
        // AudioListener.volume is global and survives scene loads, so the icon matches the last
        // Sound choice. A volume strictly between 0 and 1 matches neither test and leaves the
        // sprite as set in the scene.
        if (AudioListener.volume == 1)
        {
            sound_btn.GetComponent<Image>().sprite = sound_img[0];
        }
        if (AudioListener.volume == 0)
        {
            muted = true;
            sound_btn.GetComponent<Image>().sprite = sound_img[1];
        }

        print("mainLap: " + main_manu.LapSystem);
        Time.timeScale = 1;
        AdsManager.Instance.ShowInterstitial();

        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.DestroyNativeLargeTopRight();

        AdsManager.Instance.ShownativeaddsmallTopRight();
        AdsManager.Instance.ShownativeaddsmallTopLeft();

    }

    // Update is called once per frame
    void Update()
    {
        // Escape opens the quit prompt; quityes then closes the app, and quitno hides the prompt
        // again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitshow.SetActive(true);
            AdsManager.Instance.ShowApLovinRewardedVideo();
        }
    }

    public void quityes()
    {
        Application.Quit();
    }

    public void quitno()
    {
        quitshow.SetActive(false);
    }

    IEnumerator my_loading()
    {
        yield return new WaitForSeconds(0f);
        menu.SetActive(true);
     
    }

    public void Sound()
    {
        // Sprite 1 marks muted and sprite 0 marks sound on, matching the checks in Start.
        if (!muted)
        {
            sound_btn.GetComponent<Image>().sprite = sound_img[1];
            AudioListener.volume = 0;
            muted = true;
        }

        else 
        {
            sound_btn.GetComponent<Image>().sprite = sound_img[0];
            AudioListener.volume = 1;
            muted = false;
        }
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }



    public void play()
    {
        // play and back undo each other: play swaps the menu and LiveMenu for the level selection,
        // and back restores them.
        menu.SetActive(false);
        selection.SetActive(true);
        LiveMenu.SetActive(false);
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
    }

    public void backmodes()
    {
        level1Pressed = level2Pressed = level3Pressed = level4Pressed = level5Pressed = false;
        // Any of the five mode panels may be open, so all are hidden before the selection returns.
        makm_mode.SetActive(false);
        mcac_mode.SetActive(false);
        jone_mode.SetActive(false);
        jimmy_mode.SetActive(false);
        mical_mode.SetActive(false);
        selection.SetActive(true);
    }

    public void back()
    {
        menu.SetActive(true);
        selection.SetActive(false);
        LiveMenu.SetActive(true);
        AdsManager.Instance.ShowUnityAdd();
        AdsManager.Instance.ShownativeaddsmallTopRight();
        AdsManager.Instance.ShownativeaddsmallTopLeft();
    }
    public void level_1()
    {
        // Each level_N call sets its own flag without clearing the others. The difficulty buttons
        // use that flag, not levelNo, to pick the scene.
        level1Pressed = true;
        selection.SetActive(false);
        makm_mode.SetActive(true);
        levelNo = 1;

    }
    public void level_2()
    {
        level2Pressed = true;
        selection.SetActive(false);
        mcac_mode.SetActive(true);
        levelNo = 2;

    }
    public void level_3()
    {
        level3Pressed = true;
        selection.SetActive(false);
        jone_mode.SetActive(true);
        levelNo = 3;
    }
    public void level_4()
    {
        level4Pressed = true;
        selection.SetActive(false);
        jimmy_mode.SetActive(true);
        levelNo = 4;

    }
    public void level_5()
    {
        level5Pressed = true;
        selection.SetActive(false);
        mical_mode.SetActive(true);
        levelNo = 5;
    }

    public void easy()
    {
        // easy, medium and hard differ only in the value given to LapSystem: 1, 2 or 3.
        LapSystem = 1;

        makm_mode.SetActive(false);
        mcac_mode.SetActive(false);
        jone_mode.SetActive(false);
        jimmy_mode.SetActive(false);
        mical_mode.SetActive(false);
        loading.SetActive(true);

        // Level N loads scene index N + 1; for example, level 3 loads scene 4. levelNo is written
        // again to match the flag that chose the scene.
        if (level1Pressed)
        {
            // The load completes after this frame, so the lines after it, including the ad calls
            // at the end, still run.
            Application.LoadLevel(2);
            levelNo = 1;
        }
        // Only the last level pressed has its flag set, since backmodes clears them.
        if (level2Pressed)
        {
            Application.LoadLevel(3);
            levelNo = 2;
        }
        if (level3Pressed)
        {
            Application.LoadLevel(4);
            levelNo = 3;
        }
        if (level4Pressed)
        {
            Application.LoadLevel(5);
            levelNo = 4;
        }
        if (level5Pressed)
        {
            Application.LoadLevel(6);
            levelNo = 5;
        }

        AdsManager.Instance.ShownativeaddLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
    }

    public void medium()
    {
        // Two laps to win, and a top speed of 160 in PlayerSpeed.
        LapSystem = 2;
        makm_mode.SetActive(false);
        mcac_mode.SetActive(false);
        jone_mode.SetActive(false);
        jimmy_mode.SetActive(false);
        mical_mode.SetActive(false);
        loading.SetActive(true);

        if (level1Pressed)
        {
            Application.LoadLevel(2);
            levelNo = 1;
        }
        if (level2Pressed)
        {
            Application.LoadLevel(3);
            levelNo = 2;
        }
        if (level3Pressed)
        {
            Application.LoadLevel(4);
            levelNo = 3;
        }
        if (level4Pressed)
        {
            Application.LoadLevel(5);
            levelNo = 4;
        }

        if (level5Pressed)
        {
            Application.LoadLevel(6);
            levelNo = 5;
        }

        AdsManager.Instance.ShownativeaddLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
    }

   


    public void hard()
    {
        // Three laps to win and a top speed of 200. A three-lap win makes gameplay.Next advance to
        // the next level instead of replaying this one.
        LapSystem = 3;
        makm_mode.SetActive(false);
        mcac_mode.SetActive(false);
        jone_mode.SetActive(false);
        jimmy_mode.SetActive(false);
        mical_mode.SetActive(false);
        loading.SetActive(true);

        if (level1Pressed)
        {
            Application.LoadLevel(2);
            levelNo = 1;
        }
        if (level2Pressed)
        {
            Application.LoadLevel(3);
            levelNo = 2;
        }
        if (level3Pressed)
        {
            Application.LoadLevel(4);
            levelNo = 3;
        }
        if (level4Pressed)
        {
            Application.LoadLevel(5);
            levelNo = 4;
        }
        if (level5Pressed)
        {
            Application.LoadLevel(6);
            levelNo = 5;
        }

        AdsManager.Instance.ShownativeaddLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
    }
   
}
