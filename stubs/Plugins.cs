// Stand-ins for the ad and analytics plug-ins the game calls (AdmobAd, AdsHandler,
// GoogleAnalytics): no ad network and no analytics service, each prints what it would do.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() { return instance; }
    public void LoadInterstitialAd(bool show) { Console.WriteLine("ad: load interstitial"); }
    public void ShowInterstitialAd() { Console.WriteLine("ad: show interstitial"); }
}

public class AdsHandler
{
    public static readonly AdsHandler Instance = new AdsHandler();
    public void LoadAd() { Console.WriteLine("ad: load ad"); }
}

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();
    public void LogScreen(string name) { Console.WriteLine("analytics: screen " + name); }
}
