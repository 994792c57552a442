// Stand-in for the ConsoliAds ad and analytics SDK: each call is logged on the screen, no ad is
// ever shown, and the rate-us address is the one its settings hold.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public string rateUsURL;

    public string RateUsURL()
    {
        return rateUsURL;
    }
}

public static class ConsoliGSSUtills
{
    public static void logScreen(string screenName)
    {
        FrameLoop.Show("ConsoliAds logScreen: " + screenName);
    }

    public static void log(string message)
    {
        FrameLoop.Show("ConsoliAds log: " + message);
    }

    public static void showAd(int adPlace)
    {
        FrameLoop.Show("ConsoliAds showAd(" + adPlace + "): no ad shown");
    }
}
