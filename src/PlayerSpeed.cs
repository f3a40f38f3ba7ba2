/*
 * Sets the player car's top speed once, at start, from the lap count chosen in the menu.
 */
using UnityEngine;

public class PlayerSpeed : MonoBehaviour
{

    public GameObject Player;

    // Use this for initialization
    void Start()
    {
        // Laps of 1, 2 and 3 give 130, 160 and 200; any other value leaves maxspeed unchanged.
        if (main_manu.LapSystem == 1)
        {
            Player.GetComponent<RCCCarControllerV2>().maxspeed = 130;
        }
        else if (main_manu.LapSystem == 2)
        {
            Player.GetComponent<RCCCarControllerV2>().maxspeed = 160;
        }
        else if (main_manu.LapSystem == 3)
        {
            Player.GetComponent<RCCCarControllerV2>().maxspeed = 200;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
