/*
 * Sets up ads when the scene starts: initialises the ad manager and shows a bottom banner once,
 * then with even odds asks for an interstitial. Trytoaddfullads allows at most one interstitial
 * per 60 seconds, tracked in the static time.
 */
using UnityEngine;

public class tadmob : MonoBehaviour {

	// Use this for initialization
    public static float time = -60;
	void Start () {
        if (!SA_Singleton<UM_AdManager>.instance.IsInited)
        {
            SA_Singleton<UM_AdManager>.instance.Init();
            int bannerId = SA_Singleton<UM_AdManager>.instance.CreateAdBanner(TextAnchor.LowerCenter);
            SA_Singleton<UM_AdManager>.instance.ShowBanner(bannerId);
        }
        if (Random.Range(0, 2) == 0)
        {
            Trytoaddfullads();
        }


	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void Trytoaddfullads(float d_time = 0)
    {
        SuperInt adLimit = new SuperInt(10, "4tfd");
        if (adLimit.Get() > 1000)
        {
            return;
        }


        // d_time shortens the wait: with d_time 20, a call 45 seconds after the last ad passes,
        // since 45 + 20 > 60.
        if (Time.time - time + d_time > 60)
        {
            time = Time.time;
            if (!SA_Singleton<UM_AdManager>.instance.IsInited)
            {
                SA_Singleton<UM_AdManager>.instance.Init();
              
            }
            SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
        }
    }
}
