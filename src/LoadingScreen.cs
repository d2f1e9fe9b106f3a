/*
 * Overlay screen that on Start initialises the ad manager, creates a lower-left banner and shows
 * it by the returned id.
 */
using UnityEngine;

public class LoadingScreen : MenuScreen {


    void Start()
    {
        UM_AdManager.instance.Init();
        Debug.Log("INICIE AL INTERSTITIAL");
        int bannerId = UM_AdManager.instance.CreateAdBanner(TextAnchor.LowerLeft);
        Debug.Log("INICIE AL BANNER");
        // Shows added banner
        UM_AdManager.instance.ShowBanner(bannerId);
        Debug.Log("Mostre el banner");
    }

}
