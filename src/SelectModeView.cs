/*
 * Lets the player pick a game mode and difficulty before a match. Setup loads the saved
 * difficulty, and ShowMode looks up the config record for the current mode and difficulty pair. It
 * then fills the name, rule, reward and trainer image, and tints the chosen mode button. Changing
 * difficulty writes it back to save data. OnGo copies both choices into GameManager and, behind
 * the loading view, switches to the arcade or versus view.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectModeView : View
{
	public Text LBL_ZENI;
	public Text LBL_MODE_NAME;
	public Image IMG_TRAINER;
	public Text LBL_REWARD;
	public Text LBL_DIFFICULT;
	public Text LBL_RULE;
	public Image[] IMG_BTN_MODE;
	public Color choosedColor;

	private GameDifficult currentDifficult;
	/// <summary>
	/// Starts as VERSUS and is not reset by Setup, so the last chosen mode is kept while this view
	/// instance lives.
	/// </summary>
	private GameMode currentGameMode = GameMode.VERSUS;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		LBL_ZENI.text = string.Format ("x{0}", SingletonMono<DataManager>.I.zeni);
		currentDifficult = SingletonMono<DataManager>.I.saveData.gameDifficult;
		ShowMode ();
	}

	public override bool PreWalkIn ()
	{
		SingletonMono<UI2DManager>.I.ShowUI (UI2DManager.UI2D.ARCADE);

		return base.PreWalkIn ();
	}

	public override void WalkedIn ()
	{
		SingletonMono<AudioManager>.I.PlayMusic (MusicIndex.MAIN);
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}

	public override void WalkedOut ()
	{
		SingletonMono<AudioManager>.I.StopMusic ();
	}
	#endregion

	#region Set value
	public void OnSelectMode (int mode)
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CHOOSE);
		// The button's integer is cast straight to GameMode, and ShowMode uses that value both for
		// the record index and as a button index from 0 to 3.
		currentGameMode = (GameMode)mode;
		ShowMode ();
	}

	private void ShowMode ()
	{
		var gameModeIndex = (int)currentGameMode;
		var difficultIndex = (int)currentDifficult;

		// Four records per difficulty: difficulty index 2 with mode index 1 reads record 9.
		var configIndex = difficultIndex * 4 + gameModeIndex;


		var gameModeInfo = ConfigDataManager.configGameMode.GetRecord (configIndex);

		LBL_MODE_NAME.text = string.Format ("{0} MODE", gameModeInfo.name);

		IMG_TRAINER.sprite = Resources.Load<Sprite> (string.Format("UI/Intro/{0}", gameModeInfo.trainer_img));

		LBL_RULE.text = gameModeInfo.rule;
		LBL_DIFFICULT.text = string.Format ("DIFFICULTY: {0}", currentDifficult.ToString ());
		// Survival shows no fixed reward; other modes show the config value.
		if (currentGameMode == GameMode.SURVIVAL) {
			LBL_REWARD.text = "x???";
		} else {
			LBL_REWARD.text = string.Format ("x {0}", gameModeInfo.reward);
		}


		// Assumes exactly four mode buttons; IMG_BTN_MODE needs at least four entries.
		for (var i = 0; i < 4; i++) {
			if (i == gameModeIndex) {
				IMG_BTN_MODE [i].color = choosedColor;
			} else {
				IMG_BTN_MODE [i].color = Color.white;
			}
		}
	}

	public void OnDifficultChange ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CHOOSE);
		// Cycles EASY to MEDIUM to HARD and back; any other value also goes to EASY.
		if (currentDifficult == GameDifficult.EASY) {
			currentDifficult = GameDifficult.MEDIUM;
		} else if (currentDifficult == GameDifficult.MEDIUM) {
			currentDifficult = GameDifficult.HARD;
		} else {
			currentDifficult = GameDifficult.EASY;
		}

		// Marked dirty so the choice persists; Setup reads it back next time.
		SingletonMono<DataManager>.I.saveData.gameDifficult = currentDifficult;
		SingletonMono<DataManager>.I.SetDirty ();
		ShowMode ();
	}
	#endregion

	#region Click Event
	public void OnGo ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		SingletonMono<GameManager>.I.gameMode = currentGameMode;
		SingletonMono<GameManager>.I.gameDifficult = currentDifficult;
		// NORMAL and SURVIVAL use the arcade view; every other mode goes to the versus view.
		if (currentGameMode == GameMode.NORMAL || currentGameMode == GameMode.SURVIVAL) {
			SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
				ViewManager.SwitchView (ViewIndex.ArcadeView);
			});
		} else {
			SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
				ViewManager.SwitchView (ViewIndex.VersusView);
			});
		}
	}

	public void OnBack()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.BACK);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.BackEmptyWithView (ViewIndex.MenuView);
		});
	}
	#endregion
}
