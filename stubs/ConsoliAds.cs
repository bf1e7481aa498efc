// Stand-in for the ConsoliAds ad service: no ad is fetched; it prints the ad or banner it would
// show. supportEmail is one of its settings, which the start sets.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();
    public string supportEmail;
    bool bannerShown;

    public void ShowAd(int sceneIndex)
    {
        Engine.Print("ad " + sceneIndex + " shown");
    }

    public void ShowBanner()
    {
        if (!bannerShown)
        {
            Engine.Print("banner shown");
        }
        bannerShown = true;
    }

    public void HideBanner()
    {
        if (bannerShown)
        {
            Engine.Print("banner hidden");
        }
        bannerShown = false;
    }
}
