using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fake loading bar: the slider fills at a fixed rate per frame and then scene 1 loads.
/// </summary>
public class loading : MonoBehaviour
{

    public Slider myslider;
    public Text mytext;
    int percent;
    // Use this for initialization
    void Start()
    {

        Time.timeScale = 1;
        AdsManager.Instance.DestroyNativeSmallTopCentre();
        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopRight();

        AdsManager.Instance.ShownativeaddLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();


    }

    // Update is called once per frame
    void Update()
    {

        // With a 0 to 100 slider this takes about 625 frames, roughly 10 seconds at 60 fps.
        myslider.value += 0.16f;
        percent = (int)myslider.value;
        if (percent >= 100)
        {
            
            
            // Runs every frame while percent is 100 or more, until the scene changes.
            Application.LoadLevel(1);
        }
        mytext.text = percent.ToString() + "%";
    }
}
