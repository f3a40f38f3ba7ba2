/*
 * Sets the opponent AI's maximumSpeed once at scene start from the static lap setting in
 * main_manu.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemySpeedScript : MonoBehaviour
{
    private void Start()
    {
        // LapSystem 1, 2 and 3 map to 200, 300 and 400. Any other value leaves the AI's own
        // maximumSpeed unchanged.
        if (main_manu.LapSystem == 1)
        {
            this.Opponent.GetComponent<RCCAICarController>().maximumSpeed = 200f;
            return;
        }
        if (main_manu.LapSystem == 2)
        {
            this.Opponent.GetComponent<RCCAICarController>().maximumSpeed = 300f;
            return;
        }
        if (main_manu.LapSystem == 3)
        {
            this.Opponent.GetComponent<RCCAICarController>().maximumSpeed = 400f;
        }
    }

    private void Update()
    {
    }

    public GameObject Opponent;
}
