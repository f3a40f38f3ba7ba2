/*
 * Reads the stored "levels" value and makes the matching level-select buttons clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockImages : MonoBehaviour
{
    private void Start()
    {
        this.unlockedLevels = PlayerPrefs.GetInt("levels");
        this.UnLock();
    }

    private void Update()
    {
    }

    private void UnLock()
    {
        // The loop starts at 2 because Levels holds no entry for level 1. For example, a stored
        // value of 4 enables Levels[0] to Levels[2], and a value of 0 or 1 enables none.
        for (int i = 2; i <= this.unlockedLevels; i++)
        {
            this.Levels[i - 2].GetComponent<Button>().interactable = true;
        }
    }

    private int unlockedLevels;

    public GameObject[] Levels;
}
