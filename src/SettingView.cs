/*
 * Shows and toggles the sound and music flags kept in DataManager. Each toggle flips the flag and
 * rewrites its ON/OFF label. Setup fills both labels from the flags, so the screen matches stored
 * state each time it opens. Credit and close navigate behind the loading view, which WalkedIn
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingView : View
{
	public Text LBL_SOUND;
	public Text LBL_MUSIC;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		if (SingletonMono<DataManager>.I.isSoundOn) {
			LBL_SOUND.text = "ON";
		} else {
			LBL_SOUND.text = "OFF";
		}

		if (SingletonMono<DataManager>.I.isMusicOn) {
			LBL_MUSIC.text = "ON";
		} else {
			LBL_MUSIC.text = "OFF";
		}
	}

	public override void WalkedIn ()
	{
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}
	#endregion

	public void OnSoundChange()
	{
		// The flag is flipped in DataManager first, then the label is read back from it, so the
		// label always shows the stored value.
		SingletonMono<DataManager>.I.isSoundOn = !SingletonMono<DataManager>.I.isSoundOn;
		if (SingletonMono<DataManager>.I.isSoundOn) {
			LBL_SOUND.text = "ON";
		} else {
			LBL_SOUND.text = "OFF";
		}
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
	}

	public void OnMusicChange()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		SingletonMono<DataManager>.I.isMusicOn = !SingletonMono<DataManager>.I.isMusicOn;
		if (SingletonMono<DataManager>.I.isMusicOn) {
			LBL_MUSIC.text = "ON";
		} else {
			LBL_MUSIC.text = "OFF";
		}
	}

	public void OnCredit()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.SwitchView (ViewIndex.CreditView);
		});
	}

	public void OnClose()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.BACK);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.BackEmptyWithView (ViewIndex.MenuView);
		});
	}
}
