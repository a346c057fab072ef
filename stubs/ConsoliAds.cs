// A plain stand-in for the ConsoliAds ad service: it shows no ad and writes one line saying what was asked.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex) => Console.WriteLine("ConsoliAds: interstitial " + sceneIndex + " asked, none shown");

    public void HideBanner() => Console.WriteLine("ConsoliAds: banner hidden");
}
