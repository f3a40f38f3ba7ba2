/*
 * Pushes this object's Rigidbody backward along its own forward axis when it is hit by an object
 * tagged "Force". The force depends on that object's RCCCarControllerV2 speed: the slower the
 * other car, the harder the push. The object tagged "Force" must carry that controller, or the
 * speed lookup fails.
 */
using UnityEngine;

public class CollideCar : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        // The speed bands are checked in ascending order. Below 10 gives 2,000,000. Under 25 gives
        // 300,000, under 35 gives 200,000, under 50 gives 100,000 and under 60 gives 70,000.
        // Anything from 60 up falls through to 30,000. For example, speed 30 fails the first two
        // tests and gets 200,000.
        if (collision.gameObject.tag == "Force")
        {
            if (collision.gameObject.GetComponent<RCCCarControllerV2>().speed < 10f)
            {
                GetComponent<Rigidbody>().AddForce(-transform.forward * 2000000f);
                return;
            }
            if (collision.gameObject.GetComponent<RCCCarControllerV2>().speed >= 10f && collision.gameObject.GetComponent<RCCCarControllerV2>().speed < 25f)
            {
                GetComponent<Rigidbody>().AddForce(-transform.forward * 300000f);
                return;
            }
            if (collision.gameObject.GetComponent<RCCCarControllerV2>().speed >= 25f && collision.gameObject.GetComponent<RCCCarControllerV2>().speed < 35f)
            {
                GetComponent<Rigidbody>().AddForce(-transform.forward * 200000f);
                return;
            }
            if (collision.gameObject.GetComponent<RCCCarControllerV2>().speed >= 35f && collision.gameObject.GetComponent<RCCCarControllerV2>().speed < 50f)
            {
                GetComponent<Rigidbody>().AddForce(-transform.forward * 100000f);
                return;
            }
            if (collision.gameObject.GetComponent<RCCCarControllerV2>().speed >= 50f && collision.gameObject.GetComponent<RCCCarControllerV2>().speed < 60f)
            {
                GetComponent<Rigidbody>().AddForce(-transform.forward * 70000f);
                return;
            }
            GetComponent<Rigidbody>().AddForce(-transform.forward * 30000f);
        }
    }
}
