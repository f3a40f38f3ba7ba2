/*
 * When enabled after a race of at least three laps, raises the stored "levels" value to levelNo+1.
 * It never lowers that value.
 */
using UnityEngine;

public class LevelUnlock : MonoBehaviour
{
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("levels") < main_manu.levelNo + 1 && gameplay.GamePlayLapNo >= 3)
        {
            PlayerPrefs.SetInt("levels", main_manu.levelNo + 1);
        }
    }

    private void OnDisable()
    {
    }
}
