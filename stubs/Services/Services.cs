// Stand-ins for the outside services: they print what they would do and grant nothing unless a test
// sets it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdvertManager
{
    public static AdvertManager Instance = new AdvertManager();
    public int offerWallCoins;

    public void LoadRewardVideo(Action<bool> callback) { Debug.Log("Ads: load reward video"); }
    public void LoadInterstitial() { Debug.Log("Ads: load interstitial"); }
    public void LoadOfferWall(Action<bool> callback) { Debug.Log("Ads: load offer wall"); }
    public void LaunchOfferWall(string currency) { Debug.Log("Ads: launch offer wall for " + currency); }
    public void ShowInterstitial() { Debug.Log("Ads: show interstitial"); }

    public void RefreshCoinRewards(Action<int> callback)
    {
        int coins = offerWallCoins;
        offerWallCoins = 0;
        if(coins > 0) callback(coins);
    }
}

public class ChanceAdManager
{
    public static ChanceAdManager Instance = new ChanceAdManager();
    public bool china;
    public bool IsChina() { return china; }
}

public class Plugin_Miririo
{
    public static Plugin_Miririo Instance = new Plugin_Miririo();
    public static string adLock = "0", buDanId = string.Empty;

    public void BuDan_1(string id) { Debug.Log("Publisher SDK: order " + id + " restored, nothing granted"); }
    public void Exit(bool quit) { Debug.Log("Publisher SDK: exit"); Application.Quit(); }
}

public static class AnalyticsManager
{
    public static void LogEvent(string eventName, Dictionary<string, object> parameters) { Debug.Log("Analytics: " + eventName); }
}

public class PluginManager
{
    public static PluginManager Instance = new PluginManager();
    public Microtransactions Microtransactions = new Microtransactions();
    public GamePlatform GamePlatform = new GamePlatform();
    public CloudSave CloudSave = new CloudSave();
}

public class ProductData
{
    public string FormattedPrice;
}

public class Result<T>
{
    public bool success;
    public string error;
    public T result;
}

public class LeaderboardData
{
    public enum TimeScope { AllTime }
}

public class Microtransactions
{
    // Product id to formatted price: empty, so no product is sold here; only a test fills it.
    public Dictionary<string, string> prices = new Dictionary<string, string>();

    public void RequestProductData(string[] productIds, Action<Result<List<ProductData>>> callback)
    {
        List<ProductData> products = productIds.Where(prices.ContainsKey).Select(id => new ProductData { FormattedPrice = prices[id] }).ToList();
        callback(new Result<List<ProductData>> { success = products.Count > 0, result = products });
    }
}

public class GamePlatform
{
    private bool signedIn;

    public bool IsSignedIn() { return signedIn; }
    public void Login(Action<Result<bool>> callback) { signedIn = true; callback(new Result<bool> { success = true, result = true }); }
    public void Logout() { signedIn = false; }
    public void ShowAllAchievements() { Debug.Log("Game platform: all achievements"); }
    public void ShowAllLeaderboards(LeaderboardData.TimeScope timeScope) { Debug.Log("Game platform: all leaderboards, " + timeScope); }
}

public class CloudSave
{
    private string saved = "";

    public bool IsCloudSaveSupported() { return true; }
    public void Load(Action<string> callback) { callback(saved); }
    public void Save(string data) { saved = data; }
}
