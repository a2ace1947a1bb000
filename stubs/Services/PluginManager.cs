// Stand-in for the platform plug-ins: billing (an empty price list, so nothing is for sale or owned),
// sign-in (a local player) and cloud save (one string in memory).
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginManager
{
    public static PluginManager Instance = new PluginManager();
    public Microtransactions Microtransactions = new Microtransactions();
    public GamePlatform GamePlatform = new GamePlatform();
    public CloudSave CloudSave = new CloudSave();
}

public class ProductData
{
    public string productId;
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
    public enum TimeScope
    {
        Today,
        Week,
        AllTime
    }
}

public class Microtransactions
{
    // Product id to price; empty here, only a test fills it.
    public Dictionary<string, string> prices = new Dictionary<string, string>();

    public void RequestProductData(string[] productIds, Action<Result<List<ProductData>>> callback)
    {
        Result<List<ProductData>> answer = new Result<List<ProductData>>();
        answer.result = new List<ProductData>();
        foreach(string id in productIds)
        {
            if(prices.ContainsKey(id))
            {
                ProductData product = new ProductData();
                product.productId = id;
                product.FormattedPrice = prices[id];
                answer.result.Add(product);
            }
        }
        answer.success = answer.result.Count > 0;
        answer.error = answer.success ? null : "No products";
        callback(answer);
    }
}

public class GamePlatform
{
    private bool signedIn;

    public bool IsSignedIn()
    {
        return signedIn;
    }

    public void Login(Action<Result<bool>> callback)
    {
        signedIn = true;
        Result<bool> answer = new Result<bool>();
        answer.success = true;
        answer.result = true;
        callback(answer);
    }

    public void Logout()
    {
        signedIn = false;
    }

    public void ShowAllAchievements()
    {
        Debug.Log("Game platform: show all achievements");
    }

    public void ShowAllLeaderboards(LeaderboardData.TimeScope timeScope)
    {
        Debug.Log("Game platform: show all leaderboards " + timeScope);
    }
}

public class CloudSave
{
    private string saved = "";

    public bool IsCloudSaveSupported()
    {
        return true;
    }

    public void Load(Action<string> callback)
    {
        callback(saved);
    }

    public void Save(string data)
    {
        saved = data;
    }
}
