/*
 * Exposes public methods, for example for UI buttons, that show a large or a small top-left native
 * ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class demoTest : MonoBehaviour
{
	private void Start()
	{
	}

	public void NativeLarge()
	{
		AdsManager.Instance.nativeadd();
	}

	public void NativeSmall()
	{
		AdsManager.Instance.ShownativeaddsmallTopLeft();
	}
}
