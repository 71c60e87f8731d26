/*
 * Wraps the admob plugin in a component that survives scene loads: Start sets the static Instance,
 * initializes the plugin with the inspector ids and preloads an interstitial for the other methods
 * to use.
 */
using UnityEngine;
using admob;

public class AdManager : MonoBehaviour
{
    public string bannerId;
    public string IntersticialId;
    public static AdManager Instance
    {
        get; set;
    }
    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        Admob.Instance().initAdmob(bannerId, IntersticialId);
        Admob.Instance().loadInterstitial();
    }
    public void showBanner()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }
    public void showInstersticial()
    {
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
        else
        {
            // If no interstitial is ready yet, this call only requests one, so a later call can
            // show it.
            Admob.Instance().loadInterstitial();
        }
    }
    public void removeBanner()
    {
        // The name must match the one used in showBanner.
        Admob.Instance().removeBanner("defaultBanner");
    }
}
