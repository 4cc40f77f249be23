// Stand-in for the ad service: it shows no ad and prints what it was asked to show.
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
    static T _instance;
    public static T instance => _instance ??= new T();
}

public class UM_AdManager
{
    public bool IsInited;
    List<TextAnchor> banners = new();

    public void Init() { IsInited = true; }

    public int CreateAdBanner(TextAnchor anchor)
    {
        banners.Add(anchor);
        return banners.Count - 1;
    }

    public void ShowBanner(int id) { Host.Say("ad: banner at " + banners[id]); }
    public void StartInterstitialAd() { Host.Say("ad: full-screen"); }
}
