/*
 * Calls an AdsManager ad each time this object becomes enabled.
 */
using UnityEngine;

public class levelfailads : MonoBehaviour
{

    void OnEnable()
    {
        
        AdsManager.Instance.ShowHeyzappUnityAndAdmob();
    }

    void OnDisable()
    {
    }
}
