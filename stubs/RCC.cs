// Stand-in for the car-physics asset's scripts (not the asset's code): no physics runs here, so a
// car's speed comes from its Rigidbody, which the host sets, and the AI's laps are counted by the
// host ("ailap").
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    /// <summary>km/h, from the body's velocity each frame.</summary>
    public float speed;
    public float maxspeed = 220f;
    public bool mobileController;

    private void Update()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        speed = body.velocity.magnitude * 3.6f;
        if (speed > maxspeed)
        {
            body.velocity = body.velocity * (maxspeed / speed);
            speed = maxspeed;
        }
    }
}

public class RCCAICarController : MonoBehaviour
{
    public float maximumSpeed;
    /// <summary>Laps the route-following has completed.</summary>
    public int lap;
}

public class RCCUIController : MonoBehaviour
{
    /// <summary>The pedal's value.</summary>
    public float input;
}
