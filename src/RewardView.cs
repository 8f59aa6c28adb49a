/*
 * Drives the end-of-match result screen. Setup shows ads-free state first: it sets the title, the
 * reward and bonus numbers and which buttons show, based on win, perfect win, game mode and
 * reward. It also credits one step of a daily mission for the mode. The stored reward and bonus
 * are what the claim buttons act on: OnClaim pays them out and returns to the menu, and OnClaimAds
 * doubles them after a finished rewarded video. WalkedIn shows an ad, forced or normal as
 * GameManager decides.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardView : View
{
	public Text LBL_TITLE;
	public Text LBL_ZENIE;
	public Text LBL_REWARD;
	public Text LBL_BONUS;

	public GameObject BTN_CLAIM;
	public GameObject BTN_CLAIM_ADS;
	public GameObject BTN_MAIN_MENU;
	public GameObject BTN_REPLAY;

	/// <summary>
	/// Kept from Setup so the claim handlers pay exactly the numbers shown in the labels.
	/// </summary>
	private int reward;
	private int bonus;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		SingletonMono<InGameGUI>.I.HideAll ();
		LBL_ZENIE.text = string.Format ("x{0}", SingletonMono<DataManager>.I.zeni);
		if (SingletonMono<GameManager>.I.isWin) {
			
			LBL_TITLE.text = "YOU WIN";

			// A perfect win adds a flat bonus of 5; any other win adds none.
			if (SingletonMono<GameManager>.I.isPrefectWin) {
				bonus = 5;
			} else {
				bonus = 0;
			}

			reward = SingletonMono<GameManager>.I.GetZenieReward ();

			LBL_REWARD.text = string.Format ("x{0}", reward);
			LBL_BONUS.text = string.Format ("x{0}", bonus);

			BTN_MAIN_MENU.SetActive (false);
			BTN_REPLAY.SetActive (false);

			BTN_CLAIM.SetActive (true);
			BTN_CLAIM_ADS.SetActive (true);

			// The ad-claim button is hidden once five rewarded views are counted in save data;
			// OnClaimAds raises that count.
			if (SingletonMono<DataManager>.I.saveData.rewardVideoView >= 5) {
				BTN_CLAIM_ADS.SetActive (false);
			}

		} else {
			// On a loss the bonus comes from the match's running total rather than a fixed value.
			bonus = SingletonMono<GameManager>.I.totalBonus;
			reward = SingletonMono<GameManager>.I.GetZenieReward ();

			// A survival run that earned anything is shown as a claimable result; a reward of 0,
			// or any other mode, falls through to DEFEAT with x0 labels and the menu and replay
			// buttons.
			if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL && reward != 0) {
				LBL_TITLE.text = "RESULT";
				LBL_REWARD.text = string.Format ("x{0}", reward);
				LBL_BONUS.text = string.Format ("x{0}", bonus);

				BTN_CLAIM.SetActive (true);
				BTN_CLAIM_ADS.SetActive (true);
				BTN_MAIN_MENU.SetActive (false);
				BTN_REPLAY.SetActive (false);

				if (SingletonMono<DataManager>.I.saveData.rewardVideoView >= 5) {
					BTN_CLAIM_ADS.SetActive (false);
				}
			} else {

				LBL_TITLE.text = "DEFEAT";
				LBL_REWARD.text = "x0";
				LBL_BONUS.text = "x0";

				BTN_CLAIM.SetActive (false);
				BTN_CLAIM_ADS.SetActive (false);
				BTN_MAIN_MENU.SetActive (true);
				BTN_REPLAY.SetActive (true);
			}
		}

		// Runs on every Setup, win or lose; each of the three modes advances its own mission by 1,
		// and any other mode records nothing.
		if (SingletonMono<GameManager>.I.gameMode == GameMode.NORMAL) {
			SingletonMono<DataManager>.I.UpdateDailyMission (2, 1);
		} else if (SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS) {
			SingletonMono<DataManager>.I.UpdateDailyMission (1, 1);
		} else if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL) {
			SingletonMono<DataManager>.I.UpdateDailyMission (3, 1);
		}
	}

	public override void WalkedIn ()
	{
		if (SingletonMono<GameManager>.I.ForceShowAds ()) {
			SingletonMono<AdsManager>.I.ForceShowAds ();
		} else {
			SingletonMono<AdsManager>.I.ShowAds ();
		}
		base.WalkedIn ();
	}
	#endregion

	#region Click event
	public void OnClaim ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);

		// Pays reward plus bonus together; for example reward 10 and bonus 5 pay 15, or 30 after
		// an ad doubled both.
		var reward = this.reward + bonus;

		SingletonMono<DataManager>.I.AddZeni (reward);

		SingletonMono<GameManager>.I.ClearToMenu ();
		SingletonMono<InGameManager>.I.ChangeScene ();
	}

	public void OnClaimAds ()
	{
		// Only a finished video doubles the numbers; the ad button is then hidden, so the doubling
		// cannot repeat from this screen.
		SingletonMono<AdsManager>.I.ShowRewardedVideo (delegate(bool isFinished) {
			if (isFinished) {
				reward = reward * 2;
				bonus = bonus * 2;
				LBL_REWARD.text = string.Format ("x{0}", reward);
				LBL_BONUS.text = string.Format ("x{0}", bonus);
				BTN_CLAIM_ADS.SetActive(false);
				SingletonMono<DataManager>.I.saveData.rewardVideoView++;
				SingletonMono<DataManager>.I.UpdateDailyMission (4, 1);
			}
		});
	}

	public void OnMainMenu ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		SingletonMono<GameManager>.I.ClearToMenu ();
		SingletonMono<InGameManager>.I.ChangeScene ();
	}

	public void OnReplay ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);

		// Versus matches reset through their own path; every other mode starts a new match.
		if(SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS)
		{
			SingletonMono<GameManager>.I.ResetVersusMatch ();
		}
		else
		{
			SingletonMono<GameManager>.I.ResetNewMatch ();
		}
		SingletonMono<InGameManager>.I.ChangeScene ();
	}
	#endregion
}
