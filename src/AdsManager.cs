/*
 * Shows Unity interstitial ads on every second call, and rewarded videos that report their result
 * through a callback. Interstitials are skipped when the save data marks ads as unlocked. One
 * counter paces both ShowAds and ForceShowAds: each ad shown resets it to 1, so the next ShowAds
 * call only decrements it.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : SingletonMono<AdsManager>
{
    System.Action<bool> OnRewardedVideo;
    int showAds;

    void Start()
    {
        showAds = 1;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public void ShowAds()
    {
        if (SingletonMono<DataManager>.I.saveData.isUnlockAds)
            return;
        // Starting from 1, the first call drops it to 0 and shows nothing. The second call shows
        // an ad and resets the counter to 1, so one ad plays per two calls.
        if (showAds > 0)
        {
            showAds -= 1;
        }
        else
        {
            showAds = 1;
            Advertisement.Show();
        }
    }

    public void ForceShowAds()
    {
        if (SingletonMono<DataManager>.I.saveData.isUnlockAds)
            return;
        showAds = 1;
        Advertisement.Show();
    }
    public bool IsReady()
    {
        return Advertisement.IsReady();
    }
    public void ShowRewardedVideo(System.Action<bool> callback = null)
    {
        // Only the latest callback is kept, so a second request made before the first result
        // arrives replaces it.
        OnRewardedVideo = callback;
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a Finished result reports true; skipped or failed results report false.
        if (OnRewardedVideo != null)
            OnRewardedVideo(result == ShowResult.Finished);
    }
}
