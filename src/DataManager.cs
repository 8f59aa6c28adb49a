/*
 * Keeps the player's save data in memory, loading it at Init from ObscuredPrefs as JSON and
 * writing it back on the frame after a change. Mutators only set a dirty flag. Update saves once
 * and clears the flag, so several changes in one frame cost a single write. Sound and music
 * switches are kept separately in PlayerPrefs, default to on, and are read on every access. Init
 * also clears the per-day counters when the last login was not today, and it must run before
 * anything reads saveData.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using Newtonsoft.Json;
using System;

public class DataManager : SingletonMono<DataManager>
{
    /// <summary>
    /// Set by each mutator and by SetDirty, and cleared by Update after a save.
    /// </summary>
    bool _dirty;
    public GameSaveData saveData;

    public bool isSoundOn { 
        get
        {
            return PlayerPrefs.GetInt("SoundOn", 1) == 1;
        } 
        set
        {
            PlayerPrefs.SetInt("SoundOn", value ? 1 : 0);
        }
    }

    public bool isMusicOn
    {
        get
        {
            return PlayerPrefs.GetInt("MusicOn", 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt( "MusicOn", value ? 1 : 0);
        }
    }
    /// <summary>
    /// Read-only view: change the balance through AddZeni or UnlockNewCharacter so the change gets
    /// saved.
    /// </summary>
    public int zeni => saveData.zeni;

    public void SetDirty()
    {
        _dirty = true;
    }

    public void Init(System.Action _callback)
    {
        LoadSaveGameData();
        CheckResetNewDay();
        if (_callback != null)
            _callback();
    }

    private void Update()
    {
        if (_dirty)
        {
            _dirty = false;
            SaveGameData();
        }
    }

    private void LoadSaveGameData()
    {
        var saveGameDataContent = ObscuredPrefs.GetString("SAVE_GAME_DATA", String.Empty);

        // A stored string of 10 characters or fewer counts as no save, and a fresh save with
        // InitData defaults is built instead.
        if (saveGameDataContent != null && saveGameDataContent.Length > 10)
        {
            saveData = JsonConvert.DeserializeObject<GameSaveData>(saveGameDataContent,
                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
        }
        else
        {
            saveData = new GameSaveData();
            saveData.InitData();
        }
    }

    public void CheckResetNewDay()
    {
        // Compares calendar dates in local time. A login from earlier today keeps the data, while
        // any other date, past or future, triggers the reset. The reset is saved at once rather
        // than through the dirty flag.
        if(saveData.lastLogin.Date != System.DateTime.Today)
        {
            saveData.rewardVideoView = 0;
            saveData.dailyTask = new Dictionary<int,DailyTaskData>();
            // Stores Now, whose Date is today, so a second check on the same day does nothing.
            saveData.lastLogin = System.DateTime.Now;
            SaveGameData();
        }
    }

    private void SaveGameData()
    {
        var result = JsonConvert.SerializeObject(saveData);
        // Output of 10 characters or fewer is not written, so the previous save stays in place.
        if (result != null && result.Length > 10)
        {
            ObscuredPrefs.SetString("SAVE_GAME_DATA", result);
            ObscuredPrefs.Save();
        }
    }

    public void AddZeni(int zeni)
    {
        saveData.zeni += zeni;
        _dirty = true;
    }

    public void UnlockNewCharacter(int price, string name)
    {
        // The balance is not checked here: 100 zeni minus a price of 150 leaves -50, so the caller
        // decides whether the player can afford it.
        saveData.zeni -= price;
        saveData.unlockCharacter.Add(name);
        _dirty = true;
    }

    public bool IsUnlockCharacter(string name)
    {
        return saveData.unlockCharacter.Contains(name); 
    }

    public void UnlockAds()
    {
        saveData.isUnlockAds = true;
        _dirty = true;
    }

    public void LockAds()
    {
        saveData.isUnlockAds = false;
        _dirty = true;
    }

    public void BuyPurchase(string name)
    {
        saveData.boughtPurchase.Add(name);
        _dirty = true;
    }

    public bool IsBoughtPacked(string name)
    {
        return saveData.boughtPurchase.Contains(name);
    }

    public DailyTaskData GetDailyMission( int taskID )
    {
        // An unknown id gets a new empty entry, but the save is not marked dirty. That entry is
        // written only with the next change.
        if (!saveData.dailyTask.ContainsKey(taskID))
        {
            DailyTaskData _data = new DailyTaskData();
            saveData.dailyTask.Add(taskID, _data);
        }
        return saveData.dailyTask[taskID];
    }

    public void UpdateDailyMission( int taskID, int num)
    {
        if (saveData.dailyTask.ContainsKey(taskID))
        {
            // Counts accumulate across calls until the next new-day reset replaces the dictionary.
            saveData.dailyTask[taskID].number += num;
        }
        else
        {
            DailyTaskData _data = new DailyTaskData();
            _data.number = num;
            saveData.dailyTask.Add(taskID, _data);
        }
        _dirty = true;
    }

    public void ClaimedDailyMission(int taskID)
    {
        if (saveData.dailyTask.ContainsKey(taskID))
        {
            saveData.dailyTask[taskID].isClaimed = true;
        }
        else
        {
            DailyTaskData _data = new DailyTaskData();
            _data.isClaimed = true;
            saveData.dailyTask.Add(taskID, _data);
        }
        _dirty = true;
    }

    public void UpdateLoginReward(int day)
    {
        saveData.dayLogin = day;
        _dirty = true;
    }
}
