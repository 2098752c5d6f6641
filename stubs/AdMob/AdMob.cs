// Stand-in for the AdMob plugin (not the plugin): it shows no ads and asks no server. An
// interstitial loads at once, or never where ADMOB_NO_FILL is 1 (as offline), and, shown, prints one
// line; a banner only remembers whether it shows.
using System;
using UnityEngine;

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
    public int id;
    public bool shown;

    public void Show() => shown = true;

    public void Hide() => shown = false;

    public void Refresh()
    {
    }
}

public static class AndroidAdMob
{
    public static AndroidAdMobController Client => AndroidAdMobController.instance;
}

public class AndroidAdMobController
{
    public static readonly AndroidAdMobController instance = new AndroidAdMobController();

    int lastId;

    /// <summary>Set from ADMOB_NO_FILL=1: no interstitial ever loads, as when the device is offline.</summary>
    public bool noFill = Environment.GetEnvironmentVariable("ADMOB_NO_FILL") == "1";

    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };

    public void Init(string bannersUnitId)
    {
    }

    public void SetInterstisialsUnitID(string interstitialsUnitId)
    {
    }

    public void StartInterstitialAd()
    {
    }

    public void LoadInterstitialAd()
    {
        if (!noFill) OnInterstitialLoaded();
    }

    public void ShowInterstitialAd()
    {
        if (noFill) return;
        Console.WriteLine("AdMob: an interstitial would show here");
        OnInterstitialOpened();
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        return new GoogleMobileAdBanner { id = ++lastId, shown = true };
    }

    public void DestroyBanner(int id)
    {
    }
}
