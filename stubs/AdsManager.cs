// Stand-in for the ads SDK wrapper's AdsManager (not the SDK's code): no ad network is reached and
// no ad is shown; each call the game makes is logged by name to Player.log.
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    static void Log([CallerMemberName] string call = null) => Debug.Log("AdsManager." + call);

    public void ShowInterstitial() => Log();
    public void ShowUnityAdd() => Log();
    public void ShowUnityAddAndAdmob() => Log();
    public void ShowHeyzapAdmobUnity() => Log();
    public void ShowHeyzappUnityAndAdmob() => Log();
    public void ShowApLovinRewardedVideo() => Log();
    public void nativeadd() => Log();
    public void ShownativeaddLargeTopLeft() => Log();
    public void ShownativeaddLargeTopRight() => Log();
    public void ShownativeaddsmallTopLeft() => Log();
    public void ShownativeaddsmallTopRight() => Log();
    public void ShownativeaddsmallTopCentre() => Log();
    public void DestroyNativeLargeTopLeft() => Log();
    public void DestroyNativeLargeTopRight() => Log();
    public void DestroyNativeSmallTopLeft() => Log();
    public void DestroyNativeSmallTopRight() => Log();
    public void DestroyNativeSmallTopCentre() => Log();
}
