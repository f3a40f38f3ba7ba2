/*
 * Each time this is enabled, adds one to the stored "level1" count while it is at most 4, so the
 * count stops at 5. A missing key reads as 0.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("level1") <= 4)
        {
            this.currentLevel = PlayerPrefs.GetInt("level1");
            PlayerPrefs.SetInt("level1", this.currentLevel + 1);
        }
        Debug.Log("PP: " + PlayerPrefs.GetInt("level1"));
    }

    private void OnDisable()
    {
    }

    private int currentLevel;
}
