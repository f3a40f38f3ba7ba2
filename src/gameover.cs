/*
 * Watches an AI car's lap count and shows the fail panel, with time frozen, once that car reaches
 * the lap target in main_manu.LapSystem. It also writes the player's current speed to a text field
 * every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameover : MonoBehaviour
{
    public GameObject Level_fail;
    public RCCAICarController obj;
    public static int lapNumb;
    public GameObject PlayerPrado;
    public Text Speed;

    // Use this for initialization
    void Start()
    {
        lapNumb = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The "0" format shows the speed rounded to a whole number.
        Speed.text = PlayerPrado.GetComponent<RCCCarControllerV2>().speed.ToString("0");
        lapNumb = obj.lap;

        if (main_manu.LapSystem == 1 && obj.lap == 1)
        {
            StartCoroutine(Loadfail());
        }
        else if (main_manu.LapSystem == 2 && obj.lap == 2)
        {
            StartCoroutine(Loadfail());
        }
        else if (main_manu.LapSystem == 3 && obj.lap == 3)
        {
            StartCoroutine(Loadfail());
        }

    }

    public void fail()
    {
        Level_fail.SetActive(true);
        Time.timeScale = 0;
    }

    IEnumerator Loadfail()
    {
        yield return new WaitForSeconds(3f);
        Level_fail.SetActive(true);
        Time.timeScale = 0;
    }
}
