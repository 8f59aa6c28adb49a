/*
 * Runs the main menu screen. Coming in starts the main music and lifts the loading cover, going
 * out stops the music, and each button opens its screen through Open.
 */
using UnityEngine;

/// <summary>
/// Main menu: the screen the boot opens and every Back returns to.
/// </summary>
public class MenuView : View
{
	#region View implements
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

	#region Click Event
	public void OnPlay ()
	{
		Open (ViewIndex.SelectModeView);
	}

	public void OnShop ()
	{
		Open (ViewIndex.ShopView);
	}

	public void OnSetting ()
	{
		Open (ViewIndex.SettingView);
	}

	public void OnTutorial ()
	{
		Open (ViewIndex.TutorialView);
	}

	private void Open (ViewIndex index)
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CLICK);
		// StartLoadView shows the cover and runs this switch at once; View's default WalkedIn on
		// the new screen then takes the cover off.
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.SwitchView (index);
		});
	}
	#endregion
}
