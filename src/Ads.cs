/*
 * Wraps the admob plugin. Start sets up the ad units and preloads an interstitial, and the static
 * helpers show it when it is ready, request another one, or show a bottom banner.
 */
using UnityEngine;
using admob;



public class Ads : MonoBehaviour {
   



void Start () {
      Admob.Instance().initAdmob("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
      Admob .Instance().loadInterstitial();


}
   public static void showVideoAd()
   {
       if (Admob .Instance().isInterstitialReady()) {
           Admob .Instance().showInterstitial();
       }
   }



   public static void loadVideoAd()
   {
       Admob .Instance().loadInterstitial();
   }
   public static void showBanner()
   {
       Admob .Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0);
   }
}
