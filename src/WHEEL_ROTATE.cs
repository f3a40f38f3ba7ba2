/*
 * Spins its object 10 degrees about its local x axis every frame.
 */
using UnityEngine;

public class WHEEL_ROTATE : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {
        transform.Rotate(10, 0, 0);
    }
}
