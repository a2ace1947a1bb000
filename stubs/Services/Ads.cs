// Stand-ins for the ad networks (AdvertManager) and the channel's ad SDK (ChanceAdManager): they only
// print what they would do. No offer-wall coins are earned and no channel is China unless a test says so.
using System;
using UnityEngine;

public class AdvertManager
{
    public static AdvertManager Instance = new AdvertManager();
    public int offerWallCoins;

    public void LoadRewardVideo(Action<bool> callback)
    {
        Debug.Log("Ads: load reward video");
    }

    public void LoadInterstitial()
    {
        Debug.Log("Ads: load interstitial");
    }

    public void LoadOfferWall(Action<bool> callback)
    {
        Debug.Log("Ads: load offer wall");
    }

    public void LaunchOfferWall(string currency)
    {
        Debug.Log("Ads: launch offer wall for " + currency);
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads: show interstitial");
    }

    public void RefreshCoinRewards(Action<int> callback)
    {
        if(offerWallCoins <= 0)
            return;
        int coins = offerWallCoins;
        offerWallCoins = 0;
        callback(coins);
    }
}

public class ChanceAdManager
{
    public static ChanceAdManager Instance = new ChanceAdManager();
    public bool china;

    public bool IsChina()
    {
        return china;
    }
}
