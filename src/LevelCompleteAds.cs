/*
 * Shows an ad each time this object is enabled.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour
{
    private void OnEnable()
    {
        AdsManager.Instance.ShowUnityAddAndAdmob();
    }

    private void OnDisable()
    {
    }
}
