// Stand-in for the ad network's Unity component: prints the ads it is asked to show; a rewarded
// video counts as watched to the end.
using System;
using UnityEngine;

public class Ads : MonoBehaviour
{
    public static Ads ads;

    void Awake()
    {
        ads = this;
    }

    public void showAdMobInterstitialOnly()
    {
        Debug.Log("ads: interstitial");
    }

    public void ShowRewardedVideo(Action watched)
    {
        Debug.Log("ads: rewarded video watched");
        watched();
    }
}
