using System;
using UnityEngine;

public class DailyEventController : MonoBehaviour
{
    public static DailyEventController Instance;

    private void Awake()
    {
        Instance = this;
    }

    // Time left to the next local midnight as HH:MM:SS.
    public string GetNextDayFormattedCountown()
    {
        TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
        return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }

    public DailyChallengeData GetDailyChallengeDataForToday()
    {
        DailyChallengeData data = new DailyChallengeData();
        data.difficulty = (Difficulty)PlayerPrefs.GetInt(DifficultyKey());
        return data;
    }

    public void SelectDifficulty(Difficulty difficulty)
    {
        PlayerPrefs.SetInt(DifficultyKey(), (int)difficulty);
    }

    private string DifficultyKey()
    {
        return "DailyDifficulty" + DateTime.Today.ToString("yyyyMMdd");
    }
}
