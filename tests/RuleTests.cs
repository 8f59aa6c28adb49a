/*
 * Checks game rules after a Boot: enemy order, rewards by mode and difficulty, the survival run,
 * the win and loss screens, interstitial pacing, and music and sound playback. Some tests set
 * fields on the shared GameManager and call its methods directly. Others type handler lines
 * through Run and read Screen and Output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    [Fact]
    public void EnemiesAreUnlockedOthersNotYetBeaten()
    {
        Boot();
        GM.player = 0;
        GM.ResetNewMatch();
        var enemies = new List<int> { GM.npc };
        for (var i = 0; i < 4; i++)
        {
            GM.NextEnemy();
            enemies.Add(GM.npc);
        }
        // With player 0, a new match and four NextEnemy calls give npcs 1 to 5. Sorting makes the
        // check independent of their order.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, enemies.OrderBy(n => n));
        Assert.Equal(ViewIndex.PrepareFightView, GM.defaultViewIndex);
    }

    [Fact]
    public void RewardComesFromTheRecordOfModeAndDifficulty()
    {
        Boot();
        GM.gameMode = GameMode.VERSUS;
        GM.gameDifficult = GameDifficult.HARD;
        // VERSUS on HARD pays 30 and ARCADE on MEDIUM pays 40, the same values the mode select
        // screen prints.
        Assert.Equal(30, GM.GetZenieReward());
        GM.gameMode = GameMode.ARCADE;
        GM.gameDifficult = GameDifficult.MEDIUM;
        Assert.Equal(40, GM.GetZenieReward());
    }

    [Fact]
    public void SurvivalPaysByFightsClearedEndsAtFourAndForcesAdsAfterTwo()
    {
        Boot();
        GM.gameMode = GameMode.SURVIVAL;
        GM.gameDifficult = GameDifficult.MEDIUM;
        GM.ResetNewMatch();
        // Each tuple is one step of a medium survival run. The reward is 0 before any NextEnemy,
        // then 10, 40, 80 and 120 after one to four calls. Forced ads start at the third step. The
        // run ends at the fifth step, where the loop stops calling NextEnemy.
        foreach (var (reward, ended, forced) in new[] { (0, false, false), (10, false, false), (40, false, true), (80, false, true), (120, true, true) })
        {
            Assert.Equal(reward, GM.GetZenieReward());
            Assert.Equal(ended, GM.CheckEndSurvivalMode());
            Assert.Equal(forced, GM.ForceShowAds());
            if (!ended) GM.NextEnemy();
        }
    }

    [Fact]
    public void SurvivalWinsGoOnToTheNextFightUntilTheRunEnds()
    {
        Boot();
        GM.gameMode = GameMode.SURVIVAL;
        GM.ResetNewMatch();
        for (var i = 0; i < 3; i++)
        {
            // The first three wins lead back to PrepareFightView. The fourth ends the run on
            // RewardView, paying 60 and writing an interstitial.
            Run("GameManager.PlayerWin");
            Assert.Equal("PrepareFightView", Shown);
        }
        Run("GameManager.PlayerWin");
        Assert.Equal("RewardView", Shown);
        Assert.Contains("LBL_REWARD: x60", Screen);
        Assert.Contains("ad: interstitial", Output.ToString());
    }

    [Fact]
    public void WinIsClaimedWithTheRewardedVideoDoubling()
    {
        Boot();
        GM.isPrefectWin = true;
        // A perfect win shows a bonus of 5 and the ads claim button, and counts mission 2.
        // Claiming with ads shows 40, hides that button and counts mission 4. The final claim
        // leaves 50 zeni and returns to SelectModeView.
        Run("GameManager.PlayerWin");
        Assert.Contains("LBL_TITLE: YOU WIN", Screen);
        Assert.Contains("LBL_BONUS: x5", Screen);
        Assert.Contains("BTN_CLAIM_ADS", Screen);
        Assert.DoesNotContain("BTN_REPLAY", Screen);
        Assert.Equal(1, Data.GetDailyMission(2).number);
        Run("RewardView.OnClaimAds");
        Assert.Contains("LBL_REWARD: x40", Screen);
        Assert.DoesNotContain("BTN_CLAIM_ADS", Screen);
        Assert.Equal(1, Data.GetDailyMission(4).number);
        Run("RewardView.OnClaim");
        Assert.Equal(50, Data.zeni);
        Assert.Equal("SelectModeView", Shown);
        Assert.DoesNotContain("(loading", Screen);
    }

    [Fact]
    public void DefeatOffersMenuAndReplay()
    {
        Boot();
        Run("GameManager.PlayerLose");
        Assert.Contains("LBL_TITLE: DEFEAT", Screen);
        Assert.Contains("BTN_REPLAY", Screen);
        Assert.DoesNotContain("BTN_CLAIM", Screen);
        Run("RewardView.OnReplay");
        Assert.Equal("PrepareFightView", Shown);
        // Losing and going to the main menu pays nothing, so zeni stays 0.
        Run("GameManager.PlayerLose", "RewardView.OnMainMenu");
        Assert.Equal("SelectModeView", Shown);
        Assert.Equal(0, Data.zeni);
    }

    [Fact]
    public void ASurvivalLossWithCoinsIsClaimedAndFiveVideosHideTheDoubling()
    {
        Boot();
        GM.gameMode = GameMode.SURVIVAL;
        GM.ResetNewMatch();
        // One NextEnemy before the loss earns 5, so the RESULT screen offers a claim. A
        // rewardVideoView of 5 hides the doubling button. The loss counts toward mission 3.
        GM.NextEnemy();
        Data.saveData.rewardVideoView = 5;
        Run("GameManager.PlayerLose");
        Assert.Contains("LBL_TITLE: RESULT", Screen);
        Assert.Contains("LBL_REWARD: x5", Screen);
        Assert.Contains("BTN_CLAIM", Screen);
        Assert.DoesNotContain("BTN_CLAIM_ADS", Screen);
        Assert.Equal(1, Data.GetDailyMission(3).number);
    }

    [Fact]
    public void AnInterstitialShowsEverySecondCallUnlessAdsAreUnlocked()
    {
        Boot();
        var ads = SingletonMono<AdsManager>.I;
        // The first ShowAds writes nothing and the second writes one interstitial. After
        // ForceShowAds, a single call writes one.
        ads.ShowAds();
        Assert.Equal(0, Count(Output.ToString(), "ad: interstitial"));
        ads.ShowAds();
        Assert.Equal(1, Count(Output.ToString(), "ad: interstitial"));
        ads.ForceShowAds();
        ads.ShowAds();
        Assert.Equal(2, Count(Output.ToString(), "ad: interstitial"));
        var finished = false;
        // The callback has run with true by the time ShowRewardedVideo returns.
        ads.ShowRewardedVideo(result => finished = result);
        Assert.True(finished);
        // Once ads are unlocked, neither forcing nor two more calls write another interstitial.
        Data.UnlockAds();
        ads.ForceShowAds();
        ads.ShowAds();
        ads.ShowAds();
        Assert.Equal(2, Count(Output.ToString(), "ad: interstitial"));
    }

    [Fact]
    public void MusicOffLeavesTheLastTrackToStop()
    {
        Boot();
        var audio = SingletonMono<AudioManager>.I;
        audio.PlayMusic(MusicIndex.VERUS);
        Data.isMusicOn = false;
        Data.isSoundOn = false;
        // With music and sound off, ARCADE and CLICK write nothing, but StopMusic still stops
        // VERUS, the last track that played.
        audio.PlayMusic(MusicIndex.ARCADE);
        audio.PlaySound(MenuSoundIndex.CLICK);
        audio.StopMusic();
        Assert.EndsWith("audio: play music VERUS\naudio: stop music VERUS\n", Output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void OnlyTheFirstSoundOfAnIndexPlays()
    {
        Boot();
        Scenes.Build();
        var audio = SingletonMono<AudioManager>.I;
        // A second CLICK entry named "second" is appended after a fresh Build, and Run is called
        // before PlaySound. PlaySound then uses only the first CLICK entry.
        audio.sounds = audio.sounds.Append(new MenuSound { soundIndex = MenuSoundIndex.CLICK, clip = new AudioClip { name = "second" } }).ToArray();
        Run();
        audio.PlaySound(MenuSoundIndex.CLICK);
        Assert.Contains("audio: play CLICK", Output.ToString());
        Assert.DoesNotContain("second", Output.ToString());
    }

    [Fact]
    public void SoundFadesOutAndStopsUnlessPlayedAgain()
    {
        Boot();
        var source = new GameObject("speaker").AddComponent<AudioSource>();
        var sound = new Sound(new SoundData { clip = new AudioClip { name = "hit" }, volume = 0.8f });
        sound.SetSource(source);
        sound.Play();
        // Once the engine is idle, StopSmooth has faded the volume to 0 and written a stop line.
        sound.StopSmooth();
        Engine.RunUntilIdle();
        Assert.Equal(0f, source.volume);
        Assert.Contains("audio: stop hit", Output.ToString());

        Output.GetStringBuilder().Clear();
        sound.Play();
        sound.StopSmooth();
        Engine.Frame();
        // Playing again after one frame of fading cancels the stop, and the volume returns to 0.8.
        sound.Play();
        Engine.RunUntilIdle();
        Assert.Equal(0.8f, source.volume);
        Assert.DoesNotContain("stop", Output.ToString());
    }
}
