/*
 * Boots the game through the shared Game helper and checks start-up end to end: loaded tables, a
 * fresh save, the menu and its music, reloading the save, the daily reset, mission counters, menu
 * navigation, settings, and the screen after an outside assembly loads. Every Boot uses a new
 * temporary prefs file unless keepPrefs is set, so only tests that reboot with keepPrefs share
 * saved data.
 */
using System;
using System.IO;
using System.Runtime.Loader;
using CodeStage.AntiCheat.Storage;
using UnityEngine;
using Xunit;
using static Game;

public class BootTests
{
    [Fact]
    public void BootLoadsTablesAndAFreshSaveThenShowsTheMenu()
    {
        Boot();
        // The fighter table has nine records, but the fresh save below unlocks only six names.
        Assert.Equal(9, ConfigDataManager.configFighter.records.Count);
        Assert.NotNull(ConfigDataManager.configDailyMission);
        Assert.Equal(new[] { "Ash", "Blaze", "Cobalt", "Dune", "Ember", "Flint" }, Data.saveData.unlockCharacter);
        Assert.Equal("MenuView", Shown);
        Assert.DoesNotContain("(loading", Screen);
        Assert.Contains("audio: play music MAIN", Output.ToString());
    }

    [Fact]
    public void SaveIsWrittenInTheNextFrameAndReadBackAtTheNextBoot()
    {
        Boot();
        Data.AddZeni(70);
        Data.UnlockAds();
        Data.BuyPurchase("starter");
        Data.UpdateLoginReward(3);
        Data.ClaimedDailyMission(2);
        // Before any frame runs, the changes above exist only in memory, so the prefs key still
        // reads as an empty string.
        Assert.Equal("", ObscuredPrefs.GetString("SAVE_GAME_DATA"));
        Engine.Frame();
        Assert.Contains("\"zeni\":70", ObscuredPrefs.GetString("SAVE_GAME_DATA"));

        // keepPrefs keeps the prefs file, so this boot reads back the JSON written by the frame
        // above instead of making a fresh save.
        Boot(keepPrefs: true);
        Assert.Equal(70, Data.zeni);
        Assert.True(Data.saveData.isUnlockAds);
        Assert.True(Data.IsBoughtPacked("starter"));
        Assert.Equal(3, Data.saveData.dayLogin);
        Assert.True(Data.GetDailyMission(2).isClaimed);
    }

    [Fact]
    public void ANewDayResetsTheDailyCounters()
    {
        Boot();
        // Backdating lastLogin by a day and saving it with a frame makes the next boot see a new
        // day. That boot clears rewardVideoView and dailyTask and stamps lastLogin with today.
        Data.saveData.lastLogin = DateTime.Now.AddDays(-1);
        Data.saveData.rewardVideoView = 3;
        Data.UpdateDailyMission(1, 2);
        Engine.Frame();

        Boot(keepPrefs: true);
        Assert.Equal(0, Data.saveData.rewardVideoView);
        Assert.Empty(Data.saveData.dailyTask);
        Assert.Equal(DateTime.Today, Data.saveData.lastLogin.Date);
    }

    [Fact]
    public void ASaveTooShortToHoldDataGivesAFreshSave()
    {
        // The prefs file is set by hand so "{}" can be stored before booting. The boot then falls
        // back to a fresh save with its six unlocked characters.
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        ObscuredPrefs.SetString("SAVE_GAME_DATA", "{}");
        Boot(keepPrefs: true);
        Assert.Equal(6, Data.saveData.unlockCharacter.Count);
    }

    [Fact]
    public void DailyMissionsCountAndClaim()
    {
        Boot();
        // An untouched mission reads as number 0, and updates add up: 1 plus 2 gives 3.
        Assert.Equal(0, Data.GetDailyMission(7).number);
        Data.UpdateDailyMission(1, 1);
        Data.UpdateDailyMission(1, 2);
        Data.ClaimedDailyMission(1);
        Assert.Equal(3, Data.GetDailyMission(1).number);
        Assert.True(Data.GetDailyMission(1).isClaimed);
    }

    [Fact]
    public void TheMenuOpensItsFourScreens()
    {
        Boot();
        foreach (var (handler, screen) in new[] { ("OnPlay", "SelectModeView"), ("OnShop", "ShopView"), ("OnSetting", "SettingView"), ("OnTutorial", "TutorialView") })
        {
            Run("MenuView." + handler);
            Assert.Equal(screen, Shown);
            Assert.DoesNotContain("(loading cover)", Screen);
            Run("ViewManager.BackEmptyWithView MenuView");
        }
    }

    [Fact]
    public void SettingsToggleSoundAndMusicAndAreObeyed()
    {
        Boot();
        Run("MenuView.OnSetting", "SettingView.OnSoundChange", "SettingView.OnMusicChange");
        Assert.Contains("LBL_SOUND: OFF", Screen);
        Assert.Contains("LBL_MUSIC: OFF", Screen);
        // Clearing the writer leaves only what OnClose writes, and with sound off that is nothing.
        Output.GetStringBuilder().Clear();
        Run("SettingView.OnClose");
        Assert.Equal("", Output.ToString());
        Run("MenuView.OnSetting", "SettingView.OnSoundChange");
        Assert.Contains("LBL_SOUND: ON", Screen);
        Assert.Contains("audio: play CLICK", Output.ToString());
        Run("SettingView.OnCredit");
        Assert.Equal("CreditView", Shown);
        Assert.DoesNotContain("(loading cover)", Screen);
    }

    [Fact]
    public void AnAssemblyLoadedFromOutsideShowsTheCheatMask()
    {
        Boot();
        Assert.DoesNotContain("(cheat mask)", Screen);
        // Copies the game's own assembly into a new temp folder and loads it in a collectible
        // context, so it comes from a path outside the app. A plain Run then refreshes the screen.
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var copy = Path.Combine(folder, "Injected.dll");
        File.Copy(typeof(DateTimeHelper).Assembly.Location, copy);
        var context = new AssemblyLoadContext("injected", isCollectible: true);
        context.LoadFromAssemblyPath(copy);
        Run();
        Assert.Contains("(cheat mask)", Screen);
        context.Unload();
    }

    [Fact]
    public void SecondsLeftInTheDay()
    {
        // Counts to one millisecond before midnight. The range accepts one less because time
        // passes before TimeEndOfDay runs.
        var expected = (int)(DateTime.Today.AddDays(1).AddMilliseconds(-1) - DateTime.Now).TotalSeconds;
        Assert.InRange(DateTimeHelper.TimeEndOfDay(), expected - 1, expected);
    }
}
