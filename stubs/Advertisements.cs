// Stand-in for the ad plugin, not the plugin's code: no ad network. Each call prints one line;
// bannerShown and interstitialsShown can be read. Written from its callers in src/. See README.md.
using System;
using UnityEngine.Events;

public enum BannerPosition
{
    TOP,
}

public enum BannerType
{
    SmartBanner,
}

public class Advertisements
{
    static Advertisements instance;

    /// <summary>Made on first use; outlives scene loads.</summary>
    public static Advertisements Instance => instance ??= new Advertisements();

    public bool bannerShown { get; private set; }
    public int interstitialsShown { get; private set; }

    public void Initialize() => Console.WriteLine("Advertisements: initialized (stand-in, no ad network)");

    public void ShowBanner(BannerPosition position, BannerType type)
    {
        bannerShown = true;
        Console.WriteLine($"Advertisements: banner shown, {position} {type}");
    }

    public void HideBanner()
    {
        bannerShown = false;
        Console.WriteLine("Advertisements: banner hidden");
    }

    /// <summary>Calls interstitialClosed at once, as a closed ad would.</summary>
    public void ShowInterstitial(UnityAction interstitialClosed = null)
    {
        interstitialsShown++;
        Console.WriteLine($"Advertisements: interstitial {interstitialsShown} shown");
        interstitialClosed?.Invoke();
    }
}

namespace UnityEngine.Advertisements
{
}
