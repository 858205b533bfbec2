/*
 * Test buttons that call the ad manager, chosen by the clicked object's name.
 */
using UnityEngine;
public class Testing : MonoBehaviour {

    void OnMouseUpAsButton()
    {
        // Names other than these three do nothing.
        if(transform.name.Equals("ShowBanner"))
        {
			GUAdManager.instance.ShowBannerAds ();
        }
        else if(transform.name.Equals("ShowInter"))
        {
			GUAdManager.instance.ShowInterstitial ();
        }
        else if (transform.name.Equals("HideBanner"))
        {
			GUAdManager.instance.HideBannerAds ();
        }
    }

}
