/*
 * Runs the two-player versus selection screen. The p1Choose flag decides which side
 * OnChooseFighter writes: GameManager.player for player one, GameManager.npc for player two. It
 * also moves a single highlight across the fighter list. The Done buttons move from the player-one
 * pick to the player-two pick and then start play. Back undoes the player-two step or leaves the
 * screen. OnChangeStage cycles the battle map, and WalkedIn resets the map and both picks every
 * time the view opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VersusView : View
{
	public Text LBL_ZENIE;
	public Transform fighterListContent;
	public GameObject characterItem;

	/// <summary>
	/// One item per fighter config record, so a list index equals a record index.
	/// </summary>
	private List<CharacterItem> fighterList;

	/// <summary>
	/// True while player one is picking, false during player two's pick.
	/// </summary>
	private bool p1Choose;
	/// <summary>
	/// Index of the highlighted item, shared by both sides.
	/// </summary>
	private int currentIndex;

	private int currentMap;

	public Image P1Image;
	public Image P2Image;
	public Text stageName;

	public GameObject P1DoneBtn;
	public GameObject P2DoneBtn;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		LBL_ZENIE.text = string.Format ("x{0}", SingletonMono<DataManager>.I.zeni);
		// Items are created once, but lock state and click handlers are rebuilt on every Setup.
		if (fighterList == null) {
			InitFighterList ();
		}

		CheckUnlockData ();
	}

	public override void WalkedIn ()
	{
		SingletonMono<AudioManager>.I.PlayMusic (MusicIndex.VERUS);
		ResetData ();
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}

	private void ResetData ()
	{
		currentMap = 0;
		SingletonMono<GameManager>.I.map = 0;
		stageName.text = (ConfigDataManager.configBattleMap.records [0].name);
		// Picks record 1 for player two first, then record 0 for player one, so player one ends up
		// active with item 0 highlighted; at least two fighter records are needed.
		p1Choose = false;
		OnChooseFighter (1);

		p1Choose = true;
		OnChooseFighter (0);

		P1DoneBtn.SetActive (true);
		P2DoneBtn.SetActive (false);
	}
	#endregion

	#region Fighter list implements
	private void InitFighterList ()
	{
		fighterList = new List<CharacterItem> ();
		var fightRecords = ConfigDataManager.configFighter.records;
		var fightCount = fightRecords.Count;
		for (var i = 0; i < fightCount; i++) {
			var obj = UnityEngine.Object.Instantiate (characterItem);
			obj.transform.SetParent (fighterListContent);
			obj.transform.localScale = Vector3.one;

			fighterList.Add (obj.GetComponent<CharacterItem> ());
		}
	}

	private void CheckUnlockData ()
	{
		var count = ConfigDataManager.configFighter.records.Count;
		for (var i = 0; i < count; i++) {
			// Copied so each handler captures its own index.
			var index = i;
			var item = fighterList [i];

			// Cleared so repeated Setups do not stack handlers.
			item.BTN_CHOOSE.onClick.RemoveAllListeners ();

			item.SetChoosed (false);
			if (SingletonMono<DataManager>.I.IsUnlockCharacter (ConfigDataManager.configFighter.records [i].name)) {
				item.ShowData (ConfigDataManager.configFighter.records [i].image, false);
				item.BTN_CHOOSE.onClick.AddListener (delegate() {
					SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
					OnChooseFighter (index);
				});
			} else {
				item.ShowData (ConfigDataManager.configFighter.records [i].image, true);
				item.BTN_CHOOSE.onClick.AddListener (delegate() {
					SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
					DialogManager.Show (DialogIndex.MessageDialog, new MessageDialogParams () {
						msg="This warrior hasn't unlocked!!"
					});
				});
			}
		}
	}

	private void OnChooseFighter (int chooseIndex)
	{
		var info = ConfigDataManager.configFighter.records [chooseIndex];
		if (p1Choose) {
			SingletonMono<GameManager>.I.player = chooseIndex;
			P1Image.sprite = Resources.Load<Sprite> (string.Format ("UI/Intro/{0}", info.image));
		} else {
			SingletonMono<GameManager>.I.npc = chooseIndex;
			P2Image.sprite = Resources.Load<Sprite> (string.Format ("UI/Intro/{0}", info.image));
		}

		// Unhighlights the previous pick before highlighting the new one.
		fighterList [currentIndex].SetChoosed (false);
		fighterList [chooseIndex].SetChoosed (true);

		currentIndex = chooseIndex;
	}
	#endregion

	#region Click Event
	public void OnP1ChooseDone ()
	{
		P1DoneBtn.SetActive (false);
		P2DoneBtn.SetActive (true);

		p1Choose = false;
		// Re-highlights player two's current pick.
		OnChooseFighter (SingletonMono<GameManager>.I.npc);
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
	}

	public void OnP2ChooseDone ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		SingletonMono<GameManager>.I.OnPlay ();
	}

	public void OnChangeStage ()
	{
		currentMap++;
		// Wraps back to the first stage after the last.
		if (currentMap >= ConfigDataManager.configBattleMap.records.Count) {
			currentMap = 0;
		}

		SingletonMono<GameManager>.I.map = currentMap;
		var stageInfo = ConfigDataManager.configBattleMap.records [currentMap];
		stageName.text = stageInfo.name;
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
	}

	public void OnBack ()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.BACK);
		// During player one's pick this leaves for mode select; during player two's pick it
		// returns to player one, keeping player two's choice.
		if (p1Choose) {
			SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
				ViewManager.SwitchView (ViewIndex.SelectModeView);
			});
		} else {
			P1DoneBtn.SetActive (true);
			P2DoneBtn.SetActive (false);

			p1Choose = true;
			OnChooseFighter (SingletonMono<GameManager>.I.player);
		}
	}
	#endregion

	public override bool PreWalkIn ()
	{
		SingletonMono<UI2DManager>.I.ShowUI (UI2DManager.UI2D.ARCADE);
		return base.PreWalkIn ();
	}

	public override void WalkedOut ()
	{
		SingletonMono<AudioManager>.I.StopMusic ();
	}
}
