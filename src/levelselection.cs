/*
 * Shows the one level object, of five, that matches main_manu.levelNo when LevelSelection is
 * called, and hides the rest.
 */
using UnityEngine;


public class levelselection : MonoBehaviour
{
    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;
    // Use this for initialization
    void Start()
    {

     
    
    }


    // Update is called once per frame
    void Update()
    {
    
    }

    public void LevelSelection()
    {
        // All five are hidden first, so a panel left on by an earlier call never stays beside the
        // new one. A levelNo outside 1 to 5 leaves all of them hidden.
        Level1.SetActive(false);
        Level2.SetActive(false);
        Level3.SetActive(false);
        Level4.SetActive(false);
        Level5.SetActive(false);

        if (main_manu.levelNo == 1)
        {
            Level1.SetActive(true);
            Debug.Log("Level-1");
        }

        if (main_manu.levelNo == 2)
        {
            Level2.SetActive(true);
            Debug.Log("Level-2");
        }

        if (main_manu.levelNo == 3)
        {
            Level3.SetActive(true);
            Debug.Log("Level-3");
        }

        if (main_manu.levelNo == 4)
        {
            Level4.SetActive(true);
            Debug.Log("Level-4");
        }

        if (main_manu.levelNo == 5)
        {
            Level5.SetActive(true);
            Debug.Log("Level-5");
        }

    }

}
