/*
 * At scene start, reads the stored "level4" count n and makes the first n buttons in Levels
 * clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4Images : MonoBehaviour
{
    private void Start()
    {
        this.unlockedLevels = PlayerPrefs.GetInt("level4");
        this.UnLock();
    }

    private void Update()
    {
    }

    private void UnLock()
    {
        for (int i = 1; i <= this.unlockedLevels; i++)
        {
            // Index i-1 maps count 1 to element 0. Levels must have at least n entries.
            this.Levels[i - 1].GetComponent<Button>().interactable = true;
        }
    }

    private int unlockedLevels;

    public GameObject[] Levels;
}
