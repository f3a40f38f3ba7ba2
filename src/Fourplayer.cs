/*
 * Runs a start-of-race countdown that holds both cars still and then releases them. Awake disables
 * the opponent AI. Start raises the static is_start flag and starts the countdown coroutine. While
 * the flag is set, Update keeps pressing the brake control. When the coroutine ends, it re-enables
 * the AI and clears the flag. Because is_start is static, every instance shares it.
 */
using System.Collections;
using UnityEngine;

public class Fourplayer : MonoBehaviour
{
    private void Awake()
    {
        // This runs in Awake, before any Start, so the opponent cannot drive during the countdown.
        this.opponentcar.GetComponent<RCCAICarController>().enabled = false;
    }

    private void Start()
    {
        GetComponent<RCCCarControllerV2>().mobileController = true;
        Fourplayer.is_start = true;
        StartCoroutine(this.loadCount());
    }

    private void Update()
    {
        if (Fourplayer.is_start)
        {
            // The brake input is rewritten every frame while the flag is up, so the player car
            // stays held until the countdown clears it.
            this.brake.GetComponent<RCCUIController>().input = 5f;
        }
    }

    /// <summary>
    /// Shows 3 (with its sound), 2, 1 and Go, one second each, after an initial one-second wait.
    /// That is about five seconds before the cars are released.
    /// </summary>
    private IEnumerator loadCount()
    {
        yield return new WaitForSeconds(1f);
        this.Count_3.SetActive(true);
        this.Sound_Three.Play();
        yield return new WaitForSeconds(1f);
        this.Count_3.SetActive(false);
        this.Count_2.SetActive(true);
        yield return new WaitForSeconds(1f);
        this.Count_2.SetActive(false);
        this.Count_1.SetActive(true);
        yield return new WaitForSeconds(1f);
        this.Count_1.SetActive(false);
        this.Go.SetActive(true);
        yield return new WaitForSeconds(1f);
        this.Go.SetActive(false);
        this.opponentcar.GetComponent<RCCAICarController>().enabled = true;
        GetComponent<RCCCarControllerV2>().mobileController = true;
        Fourplayer.is_start = false;
        yield break;
    }

    public GameObject Count_3;

    public GameObject Count_2;

    public GameObject Count_1;

    public GameObject Go;

    public AudioSource Sound_Three;

    public static bool is_start;

    public GameObject opponentcar;

    public GameObject brake;
}
