/*
 * Counts the player's laps and ends the race when the count reaches main_manu.LapSystem. Each
 * trigger tagged "complete" adds a lap and is switched off, and compCube is switched on again five
 * seconds later. Reaching the target shows level_complete after 1.5 seconds and freezes time. Laps
 * is static, so it outlives scene loads; it is zeroed here in Start and in gameplay.Next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{

    public static int Laps;
    public GameObject level_complete;
    public GameObject FutureLevels;
    public GameObject stopcube, compCube;
    public Text mylaps;

    void Start()
    {
        Laps = 0;
        gameplay.GamePlayLapNo = main_manu.LapSystem;
    }

    // Update is called once per frame
    void Update()
    {
        mylaps.text = Laps.ToString() + "/" + main_manu.LapSystem.ToString();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "complete")
        {
            Laps++;
            Debug.Log("laps = " + Laps);

            if (main_manu.LapSystem == 1 && Laps == 1)
            {
                StartCoroutine(LoadComplete());
            }
            else if (main_manu.LapSystem == 2 && Laps == 2)
            {
                StartCoroutine(LoadComplete());
            }
            else if (main_manu.LapSystem == 3 && Laps == 3)
            {
                // On a three-lap win the target is copied before LapSystem drops back to 1.
                // gameplay.Next then sees 3 and moves on to the next level, which starts at one
                // lap.
                gameplay.GamePlayLapNo = main_manu.LapSystem;
                main_manu.LapSystem = 1;

                StartCoroutine(LoadComplete());
            }

            col.gameObject.SetActive(false);
            StartCoroutine(loadCube());
        }

        if (col.gameObject.tag == "aaa")
        {
            stopcube.SetActive(false);
            col.gameObject.SetActive(false);
        }
    }

    IEnumerator loadCube()
    {
        // The wait runs in scaled time, so it does not finish while LoadComplete has time frozen.
        yield return new WaitForSeconds(5f);
        compCube.SetActive(true);
    }

    IEnumerator LoadComplete()
    {
        yield return new WaitForSeconds(1.5f);
        level_complete.SetActive(true);
        Time.timeScale = 0;
    }

}
