// Stand-in for the AdMob plug-in (admob), an ad service: no ads are fetched. Each call prints what
// a player would see of it; a shown rewarded video is watched to its end.
using System;
using System.Collections.Generic;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
        public const string onRewarded = "onRewarded";
        public const string onRewardedVideoStarted = "onRewardedVideoStarted";
    }

    public class Admob
    {
        internal static Admob instance;
        bool interstitialReady, videoReady;
        readonly HashSet<string> banners = new HashSet<string>();

        public event AdmobEventHandler rewardedVideoEventHandler;

        public static Admob Instance() => instance ??= new Admob();

        public void initAdmob(string bannerID, string fullID) => Console.WriteLine("[AdMob] initialised");
        public bool isInterstitialReady() => interstitialReady;
        public bool isRewardedVideoReady() => videoReady;

        public void loadInterstitial()
        {
            interstitialReady = true;
            Console.WriteLine("[AdMob] interstitial loaded");
        }

        public void showInterstitial()
        {
            interstitialReady = false;
            Console.WriteLine("[AdMob] interstitial shown");
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string name)
        {
            banners.Add(name);
            Console.WriteLine("[AdMob] banner " + name + " shown");
        }

        public void removeBanner(string name)
        {
            if (banners.Remove(name)) Console.WriteLine("[AdMob] banner " + name + " removed");
        }

        public void loadRewardedVideo(string id)
        {
            videoReady = true;
            Console.WriteLine("[AdMob] rewarded video loaded");
        }

        /// <summary>
        /// Started, rewarded and closed all fire inside this call, one after another. The real
        /// plug-in plays the ad and raises these events later, as the player watches and closes it.
        /// </summary>
        public void showRewardedVideo()
        {
            videoReady = false;
            Console.WriteLine("[AdMob] rewarded video shown");
            foreach (string e in new[] { AdmobEvent.onRewardedVideoStarted, AdmobEvent.onRewarded, AdmobEvent.onAdClosed })
                rewardedVideoEventHandler?.Invoke(e, "");
        }
    }
}
