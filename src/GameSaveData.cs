using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's save, kept as JSON by DataManager.
/// </summary>
public class GameSaveData
{
    public int zeni;
    public bool isUnlockAds;
    public List<string> unlockCharacter;
    public List<string> boughtPurchase;
    public Dictionary<int, DailyTaskData> dailyTask;
    public int rewardVideoView;
    public DateTime lastLogin;
    public int dayLogin;
    public GameDifficult gameDifficult;

    /// <summary>
    /// A fresh save: the free fighters unlocked, logged in today.
    /// </summary>
    public void InitData()
    {
        unlockCharacter = ConfigDataManager.configFighter.records.Where(r => r.unlock_price == 0).Select(r => r.name).ToList();
        boughtPurchase = new List<string>();
        dailyTask = new Dictionary<int, DailyTaskData>();
        lastLogin = DateTime.Now;
    }
}
