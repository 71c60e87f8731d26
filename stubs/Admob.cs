// Stand-in for the ad plug-in. There is no ad network: it keeps which banners are shown and
// whether an interstitial is ready, and prints one line for each ad shown or removed.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        BOTTOM_CENTER
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        public List<string> banners = new List<string>();
        bool interstitialReady;

        public static Admob Instance()
        {
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
        }

        /// <summary>
        /// Here a load makes the interstitial ready at once, while the ad plug-in fetches it over
        /// the network, so readiness there comes later or not at all.
        /// </summary>
        public void loadInterstitial()
        {
            interstitialReady = true;
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void showInterstitial()
        {
            if (interstitialReady)
            {
                interstitialReady = false;
                Engine.log.WriteLine("ad: interstitial shown");
            }
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            if (!banners.Contains(instanceName))
            {
                banners.Add(instanceName);
            }
            Engine.log.WriteLine("ad: banner " + instanceName + " shown at " + position);
        }

        public void removeBanner(string instanceName)
        {
            banners.Remove(instanceName);
            Engine.log.WriteLine("ad: banner " + instanceName + " removed");
        }

        internal void Reset()
        {
            banners.Clear();
            interstitialReady = false;
        }
    }
}
