/*
 * While this object is active, all audio is paused and the small top-centre native ad is swapped
 * for the large top-left and small top-right ones. Disabling it restores audio and swaps the ads
 * back.
 */
using UnityEngine;

public class MusicOnOFF : MonoBehaviour
{
    public void OnEnable()
    {
        AudioListener.pause = true;
        AdsManager.Instance.DestroyNativeSmallTopCentre();
        AdsManager.Instance.ShownativeaddLargeTopLeft();
        AdsManager.Instance.ShownativeaddsmallTopRight();
    }

    public void OnDisable()
    {
        AudioListener.pause = false;
        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.ShownativeaddsmallTopCentre();
    }
}
