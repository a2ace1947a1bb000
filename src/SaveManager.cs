using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;
    private static readonly string[] syncedKeys = {"Coins", "TutorialCompleted", "TutorialSection", "UnlockedLevels", "FreeCheckpoints"};

    private void Awake()
    {
        Instance = this;
    }

    public CloudSaveAutoSync AutoSync
    {
        get
        {
            return (CloudSaveAutoSync)PlayerPrefs.GetInt("AutoSync");
        }
        set
        {
            PlayerPrefs.SetInt("AutoSync", (int)value);
        }
    }

    public int GetTotalCollectedCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }

    public bool IsTutorialCompleted()
    {
        return PlayerPrefs.GetInt("TutorialCompleted") == 1;
    }

    public void RegisterTutorialCompleted()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
    }

    public int GetCurrentTutorialSection(int first, int last)
    {
        return Math.Max(first, Math.Min(last, PlayerPrefs.GetInt("TutorialSection", first)));
    }

    public int GetDailyChallengePercentage()
    {
        return PlayerPrefs.GetInt("DailyPercentage" + DateTime.Today.ToString("yyyyMMdd"));
    }

    public int GetUnlockedLevelCount()
    {
        return Math.Max(1, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    public void SetFreeCheckpoints(bool value)
    {
        PlayerPrefs.SetInt("FreeCheckpoints", value ? 1 : 0);
    }

    public bool IsRemoveAdsPurchased()
    {
        return PlayerPrefs.GetInt(Products.RemoveAds.ToString()) == 1;
    }

    public bool IsUnlockedAll()
    {
        return PlayerPrefs.GetInt(Products.UnlockAll.ToString()) == 1;
    }

    // Each value becomes the higher of the local and the cloud one, on both sides.
    public void Syncronize(Action<bool> callback)
    {
        if(!PluginManager.Instance.GamePlatform.IsSignedIn())
        {
            callback(false);
            return;
        }

        PluginManager.Instance.CloudSave.Load((cloudData) =>
        {
            string merged = "";
            foreach(string key in syncedKeys)
            {
                Match cloud = Regex.Match(cloudData, "\\b" + key + "=(\\d+)");
                if(cloud.Success)
                    PlayerPrefs.SetInt(key, Math.Max(PlayerPrefs.GetInt(key), int.Parse(cloud.Groups[1].Value)));
                merged += key + "=" + PlayerPrefs.GetInt(key) + ";";
            }
            PluginManager.Instance.CloudSave.Save(merged);
            callback(true);
        });
    }
}
