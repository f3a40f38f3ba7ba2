/*
 * Runs the in-race menu actions and chooses what follows a won race. Pause, Resume, Restart and
 * Menu toggle level_pause, reload scenes and set Time.timeScale. Next reads the static
 * GamePlayLapNo left by PlayerScript, then either replays the same scene with one more lap or
 * loads the following scene as the next level. Start sets time back to normal speed, since the
 * previous scene may have ended with time frozen.
 */
using UnityEngine;

public class gameplay : MonoBehaviour
{
    public GameObject level_pause;
    public static int GamePlayLapNo;
    static int E, M = 2, H = 3;

    //For Level lock
    public static int l1,l2,l3,l4,l5;
    
    // Use this for initialization
    void Start()
    {
        print("mainLap: " + main_manu.LapSystem);
        

        // A stored target of 3 or more is brought back to 1 when a scene starts;
        // PlayerScript.Start also writes this field from main_manu.LapSystem.
        if (GamePlayLapNo >= 3)
        {
            GamePlayLapNo = 1;
        }
      
        l5=1;
        l4=1;
        l3=1;
        l2=1;
        l1=1;

        Time.timeScale = 1;
        Debug.Log("sada Lp number: " + main_manu.LapSystem);

        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.ShownativeaddsmallTopCentre();

    }

    // Update is called once per frame
    void Update()
    {
        print("iner Lap" + main_manu.LapSystem + GamePlayLapNo);
        print("Level No: " + main_manu.levelNo);
    }

    public void Restart()
    {
        // The reload takes effect after this frame, so the following line still runs and restores
        // time.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }

    public void Resume()
    {
        level_pause.SetActive(false);
        Time.timeScale = 1;
    }


    public void Pause()
    {
        level_pause.SetActive(true);
        Time.timeScale = 0;
        AdsManager.Instance.ShowHeyzapAdmobUnity();
    }

    public void Menu()
    {
        Application.LoadLevel(0);
        Time.timeScale = 1;
    }
    
    public void Next()
    {
        PlayerScript.Laps = 0;

        // Every level branch keeps the same rule. With GamePlayLapNo at 3 or more, levelNo rises
        // by one and the next scene index is loaded; otherwise LapSystem rises by one and the
        // current scene reloads. Example, level 1 started on easy: the 1-lap and 2-lap wins reload
        // it with targets 2 and 3. The 3-lap win leaves GamePlayLapNo at 3 and LapSystem at 1, so
        // the next scene starts as level 2 at one lap. A levelNo outside 1 to 5 loads nothing.
        if (main_manu.levelNo == 1)
        {
            if (gameplay.GamePlayLapNo >= 3 && main_manu.levelNo == 1)
            {
                main_manu.levelNo = 2;
                Application.LoadLevel(Application.loadedLevel + 1);

            }

            else
            {
                main_manu.LapSystem += 1;
                Application.LoadLevel(Application.loadedLevel);
            }
        }



        else if (main_manu.levelNo == 2)
        {
            if (gameplay.GamePlayLapNo >= 3 && main_manu.levelNo == 2)
            {
                main_manu.levelNo = 3;
                Application.LoadLevel(Application.loadedLevel + 1);
            }

            else if (gameplay.GamePlayLapNo < 3)
            {
                main_manu.LapSystem += 1;
                Application.LoadLevel(Application.loadedLevel);
                print("Without levelno");
            }
        }




                else if (main_manu.levelNo == 3)
                {
                    if (gameplay.GamePlayLapNo >= 3)
                    {
                        main_manu.levelNo = 4;
                        Application.LoadLevel(Application.loadedLevel + 1);
                    }

                    else 
                    {
                        main_manu.LapSystem += 1;
                        
                        Application.LoadLevel(Application.loadedLevel);
                        print("Without levelno");
                    }       
                }



                    else if (main_manu.levelNo == 4)
                        {
                            if (gameplay.GamePlayLapNo >= 3)
                            {
                                main_manu.levelNo = 5;
                                Application.LoadLevel(Application.loadedLevel + 1);
                            }

                            else
                            {
                                main_manu.LapSystem += 1;
                                Application.LoadLevel(Application.loadedLevel);
                                print("Without levelno");
                            }       
                        }

                            else if (main_manu.levelNo == 5)
                            {

                                // From level 5, levelNo becomes 6, a value for which
                                // levelselection shows no panel.
                                if (gameplay.GamePlayLapNo >= 3)
                                {
                                    main_manu.levelNo = 6;
                                    Application.LoadLevel(Application.loadedLevel + 1);
                                }

                                else
                                {
                                    main_manu.LapSystem += 1;
                                    Application.LoadLevel(Application.loadedLevel);
                                    print("Without levelno");
                                }


                            }


    }
}
